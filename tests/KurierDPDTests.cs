/*
 * Runs the DPD courier module end to end against a database built from the host and DPD.sql
 * scripts. Each test seeds users, identifications and shipments through the module's own DB_DPD
 * calls. It then drives ctrPrzesylkiDPD, ctrKrajeDPD, ctrIdentyfikacjaDPD and the settings forms
 * inside real WinForms windows, checking both the grids and the tables. Dialog texts are captured
 * by a Dialogs guard, and PDFs passed to the shell are caught by comparing the temp folder before
 * and after each action. Settings.Default is reset around every test because several tests write
 * layouts, dates, copies and printers into it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using i_KurierDPD;
using Telerik.WinControls.UI;
using Tests.Support;
using Xunit;
using Settings = i_KurierDPD.Properties.Settings;

namespace Tests
{
    public class KurierDPDTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so resetting here and in Dispose keeps one
        /// test's saved settings from reaching the next.
        /// </summary>
        public KurierDPDTests() { Settings.Default.Reset(); }
        public void Dispose() { Settings.Default.Reset(); }

        /// <summary>
        /// Every call starts a new database, reached by the name DB, with the host tables and the
        /// module's DPD script applied; each test disposes it when it ends.
        /// </summary>
        private static SqlStub Sql() { return SqlStub.Start("DB=stubs/SqlServer/host.sql", "DB=i_KurierDPD/sql/DPD.sql"); }

        private static object Scalar(string cs, string sql, params object[] args)
        {
            using (var conn = new SqlConnection(cs))
            using (var cmd = new SqlCommand(sql, conn))
            {
                conn.Open();
                for (int i = 0; i < args.Length; i++) cmd.Parameters.AddWithValue("@p" + i, args[i]);
                return cmd.ExecuteScalar();
            }
        }

        private static void User(string cs, int id, string name)
        {
            Scalar(cs, "INSERT INTO ModelDanychContainer.Uzytkownicy (Id, Osoba_Id, Nazwa, Login) VALUES (@p0, @p1, @p2, @p2)", Guid.NewGuid(), id, name);
        }

        /// <summary>
        /// ASCII decoding turns every non-ASCII byte into '?', but the plain markers the tests
        /// search for, such as "Paczka 1001", come through intact.
        /// </summary>
        private static string Text(object pdf) { return Encoding.ASCII.GetString((byte[])pdf); }

        /// <summary>
        /// Searches the whole control tree by Name. Single throws when the name is missing or
        /// appears twice, so a renamed or duplicated designer control fails the test here.
        /// </summary>
        private static T Find<T>(Control root, string name) where T : Control { return (T)root.Controls.Find(name, true).Single(); }

        /// <summary>Closes the dialogs the code opens, leaving the test's own windows (tagged) open.</summary>
        private static Dialogs Guard() { return new Dialogs(f => "test".Equals(f.Tag)); }

        /// <summary>
        /// Hosts the control in a visible 1000×500 form tagged "test" so the guard leaves it open.
        /// DoEvents runs the message loop once so handles and layout exist before the test touches
        /// the grid.
        /// </summary>
        private static Form Shown(Control c)
        {
            var form = new Form { Width = 1000, Height = 500, Tag = "test" };
            c.Dock = DockStyle.Fill;
            form.Controls.Add(c);
            form.Show();
            Application.DoEvents();
            return form;
        }

        /// <summary>User 1 with credentials 1 (login, password, FID); shipments sent today: 101 (K) with
        /// parcels 1001 and 1002, 102 (K) with 1003, 103 (Z) with 1004; and 104 (K), ten days ago, with 1005.</summary>
        private static void Seed(string cs, string password = "tajne")
        {
            User(cs, 1, "Jan");
            // Identification 1 belongs to user 1. Its password decides whether the service accepts
            // the requests, which is why RefusedCredentials seeds an empty one.
            new DB_DPD_Uzytkownicy().DodajUzytkownika(cs, new Uzykownik { iduser = 1, login = "jan", haslo = password, fid = 1495 });
            // Each tuple is (shipment id, type, parcel id); shipment 101 appears twice because it
            // has two parcels.
            foreach (var p in new[] { Tuple.Create(101L, "K", 1001L), Tuple.Create(101L, "K", 1002L), Tuple.Create(102L, "K", 1003L),
                                      Tuple.Create(103L, "Z", 1004L), Tuple.Create(104L, "K", 1005L) })
            {
                // The shipment row is written only once per shipment, so the second parcel of 101
                // (1002) only adds its parcel.
                if (p.Item3 != 1002)
                    Assert.True(DB_DPD.ZapiszPrzesylke(cs, 7, p.Item1, 1, 1, "<r/>", "<o/>", "OK", "<s/>", "<d/>", "<u/>", 1495, 10m,
                        false, false, false, 0m, false, false, false, "ref" + p.Item1, "", "", p.Item2, false));
                // Waybill numbers are "W" plus the parcel id, which the tracking and confirmation
                // tests look for (W1003, W1004).
                Assert.True(DB_DPD.ZapiszPaczke(cs, p.Item3, p.Item1, "W" + p.Item3, false));
            }
            // Shipment 104 is pushed ten days back so it falls outside the list's default date
            // range and appears only after the range is widened.
            Scalar(cs, "UPDATE __DPD_Przesylki SET DataWysylki=@p0 WHERE packageId=104", DateTime.Today.AddDays(-10));
        }

        /// <summary>
        /// Builds and shows the shipments control and loads it for user 1 through Wyswietl. It
        /// returns the control's grid gvDane through the out parameter, and the caller closes the
        /// form through FindForm.
        /// </summary>
        private static ctrPrzesylkiDPD Przesylki(string cs, out RadGridView gv)
        {
            var ctr = new ctrPrzesylkiDPD();
            Shown(ctr);
            ctr.Wyswietl(cs, 1);
            gv = Find<RadGridView>(ctr, "gvDane");
            return ctr;
        }

        /// <summary>
        /// Parcel ids come out in the order of the given rows; callers sort them when order is not
        /// what the assertion checks.
        /// </summary>
        private static long[] Parcels(IEnumerable<GridViewRowInfo> rows) { return rows.Select(r => Convert.ToInt64(r.Cells["parcelId"].Value)).ToArray(); }

        /// <summary>
        /// Sets IsSelected on every row, so each call replaces the previous selection instead of
        /// adding to it.
        /// </summary>
        private static void Select(RadGridView gv, params long[] parcels)
        {
            foreach (var r in gv.Rows) r.IsSelected = parcels.Contains(Convert.ToInt64(r.Cells["parcelId"].Value));
        }

        /// <summary>Runs the action and gives the PDFs it wrote to the temp folder for the shell.</summary>
        private static List<byte[]> Handed(Action action)
        {
            // Snapshot of the PDFs already present, so only files the action creates are counted.
            var before = new HashSet<string>(Directory.GetFiles(Path.GetTempPath(), "*.pdf"));
            action();
            // The new files are read and then deleted, so the next call starts from the same
            // snapshot; the list keeps the order GetFiles gives, which is not guaranteed.
            var written = Directory.GetFiles(Path.GetTempPath(), "*.pdf").Where(f => !before.Contains(f)).ToList();
            var bytes = written.Select(File.ReadAllBytes).ToList();
            written.ForEach(File.Delete);
            return bytes;
        }

        [Fact]
        public void ShipmentsList_RangeRefreshTogglesDatesAndLayout()
        {
            using (var sql = Sql())
            using (var dialogs = Guard())
            {
                string cs = sql.ConnectionString("DB");
                Seed(cs);
                var ctr = Przesylki(cs, out var gv);
                // The default range hides shipment 104 (parcel 1005, dated ten days back), so four
                // of the five seeded parcels show.
                Assert.Equal(new[] { 1001L, 1002, 1003, 1004 }, Parcels(gv.Rows).OrderBy(p => p));
                // No saved layout yet: the default one names the columns and hides the confirmation id.
                Assert.Equal("List przewozowy", gv.Columns["waybill"].HeaderText);
                Assert.False(gv.Columns["id_potwierdzenia"].IsVisible);

                // A refresh keeps the rows selected by their shipment.
                Select(gv, 1001);
                Find<RadButton>(ctr, "radOdswiez").PerformClick();
                // Only 1001 was selected, yet both 1001 and 1002 come back selected because both
                // belong to shipment 101; the current row stays on the parcel that was clicked.
                Assert.Equal(new[] { 1001L, 1002 }, Parcels(gv.SelectedRows));
                Assert.Equal(1001L, Convert.ToInt64(gv.CurrentRow.Cells["parcelId"].Value));

                // The two check boxes switch on the grid's filter row and search row.
                Find<RadCheckBox>(ctr, "radCBFiltr").Checked = true;
                Find<RadCheckBox>(ctr, "radCBWyszukiwanie").Checked = true;
                Assert.True(gv.EnableFiltering && gv.AllowSearchRow);

                // Layout: save, change, load back; the default puts the default headers back.
                var menu = Find<RadDropDownButton>(ctr, "radDDBUstawienia").Items;
                gv.Columns["waybill"].HeaderText = "Numer";
                menu[0].PerformClick();
                // The saved layout is text in which the changed header appears as an attribute, so
                // the setting can be checked without reloading it.
                Assert.Contains("HeaderText=\"Numer\"", Settings.Default.GV_Przesylki_Ustawienia);
                gv.Columns["waybill"].HeaderText = "X";
                menu[1].PerformClick();
                Assert.Equal("Numer", gv.Columns["waybill"].HeaderText);
                menu[3].PerformClick();
                Assert.Equal("List przewozowy", gv.Columns["waybill"].HeaderText);

                // Remembered dates: a date picked is kept and the next list opens with it.
                Settings.Default.GV_Przesylki_PamietanieDaty = true;
                // With remembering on, setting the picker alone writes the date into
                // GV_Przesylki_DataOd.
                Find<RadDateTimePicker>(ctr, "radDTOd").Value = DateTime.Today.AddDays(-10);
                Assert.Equal(DateTime.Today.AddDays(-10), Settings.Default.GV_Przesylki_DataOd);
                ctr.FindForm().Close();
                // The new control opens with the remembered start date, ten days back, so shipment
                // 104 is included and the grid has five rows.
                Przesylki(cs, out gv);
                Assert.Equal(5, gv.Rows.Count);
                gv.FindForm().Close();
            }
        }

        [Fact]
        public void Labels_FetchShowPrintStoreShowStored()
        {
            using (var sql = Sql())
            using (var dialogs = Guard())
            {
                string cs = sql.ConnectionString("DB");
                Seed(cs);
                var ctr = Przesylki(cs, out var gv);

                // Fetched labels of both parcels go to the viewer in one PDF.
                Select(gv, 1001, 1002);
                // Fetching both selected labels writes exactly one new PDF, and the Win32Exception
                // is expected from the same call.
                var pdf = Handed(() => Assert.Throws<Win32Exception>(() => ctr.PobiezEtykiety())).Single();
                Assert.Contains("Paczka 1001", Text(pdf));
                Assert.Contains("Paczka 1002", Text(pdf));

                // Printing hands each label over; with no copies to print they are only stored and marked.
                Select(gv, 1001);
                Assert.Contains("Paczka 1001", Text(Handed(() => Assert.Throws<Win32Exception>(() => ctr.DrukujEtykiety())).Single()));
                // With zero copies DrukujEtykiety writes no PDF and raises nothing, yet both
                // selected labels are stored and flagged Wydrukowano, as the count of 2 below
                // checks.
                Settings.Default.IleKopiiWydrukuEtykiety = 0;
                Select(gv, 1001, 1002);
                Assert.Empty(Handed(ctr.DrukujEtykiety));
                Assert.Equal(2, Scalar(cs, "SELECT COUNT(*) FROM __DPD_Paczki WHERE Wydrukowano=1 AND DATALENGTH(Etykieta)>0"));

                // Stored labels are shown; a parcel without one gives the message.
                Select(gv, 1002);
                // Parcel 1002's label was stored by the zero-copy print above, and the PDF handed
                // on equals those stored bytes exactly.
                var shown = Handed(() => Assert.Throws<Win32Exception>(() => ctr.PokazEtykiety())).Single();
                Assert.Equal(DB_DPD.PobierzEtykiete(cs, 1002), shown);
                // Parcel 1003 was never printed, so it has no stored label and only the message
                // appears.
                Select(gv, 1003);
                ctr.PokazEtykiety();
                Assert.Contains("Nie można pokazać etykiety", dialogs.All);
                ctr.FindForm().Close();
            }
        }

        [Fact]
        public void Confirmation_StoredWithSessionShownAndPrinted_OtherTypeSkipped()
        {
            using (var sql = Sql())
            using (var dialogs = Guard())
            {
                string cs = sql.ConnectionString("DB");
                Seed(cs);
                var ctr = Przesylki(cs, out var gv);
                // The selection mixes shipment 101 (type K) with 103 (type Z); only type K goes
                // into the confirmation.
                Select(gv, 1001, 1002, 1004);
                // Unlike the label actions, no exception is expected here; exactly one PDF must be
                // written.
                var shown = Handed(ctr.ZrobPotwierdzenie).Single();
                Assert.Contains("Przesyłka W1004 zostanie pominięta bo jest innego typu niż K", dialogs.All);

                // Both parcels of 101 get the same session id and the confirmed flag, while 1004
                // keeps NULL.
                long session = Convert.ToInt64(Scalar(cs, "SELECT id_potwierdzenia FROM __DPD_Paczki WHERE parcelId=1001"));
                Assert.Equal(session, Scalar(cs, "SELECT id_potwierdzenia FROM __DPD_Paczki WHERE parcelId=1002 AND Potwierdzono=1"));
                Assert.Equal(DBNull.Value, Scalar(cs, "SELECT id_potwierdzenia FROM __DPD_Paczki WHERE parcelId=1004"));
                // The stored PDF is keyed by session. It must equal the PDF handed on byte for
                // byte, mention the session and leave out the skipped parcel.
                var stored = Scalar(cs, "SELECT Potwierdzenie FROM __DPD_Potwierdzenia WHERE id_potwierdzenia=@p0", session);
                Assert.Equal(stored, shown);
                Assert.Contains("Sesja " + session, Text(stored));
                Assert.DoesNotContain("Paczka 1004", Text(stored));

                // Both parcels share the confirmation: it is handed over once.
                ctr.ZasilGrida();
                Select(gv, 1001, 1002);
                var printed = Handed(() => Assert.Throws<Win32Exception>(() => ctr.DrukujPotwierdzenie()));
                Assert.Equal(new[] { stored }, printed);
                // A parcel with no confirmation yet has none to print.
                Select(gv, 1003);
                Assert.Empty(Handed(ctr.DrukujPotwierdzenie));

                // A confirmation that can't be stored is told to the user.
                Scalar(cs, "DROP TABLE __DPD_Potwierdzenia");
                // With the table gone the store fails, and the message shown includes the table's
                // name.
                Handed(ctr.ZrobPotwierdzenie);
                Assert.Contains("__DPD_Potwierdzenia", dialogs.All);
                ctr.FindForm().Close();
            }
        }

        [Fact]
        public void RefusedCredentials_GiveMessages()
        {
            using (var sql = Sql())
            using (var dialogs = Guard())
            {
                string cs = sql.ConnectionString("DB");
                // An empty password in identification 1 makes the service refuse both labels and
                // confirmations.
                Seed(cs, password: "");
                var ctr = Przesylki(cs, out var gv);
                Select(gv, 1001);
                // Neither refused action writes a PDF; each one raises its own message, checked
                // below.
                Assert.Empty(Handed(ctr.PobiezEtykiety));
                Assert.Empty(Handed(ctr.ZrobPotwierdzenie));
                Assert.Contains("Nie udało się pobrać etykiet.", dialogs.All);
                Assert.Contains("Nie udało się pobrać potwierdzenia.", dialogs.All);
                // A refused label is neither printed, stored nor marked printed.
                Assert.Empty(Handed(ctr.DrukujEtykiety));
                // A count of zero covers both columns: no parcel is flagged printed, and no label
                // is stored, not even an empty one.
                Assert.Equal(0, Scalar(cs, "SELECT COUNT(*) FROM __DPD_Paczki WHERE Wydrukowano=1 OR Etykieta IS NOT NULL"));

                // The identification chosen afterwards is the one used.
                new DB_DPD_Uzytkownicy().DodajUzytkownika(cs, new Uzykownik { iduser = 1, login = "jan2", haslo = "h2", fid = 77 });
                var ident = Find<ctrIdentyfikacjaDPD>(ctr, "ctrIdentyfikacja");
                // ZasilListe reloads the choices so identification 2 can then be selected through
                // UstawWybrany.
                ident.ZasilListe();
                ident.UstawWybrany = 2;
                // The fetched label carries FID 77, which shows that the second identification's
                // credentials were sent and not the refused first ones.
                Assert.Contains("FID 77", Text(Handed(() => Assert.Throws<Win32Exception>(() => ctr.PobiezEtykiety())).Single()));
                ctr.FindForm().Close();

                // With no identification to choose, each action says so.
                ctr = new ctrPrzesylkiDPD();
                Shown(ctr);
                // User 2 has no identification, so none can be chosen.
                ctr.Wyswietl(cs, 2);
                Select(Find<RadGridView>(ctr, "gvDane"), 1001);
                int before = dialogs.Texts.Count;
                ctr.PobiezEtykiety();
                ctr.ZrobPotwierdzenie();
                ctr.DrukujEtykiety();
                // Dialogs.Pump runs until its predicate holds: exactly three new texts, one per
                // action.
                Dialogs.Pump(() => dialogs.Texts.Count == before + 3);
                Assert.All(dialogs.Texts.Skip(before), t => Assert.Contains("Nie wybrano identyfikacji", t));
                ctr.FindForm().Close();
            }
        }

        [Fact]
        public void Tracking_OpensWithWaybillAddress()
        {
            using (var sql = Sql())
            using (var dialogs = Guard())
            {
                string cs = sql.ConnectionString("DB");
                Seed(cs);
                var ctr = Przesylki(cs, out var gv);
                Select(gv, 1003);
                // The tracking address is the configured URL with the waybill appended, and it
                // shows up among the captured texts.
                ctr.Sledz();
                Assert.Contains(Settings.Default.URL_DPD_Sledzenia + "W1003", dialogs.All);
                ctr.FindForm().Close();
            }
        }

        [Fact]
        public void Countries_EditorReachesTable_ListAndCodes()
        {
            using (var sql = Sql())
            using (var dialogs = Guard())
            {
                string cs = sql.ConnectionString("DB");
                var db = new DB_DPD_Kraje();
                // DE is added without Nazwa, so the list below falls back to its Opis. The host
                // table sl_Panstwo gets the Polish name Niemcy for DE, so each of the two names
                // exists in only one table.
                db.DodajKraj(cs, new DB_DPD_Kraje.Kraj { sKod = "PL", sOpis = "Poland", sNazwa = "Polska", bAkt = true });
                db.DodajKraj(cs, new DB_DPD_Kraje.Kraj { sKod = "DE", sOpis = "Germany", sNazwa = null, bAkt = true });
                Scalar(cs, "INSERT INTO sl_Panstwo (pa_Nazwa, pa_KodPanstwaUE) VALUES ('Niemcy', 'DE')");

                var ctr = new ctrKrajeDPD();
                Shown(ctr);
                ctr.ZasilGrida(cs);
                // Edits go through the standard DataGridView found inside the RadGridView, so the
                // control's own cell-change handling runs and saves them.
                var dgv = Find<RadGridView>(ctr, "radGridKraje").Controls.OfType<DataGridView>().Single();
                // Row 0 holds PL, the first country added.
                Edit(dgv, 0, "Nazwa", "Rzeczpospolita");
                Assert.Equal("Rzeczpospolita", Scalar(cs, "SELECT Nazwa FROM __DPD_Kraje WHERE Kod='PL'"));

                // The user's new row: click the hint, fill the boxes, Enter.
                var grid = Find<RadGridView>(ctr, "radGridKraje");
                // Of the controls with the given name, takes the first one whose grandparent is
                // not the grid itself.
                Func<string, Control> box = n => grid.Controls.Find(n, true).First(b => b.Parent.Parent != grid);
                // The label beside the Kod box starts the new row. Raise calls the protected
                // OnClick so the handler runs just as it would for a real click.
                Raise(box("Kod").Parent.Parent.Controls.OfType<Label>().Single(), "OnClick", EventArgs.Empty);
                box("Kod").Text = "CZ";
                box("Opis").Text = "Czechia";
                box("Nazwa").Text = "Czechy";
                // Enter in the last box commits the row. The country is saved as inactive, as the
                // Aktywny check shows.
                Raise(box("Nazwa"), "OnKeyDown", new KeyEventArgs(Keys.Enter));
                Assert.Equal(false, Scalar(cs, "SELECT Aktywny FROM __DPD_Kraje WHERE Kod='CZ' AND Nazwa='Czechy'"));
                // The added row takes its new key, so a later edit of it is saved.
                Edit(dgv, 2, "Opis", "Czech Republic");
                Assert.Equal("Czech Republic", Scalar(cs, "SELECT Opis FROM __DPD_Kraje WHERE Kod='CZ'"));

                // Only active countries are listed, with Opis where Nazwa is missing.
                Assert.Equal(new[] { "1:PL - Rzeczpospolita", "2:DE - Germany" }, db.ZwrocListeKrajow(cs).Select(k => k.sId + ":" + k.sNazwa));
                // With true, Germany is found, and it is held only in the module's table as Opis;
                // with false, Niemcy is found, held only in sl_Panstwo; an unknown name gives "".
                // The overload taking a code returns DE's id 2 and returns 0 for an unknown code.
                Assert.Equal("DE", DB_DPD.DajKodKrajuDla(cs, "Germany", true));
                Assert.Equal("DE", DB_DPD.DajKodKrajuDla(cs, "Niemcy", false));
                Assert.Equal("", DB_DPD.DajKodKrajuDla(cs, "Francja", false));
                Assert.Equal(2, DB_DPD.DajKodKrajuDla(cs, "DE"));
                Assert.Equal(0, DB_DPD.DajKodKrajuDla(cs, "FR"));
                ctr.FindForm().Close();
            }
        }

        /// <summary>Raises a control's own event as the user's click or key would.</summary>
        private static void Raise(Control c, string on, EventArgs e)
        {
            // Looks up the non-public instance method whose single parameter is exactly the
            // runtime type of e, so KeyEventArgs matches OnKeyDown(KeyEventArgs).
            c.GetType().GetMethod(on, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic, null, new[] { e.GetType() }, null).Invoke(c, new object[] { e });
        }

        /// <summary>
        /// Edits a cell as a user would: makes it current, opens its editor, types the text and
        /// ends the edit so the grid commits the value.
        /// </summary>
        private static void Edit(DataGridView dgv, int row, string column, string text)
        {
            // BeginEdit only edits the current cell, so the cell is made current first.
            dgv.CurrentCell = dgv.Rows[row].Cells[column];
            dgv.BeginEdit(true);
            dgv.EditingControl.Text = text;
            dgv.EndEdit();
        }

        [Fact]
        public void IdentificationChooserAndCredentials()
        {
            using (var sql = Sql())
            using (var dialogs = Guard())
            {
                string cs = sql.ConnectionString("DB");
                Seed(cs);
                // Ewa is host user 2; she gets an identification below that is then removed.
                User(cs, 2, "Ewa");
                var db = new DB_DPD_Uzytkownicy();
                // Identification ids follow insertion: 1 is jan from Seed, 2 is jan2 and 3 is ewa.
                // Number 3 is updated and then deleted, so only Jan's two remain.
                db.DodajUzytkownika(cs, new Uzykownik { iduser = 1, login = "jan2", haslo = "h2", fid = 77 });
                db.DodajUzytkownika(cs, new Uzykownik { iduser = 2, login = "ewa", haslo = "h3", fid = 88 });
                db.AktualizujUzytkownika(cs, new Uzykownik { ididn = 3, iduser = 2, login = "ewa", haslo = "h4", fid = 99 });
                db.UsunUzytkownika(cs, 3);
                // DajUzytkownikow returns one row per identification with the user's name;
                // DajUzytkownikow2 also returns two rows.
                Assert.Equal(new[] { "Jan", "Jan" }, db.DajUzytkownikow(cs).Rows.Cast<System.Data.DataRow>().Select(r => r["Nazwa"]));
                Assert.Equal(2, db.DajUzytkownikow2(cs).Rows.Count);
                // DajIdUsera looks a name up in the loaded list and returns 0 when it is missing.
                // Ewa is found even though she has no identification left.
                var users = db.ZasilListe(cs);
                Assert.Equal(2, db.DajIdUsera(users, "Ewa"));
                Assert.Equal(0, db.DajIdUsera(users, "Nikt"));

                // The connection string and the user are set before ZasilListe, which reads that
                // user's identifications.
                var ctr = new ctrIdentyfikacjaDPD { UstawConnectionString = cs, IdUsera = 1 };
                Shown(ctr);
                ctr.ZasilListe();
                // Each entry shows the name and the login; the first identification is selected
                // without any choice being made.
                Assert.Equal("Jan (jan)", Find<RadDropDownList>(ctr, "radUzytkownicy").Text);
                Assert.Equal(new object[] { 1, "jan", "tajne", 1495 }, new object[] { ctr.DajIdentyfikacje.ID, ctr.DajIdentyfikacje.login, ctr.DajIdentyfikacje.password, ctr.DajIdentyfikacje.masterFID });
                ctr.UstawWybrany = 2;
                Assert.Equal(77, ctr.DajIdentyfikacje.masterFID);
                // A choice whose credentials can't be read leaves no identification, not the previous one.
                ctr.UstawConnectionString = new SqlConnectionStringBuilder(cs) { InitialCatalog = "Brak" }.ConnectionString;
                ctr.UstawWybrany = 1;
                Assert.Null(ctr.DajIdentyfikacje);
                ctr.FindForm().Close();
            }
        }

        [Fact]
        public void ServicesAndCurrencies()
        {
            using (var sql = Sql())
            using (var dialogs = Guard())
            {
                string cs = sql.ConnectionString("DB");
                // Each string is Grupa|Value|Description|Active|TypValue, and the table ids follow
                // insertion order from 1 to 6.
                foreach (var p in new[] { "Usługi|COD|Pobranie|1|K", "Usługi|CUD|Zwrot dokumentów|1|K", "Usługi|DOX|Dokumenty|0|K",
                                          "Usługi|INT|Zagraniczna|1|Z", "Waluty|PLN|Złoty|1|", "Waluty|EUR|Euro|0|" })
                {
                    var v = p.Split('|');
                    Scalar(cs, "INSERT INTO __DPD_Parametry (Grupa, Value, Description, Active, TypValue) VALUES (@p0, @p1, @p2, @p3, @p4)", v[0], v[1], v[2], v[3] == "1", v[4]);
                }
                var uslugi = new DB_DPD_Uslugi();
                // DajUslugi returns all four services, inactive DOX included, with the Value
                // column headed "Wartość".
                Assert.Equal(4, uslugi.DajUslugi(cs).Rows.Count);
                Assert.Equal("Wartość", uslugi.DajUslugi(cs).Columns[1].ColumnName);
                // The list for type K keeps only active services: DOX is dropped as inactive and
                // INT as type Z. A null type lists nothing.
                Assert.Equal(new[] { "COD:Pobranie", "CUD:Zwrot dokumentów" }, uslugi.ZwrocListeUslug(cs, "K").Select(u => u.sId + ":" + u.sNazwa));
                Assert.Empty(uslugi.ZwrocListeUslug(cs, null));
                // Id 4 maps to its Value, INT; an id that does not exist gives "".
                Assert.Equal("INT", uslugi.PobierzTypUslugi(cs, 4));
                Assert.Equal("", uslugi.PobierzTypUslugi(cs, 40));

                var waluty = new DB_DPD_Waluty();
                // DajWaluty returns both currencies, but the list holds only the active PLN, under
                // its table id 5.
                Assert.Equal(2, waluty.DajWaluty(cs).Rows.Count);
                Assert.Equal(new[] { "5:Złoty" }, waluty.ZwrocListeWalut(cs).Select(w => w.sId + ":" + w.sNazwa));
            }
        }

        [Fact]
        public void ShipmentRecords_AndTheirErrorPaths()
        {
            using (var sql = Sql())
            using (var dialogs = Guard())
            {
                string cs = sql.ConnectionString("DB");
                // The same connection string with the wrong password, so every call made with it
                // fails when it connects.
                string bad = cs.Replace(SqlStub.Password, "zle");
                Seed(cs);
                // Shipment 101 kept its reference, its type and a send date.
                Assert.Equal("ref101|K|True", string.Join("|", Scalar(cs, "SELECT ref1 FROM __DPD_Przesylki WHERE packageId=101"), Scalar(cs, "SELECT Typ FROM __DPD_Przesylki WHERE packageId=101"),
                    Scalar(cs, "SELECT COUNT(*) FROM __DPD_Przesylki WHERE DataWysylki IS NOT NULL AND packageId=101").Equals(1)));
                // Ids beyond int fail when the command runs; shown, or rethrown with the trace.
                var ex = Assert.Throws<Exception>(() => DB_DPD.ZapiszPrzesylke(cs, 5000000000, 1, 1, 1, "<r/>", "<o/>", "OK", "<s/>", "<d/>", "<u/>", 1, 0m,
                    false, false, false, 0m, false, false, false, "", "", "", "K", false));
                Assert.StartsWith("Błąd:", ex.Message);
                // On the failing connection ZapiszPaczke returns false and shows a message
                // prefixed with its own name.
                Assert.False(DB_DPD.ZapiszPaczke(bad, 1, 1, "W1"));
                Assert.Contains("ZapiszPaczke:", dialogs.All);

                // Called without a document id, ZapiszPowiazanie leaves id_dokumentu NULL; called
                // with 9, it sets it. So exactly one of the two rows is NULL.
                Assert.True(DB_DPD.ZapiszPowiazanie(cs, 101, 5));
                Assert.True(DB_DPD.ZapiszPowiazanie(cs, 101, 5, 9));
                Assert.Equal(1, Scalar(cs, "SELECT COUNT(*) FROM __DPD_Przesylki_Powiazania WHERE id_dokumentu IS NULL"));
                // On the failing connection it answers false instead of throwing.
                Assert.False(DB_DPD.ZapiszPowiazanie(bad, 101, 5, -1, false));

                var label = new byte[] { 1, 2, 3 };
                // A label comes back byte for byte. An unknown parcel (9999) gives false, and a
                // parcel with no label gives null.
                Assert.True(DB_DPD.ZapiszEtykiete(cs, 1003, label));
                Assert.Equal(label, DB_DPD.PobierzEtykiete(cs, 1003));
                Assert.False(DB_DPD.ZapiszEtykiete(cs, 9999, label));
                Assert.Null(DB_DPD.PobierzEtykiete(cs, 1001));

                // Both parcels get the printed flag and a print date in one call.
                Assert.True(DB_DPD.ZapiszWydruk(cs, new List<long> { 1001, 1003 }));
                Assert.Equal(2, Scalar(cs, "SELECT COUNT(*) FROM __DPD_Paczki WHERE Wydrukowano=1 AND DataWydruku IS NOT NULL"));
                // An empty list is SQL Server's syntax error, rethrown with the trace.
                Assert.StartsWith("Błąd:Incorrect syntax", Assert.Throws<Exception>(() => DB_DPD.ZapiszWydruk(cs, new List<long>(), false)).Message);
                // The confirmation id comes back as long 42, and the parcel is flagged confirmed.
                Assert.True(DB_DPD.ZapiszPotwierdzenie(cs, new List<long> { 1004 }, 42));
                Assert.Equal(42L, Scalar(cs, "SELECT id_potwierdzenia FROM __DPD_Paczki WHERE parcelId=1004 AND Potwierdzono=1"));
                // The failing connection again gives false.
                Assert.False(DB_DPD.ZapiszPotwierdzenie(bad, new List<long> { 1004 }, 42, false));
            }
        }

        [Fact]
        public void SettingsDialog_SaveReopen_BadFidKeepsItOpen()
        {
            using (var dialogs = Guard())
            {
                // Tagged so the guard does not close the form under test.
                var form = new UstawieniaDPD { Tag = "test" };
                form.Show();
                Find<RadTextBox>(form, "axSerwisDPD").Text = "http://dpd.test/ws";
                Find<RadMaskedEditBox>(form, "radFID").Text = "1234";
                Find<RadTextBox>(form, "radNazwaFirmy").Text = "Firma";
                Find<RadMaskedEditBox>(form, "axWaga").Text = "3";
                Find<CheckBox>(form, "cbCOD").Checked = true;
                // Label format index 1 is the entry later read back as LBL_PRINTER.
                Find<RadDropDownList>(form, "DDLFormatyEtykiet").SelectedIndex = 1;
                Find<RadSpinEditor>(form, "IleKopiiEtykiety").Value = 4;
                // A valid save closes and disposes the form.
                Find<RadButton>(form, "radZapisz").PerformClick();
                Assert.True(form.IsDisposed);
                // Read back from the saved file: a changed value and an unchanged default are both kept.
                var zapisane = new Settings();
                Assert.Equal(1234, zapisane.Wysylajacy_FID);
                // The copies spin value is kept inside the label printer's settings.
                Assert.Equal(4, zapisane.DomyslnaDrukarkaEtykiet.Copies);
                Assert.Equal(Settings.Default.Properties["GV_Przesylki_Default"].DefaultValue, zapisane.GV_Przesylki_Default);

                form = new UstawieniaDPD { Tag = "test" };
                form.Show();
                Assert.Equal("http://dpd.test/ws", Find<RadTextBox>(form, "axSerwisDPD").Text);
                Assert.Equal(1234, Settings.Default.Wysylajacy_FID);
                Assert.Equal("1234|Firma|3|True|LBL_PRINTER", string.Join("|", Find<RadMaskedEditBox>(form, "radFID").Text, Find<RadTextBox>(form, "radNazwaFirmy").Text,
                    Find<RadMaskedEditBox>(form, "axWaga").Text, Find<CheckBox>(form, "cbCOD").Checked, Find<RadDropDownList>(form, "DDLFormatyEtykiet").Text));
                // The dimensions panel stays disabled until cbWymiary is checked.
                Assert.False(Find<Panel>(form, "pnlWymiary").Enabled);
                Find<CheckBox>(form, "cbWymiary").Checked = true;
                Assert.True(Find<Panel>(form, "pnlWymiary").Enabled);

                // A FID with a letter fails: the form shows a text starting with "Błąd:" and stays
                // open.
                Find<RadMaskedEditBox>(form, "radFID").Text = "12a";
                Find<RadButton>(form, "radZapisz").PerformClick();
                Assert.Contains("Błąd:", dialogs.All);
                Assert.True(form.Visible);
                form.Close();
            }
        }

        [Fact]
        public void SenderDialog_OkWritesBack_BadFidStaysOpen()
        {
            // The form must show this object's values and, on OK, write the changes back into this
            // same instance.
            var dane = new _DaneAdresowe { Company = "A", FID = 1, Address = "Ul. 1", PostalCode = "00-001", City = "Warszawa", CountryCode = "PL", Email = "a@a.pl", Contact = "Jan", Phone = "123" };
            var form = new WysylajacyDPD { Nadawca = dane };
            form.Show();
            Assert.Equal("1", Find<RadTextBox>(form, "radFID").Text);
            Find<RadTextBox>(form, "radNazwaFirmy").Text = "B";
            // A FID that is not a number blocks the save.
            Find<RadTextBox>(form, "radFID").Text = "x";
            Find<RadTextBox>(form, "radMiasto").Text = "Kraków";
            using (var dialogs = new Dialogs())
            {
                Find<RadButton>(form, "radBtnZapisz").PerformClick();
                Assert.Contains("FID musi być liczbą.", dialogs.All);
            }
            Assert.True(form.Visible);
            // A refused save leaves the object untouched, including the fields already edited on
            // the form.
            Assert.Equal("A|1|Warszawa", dane.Company + "|" + dane.FID + "|" + dane.City);

            Find<RadTextBox>(form, "radFID").Text = "42";
            var names = new[] { "radAdres", "radKod", "radKodKraju", "radEmail", "radKontakt", "radTelefon" };
            // Each box gets its own name as text, so the mapping from box to field can be checked
            // in a single joined string.
            foreach (var n in names) Find<RadTextBox>(form, n).Text = n;
            Find<RadButton>(form, "radBtnZapisz").PerformClick();
            // After OK every field is copied back, and the FID is parsed to 42.
            Assert.Equal(DialogResult.OK, form.DialogResult);
            Assert.Equal("B|42|radAdres|radKod|Kraków|radKodKraju|radEmail|radKontakt|radTelefon",
                string.Join("|", dane.Company, dane.FID, dane.Address, dane.PostalCode, dane.City, dane.CountryCode, dane.Email, dane.Contact, dane.Phone));
        }

        [Fact]
        public void PrinterSettings_KeptAsTextAndReadBack()
        {
            // Assigning a PrinterSettings stores it as XML text, in which the copies value appears
            // as a string element.
            Settings.Default.DomyslnaDrukarkaEtykiet = new PrinterSettings { Copies = 3 };
            Assert.Contains("<string>3</string>", Settings.Default.DomyslnaDrukarkaEtykietXML);
            // Reading the setting rebuilds a PrinterSettings from that text with the same copies.
            Assert.Equal(3, Settings.Default.DomyslnaDrukarkaEtykiet.Copies);
            // Text that isn't a printer's gives none, and the default printer stands in.
            Settings.Default.DomyslnaDrukarkaEtykietXML = "<zle>";
            // A new PrinterSettings has one copy, and that is what the fallback shows.
            Assert.Equal(1, Settings.Default.DomyslnaDrukarkaEtykiet.Copies);
        }
    }
}
