using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace Tests.Support
{
    /// <summary>
    /// Closes the dialogs and message boxes that the code under test opens on this thread,
    /// and keeps the text of each (its caption and the texts of its controls).
    /// </summary>
    public sealed class Dialogs : IDisposable
    {
        private readonly System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 };
        private readonly HashSet<Form> seen = new HashSet<Form>();
        private readonly HashSet<Form> keep;
        private readonly Func<Form, bool> handler;
        public readonly List<string> Texts = new List<string>();

        /// <param name="handler">what to do with a new form; it returns true when it closed or drove
        /// the form itself, false to have it closed with Cancel</param>
        public Dialogs(Func<Form, bool> handler = null)
        {
            this.handler = handler;
            keep = new HashSet<Form>(Application.OpenForms.Cast<Form>());
            timer.Tick += (s, e) => Sweep();
            timer.Start();
        }

        private void Sweep()
        {
            foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
            {
                if (keep.Contains(f) || seen.Contains(f) || !f.Visible) continue;
                seen.Add(f);
                Texts.Add(TextOf(f));
                if (handler != null && handler(f)) continue;
                f.DialogResult = DialogResult.Cancel;
                f.Close();
            }
        }

        public static string TextOf(Control c)
        {
            var parts = new List<string> { c.Text };
            foreach (Control child in c.Controls) parts.Add(TextOf(child));
            return string.Join("\n", parts.Where(p => !string.IsNullOrEmpty(p)));
        }

        public string All => string.Join("\n---\n", Texts);

        /// <summary>Pumps messages until the condition holds or the time runs out.</summary>
        public static bool Pump(Func<bool> until, int ms = 5000)
        {
            var end = DateTime.Now.AddMilliseconds(ms);
            while (!until() && DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
            return until();
        }

        public void Dispose()
        {
            timer.Stop();
            timer.Dispose();
        }
    }
}
