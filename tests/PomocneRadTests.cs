/*
 * Exercises the PomocneRad helpers for Telerik WinForms controls: it fills, edits and reads back
 * drop-down lists, saves and restores grid and pivot layouts, round-trips grid rows through XML,
 * checks the Polish caption providers and the auto-complete editor, and reads typed values with
 * SqlDataHelper. Most tests put the controls on a live form through Shown. The SQL tests then load
 * a Kraje table through Kraje into a SqlStub database. Every assertion depends on the calls before
 * it, so the steps within a test must keep their order. PolishCaptions swaps the process-wide
 * localization providers and puts them back in a finally block.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Windows.Forms;
using PomocneRad;
using Telerik.WinControls;
using Telerik.WinControls.Localization;
using Telerik.WinControls.UI;
using Telerik.WinControls.UI.Localization;
using Tests.Support;
using Xunit;

namespace Tests
{
    public class PomocneRadTests
    {
        /// <summary>
        /// Docks each control to the top in the order given, so form.Controls[0] is the first
        /// argument. It then shows the form and runs pending messages, so the controls have live
        /// handles before a helper touches them.
        /// </summary>
        private static Form Shown(params Control[] controls)
        {
            var form = new Form { Width = 600, Height = 400 };
            foreach (var c in controls) { c.Dock = DockStyle.Top; form.Controls.Add(c); }
            form.Show();
            Application.DoEvents();
            return form;
        }

        /// <summary>
        /// Returns an open connection that the caller disposes. The table has Ids 1 to 3, and two
        /// of the names are digit strings ("15", "225"). A lookup by number that read texts instead
        /// of values would therefore land on a different item.
        /// </summary>
        private static SqlConnection Kraje(SqlStub sql)
        {
            var conn = new SqlConnection(sql.ConnectionString("DB"));
            conn.Open();
            new SqlCommand("CREATE TABLE Kraje (Id int, Nazwa nvarchar(50))", conn).ExecuteNonQuery();
            // One command is prepared once and reused for each row; only the two parameter values
            // change between executions.
            var ins = new SqlCommand("INSERT INTO Kraje (Id, Nazwa) VALUES (@id, @n)", conn);
            ins.Parameters.Add("@id", SqlDbType.Int);
            ins.Parameters.Add("@n", SqlDbType.NVarChar, 50);
            foreach (var r in new[] { Tuple.Create(1, "15"), Tuple.Create(2, "Polska"), Tuple.Create(3, "225") })
            {
                ins.Parameters["@id"].Value = r.Item1;
                ins.Parameters["@n"].Value = r.Item2;
                ins.ExecuteNonQuery();
            }
            return conn;
        }

        [Fact]
        public void DropDownList_FillAddRemoveSelectAndXml()
        {
            using (var sql = SqlStub.Start("DB=stubs/SqlServer/host.sql"))
            using (var conn = Kraje(sql))
            using (var form = Shown(new RadDropDownList(), new RadDropDownList()))
            {
                // The handler records each SelectedIndexChanged position, so the test can check
                // the order of all three selection calls at once.
                var lista = (RadDropDownList)form.Controls[0];
                var positions = new List<int>();
                lista.SelectedIndexChanged += (s, e) => positions.Add(e.Position);

                // Values come back as the strings "1" to "3" even though Id is an int column.
                PomocneDropDownList.ZasilKontrolke(ref lista, conn, "SELECT Id, Nazwa FROM Kraje ORDER BY Id", "Id", "Nazwa");
                Assert.Equal(new[] { "1", "2", "3" }, lista.Items.Select(i => i.Value));
                Assert.Equal(new[] { "15", "Polska", "225" }, lista.Items.Select(i => i.Text));

                PomocneDropDownList.DodajElement(ref lista, 4, "35");
                // Index 1 is the second item, so "Polska" is removed and "35" moves to index 2.
                PomocneDropDownList.UsunElement(ref lista, 1);
                Assert.Equal(new[] { "15", "225", "35" }, lista.Items.Select(i => i.Text));

                // This selects by value: after the removal, value 3 ("225") sits at index 1.
                PomocneDropDownList.UstawWybrany(ref lista, 3);
                Assert.Equal(1, lista.SelectedIndex);
                Assert.Equal("3", lista.SelectedValue);
                PomocneDropDownList.UstawWybranyT(ref lista, "35");
                Assert.Equal("35", lista.Text);
                // No item's text equals "5", yet position 0 ("15") is selected. The three recorded
                // positions are 1, 2, 0.
                PomocneDropDownList.UstawWybranyTekst(ref lista, "5");
                Assert.Equal(new[] { 1, 2, 0 }, positions);

                // Read back, the items get values 1, 2, 3.
                string xml = PomocneDropDownList.DajXML(ref lista);
                // Poz holds each item's value (1, 3, 4), not its index, and Wynik holds its text.
                Assert.Equal("<Badania><Badanie><Poz>1</Poz><Wynik>15</Wynik></Badanie><Badanie><Poz>3</Poz><Wynik>225</Wynik></Badanie>"
                             + "<Badanie><Poz>4</Poz><Wynik>35</Wynik></Badanie></Badania>", xml);
                var druga = (RadDropDownList)form.Controls[1];
                PomocneDropDownList.ZasilKontrolkeZXML(ref druga, xml);
                // The reloaded values are ints, unlike the string values that ZasilKontrolke
                // produced, and they ignore the Poz numbers in the XML.
                Assert.Equal(new object[] { 1, 2, 3 }, druga.Items.Select(i => i.Value));
                Assert.Equal(new[] { "15", "225", "35" }, druga.Items.Select(i => i.Text));

                // A value that is not a number stops the search by number; a failed query leaves the list empty.
                PomocneDropDownList.DodajElement(ref druga, "x", "abc");
                // No earlier item has value 99, so the search reaches the "x" value and throws
                // instead of returning.
                Assert.Throws<FormatException>(() => PomocneDropDownList.UstawWybrany(ref druga, 99));
                // No exception reaches the test, and the four items held before are gone, so a
                // failed load still clears the list.
                PomocneDropDownList.ZasilKontrolke(ref druga, conn, "SELECT x FROM Brak");
                Assert.Empty(druga.Items);
            }
        }

        [Fact]
        public void CheckedDropDownList_FillAddRemoveAndCheck()
        {
            using (var sql = SqlStub.Start("DB=stubs/SqlServer/host.sql"))
            using (var conn = Kraje(sql))
            using (var form = Shown(new RadCheckedDropDownList()))
            {
                var lista = (RadCheckedDropDownList)form.Controls[0];
                // The query aliases the columns to Value and Name, because this overload takes no
                // column names.
                PomocneCheckedDropDownList.ZasilKontrolke(ref lista, conn, "SELECT Id AS Value, Nazwa AS Name FROM Kraje ORDER BY Id");
                PomocneCheckedDropDownList.DodajElement(ref lista, 4, "Niemcy");
                PomocneCheckedDropDownList.DodajElement(ref lista, "5", "Czechy", true);
                // Index 0 removes "15". Index 9 is out of range, and the list is left as it was
                // with no exception.
                PomocneCheckedDropDownList.UsunElement(ref lista, 0);
                PomocneCheckedDropDownList.UsunElement(ref lista, 9);
                Assert.Equal(new[] { "Polska", "225", "Niemcy", "Czechy" }, lista.Items.Select(i => i.Text));

                // Checking values 2 and 4 marks "Polska" and "Niemcy" and leaves the earlier check
                // on "Czechy" in place, so this call adds checks rather than replacing them.
                PomocneCheckedDropDownList.UstawWybrane(ref lista, new[] { 2, 4 });
                PomocneCheckedDropDownList.UstawWybranyT(ref lista, "225");
                // "225" comes from UstawWybranyT and "Czechy" from the true argument when it was
                // added, so all four items end up checked.
                Assert.Equal(new[] { true, true, true, true }, lista.Items.Cast<RadCheckedListDataItem>().Select(i => i.Checked));
                // The control's text joins the checked item texts with ';' in list order.
                Assert.Equal("Polska;225;Niemcy;Czechy", lista.Text);

                // A bad query reaches the caller here, unlike the plain list's loader.
                Assert.Throws<SqlException>(() => PomocneCheckedDropDownList.ZasilKontrolke(ref lista, conn, "SELECT x FROM Brak"));
            }
        }

        [Fact]
        public void GridLayoutAndXml_AndPivotLayout()
        {
            var table = new DataTable("T");
            table.Columns.Add("Kod");
            table.Columns.Add("Ile", typeof(int));
            table.Rows.Add("PL", 2);
            table.Rows.Add("DE", 5);
            var gv = new RadGridView { Height = 150 };
            var kopia = new RadGridView { Height = 150 };
            var pivot = new RadPivotGrid { Height = 80 };
            using (var form = Shown(gv, kopia, pivot))
            {
                gv.DataSource = table;
                gv.Columns["Ile"].HeaderText = "Ilość";
                // The saved layout captures the header text "Ilość" along with widths and
                // visibility.
                string layout = PomocneGridView.DajUstawieniaGrida(ref gv);

                gv.Columns["Ile"].HeaderText = "x";
                gv.Columns["Ile"].Width = 33;
                gv.Columns["Kod"].IsVisible = false;
                // Loading the layout undoes all three changes made after it was saved: the header,
                // the width and the hidden column.
                PomocneGridView.WczytajUstawieniaGrida(ref gv, layout);
                Assert.Equal("Ilość", gv.Columns["Ile"].HeaderText);
                Assert.NotEqual(33, gv.Columns["Ile"].Width);
                Assert.True(gv.Columns["Kod"].IsVisible);

                string xml = PomocneGridView.DajXMLDlaGV(ref gv, "Kraje", "Kraj");
                // The format puts a line break after the root opening tag, after each row opening
                // tag and after each closing row tag. The cells of one row run together with no
                // breaks between them.
                Assert.Equal("<Kraje>\r\n<Kraj>\r\n<Kod>PL</Kod><Ile>2</Ile></Kraj>\r\n<Kraj>\r\n<Kod>DE</Kod><Ile>5</Ile></Kraj>\r\n</Kraje>\r\n",
                             xml.Replace(Environment.NewLine, "\r\n"));
                PomocneGridView.ZasilGVZXML(ref kopia, xml);
                Assert.Equal(2, kopia.RowCount);
                Assert.Equal("DE", kopia.Rows[1].Cells["Kod"].Value);
                // Cell values come back as strings, so the int 5 reads as "5".
                Assert.Equal("5", kopia.Rows[1].Cells["Ile"].Value);
                // Text that is not XML raises nothing, and the grid keeps the two rows it already
                // had.
                PomocneGridView.ZasilGVZXML(ref kopia, "<nie-xml");
                Assert.Equal(2, kopia.RowCount);
                // Text with '&' and '<' goes out as XML and comes back as it was.
                table.Rows[0]["Kod"] = "A&B <C>";
                PomocneGridView.ZasilGVZXML(ref kopia, PomocneGridView.DajXMLDlaGV(ref gv, "Kraje", "Kraj"));
                Assert.Equal("A&B <C>", kopia.Rows[0].Cells["Kod"].Value);
                var pusta = new RadGridView();
                // A grid with no rows or columns gives an empty string rather than an empty root
                // element.
                Assert.Equal("", PomocneGridView.DajXMLDlaGV(ref pusta));

                pivot.DataSource = table;
                pivot.RowGroupDescriptions.Add("Kod");
                pivot.AggregateDescriptions.Add("Ile");
                string pl = PomocnePivotGrid.DajUstawieniaGrida(ref pivot);
                pivot.RowGroupDescriptions.Clear();
                PomocnePivotGrid.WczytajUstawieniaGrida(ref pivot, pl);
                // Only the row grouping was cleared, so this shows that the saved layout restored
                // it.
                Assert.Equal(new[] { "Kod" }, pivot.RowGroupDescriptions);
                Assert.Equal(new[] { "Ile" }, pivot.AggregateDescriptions);
            }
        }

        [Fact]
        public void PolishCaptions()
        {
            Assert.Equal("Zawiera", new PL_RadGridViewProvider().GetLocalizedString(RadGridStringId.FilterFunctionContains));
            // A string id the provider does not know gives an empty string, not null or the id
            // itself.
            Assert.Equal("", new PL_RadGridViewProvider().GetLocalizedString("Brak"));
            Assert.Equal("<   Wstecz", new PL_RadWizardProvider().GetLocalizedString(RadWizardStringId.BackButtonText));
            Assert.Equal("", new PL_RadWizardProvider().GetLocalizedString("Brak"));
            Assert.Equal("Razem {0}", new PL_RadPivotGridProvider().GetLocalizedString("Total {0}"));
            Assert.Equal("Powtórz", new PL_RadMessageLocalizationProvider().GetLocalizedString(RadMessageStringId.Retry));

            // CurrentProvider is static and shared by every control in the process, so the
            // previous providers are saved here and restored in finally.
            var grid = LocalizationProvider<RadGridLocalizationProvider>.CurrentProvider;
            var msg = LocalizationProvider<RadMessageLocalizationProvider>.CurrentProvider;
            try
            {
                LocalizationProvider<RadGridLocalizationProvider>.CurrentProvider = new PL_RadGridViewProvider();
                LocalizationProvider<RadMessageLocalizationProvider>.CurrentProvider = new PL_RadMessageLocalizationProvider();
                using (var form = Shown(new RadGridView()))
                    Assert.Contains(new PL_RadGridViewProvider().GetLocalizedString(RadGridStringId.GroupingPanelDefaultMessage), Dialogs.TextOf(form));

                using (var dialogs = new Dialogs())
                {
                    // The Dialogs watcher closes the box without a user, and Show reports Cancel.
                    Assert.Equal(DialogResult.Cancel, RadMessageBox.Show("Zapisać?", "Pytanie", MessageBoxButtons.YesNoCancel, RadMessageIcon.Question));
                    // The box yields one text with lines for the caption, the message and the
                    // three buttons, and the button captions come from the Polish message
                    // provider.
                    Assert.Equal(new[] { "Pytanie", "Zapisać?", "Tak", "Nie", "Anuluj" }, dialogs.Texts.Single().Split('\n'));
                }
            }
            finally
            {
                LocalizationProvider<RadGridLocalizationProvider>.CurrentProvider = grid;
                LocalizationProvider<RadMessageLocalizationProvider>.CurrentProvider = msg;
            }
        }

        [Fact]
        public void AutoCompleteEditor_IgnoresKeysWhileSuggesting()
        {
            // The editor is not hosted in a grid; BeginEdit and OnKeyDown are called on it
            // directly.
            var editor = new MyAutoCompleteEditor();
            var box = Assert.IsType<RadAutoCompleteBoxElement>(editor.EditorElement);
            box.AutoCompleteItems.Add("Warszawa");
            int changed = 0;
            editor.ValueChanged += (s, e) => changed++;

            editor.BeginEdit();
            box.Text = "War";
            Assert.True(box.IsAutoCompleteDropDownOpen);
            // Enter while the suggestion list is open does not end the edit.
            editor.OnKeyDown(new KeyEventArgs(Keys.Enter));
            Assert.True(editor.IsEditing);

            box.Text = "Warszawa";
            editor.OnKeyDown(new KeyEventArgs(Keys.Enter));
            // With the list no longer open, the same key ends the edit.
            Assert.False(editor.IsEditing);
            // ValueChanged fires once over the whole edit, not for the intermediate "War" text.
            Assert.Equal(1, changed);
        }

        [Fact]
        public void SqlDataHelper_NullsAndValues()
        {
            var t = new DataTable();
            var g = Guid.NewGuid();
            var d = new DateTime(2024, 5, 6, 7, 8, 9);
            foreach (var c in new[] { Tuple.Create("b", typeof(bool)), Tuple.Create("y", typeof(byte[])), Tuple.Create("d", typeof(DateTime)),
                                      Tuple.Create("g", typeof(Guid)), Tuple.Create("m", typeof(decimal)), Tuple.Create("f", typeof(double)),
                                      Tuple.Create("i", typeof(int)), Tuple.Create("s", typeof(string)) })
                t.Columns.Add(c.Item1, c.Item2);
            // The first row is all DBNull, so each getter's null fallback can be checked.
            t.Rows.Add(DBNull.Value, DBNull.Value, DBNull.Value, DBNull.Value, DBNull.Value, DBNull.Value, DBNull.Value, DBNull.Value);
            t.Rows.Add(true, new byte[] { 1 }, d, g, 1.5m, 2.5, 7, "x");
            using (var r = t.CreateDataReader())
            {
                Assert.True(r.Read());
                // Typed getters fall back to false, DateTime.MinValue, Guid.Empty, 0 and "". The
                // byte-array and Nullable getters give null. GetNullableInt appears twice, at
                // positions 9 and 13.
                Assert.Equal(new object[] { false, null, DateTime.MinValue, DateTime.MinValue, null, null, null, Guid.Empty, null, 0m, 0.0, 0, null, "" },
                    new object[] { SqlDataHelper.GetBoolean(r, "b"), SqlDataHelper.GetBytes(r, "y"), SqlDataHelper.GetDateTime(r, "d"),
                                   SqlDataHelper.GetUtcDateTime(r, "d"), SqlDataHelper.GetNullableDateTime(r, "d"), SqlDataHelper.GetNullableUtcDateTime(r, "d"),
                                   SqlDataHelper.GetNullableGuid(r, "g"), SqlDataHelper.GetGuid(r, "g"), SqlDataHelper.GetNullableInt(r, "i"),
                                   SqlDataHelper.GetDecimal(r, "m"), SqlDataHelper.GetDouble(r, "f"), SqlDataHelper.GetInt(r, "i"),
                                   SqlDataHelper.GetNullableInt(r, "i"), SqlDataHelper.GetString(r, "s") });
                Assert.True(r.Read());
                // Position 13 reads the int column with GetString and gets "7", so GetString
                // converts non-string values.
                Assert.Equal(new object[] { true, new byte[] { 1 }, d, d, d, d, g, g, 7, 1.5m, 2.5, 7, "7", "x" },
                    new object[] { SqlDataHelper.GetBoolean(r, "b"), SqlDataHelper.GetBytes(r, "y"), SqlDataHelper.GetDateTime(r, "d"),
                                   SqlDataHelper.GetUtcDateTime(r, "d"), SqlDataHelper.GetNullableDateTime(r, "d"), SqlDataHelper.GetNullableUtcDateTime(r, "d"),
                                   SqlDataHelper.GetNullableGuid(r, "g"), SqlDataHelper.GetGuid(r, "g"), SqlDataHelper.GetNullableInt(r, "i"),
                                   SqlDataHelper.GetDecimal(r, "m"), SqlDataHelper.GetDouble(r, "f"), SqlDataHelper.GetInt(r, "i"),
                                   SqlDataHelper.GetString(r, "i"), SqlDataHelper.GetString(r, "s") });
                // DateTime equality compares ticks only, so the check above cannot tell Kinds
                // apart. This line shows that GetUtcDateTime marks its result as UTC.
                Assert.Equal(DateTimeKind.Utc, SqlDataHelper.GetUtcDateTime(r, "d").Kind);
                // An unknown column name raises an exception rather than falling back to a
                // default.
                Assert.ThrowsAny<Exception>(() => SqlDataHelper.GetInt(r, "brak"));
            }
        }
    }
}
