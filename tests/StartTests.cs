using System;
using System.Data.SqlClient;
using System.Linq;
using System.Windows.Forms;
using DlaNexo;
using Start;
using Telerik.WinControls.UI;
using Tests.Support;
using Xunit;

namespace Tests
{
    public class StartTests
    {
        [Fact]
        public void MainWindow_FromAConnection_LogsInAndShowsTheShipmentsOfTheDay()
        {
            i_KurierDPD.Properties.Settings.Default.Reset();
            using (var sql = SqlStub.Start("Nexo_Firma=stubs/SqlServer/host.sql", "Nexo_Firma=007_iKurierDPD/sql/DPD.sql"))
            using (var dialogs = new Dialogs(f => f is OknoGlowne))
            {
                // The form that the connection dialog gives.
                string cs = $"Persist Security Info=True;User ID={SqlStub.Login};Password={SqlStub.Password};Initial Catalog=Nexo_Firma;Data Source={sql.Server}";
                using (var c = new SqlConnection(cs))
                {
                    c.Open();
                    new SqlCommand("INSERT INTO ModelDanychContainer.Uzytkownicy (Id, Osoba_Id, Nazwa, Login, Haslo, IsInRecycleBin) VALUES ('11111111-2222-3333-4444-555555555555', 7, 'Jan', 'jan', 'tajne', 0);" +
                        "INSERT INTO __DPD_Przesylki (packageId, DataWysylki, Typ) VALUES (1, getdate(), 'K');" +
                        "INSERT INTO __DPD_Przesylki (packageId, DataWysylki, Typ) VALUES (2, '2020-01-02', 'K');" +
                        "INSERT INTO __DPD_Paczki (parcelId, packageId, waybill) VALUES (11, 1, 'W11');" +
                        "INSERT INTO __DPD_Paczki (parcelId, packageId, waybill) VALUES (21, 2, 'W21');" +
                        "INSERT INTO __DPD_Kraje (Kod, Nazwa) VALUES ('PL', 'Polska')", c).ExecuteNonQuery();
                }
                string user = DlaNexo.Pomocne.Szyfruj("7|Jan|tajne");
                Assert.True(new LogowanieNexo(user, new SqlConnection(cs)).IsAuthenticated);

                using (var okno = new OknoGlowne(cs, user))
                {
                    okno.Show();
                    Application.DoEvents();
                    var przesylki = (RadGridView)okno.Przesylki.Controls.Find("gvDane", true).Single();
                    Assert.Equal(new[] { "W11" }, przesylki.Rows.Select(r => r.Cells["waybill"].Value.ToString()));
                    ((TabControl)okno.Kraje.Parent.Parent).SelectedIndex = 1;
                    Application.DoEvents();
                    var kraje = (RadGridView)okno.Kraje.Controls.Find("radGridKraje", true).Single();
                    Assert.Equal("Polska", kraje.Rows.Single().Cells["Nazwa"].Value);
                    Assert.Single(dialogs.Texts); // the main window: no message box
                }
            }
        }
    }
}
