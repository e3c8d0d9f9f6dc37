/*
 * Exercises the Nexo connection and login dialogs, the licence check, the Pomocne helpers, the
 * script installer, the script register and the CopyDirectory.exe tool with xUnit. The dialogs are
 * driven through reflection: C reads a private field by name, Do calls a private click handler as
 * a click would, and Err reads the message an ErrorProvider set on a control. Each database test
 * starts its own SqlStub server and disposes it at the end; Serwer seeds one with a Nexo company
 * and its users. Message boxes are caught inside a Dialogs scope, and the tests search the texts
 * it collects.
 */
using System;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DlaNexo;
using Telerik.WinControls.UI;
using Tests.Support;
using welrobexScrReg;
using Xunit;
using N = DlaNexo.Pomocne;

namespace Tests
{
    public class DlaNexoTests
    {
        /// <summary>
        /// Private instance members only. A field or handler that is renamed in a form makes
        /// GetField or GetMethod return null, so the test fails with a NullReferenceException
        /// rather than an assertion.
        /// </summary>
        const BindingFlags Priv = BindingFlags.NonPublic | BindingFlags.Instance;
        internal static T C<T>(object o, string name) => (T)o.GetType().GetField(name, Priv).GetValue(o);
        /// <summary>
        /// The handler is invoked with a null sender and EventArgs.Empty, so it must take exactly
        /// two parameters; any exception it throws arrives wrapped in a TargetInvocationException.
        /// </summary>
        internal static void Do(object o, string handler) => o.GetType().GetMethod(handler, Priv).Invoke(o, new object[] { null, EventArgs.Empty });
        /// <summary>
        /// Gives the text the named ErrorProvider holds for the named control; an ErrorProvider
        /// gives an empty string when nothing was set.
        /// </summary>
        static string Err(object f, string provider, string control) => C<ErrorProvider>(f, provider).GetError(C<Control>(f, control));
        /// <summary>Drives the login dialog: reads its user list (id=name), logs in with a wrong password, then with
        /// the right one ("tajne"), and closes it if it stays open; gives the list and the error shown for the wrong try.</summary>
        internal static (string lista, string blad) ZlymPotemDobrymHaslem(Form f)
        {
            // Each entry becomes Value=Text and the entries are joined by commas, so the single
            // active user seeded by Serwer gives "7=Jan Kowalski".
            string lista = string.Join(",", C<RadDropDownList>(f, "radDDLuzytkownicy").Items.Select(i => i.Value + "=" + i.Text));
            C<RadTextBox>(f, "radTBhaslo").Text = "zle";
            Do(f, "radBTNloguj_Click");
            string blad = Err(f, "errorProvider1", "radBTNloguj");
            C<RadTextBox>(f, "radTBhaslo").Text = "tajne";
            Do(f, "radBTNloguj_Click");
            // A form still visible after the right password is closed here, so the caller never
            // waits on an open dialog.
            if (f.Visible) f.Close();
            return (lista, blad);
        }
        /// <summary>
        /// The folder of the assembly holding Pomocne; CopyDirectory.exe is started from here, and
        /// the dialog's binary copy is expected to land here.
        /// </summary>
        static string Bin => Path.GetDirectoryName(typeof(N).Assembly.Location);

        // The form the dialogs write and parse back.
        static string Cs(SqlStub sql, string db, string pass = null) =>
            $"Persist Security Info=True;User ID={SqlStub.Login};Password={pass ?? SqlStub.Password};Initial Catalog={db};Data Source={sql.Server}";

