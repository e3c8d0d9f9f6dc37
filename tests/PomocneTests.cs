/*
 * Exercises the helper library and the sub-object classes through what they return: working-day
 * arithmetic, Base64 and XML round trips, writing PDFs to the temp folder and handing them to the
 * shell, PNG encoding, XHTML escaping, two grid combo columns hosted in a shown form, a combo that
 * drops key-up messages, and the trimming, defaulting and parsing the sub-objects apply before
 * saving. Several tests touch process-wide state (the temp folder, the thread culture, open
 * windows), so they depend on the assembly-level switch that turns off parallel runs, and they
 * delete, restore or dispose what they change.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using SubObjects;
using Tests.Support;
using Xunit;
using P = Pomocne.Pomocne;

namespace Tests
{
    public class PomocneTests
    {
        [Fact]
        public void WorkingDays_AddSubtractAndCount()
        {
            // Friday plus one working day is Monday; back again gives Friday.
            var fri = new DateTime(2026, 12, 4);
            Assert.Equal(new DateTime(2026, 12, 7), P.DodajDniRoboczych(fri, 1));
            Assert.Equal(fri, P.OdejmijDniRoboczych(new DateTime(2026, 12, 7), 1));
            // 24 Dec (Thu) + 1 skips Christmas, both holidays and the weekend.
            Assert.Equal(new DateTime(2026, 12, 28), P.DodajDniRoboczych(new DateTime(2026, 12, 24), 1));
            // Adding zero working days returns the same date.
            Assert.Equal(fri, P.DodajDniRoboczych(fri, 0));
            // Monday to Friday counts both ends; 11 November is a holiday; a reversed range gives 0.
            Assert.Equal(5, P.IleDniRoboczych(new DateTime(2026, 11, 30), fri));
            // Monday to Friday would count five, but one of those days is a holiday, so the count
            // drops to 4.
            Assert.Equal(4, P.IleDniRoboczych(new DateTime(2026, 11, 9), new DateTime(2026, 11, 13)));
            // An end before the start gives 0 rather than a negative count.
            Assert.Equal(0, P.IleDniRoboczych(fri, fri.AddDays(-3)));
        }

        /// <summary>
        /// XmlSerializer needs a public type with a parameterless constructor, so the nested class
        /// is public and keeps the default constructor.
        /// </summary>
        public class Paczka { public int Id; public string Nazwa; }

        [Fact]
        public void Base64AndXmlRoundTrips()
        {
            Assert.Equal("QQA=", P.EncodeTo64("A"));
            // The decoder reads the Base64 bytes as UTF-8, so Polish diacritics survive; input
            // that is not Base64, such as "#", surfaces as a FormatException.
            Assert.Equal("zażółć", P.DecodeFrom64(Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes("zażółć"))));
            Assert.Throws<FormatException>(() => P.DecodeFrom64("#"));

            string xml = P.XmlSerializeToString(new Paczka { Id = 7, Nazwa = "<a&b>" });
            // Serializing into a .NET string gives UTF-16 text, so the XML declaration names
            // utf-16.
            Assert.Contains("utf-16", xml);
            var back = P.XmlDeserializeFromString<Paczka>(xml);
            Assert.Equal(7, back.Id);
            // The markup characters in the value are escaped on the way out and restored on the
            // way back.
            Assert.Equal("<a&b>", back.Nazwa);
            // A root element that does not match the target type makes the non-generic overload
            // throw InvalidOperationException.
            Assert.Throws<InvalidOperationException>(() => P.XmlDeserializeFromString("<Inny/>", typeof(Paczka)));
        }

        /// <summary>
        /// Returns the newest *.pdf in the temp folder written at or after the given UTC time, or
        /// null when there is none.
        /// </summary>
        private static string NewestTempPdf(DateTime since) =>
            new DirectoryInfo(Path.GetTempPath()).GetFiles("*.pdf")
                .Where(f => f.LastWriteTimeUtc >= since).OrderBy(f => f.LastWriteTimeUtc).Select(f => f.FullName).LastOrDefault();

        [Fact]
        public void ShowAndPrintPdf_WriteTheBytesAndHandThemToTheShell()
        {
            // A minimal file with a PDF header; the bytes only need to come back unchanged from
            // disk.
            byte[] pdf = System.Text.Encoding.ASCII.GetBytes("%PDF-1.4\n%%EOF\n");
            // Both helpers are expected to write the bytes to a temp .pdf first and only then ask
            // the shell to open or print it.
            foreach (Action<byte[]> job in new Action<byte[]>[] { P.PokazPDF, b => P.WydrukujPDF(b) })
            {
                // Starts one second early so that file-system timestamp granularity cannot hide
                // the file just written.
                DateTime before = DateTime.UtcNow.AddSeconds(-1);
                // Here the shell refuses to open a file that is not a program: the hand-over was made.
                Assert.Throws<Win32Exception>(() => job(pdf));
                string file = NewestTempPdf(before);
                Assert.NotNull(file);
                // The file holds exactly the input bytes, which shows the write finished before
                // the shell call failed.
                Assert.Equal(pdf, File.ReadAllBytes(file));
                // Removed so the temp folder does not fill up and the next loop pass finds its own
                // file.
                File.Delete(file);
            }
            // No bytes, nothing to show.
            P.PokazPDF(null);
            // Null input must return quietly: any exception here fails the test.
            P.WydrukujPDF(null);
        }

        [Fact]
        public void ImageToPngBytes()
        {
            using (var bmp = new Bitmap(3, 2))
            {
                bmp.SetPixel(1, 1, Color.Red);
                byte[] b = P.ZamienBitmapeNaByte(bmp);
                // The first four bytes are the PNG signature, so the output is PNG whatever the
                // bitmap's own format.
                Assert.Equal(new byte[] { 0x89, (byte)'P', (byte)'N', (byte)'G' }, b.Take(4).ToArray());
                // The Image overload is reached through a cast; reloading its output shows that
                // size and pixel colour survive, as they must in a lossless format.
                using (var back = new Bitmap(new MemoryStream(P.ZamienBitmapeNaByte((Image)bmp))))
                {
                    Assert.Equal(new Size(3, 2), back.Size);
                    Assert.Equal(Color.Red.ToArgb(), back.GetPixel(1, 1).ToArgb());
                }
            }
        }

        [Fact]
        public void ConvertXHTMLEntities()
        {
            // An existing &amp; is left as it is while a bare & is escaped, so known entities are
            // not escaped twice.
            Assert.Equal("a &amp; b &amp; c &lt;x&gt; &quot;q&quot; &apos;s&apos;",
                Pomocne.PomocneHTML.ConvertXHTMLEntities("a &amp; b & c <x> \"q\" 's'"));
        }

        [Fact]
        public void GridComboColumns_InARealForm()
        {
            // Both column types need real window handles and message processing, so the form is
            // shown and DoEvents pumps pending messages after each step.
            using (var form = new Form { Width = 400, Height = 300 })
            {
                // DataGridView with the combo column: its cells are combo cells that edit through the standard combo.
                var gv = new DataGridView { Dock = DockStyle.Top, Height = 120 };
                var col = new Pomocne.DataGridViewComboColumn { Name = "Kraj", DataSource = new[] { "PL", "DE" } };
                gv.Columns.Add(col);
                gv.Rows.Add("PL");
                form.Controls.Add(gv);

                // Legacy DataGrid with the conditional combo column.
                var table = new DataTable("T");
                table.Columns.Add("Kraj");
                table.Rows.Add("PL");
                table.Rows.Add("DE");
                var grid = new DataGrid { Dock = DockStyle.Bottom, Height = 140, DataSource = table };
                var style = new DataGridTableStyle { MappingName = "T" };
                var changes = new System.Collections.Generic.List<Tuple<int, object>>();
                // The callback receives the edited row number and the chosen item each time the
                // combo selection changes; the test records every call.
                var cond = new Pomocne.DatagridConditionalComboboxColumn((row, value) => changes.Add(Tuple.Create(row, value)))
                { MappingName = "Kraj", HeaderText = "Kraj", Width = 100, ShowComboBox = true };
                // FR is in the list but in no row, so picking it is a visible change.
                cond.ColumnComboBox.Items.AddRange(new object[] { "PL", "DE", "FR" });
                int started = 0;
                cond.StartedEditing += (s, e) => started++;
                style.GridColumnStyles.Add(cond);
                grid.TableStyles.Add(style);
                form.Controls.Add(grid);
                form.Show();
                Application.DoEvents();

                Assert.IsType<Pomocne.DataGridViewComboCell>(gv.Rows[0].Cells[0]);
                gv.CurrentCell = gv.Rows[0].Cells[0];
                Assert.True(gv.BeginEdit(false));
                Assert.IsType<DataGridViewComboBoxEditingControl>(gv.EditingControl);
                gv.EndEdit();

                // Editing row 1 lays the combo over the cell, with the cell's text, without a change event.
                grid.CurrentCell = new DataGridCell(1, 0);
                Application.DoEvents();
                // Entering row 1 raised StartedEditing and laid the combo over the cell with the
                // cell's text; filling the combo from the cell must not count as a change, hence
                // the empty list.
                Assert.True(started > 0);
                Assert.True(cond.ColumnComboBox.Visible);
                Assert.Equal("DE", cond.ColumnComboBox.Text);
                Assert.Empty(changes);

                // A pick reports row and item; once committed, the combo text reaches the row.
                cond.ColumnComboBox.SelectedIndex = 2;
                // Index 2 is FR, reported for row 1 because that row is being edited.
                Assert.Equal(Tuple.Create(1, (object)"FR"), changes.Last());
                // WinForms raises SelectionChangeCommitted only on user action, not when
                // SelectedIndex is set in code, so the protected raiser is invoked by reflection
                // to stand for the user's commit.
                typeof(ComboBox).GetMethod("OnSelectionChangeCommitted", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                    .Invoke(cond.ColumnComboBox, new object[] { EventArgs.Empty });
                // Leaving the cell writes the committed text to the data row, and row 0 must keep
                // its value.
                grid.CurrentCell = new DataGridCell(0, 0);
                Application.DoEvents();
                Assert.Equal("FR", table.Rows[1]["Kraj"]);
                Assert.Equal("PL", table.Rows[0]["Kraj"]);

                // A read-only column keeps its textbox read-only and shows no combo.
                cond.ReadOnly = true;
                // With ReadOnly set, entering the cell again must leave the textbox read-only and
                // keep the combo hidden.
                grid.CurrentCell = new DataGridCell(1, 0);
                Application.DoEvents();
                Assert.True(cond.TextBox.ReadOnly);
                Assert.False(cond.ColumnComboBox.Visible);
            }
        }

        [Fact]
        public void NoKeyUpCombo_DropsKeyUpOnly()
        {
            var combo = new Pomocne.NoKeyUpCombo();
            int ups = 0, downs = 0;
            combo.KeyUp += (s, e) => ups++;
            combo.KeyDown += (s, e) => downs++;
            // WndProc is protected, so messages are handed to it by reflection rather than through
            // the message queue.
            var wndProc = typeof(Pomocne.NoKeyUpCombo).GetMethod("WndProc", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
            using (var form = new Form())
            {
                form.Controls.Add(combo);
                form.Show();
                // 0x100 and 0x101 are WM_KEYDOWN and WM_KEYUP, both for the A key; only the
                // key-down must reach the events.
                foreach (int msg in new[] { 0x100, 0x101 })
                    wndProc.Invoke(combo, new object[] { Message.Create(combo.Handle, msg, (IntPtr)(int)Keys.A, IntPtr.Zero) });
            }
            Assert.Equal(1, downs);
            Assert.Equal(0, ups);
        }

        [Fact]
        public void SubObjects_PreparedForSavingPricesDatesAndGrid()
        {
            // Each value is longer than every limit below, so each assertion shows a cut length.
            var k = new SubKontrahent { Symbol = "S".PadRight(70, 'x'), Nazwa = "N".PadRight(140, 'y'), NIP = "1234567890123456789" };
            // The first preparation cuts Symbol to 64, Nazwa to 128 and NIP to 16 characters.
            k.PrzygotujDoZapisuDlaNEXO();
            Assert.Equal(64, k.Symbol.Length);
            Assert.Equal(128, k.Nazwa.Length);
            Assert.Equal(16, k.NIP.Length);
            // The second applies tighter limits to the already cut values (20 and 50) and leaves
            // NazwaPelna as an empty string, not null.
            k.PrzygotujDoZapisuDlaSGT();
            Assert.Equal(20, k.Symbol.Length);
            Assert.Equal(50, k.Nazwa.Length);
            Assert.Equal("", k.NazwaPelna);

            // Empty VAT and unit are passed so that the preparation has to fill in its defaults.
            var t = new SubTowar("T1", "Towar", vat: "", JM: "");
            t.PrzygotujDoZapisuDlaNexo();
            Assert.Equal("szt.", t.JM);
            Assert.Equal("23", t.Vat);
            // Sixty characters, to be cut to 50 by the second preparation.
            t.Nazwa = new string('n', 60);
            t.PrzygotujDoZapisuDlaSGT();
            Assert.Equal(50, t.Nazwa.Length);

            var culture = Thread.CurrentThread.CurrentCulture;
            // Price parsing reads the current culture, a per-thread setting, so it is set
            // explicitly here and restored in finally.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("pl-PL");
            try
            {
                // A dot as the decimal point plus a currency suffix is accepted even though pl-PL
                // uses a comma.
                Assert.True(t.DodajCeneTowaru("12.50 zł"));
                Assert.Equal(12.50M, t.PobierzCene());
                // A failed parse returns false and resets the price to 0 instead of keeping the
                // earlier 12.50.
                Assert.False(t.DodajCeneTowaru("abc"));
                Assert.Equal(0M, t.PobierzCene());
                // Thousand separators, and a culture whose comma groups thousands, read the same price.
                Assert.True(t.DodajCeneTowaru("1.234,56 PLN"));
                // Here the dot groups thousands and the comma is the decimal point, giving
                // 1234.56.
                Assert.Equal(1234.56M, t.PobierzCene());
                Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
                // Under en-US the same text still gives 12.50, so for these inputs the result does
                // not follow the culture's separators.
                Assert.True(t.DodajCeneTowaru("12.50 zł"));
                Assert.Equal(12.50M, t.PobierzCene());
            }
            finally { Thread.CurrentThread.CurrentCulture = culture; }

            var d = new SubDokument { Nabywca = k, NumerDokumentu = "ZK 1", BruttoRazem = 9.99M, Typ = "ZK" };
            // A new document's Data starts as today.
            Assert.Equal(DateTime.Today, d.Data);
            // The date readers take several layouts: date with time, day/month/year with slashes
            // or with dashes; text they cannot read leaves DateTime.MinValue.
            d.WczytajDate("2026-12-14 10:20:30");
            Assert.Equal(new DateTime(2026, 12, 14, 10, 20, 30), d.Data);
            d.WczytajDateWystawienia("14/12/2026");
            Assert.Equal(new DateTime(2026, 12, 14), d.DataWystawienia);
            d.WczytajDateOtrzymania("bad");
            Assert.Equal(DateTime.MinValue, d.DataOtrzymania);
            d.WczytajDateZakonczeniaDostawy("13-12-2026");
            Assert.Equal(new DateTime(2026, 12, 13), d.DataZakonczeniaDostawy);

            // Whole days are parsed; for "x" a plain Exception is thrown and the term afterwards
            // reads 0 rather than the earlier 14.
            d.PodajTermin("14");
            Assert.Equal(14, d.TerminPlatnosci);
            Assert.Throws<Exception>(() => d.PodajTermin("x"));
            Assert.Equal(0, d.TerminPlatnosci);

            // The grid row takes the buyer's Nazwa, the gross total and the document number.
            var g = d.ToDokumentGrid();
            Assert.Equal(k.Nazwa, g.Kontrahent);
            Assert.Equal(9.99M, g.Wartosc);
            Assert.Equal("ZK 1", g.Numer);

            var adres = new SubAdres { Nazwa = "Pelna", Ulica = "U", Miasto = "M", Kraj = "Polska", KodPocztowy = "00-001" };
            var kk = new SubKontrahent { Nazwa = "Krotka", NazwaPelna = "Pelna", Ulica = "U", Miejscowosc = "M", KodPocztowy = "00-001", NrDomu = "5" };
            // The address matches although the contractor's short Nazwa differs and it has a house
            // number but no country, so with these values those fields do not decide the match; a
            // different city breaks it and a null contractor gives false.
            Assert.True(adres.Equals(kk));
            kk.Miejscowosc = "Inne";
            Assert.False(adres.Equals(kk));
            Assert.False(adres.Equals((SubKontrahent)null));
        }
    }
}
