/*
 * Runs the application's entry point end to end against the SQL Server stub, seeded with a product
 * row, one user, two shipments (one dated now, one long ago) with a parcel each, and one country.
 * A Dialogs sweeper drives each window as it appears: the connection dialog is filled in and saved
 * with a wrong password for automatic login, the login window goes to a helper that returns the
 * user list and the error text, and the main window is read and then closed. The asserts check
 * that exactly these three windows appeared, that only the current shipment and the country are
 * listed, and that the id columns are hidden.
 */
using System;
using System.Data.SqlClient;
using System.Linq;
using System.Windows.Forms;
using DlaNexo;
using Start;
using Telerik.WinControls.UI;
using Tests.Support;
using Xunit;
using static Tests.DlaNexoTests;

namespace Tests
{
    public class StartTests
    {
        [Fact]
        public void Main_ConnectionDialogThenLoginAfterAWrongSavedPassword_ShowsTheShipmentsOfTheDayInTheirLayout()
        {
            // Settings are reset so values saved by earlier runs, such as a stored password,
            // cannot change which windows appear.
            i_KurierDPD.Properties.Settings.Default.Reset();
            // Both scripts run in the same database: the stub's host script first, then the
            // application's own schema script.
            using (var sql = SqlStub.Start("Nexo_Firma=stubs/SqlServer/host.sql", "Nexo_Firma=i_KurierDPD/sql/DPD.sql"))
            {
                using (var c = new SqlConnection(sql.ConnectionString("Nexo_Firma")))
                {
                    c.Open();
                    new SqlCommand("INSERT INTO InsLauncher.InstalledProducts (Name, DeploymentName, VersionMajor, VersionMinor, VersionBuild, VersionRevision) VALUES ('Nexo', 'Dep', 1, 0, 0, 0);" +
                        "INSERT INTO ModelDanychContainer.Uzytkownicy (Id, Osoba_Id, Nazwa, Login, Haslo, IsInRecycleBin) VALUES ('11111111-2222-3333-4444-555555555555', 7, 'Jan', 'jan', 'tajne', 0);" +
                        "INSERT INTO __DPD_Przesylki (packageId, DataWysylki, Typ) VALUES (1, getdate(), 'K');" +
                        "INSERT INTO __DPD_Przesylki (packageId, DataWysylki, Typ) VALUES (2, '2020-01-02', 'K');" +
                        "INSERT INTO __DPD_Paczki (parcelId, packageId, waybill) VALUES (11, 1, 'W11');" +
                        "INSERT INTO __DPD_Paczki (parcelId, packageId, waybill) VALUES (21, 2, 'W21');" +
                        "INSERT INTO __DPD_Kraje (Kod, Nazwa) VALUES ('PL', 'Polska')", c).ExecuteNonQuery();
                }

                // Filled inside the handler, which runs on timer ticks while Program.Main pumps
                // its message loop.
                string uzytkownicy = null, blad = null, okno = null;
                int okien;
                using (var dialogs = new Dialogs(f =>
                {
                    // Returning true means the handler drove the window itself; a window answered
                    // with false is closed with Cancel but still counted in Texts.
                    if (f is ParametryPolaczeniaNexo)
                    {
                        // The user fills in the server, lists the companies and saves a wrong password for automatic login.
                        C<RadDropDownList>(f, "radSerwerSQL").Text = sql.Server;
                        C<RadTextBox>(f, "radUserSQL").Text = SqlStub.Login;
                        C<RadTextBox>(f, "radUserSQLHaslo").Text = SqlStub.Password;
                        Do(f, "radBTNrefreshPodmioty_Click");
                        C<RadCheckBox>(f, "radAutomatycznyLogin").Checked = true;
                        C<RadTextBox>(f, "radHasloUzytkownika").Text = "zle";
                        Do(f, "radBTNzapisz_Click");
                        return true;
                    }
                    if (f is LogowanieNexo)
                    {
                        (uzytkownicy, blad) = ZlymPotemDobrymHaslem(f);
                        return true;
                    }
                    if (f is OknoGlowne g)
                    {
                        // The day's shipments in the default layout, then the countries without their id.
                        var przesylki = (RadGridView)g.Przesylki.Controls.Find("gvDane", true).Single();
                        // Joins the listed waybills, the waybill header text and the visibility of
                        // the id column into one string, so a single assert checks the layout.
                        okno = string.Join("|", przesylki.Rows.Select(r => r.Cells["waybill"].Value)) + "|" + przesylki.Columns["waybill"].HeaderText
                            + "|" + przesylki.Columns["id_potwierdzenia"].IsVisible;
                        ((TabControl)g.Kraje.Parent.Parent).SelectedIndex = 1;
                        Application.DoEvents();
                        var kraje = (RadGridView)g.Kraje.Controls.Find("radGridKraje", true).Single();
                        okno += "|" + kraje.Rows.Single().Cells["Nazwa"].Value + "|" + kraje.Columns["id_kraju"].IsVisible;
                        // Closing the main window lets Program.Main return so the using block can
                        // end.
                        g.Close();
                        return true;
                    }
                    return false;
                }))
                {
                    Program.Main();
                    // Read before Dispose stops the sweeper.
                    okien = dialogs.Texts.Count;
                }
                Assert.Equal("7=Jan", uzytkownicy);
                Assert.StartsWith("Błąd logowania!", blad);
                Assert.Equal(3, okien); // the three windows, no message box
                // Only W11 is listed: the shipment dated long ago is left out of the list.
                Assert.Equal("W11|List przewozowy|False|Polska|False", okno);
            }
        }
    }
}