        // A server with one Nexo company (Nexo_Firma: an active and a deleted user), one other database
        // and one listed before them that the login cannot open (Baza: not a database file).
        static SqlStub Serwer()
        {
            // Each argument is name=script, so both databases are built from the same host.sql;
            // DataDir is where their files are kept.
            var sql = SqlStub.Start("Nexo_Firma=stubs/SqlServer/host.sql", "Inna=stubs/SqlServer/host.sql");
            File.WriteAllText(Path.Combine(sql.DataDir, "Baza.db"), "nie baza");
            using (var c = new SqlConnection(sql.ConnectionString("Nexo_Firma")))
            {
                c.Open();
                // One product row with DeploymentName Dep_Test marks Nexo_Firma as a Nexo company.
                // Jan Kowalski (Osoba_Id 7, password tajne) is active, and the second user is in
                // the recycle bin (IsInRecycleBin 1), so the user lists must leave that one out.
                var cmd = new SqlCommand("INSERT INTO InsLauncher.InstalledProducts (Name, DeploymentName, VersionMajor, VersionMinor, VersionBuild, VersionRevision) VALUES ('Nexo', @d, 1, 0, 0, 0);" +
                    "INSERT INTO ModelDanychContainer.Uzytkownicy (Id, Osoba_Id, Nazwa, Login, Haslo, IsInRecycleBin) VALUES (@g, 7, 'Jan Kowalski', 'jan', 'tajne', 0);" +
                    "INSERT INTO ModelDanychContainer.Uzytkownicy (Id, Osoba_Id, Nazwa, Login, Haslo, IsInRecycleBin) VALUES (@g2, 8, 'Usunięty', 'old', 'x', 1)", c);
                cmd.Parameters.AddWithValue("@d", "Dep_Test");
                // A fixed Guid lets LoginByIdNameAndGuid look this user up by Id; the deleted
                // user's Id is random because no test searches for it.
                cmd.Parameters.AddWithValue("@g", Guid.Parse("11111111-2222-3333-4444-555555555555").ToString());
                cmd.Parameters.AddWithValue("@g2", Guid.NewGuid().ToString());
                cmd.ExecuteNonQuery();
            }
            return sql;
        }

        /// <summary>
        /// Writes each line encrypted on its own with N.Szyfruj into a new temp file. A "GO--" line
        /// splits the script into batches. The caller deletes the file.
        /// </summary>
        static string Skrypt(params string[] lines)
        {
            string path = Path.GetTempFileName();
            File.WriteAllLines(path, lines.Select(N.Szyfruj));
            return path;
        }

        /// <summary>
        /// Also used to run plain statements, whose result is ignored; the connection is opened and
        /// closed on every call.
        /// </summary>
        static int Ile(string cs, string sql)
        {
            using (var c = new SqlConnection(cs)) { c.Open(); return Convert.ToInt32(new SqlCommand(sql, c).ExecuteScalar()); }
        }

        [Fact]
        public void FullConnectionDialog_TestsSqlAndUserCopiesBinariesAndGivesBackItsState()
        {
            using (var sql = Serwer())
            using (var d = new Dialogs())
            {
                // Both arguments are encrypted: the connection string in the Cs form, and the user
                // as id|name|password.
                var f = new ParametryPolaczeniaNexo(N.Szyfruj(Cs(sql, "Nexo_Firma")), N.Szyfruj("7|Jan Kowalski|tajne"));
                f.Show();
                var podmioty = C<RadDropDownList>(f, "radPodmioty");
                var users = C<RadDropDownList>(f, "radUzytkownicy");
                // The saved state is parsed back into the controls: the catalog Nexo_Firma is
                // shown as the company Firma, and only the active user is listed.
                Assert.Equal(sql.Server, C<RadDropDownList>(f, "radSerwerSQL").Text);
                Assert.Equal("Firma", podmioty.Text);
                Assert.Equal(new[] { "Jan Kowalski" }, users.Items.Select(i => i.Text));
                Assert.True(C<RadCheckBox>(f, "radAutomatycznyLogin").Checked);

                // A good SQL test reloads the companies: only databases with a "Nexo" product.
                Do(f, "radLBLtestSQL_Click");
                Assert.Contains("sukcesem", Err(f, "errorProviderPolaczenieSQL", "radLBLtestSQL"));
                // Inna is left out because it has no Nexo product row, and Baza because it cannot
                // be opened.
                Assert.Equal(new[] { "Firma" }, podmioty.Items.Select(i => i.Text));
                C<RadTextBox>(f, "radUserSQLHaslo").Text = "zle";
                Do(f, "radLBLtestSQL_Click");
                Assert.Contains("Błąd połączenia", Err(f, "errorProviderPolaczenieSQL", "radLBLtestSQL"));
                // Puts back the right password, so the later steps can connect.
                C<RadTextBox>(f, "radUserSQLHaslo").Text = SqlStub.Password;

                // A company change keeps the user test off until the binaries are copied.
                var testUser = C<RadLabel>(f, "radLBLtestUser");
                Assert.False(testUser.Enabled);
                // The deployment's binaries, at the path the dialog builds (under tests/run's MONO_IOMAP its backslashes part folders).
                string insert = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "InsERT");
                // Remembered so the cleanup below removes only what this test made: the whole
                // InsERT folder when it did not exist, otherwise only the Dep_Test folder, which
                // is GetDirectoryName of src.
                bool had = Directory.Exists(insert);
                string src = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), @"InsERT\Deployments\Nexo\", "Dep_Test", "Binaries");
                // A subfolder with one dll, expected to appear under Bin once the copy runs.
                Directory.CreateDirectory(Path.Combine(src, "kopia_d1"));
                File.WriteAllText(Path.Combine(src, "kopia_d1", "a.dll"), "x");
                // The previous folder is put back in finally, so a handler that throws does not
                // leave later tests in Bin.
                string cwd = Environment.CurrentDirectory;
                try
                {
                    // Windows finds the program in the WorkingDirectory given; Mono looks in the current folder.
                    Environment.CurrentDirectory = Bin;
                    Do(f, "radLBPobierzDLL_Click");
                }
                finally { Environment.CurrentDirectory = cwd; }
                Assert.True(File.Exists(Path.Combine(Bin, "kopia_d1", "a.dll")));
                Directory.Delete(Path.Combine(Bin, "kopia_d1"), true);
                Directory.Delete(had ? Path.GetDirectoryName(src) : insert, true);
                Assert.Contains("Proces kopiowania zakończono.", d.All);
                Assert.True(testUser.Enabled);
                // Clearing DeploymentName leaves the company with no deployment, so the next copy
                // has nothing to copy.
                Ile(sql.ConnectionString("Nexo_Firma"), "UPDATE InsLauncher.InstalledProducts SET DeploymentName = NULL; SELECT 0");
                int shown = d.Texts.Count;
                Do(f, "radLBPobierzDLL_Click");
                // Gives any message box 300 ms to appear; the count must not grow.
                Dialogs.Pump(() => false, 300);
                Assert.Equal(shown, d.Texts.Count);

