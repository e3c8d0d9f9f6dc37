/*
 * Runs the SQL helpers of Pomocne against two SqlStub databases. ERP has rows inserted by each
 * test, and through EMPTY every helper takes its error path. Each test first writes rows with
 * RunSQL or Result, then checks the happy result and the value given for a missing row. Last it
 * checks the error result together with the dialog text that Boxed captures. Identity values start
 * at 1 in insert order, which the expected ids depend on.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Tests.Support;
using Xunit;
using P = Pomocne.Pomocne;

namespace Tests
{
    /// <summary>The SQL helpers of Pomocne on rows inserted into host.sql's tables; "EMPTY" has
    /// none of them, so every helper there takes its error path.</summary>
    public class PomocneSqlTests
    {
        /// <summary>
        /// ERP is built from the host.sql script; EMPTY gets an empty script.
        /// </summary>
        static SqlStub Start() => SqlStub.Start("ERP=stubs/SqlServer/host.sql", "EMPTY=");

        static SqlConnection Open(SqlStub sql, string db)
        {
            // Opened here and disposed by the caller's using block.
            var c = new SqlConnection(sql.ConnectionString(db));
            c.Open();
            return c;
        }

        /// <summary>Runs the call with a dialog watcher; gives its result and the texts of the boxes it showed
        /// (Mono's message box shows its caption and button as texts, and paints the message itself).</summary>
        static T Boxed<T>(Func<T> call, out string texts)
        {
            using (var d = new Dialogs())
            {
                // The call runs while the watcher is alive, so boxes it shows are caught.
                T r = call();
                // The texts are read before the watcher is disposed at the end of the using block.
                texts = d.All;
                return r;
            }
        }

        [Fact]
        public void RunSQL_BothForms_ExecuteAndReadFirstRow_OrShowTheError()
        {
            using (var sql = Start())
            using (var c = Open(sql, "ERP"))
            using (var e = Open(sql, "EMPTY"))
            {
                // The batch-executing form returns true when both inserts succeed.
                Assert.True(P.RunSQL(c, "INSERT INTO tw__Towar(tw_Symbol) VALUES('A1'); INSERT INTO tw__Towar(tw_Symbol) VALUES('B2')"));
                // With a column name, the first row's value comes back as an int: B2 was inserted
                // second, so its id is 2.
                Assert.Equal(2, P.RunSQL(c, "SELECT tw_Id FROM tw__Towar WHERE tw_Symbol='B2'", "tw_Id"));
                // -2 marks a query with no row.
                Assert.Equal(-2, P.RunSQL(c, "SELECT tw_Id FROM tw__Towar WHERE tw_Symbol='C3'", "tw_Id"));
                // A text column that cannot be read as an int gives -1 and an error box.
                Assert.Equal(-1, Boxed(() => P.RunSQL(c, "SELECT tw_Symbol FROM tw__Towar", "tw_Symbol"), out string notInt));
                Assert.StartsWith("RunSQL", notInt);

                // On the EMPTY database, the batch form returns false and shows a box.
                Assert.False(Boxed(() => P.RunSQL(e, "DELETE FROM tw__Towar"), out string t1));
                Assert.StartsWith("RunSQL", t1);
                Assert.Equal(-1, Boxed(() => P.RunSQL(e, "SELECT tw_Id FROM tw__Towar", "tw_Id"), out string t2));
                Assert.StartsWith("RunSQL", t2);
            }
        }

        [Fact]
        public void RunSQLRetString_ReadsFirstRowAsText_EmptyForNullNoRowOrError()
        {
            using (var sql = Start())
            using (var c = Open(sql, "ERP"))
            using (var e = Open(sql, "EMPTY"))
            {
                P.RunSQL(c, "INSERT INTO sl_Panstwo(pa_Nazwa, pa_KodPanstwaUE) VALUES(N'Polska', 'PL')");
                P.RunSQL(c, "INSERT INTO sl_Panstwo(pa_Nazwa, pa_KodPanstwaUE) VALUES(N'Norwegia', NULL)");
                Assert.Equal("PL", P.RunSQLRetString(c, "SELECT pa_KodPanstwaUE AS Kod FROM sl_Panstwo WHERE pa_Nazwa='Polska'", "Kod"));
                // A NULL in the first row gives "", the same as no row.
                Assert.Equal("", P.RunSQLRetString(c, "SELECT pa_KodPanstwaUE AS Kod FROM sl_Panstwo WHERE pa_Nazwa='Norwegia'", "Kod"));
                // A query error also gives "", so only the box tells it apart from a NULL.
                Assert.Equal("", Boxed(() => P.RunSQLRetString(e, "SELECT pa_Nazwa FROM sl_Panstwo", "pa_Nazwa"), out string t));
                Assert.StartsWith("RunSQL", t);
            }
        }

        [Fact]
        public void GetData_FillsTableFromCommand_OpeningAndClosingItsConnection()
        {
            using (var sql = Start())
            using (var c = new SqlConnection(sql.ConnectionString("ERP")))
            {
                c.Open();
                P.RunSQL(c, "INSERT INTO sl_FormaPlatnosci(fp_Nazwa, fp_Termin) VALUES(N'Przelew 14', 14)");
                // The connection is closed before GetData, to show that GetData opens it itself.
                c.Close();
                var cmd = new SqlCommand("SELECT fp_Id, fp_Nazwa, fp_Termin FROM sl_FormaPlatnosci WHERE fp_Termin > @dni", c);
                cmd.Parameters.AddWithValue("@dni", 7);
                DataTable dt = P.GetData(cmd);
                // GetData closes the connection it opened.
                Assert.Equal(ConnectionState.Closed, c.State);
                Assert.Single(dt.Rows);
                Assert.Equal("Przelew 14", dt.Rows[0]["fp_Nazwa"]);
                // The column keeps the int type from the query result instead of coming back as
                // text.
                Assert.Equal(typeof(int), dt.Columns["fp_Termin"].DataType);
            }
        }

        [Fact]
        public void Result_BothOverloads_LoadRows_EmptyTableAndBoxOnError()
        {
            using (var sql = Start())
            using (var c = new SqlConnection(sql.ConnectionString("ERP")))
            {
                string cs = sql.ConnectionString("ERP");
                // A statement with no result set goes through Result as well; a null parameter
                // array is accepted.
                P.Result("INSERT INTO sl_WalutaKurs VALUES(1, 'EUR', 4.2512, 4.2, 4.3)", null, cs);
                var pars = new[] { new SqlParameter("@s", "EUR") };
                DataTable viaCs = P.Result("SELECT wk_Symbol, wk_Sredni FROM sl_WalutaKurs WHERE wk_Symbol=@s", pars, cs);
                // The value is read back as decimal, keeping all four decimal places.
                Assert.Equal(4.2512m, viaCs.Rows[0]["wk_Sredni"]);

                // a closed connection is opened and left open
                DataTable viaConn = P.Result("SELECT wk_Symbol FROM sl_WalutaKurs", null, c);
                Assert.Equal(ConnectionState.Open, c.State);
                Assert.Equal("EUR", viaConn.Rows[0][0]);

                // An error while opening through a connection string and an error in the query
                // both give a table with no rows plus a box, never an exception.
                Assert.Equal(0, Boxed(() => P.Result("SELECT * FROM sl_WalutaKurs", null, sql.ConnectionString("EMPTY")), out string t1).Rows.Count);
                Assert.NotEmpty(t1);
                Assert.Equal(0, Boxed(() => P.Result("SELECT * FROM brak", null, c), out string t2).Rows.Count);
                Assert.NotEmpty(t2);
            }
        }

        [Fact]
        public void DajKursId_NewestTableOnOrBeforeTheDate_InAnyClientCulture()
        {
            using (var sql = Start())
            using (var c = Open(sql, "ERP"))
            using (var e = Open(sql, "EMPTY"))
            {
                // The three tables get ids 1, 2, 3. Bank 1 has the first two, and the third
                // belongs to bank 2.
                P.RunSQL(c, "INSERT INTO sl_WalutaTabelaKursow(wtk_IdBanku, wtk_Data) VALUES(1, '2026-11-30')");
                P.RunSQL(c, "INSERT INTO sl_WalutaTabelaKursow(wtk_IdBanku, wtk_Data) VALUES(1, '2026-12-05')");
                P.RunSQL(c, "INSERT INTO sl_WalutaTabelaKursow(wtk_IdBanku, wtk_Data) VALUES(2, '2026-12-01')");
                // Only table 1 is dated on or before the day asked. Table 3's date also fits, but
                // it belongs to bank 2.
                Assert.Equal(1, P.DajKursId(c, new DateTime(2026, 12, 4), 1));
                // A table dated on the day asked counts, so table 2 wins as the newest.
                Assert.Equal(2, P.DajKursId(c, new DateTime(2026, 12, 5), 1));
                // A day before every bank 1 table gives 0.
                Assert.Equal(0, P.DajKursId(c, new DateTime(2026, 11, 1), 1));
                // A client culture that writes the day first reads the same tables.
                var culture = System.Threading.Thread.CurrentThread.CurrentCulture;
                System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("en-GB");
                // Culture is thread state, so it is restored in finally whether or not the
                // assertion passes.
                try { Assert.Equal(1, P.DajKursId(c, new DateTime(2026, 12, 4), 1)); }
                finally { System.Threading.Thread.CurrentThread.CurrentCulture = culture; }
                // The error path also gives 0, plus a box.
                Assert.Equal(0, Boxed(() => P.DajKursId(e, new DateTime(2026, 12, 4), 1), out string t));
                Assert.NotEmpty(t);
            }
        }

        [Fact]
        public void DajKursyDla_RatesOfTheCurrency_ZeroWhenMissingOrOnError()
        {
            using (var sql = Start())
            using (var c = Open(sql, "ERP"))
            using (var e = Open(sql, "EMPTY"))
            {
                P.RunSQL(c, "INSERT INTO sl_WalutaKurs VALUES(3, 'EUR', 4.2512, 4.2001, 4.3020)");
                P.DajKursyDla(c, 3, "EUR", out decimal sr, out decimal kup, out decimal spr);
                // The out values come in column order: average, buy, sell.
                Assert.Equal(new[] { 4.2512m, 4.2001m, 4.3020m }, new[] { sr, kup, spr });
                P.DajKursyDla(c, 3, "USD", out sr, out kup, out spr);
                Assert.Equal(new[] { 0m, 0m, 0m }, new[] { sr, kup, spr });
                // Starting from 1 shows that the error path overwrites all three out values with
                // zero.
                decimal a = 1, b = 1, d = 1;
                Boxed(() => { P.DajKursyDla(e, 3, "EUR", out a, out b, out d); return 0; }, out string t);
                Assert.Equal(new[] { 0m, 0m, 0m }, new[] { a, b, d });
                Assert.NotEmpty(t);
            }
        }

        [Fact]
        public void TerminPlatnosci_DaysAndDueDate_ZeroDaysOnError()
        {
            using (var sql = Start())
            using (var c = Open(sql, "ERP"))
            using (var e = Open(sql, "EMPTY"))
            {
                P.RunSQL(c, "INSERT INTO sl_FormaPlatnosci(fp_Nazwa, fp_Termin) VALUES(N'Przelew 14', 14)");
                Assert.Equal(14, P.DajIloscDniDlaTerminuPlatnosci(c, 1));
                // A payment form id with no row gives 0 days.
                Assert.Equal(0, P.DajIloscDniDlaTerminuPlatnosci(c, 2));
                // The 14 days stored for form 1 are added to the date given, so the first of a
                // month becomes the fifteenth.
                Assert.Equal(new DateTime(2026, 3, 15), P.DajTerminPlatnosciDla(c, 1, new DateTime(2026, 3, 1)));

                // Both show the error; DajIloscDni... gives 0 and DajTerminPlatnosciDla keeps the date
                Assert.Equal(0, Boxed(() => P.DajIloscDniDlaTerminuPlatnosci(e, 1), out string t1));
                Assert.NotEmpty(t1);
                Assert.Equal(new DateTime(2026, 3, 1), Boxed(() => P.DajTerminPlatnosciDla(e, 1, new DateTime(2026, 3, 1)), out string t2));
                Assert.NotEmpty(t2);
            }
        }

        [Fact]
        public void DajIdTowaruDlSymbolu_IdOfTheSymbol_MinusOneWhenMissingOrOnError()
        {
            using (var sql = Start())
            using (var c = Open(sql, "ERP"))
            using (var e = Open(sql, "EMPTY"))
            {
                P.RunSQL(c, "INSERT INTO tw__Towar(tw_Symbol) VALUES('A1'); INSERT INTO tw__Towar(tw_Symbol) VALUES('B2')");
                // B2 was inserted second, so its id is 2.
                Assert.Equal(2, P.DajIdTowaruDlSymbolu(c, "B2"));
                Assert.Equal(-1, P.DajIdTowaruDlSymbolu(c, "X"));
                Assert.Equal(-1, Boxed(() => P.DajIdTowaruDlSymbolu(e, "A1"), out string t));
                Assert.NotEmpty(t);
            }
        }

        [Fact]
        public void UserMaPrawoDo_BothForms_AskSpCzyUserMaPrawo()
        {
            using (var sql = Start())
            using (var c = Open(sql, "ERP"))
            using (var e = Open(sql, "EMPTY"))
            {
                // User 5's permission has NULL in the last column, and user 6's has 2.
                P.RunSQL(c, "INSERT INTO Uprawnienia VALUES(5, N'Wystaw', N'Kurier', NULL)");
                P.RunSQL(c, "INSERT INTO Uprawnienia VALUES(6, N'Wystaw', N'Kurier', 2)");
                Assert.True(P.UserMaPrawoDo(c, 5, "Wystaw", "Kurier"));
                // A different action name or user id finds no row.
                Assert.False(P.UserMaPrawoDo(c, 5, "Usun", "Kurier"));
                Assert.False(P.UserMaPrawoDo(c, 7, "Wystaw", "Kurier"));
                // The stored NULL matches the number 1, while user 6's stored 2 matches only 2.
                Assert.True(P.UserMaPrawoDo(c, 5, "Wystaw", "Kurier", 1));
                Assert.True(P.UserMaPrawoDo(c, 6, "Wystaw", "Kurier", 2));
                Assert.False(P.UserMaPrawoDo(c, 6, "Wystaw", "Kurier", 1));

                // On the EMPTY database, both forms return false and show a box.
                Assert.False(Boxed(() => P.UserMaPrawoDo(e, 5, "Wystaw", "Kurier"), out string t1));
                Assert.NotEmpty(t1);
                Assert.False(Boxed(() => P.UserMaPrawoDo(e, 5, "Wystaw", "Kurier", 1), out string t2));
                Assert.NotEmpty(t2);
            }
        }
    }
}
