/*
 * Lets the user pick a SQL server, SQL credentials, a "Nexo_" database and an operator with
 * password, and returns both settings as strings passed through Pomocne.Szyfruj. The second
 * constructor runs the saved strings through Pomocne.Deszyfruj and fills the controls. Changing
 * the server reloads the database list (LoadDatabase), and changing the database reloads the
 * operator list (LoadUsers), so each selection cascades into the next list. Get_Connection and
 * Get_User rebuild their strings from the controls at the moment they are read. Two flags gate
 * events: bLadowanie stops a server change from reloading databases while saved values are
 * applied, and bZmianPodmiotu keeps the login test disabled after a database change until binaries
 * are copied.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Data.Sql;
using NexoHelperClass.Core;
using System.IO;
using PomocneRad;
using Telerik.WinControls;

namespace DlaNexo
{
    /// <summary>
    /// Stworzone parametry połączenia dla logowania
    /// </summary>
    public partial class ParametryPolaczeniaNexo : Telerik.WinControls.UI.RadForm
    {
        /// <summary>
        /// Blokada wykonywania zdarzen 
        /// </summary>
        bool bZmianPodmiotu = false;
        /// <summary>
        /// True only while UstawKontrolkiSQL or UstawKontrolkiUsera are filling controls;
        /// radDDLserwerSQL_SelectedIndexChanged checks it so that selecting the saved server does
        /// not run LoadDatabase, which would clear the saved database item.
        /// </summary>
        bool bLadowanie = false;

        /// <summary>
        /// Leaves every list empty; the user fills them through the refresh buttons and the test
        /// link.
        /// </summary>
        public ParametryPolaczeniaNexo()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Ustawia dane połączeniowe dla gotowego connstring oraz user|osoba|haslo
        /// </summary>
        /// <param name="sConnString">connstring sql</param>
        /// <param name="sUserLogin">string do logowania do Nexo</param>
        public ParametryPolaczeniaNexo(string sConnString, string sUserLogin)
        {
            InitializeComponent();
            // SQL controls must come first: selecting the database in UstawKontrolkiSQL fires
            // radDDLpodmioty_SelectedIndexChanged, which runs LoadUsers, so radUzytkownicy already
            // holds operators when UstawKontrolkiUsera selects the saved one by id.
            UstawKontrolkiSQL(Pomocne.Deszyfruj(sConnString));
            UstawKontrolkiUsera(Pomocne.Deszyfruj(sUserLogin));
        }

        /// <summary>
        /// Zwraca zaszyfrowane dane połączeniowe do Archiwizera Nexo do SQL
        /// </summary>
        public string Get_Connection
        {
            // Built fresh from the current controls on every read; nothing is cached, so the value
            // reflects what the form shows at that moment.
            get { return Pomocne.Szyfruj(ZrobConnStringNexo()); }
        }


        /// <summary>
        /// Zwraca dane użytkownika do logowania do nexo; IdOperatora|NazwaOperatora|Haslo
        /// </summary>
        public string Get_User
        {
            // Yields the transformed form of an empty string when automatic login is unchecked.
            get { return Pomocne.Szyfruj(ZrobGetUser()); }
        }

        /// <summary>
        /// Ustawia dane dla dancyh sql 
        /// </summary>
        /// <param name="sConnString"></param>
        void UstawKontrolkiSQL(string sConnString)
        {
            // Splits on ';' and matches keys by substring, taking everything after the first '='.
            // Example: "Data Source=SRV\SQL;Initial Catalog=Nexo_Firma;User ID=sa;Password=x" adds
            // server item "SRV\SQL" and database item "Firma", and sets user "sa" and password
            // "x". Parsing errors are swallowed, but the finally block still runs.
            try
            {
                bLadowanie = true;
                foreach (string s in sConnString.Split(';'))
                {
                    #region Ustawiam dane
                    if (s.IndexOf("Password", 0) > -1)
                        radUserSQLHaslo.Text = s.Substring(s.IndexOf("=", 0) + 1);
                    else if (s.IndexOf("Integrated Security", 0) > -1)
                    {
                        // Any non-empty value after '=', such as "SSPI", turns on Windows
                        // authentication; an empty value also blanks the SQL user and password
                        // fields.
                        if (s.Substring(s.IndexOf("=", 0) + 1).Length > 0)
                            radAutentykacja.Checked = true;
                        else
                        {
                            radAutentykacja.Checked = false;
                            radUserSQL.Text = "";
                            radUserSQLHaslo.Text = "";
                        }

                        radUserSQL.Enabled = !radAutentykacja.Checked;
                        radUserSQLHaslo.Enabled = !radAutentykacja.Checked;

                    }
                    else if (s.IndexOf("User ID", 0) > -1)
                        radUserSQL.Text = s.Substring(s.IndexOf("=", 0) + 1);
                    else if (s.IndexOf("Initial Catalog", 0) > -1) // Mozesz pobrac tylko podmiot poprzez dbDatabase
                        radPodmioty.Items.Add(s.Substring(s.IndexOf("=", 0) + 1).Replace("Nexo_", ""));
                    else if (s.IndexOf("Data Source", 0) > -1)
                        radSerwerSQL.Items.Add(s.Substring(s.IndexOf("=", 0) + 1));
                    #endregion
                }
            }
            catch { }
            finally
            {
                // Selects the items just added so that ZrobConnStringNexo can read them through
                // Text; selecting the database also triggers LoadUsers.
                radSerwerSQL.SelectedIndex = 0;
                radPodmioty.SelectedIndex = 0;
                bLadowanie = false;
            }
        }

        /// <summary>
        /// Ustawia dane o loginie użytkownika
        /// </summary>
        /// <param name="sUserLogin">IdUsera|NazwaUsera|Haslo</param>
        void UstawKontrolkiUsera(string sUserLogin)
        {
            try
            {
                // Expects "Id|Name|Password". Only parts 0 and 2 are used: the operator is
                // selected by its integer id and the name comes from the list itself. A
                // non-numeric id or fewer than three parts throws, and the empty catch swallows
                // it, leaving whatever was already set.
                bLadowanie = true;
                if (sUserLogin.Length > 0)
                {
                    string[] sUser = sUserLogin.Split('|');
                    radAutomatycznyLogin.Checked = true;
                    radUzytkownicy.Enabled = true;
                    radHasloUzytkownika.Enabled = true;
                    // Enabled directly here, overriding the disabling done by
                    // radDDLpodmioty_SelectedIndexChanged when the database was selected during
                    // construction.
                    radLBLtestUser.Enabled = true;
                    PomocneDropDownList.UstawWybrany(ref radUzytkownicy, Convert.ToInt32(sUser[0]));
                    radHasloUzytkownika.Text = sUser[2];
                }
                else
                {
                    // An empty string means no automatic login, so the operator controls stay off.
                    radAutomatycznyLogin.Checked = false;
                    radUzytkownicy.Enabled = false;
                    radHasloUzytkownika.Enabled = false;
                    radLBLtestUser.Enabled = false;
                }
            }
            catch { }
            finally
            {
                bLadowanie = false;
            }
        }

        /// <summary>
        /// Wszystkie instancje serwerów - Tworzy liste serwerow w poszczegolnych polach
        /// </summary>
        void LoadServers()
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                radBTNrefreshDB.Image = DlaNexo.Properties.Resources.loading;
                radBTNrefreshDB.Refresh();
                // The database list is cleared too because its entries belong to the previous
                // server.
                radSerwerSQL.Items.Clear();
                radPodmioty.Items.Clear();
                DataTable table = SqlDataSourceEnumerator.Instance.GetDataSources();
                for (int i = 0; i < table.Rows.Count; i++)
                {
                    string sInstancja = Convert.ToString(table.Rows[i]["InstanceName"]);
                    // Instance names are appended after a backslash only when present, e.g.
                    // ServerName "SRV" with InstanceName "SQLEXPRESS" gives "SRV\SQLEXPRESS",
                    // while an empty instance gives just "SRV".
                    radSerwerSQL.Items.Add(table.Rows[i]["ServerName"] + (sInstancja.Length > 0 ? @"\" + sInstancja : ""));
                }
                // Bypasses the bLadowanie guard, so selecting a server here runs LoadDatabase. If
                // no servers are found or enumeration fails, the exception is swallowed and the
                // finally block restores the icon.
                radSerwerSQL.SelectedIndex = 0;
            }
            catch (Exception ex) { }
            finally
            {
                radBTNrefreshDB.Image = DlaNexo.Properties.Resources.odswierz;
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Lista podmiotów na serwerze SQL lub dla tablicy z bazami
        /// </summary>
        void LoadDatabase()
        {
            // Connects without a catalog, lists online databases from master.dbo.sysdatabases, and
            // keeps those whose InsLauncher.InstalledProducts table has a row named "Nexo".
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                radPodmioty.Items.Clear();

                using (SqlConnection conn = new SqlConnection(ZrobDBConnString("")))
                {
                    conn.Open();
                    using (SqlCommand command = new SqlCommand("SELECT name FROM master.dbo.sysdatabases WHERE databasepropertyex( name, 'status' ) = 'ONLINE'", conn))
                    {
                        using (SqlDataReader queryReader = command.ExecuteReader())
                        {

                            while (queryReader.Read())
                            {
                                String strDb = queryReader["name"].ToString();

                                // Each candidate gets its own connection because the outer reader
                                // keeps conn busy. Databases without the InsLauncher table, or
                                // ones the login cannot open, throw and are skipped by the inner
                                // catch.
                                using (SqlConnection t_Conn = new SqlConnection(ZrobTestConnString(strDb)))
                                {
                                    try
                                    {
                                        t_Conn.Open();
                                        using (SqlCommand innerCommand = new SqlCommand("SELECT Name, VersionMajor, VersionMinor, VersionBuild, VersionRevision " +
                                                                                        "FROM InsLauncher.InstalledProducts", t_Conn))
                                        {
                                            using (SqlDataReader innerReader = innerCommand.ExecuteReader())
                                            {
                                                while (innerReader.Read())
                                                {
                                                    if ((string)innerReader["Name"] == "Nexo")
                                                        radPodmioty.Items.Add(strDb.Replace("Nexo_", ""));
                                                }
                                            }
                                        }
                                    }
                                    catch { }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Only failures of the outer server-level connection or query reach this handler;
                // they show the error icon on the SQL test link.
                errorProviderPolaczenieSQL.Icon = DlaNexo.Properties.Resources._16_not_ok;
                errorProviderPolaczenieSQL.SetError(radLBLtestSQL, "Błąd połączenia ..." + ex.Message);
            }
            finally
            {
                // Selecting the first database fires radDDLpodmioty_SelectedIndexChanged and so
                // reloads the operators.
                if (radPodmioty.Items.Count > 0)
                    radPodmioty.SelectedIndex = 0;
            }
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Ładuję userów dla wybranego podmiotu
        /// </summary>
        void LoadUsers()
        {
            // Reads from the database currently chosen in radPodmioty (through ZrobConnStringNexo)
            // and skips operators with IsInRecycleBin set. Any failure leaves the list empty.
            string commandText = "SELECT Osoba_Id AS [IdUser], Nazwa AS [NazwaUser] FROM ModelDanychContainer.Uzytkownicy WHERE IsInRecycleBin = 0";
            radUzytkownicy.Items.Clear();
            try
            {
                using (SqlConnection conn = new SqlConnection(ZrobConnStringNexo()))
                {
                    conn.Open();
                    using (SqlCommand command = new SqlCommand(commandText, conn))
                    {
                        using (SqlDataReader queryReader = command.ExecuteReader())
                        {
                            while (queryReader.Read())
                            {
                                PomocneDropDownList.DodajElement(ref radUzytkownicy, Convert.ToInt32(queryReader["idUser"]), Convert.ToString(queryReader["NazwaUser"]));
                            }
                        }
                    }
                }
            }
            catch (Exception ex) { }
            finally
            {
                // Selecting the first operator makes SelectedValue usable for ZrobGetUser and the
                // login test.
                if (radUzytkownicy.Items.Count > 0) radUzytkownicy.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Example with Windows auth, server "SRV" and database "Firma": "Integrated
        /// Security=SSPI;Persist Security Info=False;Initial Catalog=Nexo_Firma;Data Source=SRV".
        /// An empty database text leaves Initial Catalog empty.
        /// </summary>
        string ZrobConnStringNexo()
        {
            string conString = "";
            if (radAutentykacja.Checked)
                conString = string.Format("Integrated Security=SSPI;Persist Security Info=False;Initial Catalog={0};Data Source={1}", (radPodmioty.Text.Length > 0 ? "Nexo_" + radPodmioty.Text : ""), radSerwerSQL.Text);
            else
                conString = string.Format("Persist Security Info=True;User ID={0};Password={1};Initial Catalog={2};Data Source={3}",
                        radUserSQL.Text,  // user sql
                        radUserSQLHaslo.Text, // haslo dla usera sql
                        (radPodmioty.Text.Length > 0 ? "Nexo_" + radPodmioty.Text : ""), // nazwa bazy
                        radSerwerSQL.Text); // serwer sql


            return conString;
        }

        /// <summary>
        /// Uzytkownik dla podmiotu: IdUsera<strong>|</strong>NazwaUsera<strong>|</strong>Hasło
        /// </summary>
        /// <returns></returns>
        string ZrobGetUser()
        {
            // Produces "Id|Name|Password", e.g. "5|Admin|secret", which is the layout
            // UstawKontrolkiUsera splits back. It returns "" when automatic login is off.
            string User = "";

            if (radAutomatycznyLogin.Checked)
                User = string.Format("{0}|{1}|{2}", radUzytkownicy.SelectedValue, radUzytkownicy.Text, radHasloUzytkownika.Text);

            return User;
        }

        /// <summary>
        /// Same layout as ZrobConnStringNexo, but the database name is used exactly as passed,
        /// without a prefix. Callers pass "" to reach the server itself.
        /// </summary>
        string ZrobDBConnString(string strDatabase)
        {
            string conString = "";
            if (radAutentykacja.Checked)
                conString = string.Format("Integrated Security=SSPI;Persist Security Info=False;Initial Catalog={0};Data Source={1}", strDatabase, radSerwerSQL.Text);
            else
                conString = string.Format("Persist Security Info=True;User ID={0};Password={1};Initial Catalog={2};Data Source={3}",
                    radUserSQL.Text, // user sql
                    radUserSQLHaslo.Text, // haslo dla usera sql
                    strDatabase, // nazwa bazy
                    radSerwerSQL.Text); // serwer sql

            return conString;
        }

        /// <summary>
        /// Differs from ZrobDBConnString only in the Windows branch, which uses "Integrated
        /// Security=True" with no Persist Security Info key. LoadDatabase uses it for the
        /// per-database probe.
        /// </summary>
        string ZrobTestConnString(string strDatabase)
        {
            string conString = "";
            if (radAutentykacja.Checked)
                conString = string.Format("Integrated Security=True;Initial Catalog={0};Data Source={1}", strDatabase, radSerwerSQL.Text);
            else
                conString = string.Format("Persist Security Info=True;User ID={0};Password={1};Initial Catalog={2};Data Source={3}",
                    radUserSQL.Text, // user sql
                    radUserSQLHaslo.Text, // haslo dla usera sql
                    strDatabase, // nazwa bazy
                    radSerwerSQL.Text); // serwer sql

            return conString;
        }

        private void radLBLtestSQL_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                using (SqlConnection Con = new SqlConnection())
                {
                    // An empty catalog tests only the server and credentials, not any specific
                    // database.
                    Con.ConnectionString = ZrobDBConnString("");
                    Con.Open();
                    errorProviderPolaczenieSQL.Dispose();
                    errorProviderPolaczenieSQL.Icon = DlaNexo.Properties.Resources._16_ok;
                    errorProviderPolaczenieSQL.SetError(radLBLtestSQL, "Połączenie do serwera SQL zakończone sukcesem!");
                    Con.Close();

                    // Runs only after a successful open; the test connection is closed first, and
                    // LoadDatabase opens its own connections.
                    LoadDatabase();
                }
            }
            catch (Exception ex)
            {
                errorProviderPolaczenieSQL.Icon = DlaNexo.Properties.Resources._16_not_ok;
                errorProviderPolaczenieSQL.SetError(radLBLtestSQL, "Błąd połączenia ..." + ex.Message);
            }
            Cursor.Current = Cursors.Default;
        }

        private void radLBLtestUser_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                // The SQL connection settings are handed to NexoHelperClass along with the
                // "Nexo_"-prefixed database name. The password is checked only if
                // CzySferaUruchomiona then reports success.
                NexoHelperClass.Core.NexoHelperClass.UruchomSfere(radSerwerSQL.Text, string.Format("Nexo_{0}", radPodmioty.Text), radAutentykacja.Checked, radUserSQL.Text, radUserSQLHaslo.Text);

                if (NexoHelperClass.Core.NexoHelperClass.CzySferaUruchomiona())
                {
                    // The login name is looked up from the selected operator id against the chosen
                    // database, then checked against the typed password.
                    string sLogin = Pomocne.DajLoginDla(Convert.ToInt32(radUzytkownicy.SelectedValue), ZrobConnStringNexo());
                    bool bZalogowany = NexoHelperClass.Core.NexoHelperClass.Sfera.SprawdzHaslo(sLogin, radHasloUzytkownika.Text);
                    if (!bZalogowany)
                    {
                        errorProviderPolaczenieNexo.Icon = DlaNexo.Properties.Resources._16_not_ok;
                        errorProviderPolaczenieNexo.SetError(radLBLtestUser, "Błąd logowania!\nSprawdź czy jest poprawna nazwa użytkownika i hasło.\nCzy nie jest włączony Capslock.");
                    }
                    else
                    {
                        errorProviderPolaczenieNexo.Icon = DlaNexo.Properties.Resources._16_ok;
                        errorProviderPolaczenieNexo.SetError(radLBLtestUser, "Logowanie do podmiotu zakończone sukcesem!");
                    }
                }
                else
                {
                    errorProviderPolaczenieNexo.Icon = DlaNexo.Properties.Resources._16_not_ok;
                    errorProviderPolaczenieNexo.SetError(radLBLtestUser, "Błąd logowania - Sfera nie jest uruchomiona!\nSprawdź czy jest poprawna nazwa użytkownika SQL i hasło.\nCzy Podano poprawny serwer SQL i podmiot.");
                }
            }
            catch (Exception ex)
            {
                errorProviderPolaczenieNexo.Icon = DlaNexo.Properties.Resources._16_not_ok;
                errorProviderPolaczenieNexo.SetError(radLBLtestUser, string.Format("Błąd logowania!\n{0}", ex.Message));
            }
            finally
            {
                // Runs on success, failure and exception alike, so every test starts with a fresh
                // UruchomSfere.
                NexoHelperClass.Core.NexoHelperClass.ZakonczSfere();
            }
            Cursor.Current = Cursors.Default;
        }

        private void radCBautentykacja_CheckStateChanged(object sender, EventArgs e)
        {
            radUserSQL.Enabled = !radAutentykacja.Checked;
            radUserSQLHaslo.Enabled = !radAutentykacja.Checked;
        }

        private void radCBautomatycznyLogin_CheckStateChanged(object sender, EventArgs e)
        {
            radUzytkownicy.Enabled = radAutomatycznyLogin.Checked;
            radHasloUzytkownika.Enabled = radAutomatycznyLogin.Checked;
            // The test stays disabled after a database change until radLBPobierzDLL_Click clears
            // bZmianPodmiotu.
            radLBLtestUser.Enabled = radAutomatycznyLogin.Checked && !bZmianPodmiotu;
        }

        private void radBTNzapisz_Click(object sender, EventArgs e)
        {
            // Get_Connection and Get_User read the controls live, so they return whatever is shown
            // when the dialog closes.
            DialogResult = DialogResult.OK;
            Close();
        }

        private void radBTNanuluj_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void radDDLpodmioty_SelectedIndexChanged(object sender, Telerik.WinControls.UI.Data.PositionChangedEventArgs e)
        {
            // Set on every database change, including the programmatic ones in UstawKontrolkiSQL
            // and LoadDatabase.
            bZmianPodmiotu = true;
            radLBLtestUser.Enabled = radAutomatycznyLogin.Checked && !bZmianPodmiotu;
            LoadUsers();
        }

        private void radDDLpodmioty_Enter(object sender, EventArgs e)
        {
        }

        private void radDDLserwerSQL_SelectedIndexChanged(object sender, Telerik.WinControls.UI.Data.PositionChangedEventArgs e)
        {
            // Skipped during UstawKontrolkiSQL so that the saved database item is not replaced by
            // a fresh list.
            if (!bLadowanie)
                LoadDatabase();
        }

        private void radBTNrefreshDB_Click(object sender, EventArgs e)
        {
            LoadServers();
        }

        private void radBTNrefreshPodmioty_Click(object sender, EventArgs e)
        {
            LoadDatabase();
        }

        private void radBTNrefreschUsers_Click(object sender, EventArgs e)
        {
            LoadUsers();
        }

        private void radLBPobierzDLL_Click(object sender, EventArgs e)
        {
            string dbConnection = ZrobDBConnString("");
            // The server-level connection and the "Nexo_"-prefixed database name are passed to
            // Pomocne.DajDeploymentName. An empty result skips the copy silently, with no message
            // shown.
            string DeploymentName = Pomocne.DajDeploymentName(radPodmioty.Text.Length > 0 ? "Nexo_" + radPodmioty.Text : "", dbConnection);

            if (!string.IsNullOrEmpty(DeploymentName))
            {
                // The source is the Deployments\Nexo\<name>\Binaries folder under the local
                // application-data directory; the target is the folder holding the running
                // assembly.
                string SourcePath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), @"InsERT\Deployments\Nexo\", DeploymentName, "Binaries");
                string DllPath = Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);

                try
                {
                    ProcessStartInfo processInfo = new ProcessStartInfo();
                    processInfo.WorkingDirectory = DllPath;
                    processInfo.FileName = @"CopyDirectory.exe";
                    // Runs CopyDirectory.exe from the application folder with source, target and
                    // "true", using the "runas" verb so Windows asks for elevation. The call
                    // blocks until the copy process exits.
                    processInfo.Arguments = string.Format("\"{0}\" \"{1}\" true", SourcePath, DllPath);
                    processInfo.Verb = "runas";
                    Process process = new Process();
                    process.StartInfo = processInfo;
                    process.Start();
                    process.WaitForExit();
                    process.Dispose();
                    RadMessageBox.Show(this, "Proces kopiowania zakończono.", "Dostosowanie DLL", MessageBoxButtons.OK, RadMessageIcon.Info);

                    // Only a completed copy clears bZmianPodmiotu and re-enables the login test; a
                    // failed start shows an error and keeps the test disabled.
                    bZmianPodmiotu = false;
                    radLBLtestUser.Enabled = radAutomatycznyLogin.Checked && !bZmianPodmiotu;
                }
                catch (Exception ex)
                {
                    RadMessageBox.Show(this, ("Nie można dostosować, ponieważ: \n\n" + ex.Message), "Błąd", MessageBoxButtons.OK, RadMessageIcon.Error);
                }
            }
        }
    }
}