                Do(f, "radLBLtestUser_Click");
                Assert.Contains("sukcesem", Err(f, "errorProviderPolaczenieNexo", "radLBLtestUser"));
                C<RadTextBox>(f, "radHasloUzytkownika").Text = "zle";
                Do(f, "radLBLtestUser_Click");
                Assert.Contains("Błąd logowania", Err(f, "errorProviderPolaczenieNexo", "radLBLtestUser"));

                // The state given back carries the password last typed, "zle", even though its
                // test failed.
                string conn = f.Get_Connection, user = f.Get_User;
                f.Close();
                Assert.Equal("7|Jan Kowalski|zle", N.Deszyfruj(user));
                // A second dialog built from that state must give back the same decrypted strings,
                // so the state survives a round trip.
                var g = new ParametryPolaczeniaNexo(conn, user);
                Assert.Equal(N.Deszyfruj(conn), N.Deszyfruj(g.Get_Connection));
                Assert.Equal(N.Deszyfruj(user), N.Deszyfruj(g.Get_User));
                g.Dispose();
            }
        }

        [Fact]
        public void SqlConnectionDialog_TestsTheConnectionListsCompaniesAndGivesBackItsState()
        {
            using (var sql = Serwer())
            {
                // The saved connection carries the wrong SQL password, so the first test must
                // fail.
                var f = new ParametryPolaczeniaSQLNexo(N.Szyfruj(Cs(sql, "Nexo_Firma", "zle")));
                f.Show();
                Do(f, "radLBLtestSQL_Click");
                Assert.Contains("Błąd połączenia", Err(f, "errorProviderPolaczenieSQL", "radLBLtestSQL"));
                C<RadTextBox>(f, "radUserSQLHaslo").Text = SqlStub.Password;
                Do(f, "radLBLtestSQL_Click");
                Assert.Contains("sukcesem", Err(f, "errorProviderPolaczenieSQL", "radLBLtestSQL"));
                Assert.Equal(new[] { "Firma" }, C<RadDropDownList>(f, "radPodmioty").Items.Select(i => i.Text));

                string conn = f.Get_Connection;
                f.Close();
                // After the password was corrected, the connection is rebuilt in exactly the Cs
                // form with the right password.
                Assert.Equal(Cs(sql, "Nexo_Firma"), N.Deszyfruj(conn));
                using (var g = new ParametryPolaczeniaSQLNexo(conn))
                    Assert.Equal(N.Deszyfruj(conn), N.Deszyfruj(g.Get_Connection));
            }
        }

        [Fact]
        public void Login_SilentWithTheSavedPasswordElseFromTheList()
        {
            using (var sql = Serwer())
            using (var conn = new SqlConnection(Cs(sql, "Nexo_Firma")))
            {
                conn.Open();
                // With the right saved password the constructor authenticates, and no dialog is
                // expected.
                Assert.True(new LogowanieNexo(N.Szyfruj("7|Jan Kowalski|tajne"), conn).IsAuthenticated);

                // A wrong saved password opens the dialog: a wrong try is flagged, then the right one logs in.
                string lista = null, blad = null;
                using (new Dialogs(f =>
                {
                    // Only the login form is driven; any other form is left to the Dialogs scope.
                    if (!(f is LogowanieNexo)) return false;
                    (lista, blad) = ZlymPotemDobrymHaslem(f);
                    return true;
                }))
                {
                    var l = new LogowanieNexo(N.Szyfruj("7|Jan Kowalski|zle"), conn);
                    Assert.True(l.IsAuthenticated);
                }
                // Only the active user is listed, keyed by Osoba_Id 7.
                Assert.Equal("7=Jan Kowalski", lista);
                Assert.StartsWith("Błąd logowania!", blad);
            }
        }

        [Fact]
        public void Licence_EmptyKeyIsDemoAndAKeyThatDoesNotDecryptIsRefused()
        {
            var lic = new Licencja("123-456-32-18", "iKurierDPD", "1.0");
            // An empty key is accepted and gives the demo licence type.
            Assert.True(lic.SprawdzLicencje(""));
            Assert.Equal("Licencja Demo", lic.DajTypLicencji);
            using (var d = new Dialogs())
            {
                // A key that does not decrypt is refused and shows a message containing "Kontrola
                // NIP".
                Assert.False(lic.SprawdzLicencje("to nie jest klucz"));
                Assert.Contains("Kontrola NIP", d.All);
            }
        }

        [Fact]
        public void EncryptionRoundTripAndMonthNames()
        {
            // Polish letters and the | separator must survive the round trip.
            string s = N.Szyfruj("Zażółć|gęślą jaźń");
            Assert.NotEqual("Zażółć|gęślą jaźń", s);
            Assert.Equal("Zażółć|gęślą jaźń", N.Deszyfruj(s));
            // Input that cannot be decrypted gives an empty string instead of throwing.
            Assert.Equal("", N.Deszyfruj("%%%"));
            Assert.Equal("Marzec", N.NazwaMiesiaca(3));
            // A month outside 1 to 12 gives a fallback text, not an exception.
            Assert.Equal("Brak takiego miesiąca", N.NazwaMiesiaca(13));
        }

        [Fact]
        public void LoginByIdNameAndGuid_DeploymentName()
        {
            using (var sql = Serwer())
            {
                string cs = Cs(sql, "Nexo_Firma");
                // The same login is found by Osoba_Id, by Nazwa and by the Id Guid.
                Assert.Equal("jan", N.DajLoginDla(7, cs));
                Assert.Equal("jan", N.DajLoginDla("Jan Kowalski", cs));
                Assert.Equal("jan", N.DajLoginDla(Guid.Parse("11111111-2222-3333-4444-555555555555"), cs));
                // A connection that fails gives an empty login, not an exception.
                Assert.Equal("", N.DajLoginDla(7, Cs(sql, "Nexo_Firma", "zle")));
                // The database is named separately, so the connection string here has an empty
                // catalog.
                Assert.Equal("Dep_Test", N.DajDeploymentName("Nexo_Firma", Cs(sql, "")));
            }
        }

        [Fact]
        public void CopyDirectoryProgram_CopiesTheDllsOfTheTree()
        {
            // A fresh folder on each run, so leftovers from an earlier run cannot satisfy the
            // asserts.
            string root = Path.Combine(Path.GetTempPath(), "d7_" + Guid.NewGuid().ToString("N"));
            string src = Path.Combine(root, "src"), dst = Path.Combine(root, "dst");
            Directory.CreateDirectory(Path.Combine(src, "sub"));
            File.WriteAllText(Path.Combine(src, "a.dll"), "a");
            File.WriteAllText(Path.Combine(src, "b.txt"), "b");
            File.WriteAllText(Path.Combine(src, "sub", "c.dll"), "c");
            Func<string, int> run = args =>
            {
                // Standard error is redirected and read to the end before WaitForExit, which keeps
                // a full pipe from blocking the child; the exit code is the result.
                var p = Process.Start(new ProcessStartInfo(Path.Combine(Bin, "CopyDirectory.exe"), args) { UseShellExecute = false, RedirectStandardError = true });
                p.StandardError.ReadToEnd();
                p.WaitForExit();
                return p.ExitCode;
            };
            // Only .dll files are copied, subfolders included: a.dll and sub/c.dll arrive, and
            // b.txt does not.
            Assert.Equal(0, run($"\"{src}\" \"{dst}\" true"));
            Assert.True(File.Exists(Path.Combine(dst, "a.dll")));
            Assert.False(File.Exists(Path.Combine(dst, "b.txt")));
            Assert.Equal("c", File.ReadAllText(Path.Combine(dst, "sub", "c.dll")));
            // A source folder that does not exist must give a non-zero exit code.
            Assert.NotEqual(0, run($"\"{Path.Combine(root, "brak")}\" \"{dst}\" true"));
            Directory.Delete(root, true);
        }

        [Fact]
        public void InstallScript_RunsEachDecryptedBatchAndReportsAFailure()
        {
            using (var sql = SqlStub.Start("DB=stubs/SqlServer/host.sql"))
            using (var conn = new SqlConnection(sql.ConnectionString("DB")))
            {
                conn.Open();
                // Each script has two batches. In zly the first batch fails because Brak does not
                // exist.
                string ok = Skrypt("CREATE TABLE Skrypt (a int)", "GO--", "INSERT INTO Skrypt VALUES (1)");
                string zly = Skrypt("INSERT INTO Brak VALUES (1)", "GO--", "INSERT INTO Skrypt VALUES (2)");
                Assert.True(new Instalator().InstallScript(ok, conn));
                Assert.False(new Instalator().InstallScript(zly, conn));
                // One row from ok plus one from zly's second batch gives 2, so batches after a
                // failed one still run, and InstallScript still returns false.
                Assert.Equal(2, Ile(sql.ConnectionString("DB"), "SELECT COUNT(*) FROM Skrypt"));
                File.Delete(ok);
                File.Delete(zly);
            }
        }

        [Fact]
        public void RegisterScript_OkThenExistsAndErrorForAMissingFile()
        {
            using (var sql = SqlStub.Start("DB=stubs/SqlServer/host.sql"))
            {
                string cs = sql.ConnectionString("DB");
                string path = Skrypt("CREATE TABLE Rejestr (a int)", "GO--", "INSERT INTO Rejestr VALUES (1)");
                string stary = Skrypt("CREATE TABLE Starszy (a int)"), pozniej = Skrypt("INSERT INTO Pozniej VALUES (1)");
                using (var reg = new ScrReg(cs))
                {
                    Assert.Equal(ScrRegResult.Ok, reg.RegisterScript(path));
                    // A second registration of the same file is reported as Istnieje and not run
                    // again, so Rejestr keeps one row.
                    Assert.Equal(ScrRegResult.Istnieje, reg.RegisterScript(path));
                    Assert.Equal(1, Ile(cs, "SELECT COUNT(*) FROM Rejestr"));
                    Assert.Equal(ScrRegResult.Blad, reg.RegisterScript(path + ".brak"));
                    // A missing file gives Blad, and the exception is kept in LastError.
                    Assert.IsType<FileNotFoundException>(reg.LastError);

                    // The fingerprint is 64-bit .NET Framework's string hash in every runtime, and one
                    // stored by a 32-bit process is found too.
                    Assert.Equal(1, Ile(cs, "SELECT COUNT(*) FROM __welrobexScrReg WHERE HashId = -144190352"));
                    Ile(cs, "INSERT INTO __welrobexScrReg VALUES (-1936937213); SELECT 0");
                    // This script was never run here, so Istnieje comes only from the HashId
                    // inserted just above.
                    Assert.Equal(ScrRegResult.Istnieje, reg.RegisterScript(stary));
                    // A failed script is reported and retried.
                    Assert.Equal(ScrRegResult.Blad, reg.RegisterScript(pozniej));
                    // Once the missing table exists, the same script registers Ok and inserts its
                    // one row, so the failed try stored no HashId.
                    Ile(cs, "CREATE TABLE Pozniej (a int); SELECT 0");
                    Assert.Equal(ScrRegResult.Ok, reg.RegisterScript(pozniej));
                    Assert.Equal(1, Ile(cs, "SELECT COUNT(*) FROM Pozniej"));
                }
                File.Delete(path);
                File.Delete(stary);
                File.Delete(pozniej);
            }
        }
    }
}
