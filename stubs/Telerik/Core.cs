// Stands in for the commercial UI suite (Telerik.WinControls): elements, items, enums, event args and RadMessageBox.
using System;
using System.Drawing;
using System.Windows.Forms;
using Telerik.WinControls.Enumerations;

namespace Telerik.WinControls
{
    public enum DisplayStyle { None, Text, Image, ImageAndText }
    public enum RadDropDownStyle { DropDown, DropDownList }
    public enum RadMessageIcon { None, Info, Question, Exclamation, Error }

    /// <summary>A visual part of a control, with a text.</summary>
    public class RadElement
    {
        public virtual string Text { get; set; } = "";
        public string Name { get; set; }
    }

    /// <summary>An element the user can click (menu items).</summary>
    public class RadItem : RadElement
    {
        public event EventHandler Click;
        public bool Enabled { get; set; } = true;
        public Image Image { get; set; }
        public string AccessibleName { get; set; }
        public string AccessibleDescription { get; set; }
        public void PerformClick() { Click?.Invoke(this, EventArgs.Empty); }
    }

    /// <summary>A modal box whose button captions come from the current RadMessageLocalizationProvider.</summary>
    public static class RadMessageBox
    {
        public static DialogResult Show(string text) { return Show(null, text, "", MessageBoxButtons.OK, RadMessageIcon.None); }
        public static DialogResult Show(string text, string caption) { return Show(null, text, caption, MessageBoxButtons.OK, RadMessageIcon.None); }
        public static DialogResult Show(IWin32Window parent, string text) { return Show(parent, text, "", MessageBoxButtons.OK, RadMessageIcon.None); }
        public static DialogResult Show(IWin32Window parent, string text, string caption) { return Show(parent, text, caption, MessageBoxButtons.OK, RadMessageIcon.None); }
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, RadMessageIcon icon) { return Show(null, text, caption, buttons, icon); }

        public static DialogResult Show(IWin32Window parent, string text, string caption, MessageBoxButtons buttons, RadMessageIcon icon)
        {
            var p = Localization.LocalizationProvider<RadMessageLocalizationProvider>.CurrentProvider;
            var results = new[] { DialogResult.OK };
            switch (buttons)
            {
                case MessageBoxButtons.OKCancel: results = new[] { DialogResult.OK, DialogResult.Cancel }; break;
                case MessageBoxButtons.AbortRetryIgnore: results = new[] { DialogResult.Abort, DialogResult.Retry, DialogResult.Ignore }; break;
                case MessageBoxButtons.YesNoCancel: results = new[] { DialogResult.Yes, DialogResult.No, DialogResult.Cancel }; break;
                case MessageBoxButtons.YesNo: results = new[] { DialogResult.Yes, DialogResult.No }; break;
                case MessageBoxButtons.RetryCancel: results = new[] { DialogResult.Retry, DialogResult.Cancel }; break;
            }
            using (var f = new Form { Text = caption ?? "", FormBorderStyle = FormBorderStyle.FixedDialog, StartPosition = FormStartPosition.CenterParent,
                                      MinimizeBox = false, MaximizeBox = false, ShowInTaskbar = false })
            {
                var sign = icon == RadMessageIcon.Error ? SystemIcons.Error : icon == RadMessageIcon.Exclamation ? SystemIcons.Exclamation
                         : icon == RadMessageIcon.Question ? SystemIcons.Question : icon == RadMessageIcon.Info ? SystemIcons.Information : null;
                int left = 12;
                if (sign != null) { f.Controls.Add(new PictureBox { Image = sign.ToBitmap(), Bounds = new Rectangle(12, 12, 32, 32) }); left = 56; }
                var size = TextRenderer.MeasureText(text ?? "", f.Font, new Size(460, 0), TextFormatFlags.WordBreak);
                f.Controls.Add(new Label { Text = text, Bounds = new Rectangle(left, 20, size.Width + 4, size.Height + 4) });
                int top = Math.Max(56, 32 + size.Height), width = Math.Max(left + size.Width + 16, 12 + results.Length * 86);
                for (int i = 0; i < results.Length; i++)
                {
                    var b = new Button { Text = p.GetLocalizedString(results[i].ToString()), DialogResult = results[i],
                                         Bounds = new Rectangle(width - (results.Length - i) * 86, top, 80, 26) };
                    f.Controls.Add(b);
                    if (i == 0) f.AcceptButton = b;
                }
                f.ClientSize = new Size(width, top + 38);
                return parent == null ? f.ShowDialog() : f.ShowDialog(parent);
            }
        }
    }
}

namespace Telerik.WinControls.Enumerations
{
    public enum ToggleState { Off, On, Indeterminate }
}

namespace Telerik.WinControls.UI.Data
{
    public class PositionChangedEventArgs : EventArgs
    {
        public PositionChangedEventArgs(int position) { Position = position; }
        public int Position { get; }
    }
    public delegate void PositionChangedEventHandler(object sender, PositionChangedEventArgs e);
}

namespace Telerik.WinControls.UI
{
    public class StateChangedEventArgs : EventArgs
    {
        public StateChangedEventArgs(ToggleState state) { ToggleState = state; }
        public ToggleState ToggleState { get; }
    }
    public delegate void StateChangedEventHandler(object sender, StateChangedEventArgs args);
}
