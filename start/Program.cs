using System;
using System.Data.SqlClient;
using System.Windows.Forms;
using DlaNexo;
using i_KurierDPD;

namespace Start
{
    /// <summary>
    /// The program's start: the connection dialog, the login, then the main window.
    /// </summary>
    public static class Program
    {
        [STAThread]
        public static void Main()
        {
            Application.EnableVisualStyles();
            var parametry = new ParametryPolaczeniaNexo();
            if (parametry.ShowDialog() != DialogResult.OK) return;

            string sConStr = DlaNexo.Pomocne.Deszyfruj(parametry.Get_Connection);
            // Opened here: this constructor reads the user list without opening the connection.
            var polaczenie = new SqlConnection(sConStr);
            polaczenie.Open();
            var logowanie = new LogowanieNexo(parametry.Get_User, polaczenie);
            if (!logowanie.IsAuthenticated) return;

            Application.Run(new OknoGlowne(sConStr, parametry.Get_User));
        }
    }

    /// <summary>
    /// The main window: the shipments list, the countries editor and the settings button.
    /// </summary>
    public class OknoGlowne : Form
    {
        public readonly ctrPrzesylkiDPD Przesylki = new ctrPrzesylkiDPD { Dock = DockStyle.Fill };
        public readonly ctrKrajeDPD Kraje = new ctrKrajeDPD { Dock = DockStyle.Fill };

        /// <param name="sUser">the encrypted id|name|password that the connection dialog gives</param>
        public OknoGlowne(string sConStr, string sUser)
        {
            Text = "Kurier DPD";
            Width = 1000;
            Height = 650;
            var zakladki = new TabControl { Dock = DockStyle.Fill };
            zakladki.TabPages.Add("Przesyłki");
            zakladki.TabPages.Add("Kraje");
            zakladki.TabPages[0].Controls.Add(Przesylki);
            zakladki.TabPages[1].Controls.Add(Kraje);
            var ustawienia = new Button { Text = "Ustawienia", Dock = DockStyle.Top };
            ustawienia.Click += (s, e) => new UstawieniaDPD().ShowDialog(this);
            Controls.Add(zakladki);
            Controls.Add(ustawienia);

            Przesylki.Wyswietl(sConStr, int.Parse(DlaNexo.Pomocne.Deszyfruj(sUser).Split('|')[0]));
            Kraje.ZasilGrida(sConStr);
        }
    }
}
