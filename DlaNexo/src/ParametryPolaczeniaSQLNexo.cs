/*
 * Lets the user pick a SQL Server, a Windows or SQL login and a company database, then returns a
 * connection string for that company. An encrypted string passed to the constructor is decrypted
 * with Pomocne.Deszyfruj and split into the controls by UstawKontrolkiSQL. The refresh buttons,
 * the server list and the connection test all lead to LoadDatabase. LoadDatabase opens each online
 * database and keeps only those whose InsLauncher.InstalledProducts table lists "Nexo". The
 * bLadowanie flag is the shared state that keeps database scanning off while stored values are
 * restored, and Get_Connection rebuilds and encrypts the string from the controls.
 */
using System;
using System.Data.Sql;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;
using Telerik.WinControls.UI;

namespace DlaNexo
{
    /// <summary>
    /// Dialog that edits a suite connection string: server, Windows or SQL login, and the company
    /// database. The string goes in and comes out encrypted.
    /// </summary>
    public class ParametryPolaczeniaSQLNexo : RadForm
    {
        
        private RadButton radBTNanuluj;
        private RadButton radBTNzapisz;
        private ErrorProvider errorProviderPolaczenieSQL;
        private ErrorProvider errorProviderPolaczenieNexo;
        private RadGroupBox radGroupBox1;
        private RadButton radBTNrefreshDB;
        private RadLabel radLBLtestSQL;
        private RadTextBox radUserSQLHaslo;
        private RadTextBox radUserSQL;
        private RadLabel radLabel3;
        private RadLabel radLabel2;
        private RadCheckBox radAutentykacja;
        private RadDropDownList radSerwerSQL;
        private RadLabel radLabel1;
        private RadGroupBox radGroupBox2;
        private RadButton radBTNrefreshPodmioty;
        private RadDropDownList radPodmioty;
        private RadLabel radLabel8;
        /// <summary>
        /// True only inside UstawKontrolkiSQL. While it is set, a change of server selection does
        /// not query the server for databases.
        /// </summary>
        private bool bLadowanie = false;

        /// <summary>
        /// Owns both error providers, so they are released when Dispose runs with disposing true.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Without a stored string both lists start empty, so the user must press the server
        /// refresh button before choosing anything.
        /// </summary>
        public ParametryPolaczeniaSQLNexo()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Expects the same encrypted form that Get_Connection returns, so a saved value can be
        /// passed straight back in to reopen the dialog.
        /// </summary>
        public ParametryPolaczeniaSQLNexo(string sConnString)
        {
            InitializeComponent();
            UstawKontrolkiSQL(Pomocne.Deszyfruj(sConnString));
        }

        /// <summary>
        /// Built from the current control values each time it is read, so read it after the dialog
        /// closes with OK.
        /// </summary>
        public string Get_Connection
        {
            // Example: Windows login, server "SRV\SQL" and company "Firma" give "Integrated
            // Security=SSPI;Persist Security Info=False;Initial Catalog=Nexo_Firma;Data
            // Source=SRV\SQL", which is then encrypted.
            get { return Pomocne.Szyfruj(ZrobConnStringNexo()); }
        }


        private void UstawKontrolkiSQL(string sConnString)
        {
            try
            {
                // Stops radDDLserwerSQL_SelectedIndexChanged from scanning databases while the
                // stored values are being filled in, including the SelectedIndex changes in the
                // finally block.
                bLadowanie = true;
                // Each part is read as key=value, taking the value as everything after the first
                // '='. Keys are found by case-sensitive substring, so "Persist Security Info"
                // matches none of them and is ignored.
                string[] cParametry = sConnString.Split(new char[] { ';' });

                // Example: "User ID=sa" fills the user box with "sa", and "Initial
                // Catalog=Nexo_Firma" adds "Firma" to the company list. This undoes the "Nexo_"
                // prefix that ZrobConnStringNexo adds.
                foreach (string cParametr in cParametry)
                {

                    // Only the first '=' is a separator, so a password such as "a=b" is restored
                    // whole as "a=b".
                    if (cParametr.IndexOf("Password", 0) > -1)
                        radUserSQLHaslo.Text = cParametr.Substring(cParametr.IndexOf("=", 0) + 1);
                    else if (cParametr.IndexOf("Integrated Security", 0) > -1)
                    {
                        // Any non-empty value, such as "SSPI", turns on Windows login.
                        // ZrobConnStringNexo leaves this key out in SQL login mode, so the else
                        // branch only runs for an empty value.
                        if (cParametr.Substring(cParametr.IndexOf("=", 0) + 1).Length > 0)
                        {
                            radAutentykacja.Checked = true;
                        }
                        else
                        {
                            radAutentykacja.Checked = false;
                            radUserSQL.Text = "";
                            radUserSQLHaslo.Text = "";
                        }
                        radUserSQL.Enabled = !radAutentykacja.Checked;

                    }
                    else if (cParametr.IndexOf("User ID", 0) > -1)
                        radUserSQL.Text = cParametr.Substring(cParametr.IndexOf("=", 0) + 1);
                    else if (cParametr.IndexOf("Initial Catalog", 0) > -1)
                        radPodmioty.Items.Add(cParametr.Substring(cParametr.IndexOf("=", 0) + 1).Replace("Nexo_", ""));
                    else if (cParametr.IndexOf("Data Source", 0) > -1)
                        radSerwerSQL.Items.Add(cParametr.Substring(cParametr.IndexOf("=", 0) + 1));
                }
            }
            catch { }
            finally
            {
                // Each list holds at most the one stored value here, so index 0 selects it.
                radSerwerSQL.SelectedIndex = 0;
                radPodmioty.SelectedIndex = 0;
                bLadowanie = false;
            }
        }

        /// <summary>
        /// Only the server refresh button calls this method. Because it clears both lists, the
        /// previously chosen server and company are lost even if the scan finds nothing.
        /// </summary>
        private void LoadServers()
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;

                // Refresh repaints the button at once, because the enumeration below blocks the UI
                // thread and no paint would happen until it ends.
                radBTNrefreshDB.Image = global::DlaNexo.Properties.Resources.loading;
                radBTNrefreshDB.Refresh();

                // Databases belong to the previous server, so they are cleared together with the
                // server list.
                radSerwerSQL.Items.Clear();
                radPodmioty.Items.Clear();

                // Servers appear only if they answer the network enumeration, so the list can be
                // empty or incomplete and the call can take several seconds.
                System.Data.DataTable table = System.Data.Sql.SqlDataSourceEnumerator.Instance.GetDataSources();
                // Example: ServerName "SRV" with InstanceName "SQLEXPRESS" becomes
                // "SRV\SQLEXPRESS". A default instance has an empty InstanceName and becomes just
                // "SRV".
                for (int i = 0; i < table.Rows.Count; i++)
                {
                    string strInstancja = table.Rows[i]["InstanceName"].ToString();
                    if (strInstancja.Length > 0)
                        radSerwerSQL.Items.Add(table.Rows[i]["ServerName"] + "\\" + strInstancja);
                    else
                        radSerwerSQL.Items.Add(table.Rows[i]["ServerName"].ToString());
                }
                // bLadowanie is false here, so selecting the first server also loads its
                // databases.
                radSerwerSQL.SelectedIndex = 0;
            }
            catch (Exception ex) { }
            finally
            {
                // This runs in finally, so the refresh icon and the cursor come back even when the
                // scan throws.
                radBTNrefreshDB.Image = global::DlaNexo.Properties.Resources.odswierz;
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Called when the server selection changes, from the company refresh button and after a
        /// successful connection test. It runs synchronously on the UI thread and opens one extra
        /// connection for each online database, so it can be slow on busy servers.
        /// </summary>
        private void LoadDatabase()
        {
            Cursor.Current = Cursors.WaitCursor;
            
            try
            {

                radPodmioty.Items.Clear();
                SqlCommand cmd = new SqlCommand();

                // An empty catalog connects to the login's default database. This connection is
                // used only to list the databases.
                using (SqlConnection connection = new SqlConnection(ZrobDBConnString("")))
                {
                    connection.Open();
                    // Only databases reported as ONLINE are probed, so offline or restoring
                    // databases are never opened.
                    using (SqlCommand sqlCommand = new SqlCommand("SELECT name FROM master.dbo.sysdatabases WHERE databasepropertyex( name, 'status' ) = 'ONLINE'", connection))
                    {
                        using (SqlDataReader dataReader = sqlCommand.ExecuteReader())
                        {
                            while (dataReader.Read())
                            {
                                string strDatabase = dataReader["name"].ToString();
                                // A second connection is needed because the outer reader keeps the
                                // first connection busy until the loop ends.
                                using (SqlConnection connectionDB = new SqlConnection(ZrobTestConnString(strDatabase)))
                                {
                                    // A database the login cannot open, or one without an
                                    // InsLauncher.InstalledProducts table, throws here and is skipped.
                                    try
                                    {
                                        connectionDB.Open();
                                        // A database is added once for each row named "Nexo", so
                                        // several such rows give repeated entries.
                                        using (SqlCommand cmdNexo = new SqlCommand("SELECT Name, VersionMajor, VersionMinor, VersionBuild, VersionRevision FROM InsLauncher.InstalledProducts",connectionDB))
                                        {
                                            using (SqlDataReader readData = cmdNexo.ExecuteReader())
                                            {
                                                while (readData.Read())
                                                {
                                                    // Only databases that record a product named "Nexo"
                                                    // are offered as companies.
                                                    if ((string)readData["Name"] == "Nexo")
                                                    {
                                                        radPodmioty.Items.Add(strDatabase.Replace("Nexo_", ""));
                                                    }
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
                // A failure to reach the server or to log in lands here. The message is shown next
                // to the test link, and the company list stays empty.
                errorProviderPolaczenieSQL.Icon = global::DlaNexo.Properties.Resources._16_not_ok;
                errorProviderPolaczenieSQL.SetError(radLBLtestSQL, "Błąd połączenia ..." + ex.Message);
            }
            finally
            {
                // The first company is selected only when at least one was found.
                if (radPodmioty.Items.Count>0)
                    radPodmioty.SelectedIndex = 0;
            }

            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Builds the string that Get_Connection encrypts. An empty company name gives an empty
        /// Initial Catalog rather than "Nexo_". In SQL login mode the user and password go in as
        /// plain text before the string is encrypted.
        /// </summary>
        private string ZrobConnStringNexo()
        {
            string strConnString = "";

            if (radAutentykacja.Checked)
                strConnString = string.Format("Integrated Security=SSPI;Persist Security Info=False;Initial Catalog={0};Data Source={1}", (radPodmioty.Text.Length > 0 ? "Nexo_" + radPodmioty.Text : ""), radSerwerSQL.Text);
            else
                strConnString = string.Format("Persist Security Info=True;User ID={0};Password={1};Initial Catalog={2};Data Source={3}", radUserSQL.Text, radUserSQLHaslo.Text, (radPodmioty.Text.Length > 0 ? "Nexo_" + radPodmioty.Text : ""), radSerwerSQL.Text);

            return strConnString;
        }

        /// <summary>
        /// Same shape as ZrobConnStringNexo, but the catalog is used exactly as given, with no
        /// prefix. The test and the database listing both pass "" to reach the login's default
        /// database.
        /// </summary>
        private string ZrobDBConnString(string strDatabase)
        {
            string strConnString = "";

            if (radAutentykacja.Checked)
                strConnString = string.Format("Integrated Security=SSPI;Persist Security Info=False;Initial Catalog={0};Data Source={1}", strDatabase, radSerwerSQL.Text);
            else
                strConnString = string.Format("Persist Security Info=True;User ID={0};Password={1};Initial Catalog={2};Data Source={3}", radUserSQL.Text, radUserSQLHaslo.Text, strDatabase, radSerwerSQL.Text);

            return strConnString;
        }

        /// <summary>
        /// Used to probe each listed database under its real name. In Windows mode it sets
        /// "Integrated Security=True" and no Persist Security Info key. The SQL login form matches
        /// ZrobDBConnString.
        /// </summary>
        private string ZrobTestConnString(string strDatabase)
        {
            string strConnString = "";

            if (radAutentykacja.Checked)
                strConnString = string.Format("Integrated Security=True;Initial Catalog={0};Data Source={1}", strDatabase, radSerwerSQL.Text);
            else
                strConnString = string.Format("Persist Security Info=True;User ID={0};Password={1};Initial Catalog={2};Data Source={3}", radUserSQL.Text, radUserSQLHaslo.Text, strDatabase, radSerwerSQL.Text);

            return strConnString;
        }

        /// <summary>
        /// Opens the server with the current login and no catalog. Success shows the OK icon and
        /// reloads companies. Any exception, including one from LoadDatabase, shows the failure
        /// icon with the exception text.
        /// </summary>
        private void radLBLtestSQL_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;

            using (SqlConnection connection = new SqlConnection())
            {
                try
                {
                    connection.ConnectionString = ZrobDBConnString("");
                    connection.Open();
                    errorProviderPolaczenieSQL.Dispose();
                    errorProviderPolaczenieSQL.Icon = global::DlaNexo.Properties.Resources._16_ok;
                    errorProviderPolaczenieSQL.SetError(radLBLtestSQL, "Połączenie do serwera SQL zakończone sukcesem!");
                    connection.Close();
                    // After a successful test, the company list is refreshed for the tested server
                    // and login.
                    LoadDatabase();
                }
                catch (Exception ex)
                {
                    errorProviderPolaczenieSQL.Icon = global::DlaNexo.Properties.Resources._16_not_ok;
                    errorProviderPolaczenieSQL.SetError(radLBLtestSQL, "Błąd połączenia ..." + ex.Message);
                }
            }
            Cursor.Current = Cursors.Default;

        }

        /// <summary>
        /// In Windows mode the user and password boxes are locked, because ZrobConnStringNexo,
        /// ZrobDBConnString and ZrobTestConnString leave those values out.
        /// </summary>
        private void radCBautentykacja_CheckStateChanged(object sender, EventArgs e)
        {
            radUserSQL.Enabled = !radAutentykacja.Checked;
            radUserSQLHaslo.Enabled = !radAutentykacja.Checked;
        }



        /// <summary>
        /// Closing with OK is the signal for the caller to read Get_Connection, which is built from
        /// the controls as they are when it is read.
        /// </summary>
        private void radBTNzapisz_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// With Cancel the caller should ignore Get_Connection, because the controls may hold
        /// half-edited values.
        /// </summary>
        private void radBTNanuluj_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void radDDLpodmioty_Enter(object sender, EventArgs e)
        {
            
        }

        /// <summary>
        /// Raised both by the user and by the code, including LoadServers selecting index 0. Only
        /// changes made outside UstawKontrolkiSQL trigger a database scan.
        /// </summary>
        private void radDDLserwerSQL_SelectedIndexChanged(object sender, Telerik.WinControls.UI.Data.PositionChangedEventArgs e)
        {
            if (!bLadowanie)
                LoadDatabase();
        }

        /// <summary>
        /// Starts a full network scan for servers, then clears and reloads the company list.
        /// </summary>
        private void radBTNrefreshDB_Click(object sender, EventArgs e)
        {
            LoadServers();
        }

        /// <summary>
        /// Lists companies again for the server and login shown now, without scanning the network
        /// for servers.
        /// </summary>
        private void radBTNrefreshPodmioty_Click(object sender, EventArgs e)
        {
            LoadDatabase();
        }

        /// <summary>
        /// Disposes the components container first, then the base form releases its own controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout and wires each event handler used above. Zapisz is the AcceptButton
        /// and Anuluj the CancelButton, so Enter and Escape reach the same handlers as the buttons.
        /// Windows authentication starts unchecked.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ParametryPolaczeniaSQLNexo));
            this.radBTNanuluj = new RadButton();
            this.radBTNzapisz = new RadButton();
            this.errorProviderPolaczenieSQL = new ErrorProvider(this.components);
            this.errorProviderPolaczenieNexo = new ErrorProvider(this.components);
            this.radGroupBox1 = new RadGroupBox();
            this.radBTNrefreshDB = new RadButton();
            this.radLBLtestSQL = new RadLabel();
            this.radUserSQLHaslo = new RadTextBox();
            this.radUserSQL = new RadTextBox();
            this.radLabel3 = new RadLabel();
            this.radLabel2 = new RadLabel();
            this.radAutentykacja = new RadCheckBox();
            this.radSerwerSQL = new RadDropDownList();
            this.radLabel1 = new RadLabel();
            this.radGroupBox2 = new RadGroupBox();
            this.radBTNrefreshPodmioty = new RadButton();
            this.radPodmioty = new RadDropDownList();
            this.radLabel8 = new RadLabel();
            ((System.ComponentModel.ISupportInitialize)(this.radBTNanuluj)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radBTNzapisz)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderPolaczenieSQL)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderPolaczenieNexo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radGroupBox1)).BeginInit();
            this.radGroupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radBTNrefreshDB)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLBLtestSQL)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radUserSQLHaslo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radUserSQL)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radAutentykacja)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radSerwerSQL)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radGroupBox2)).BeginInit();
            this.radGroupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radBTNrefreshPodmioty)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radPodmioty)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // radBTNanuluj
            // 
            this.radBTNanuluj.DialogResult = DialogResult.Cancel;
            this.radBTNanuluj.Location = new Point(195, 280);
            this.radBTNanuluj.Name = "radBTNanuluj";
            this.radBTNanuluj.Size = new Size(80, 24);
            this.radBTNanuluj.TabIndex = 7;
            this.radBTNanuluj.Text = "Anuluj";
            this.radBTNanuluj.Click += new EventHandler(this.radBTNanuluj_Click);
            // 
            // radBTNzapisz
            // 
            this.radBTNzapisz.Location = new Point(280, 280);
            this.radBTNzapisz.Name = "radBTNzapisz";
            this.radBTNzapisz.Size = new Size(80, 24);
            this.radBTNzapisz.TabIndex = 8;
            this.radBTNzapisz.Text = "Zapisz";
            this.radBTNzapisz.Click += new EventHandler(this.radBTNzapisz_Click);
            // 
            // errorProviderPolaczenieSQL
            // 
            this.errorProviderPolaczenieSQL.ContainerControl = this;
            // 
            // errorProviderPolaczenieNexo
            // 
            this.errorProviderPolaczenieNexo.ContainerControl = this;
            // 
            // radGroupBox1
            // 
            this.radGroupBox1.AccessibleRole = AccessibleRole.Grouping;
            this.radGroupBox1.Controls.Add(this.radBTNrefreshDB);
            this.radGroupBox1.Controls.Add(this.radLBLtestSQL);
            this.radGroupBox1.Controls.Add(this.radUserSQLHaslo);
            this.radGroupBox1.Controls.Add(this.radUserSQL);
            this.radGroupBox1.Controls.Add(this.radLabel3);
            this.radGroupBox1.Controls.Add(this.radLabel2);
            this.radGroupBox1.Controls.Add(this.radAutentykacja);
            this.radGroupBox1.Controls.Add(this.radSerwerSQL);
            this.radGroupBox1.Controls.Add(this.radLabel1);
            this.radGroupBox1.HeaderText = "Informacje o serwerze SQL";
            this.radGroupBox1.Location = new Point(10, 10);
            this.radGroupBox1.Name = "radGroupBox1";
            this.radGroupBox1.Size = new Size(350, 190);
            this.radGroupBox1.TabIndex = 9;
            this.radGroupBox1.Text = "Informacje o serwerze SQL";
            // 
            // radBTNrefreshDB
            // 
            this.radBTNrefreshDB.DisplayStyle = Telerik.WinControls.DisplayStyle.Image;
            this.radBTNrefreshDB.Font = new Font("Webdings", 8.25F);
            this.radBTNrefreshDB.Image = global::DlaNexo.Properties.Resources.refresh_icon;
            this.radBTNrefreshDB.ImageAlignment = ContentAlignment.MiddleCenter;
            this.radBTNrefreshDB.Location = new Point(312, 28);
            this.radBTNrefreshDB.Name = "radBTNrefreshDB";
            this.radBTNrefreshDB.Size = new Size(19, 21);
            this.radBTNrefreshDB.TabIndex = 6;
            this.radBTNrefreshDB.Text = " ";
            this.radBTNrefreshDB.TextAlignment = ContentAlignment.TopCenter;
            this.radBTNrefreshDB.Click += new EventHandler(this.radBTNrefreshDB_Click);
            // 
            // radLBLtestSQL
            // 
            this.radLBLtestSQL.Font = new Font("Segoe UI", 8.25F, FontStyle.Underline);
            this.radLBLtestSQL.ForeColor = Color.SteelBlue;
            this.radLBLtestSQL.Location = new Point(10, 160);
            this.radLBLtestSQL.Name = "radLBLtestSQL";
            this.radLBLtestSQL.Size = new Size(188, 18);
            this.radLBLtestSQL.TabIndex = 5;
            this.radLBLtestSQL.Text = "Sprawdź połączenie z serwerem SQL";
            this.radLBLtestSQL.Click += new EventHandler(this.radLBLtestSQL_Click);
            // 
            // radUserSQLHaslo
            // 
            this.radUserSQLHaslo.Location = new Point(165, 125);
            this.radUserSQLHaslo.Name = "radUserSQLHaslo";
            this.radUserSQLHaslo.PasswordChar = '*';
            this.radUserSQLHaslo.Size = new Size(166, 20);
            this.radUserSQLHaslo.TabIndex = 4;
            // 
            // radUserSQL
            // 
            this.radUserSQL.Location = new Point(165, 95);
            this.radUserSQL.Name = "radUserSQL";
            this.radUserSQL.Size = new Size(166, 20);
            this.radUserSQL.TabIndex = 3;
            // 
            // radLabel3
            // 
            this.radLabel3.Location = new Point(50, 97);
            this.radLabel3.Name = "radLabel3";
            this.radLabel3.Size = new Size(107, 18);
            this.radLabel3.TabIndex = 1;
            this.radLabel3.Text = "Nazwa użytkownika:";
            // 
            // radLabel2
            // 
            this.radLabel2.Location = new Point(120, 127);
            this.radLabel2.Name = "radLabel2";
            this.radLabel2.Size = new Size(37, 18);
            this.radLabel2.TabIndex = 1;
            this.radLabel2.Text = "Hasło:";
            // 
            // radAutentykacja
            // 
            this.radAutentykacja.Location = new Point(40, 70);
            this.radAutentykacja.Name = "radAutentykacja";
            this.radAutentykacja.Size = new Size(240, 18);
            this.radAutentykacja.TabIndex = 2;
            this.radAutentykacja.Text = "Autentykacja Windows użytkownika serwera";
            this.radAutentykacja.CheckStateChanged += new EventHandler(this.radCBautentykacja_CheckStateChanged);
            // 
            // radSerwerSQL
            // 
            this.radSerwerSQL.AutoCompleteDisplayMember = null;
            this.radSerwerSQL.AutoCompleteValueMember = null;
            this.radSerwerSQL.Location = new Point(120, 28);
            this.radSerwerSQL.Name = "radSerwerSQL";
            this.radSerwerSQL.Size = new Size(190, 20);
            this.radSerwerSQL.TabIndex = 1;
            this.radSerwerSQL.SelectedIndexChanged += new Telerik.WinControls.UI.Data.PositionChangedEventHandler(this.radDDLserwerSQL_SelectedIndexChanged);
            // 
            // radLabel1
            // 
            this.radLabel1.Location = new Point(71, 28);
            this.radLabel1.Name = "radLabel1";
            this.radLabel1.Size = new Size(43, 18);
            this.radLabel1.TabIndex = 0;
            this.radLabel1.Text = "Serwer:";
            // 
            // radGroupBox2
            // 
            this.radGroupBox2.AccessibleRole = AccessibleRole.Grouping;
            this.radGroupBox2.Controls.Add(this.radBTNrefreshPodmioty);
            this.radGroupBox2.Controls.Add(this.radPodmioty);
            this.radGroupBox2.Controls.Add(this.radLabel8);
            this.radGroupBox2.HeaderText = "Informacje o podmiocie";
            this.radGroupBox2.Location = new Point(10, 210);
            this.radGroupBox2.Name = "radGroupBox2";
            this.radGroupBox2.Size = new Size(350, 60);
            this.radGroupBox2.TabIndex = 7;
            this.radGroupBox2.Text = "Informacje o podmiocie";
            // 
            // radBTNrefreshPodmioty
            // 
            this.radBTNrefreshPodmioty.DisplayStyle = Telerik.WinControls.DisplayStyle.Image;
            this.radBTNrefreshPodmioty.Font = new Font("Webdings", 8.25F);
            this.radBTNrefreshPodmioty.Image = global::DlaNexo.Properties.Resources.refresh_icon;
            this.radBTNrefreshPodmioty.ImageAlignment = ContentAlignment.MiddleCenter;
            this.radBTNrefreshPodmioty.Location = new Point(312, 28);
            this.radBTNrefreshPodmioty.Name = "radBTNrefreshPodmioty";
            this.radBTNrefreshPodmioty.Size = new Size(19, 21);
            this.radBTNrefreshPodmioty.TabIndex = 7;
            this.radBTNrefreshPodmioty.Text = " ";
            this.radBTNrefreshPodmioty.TextAlignment = ContentAlignment.TopCenter;
            this.radBTNrefreshPodmioty.Click += new EventHandler(this.radBTNrefreshPodmioty_Click);
            // 
            // radPodmioty
            // 
            this.radPodmioty.Location = new Point(120, 28);
            this.radPodmioty.Name = "radPodmioty";
            this.radPodmioty.Size = new Size(190, 20);
            this.radPodmioty.TabIndex = 8;
            // 
            // radLabel8
            // 
            this.radLabel8.Location = new Point(63, 28);
            this.radLabel8.Name = "radLabel8";
            this.radLabel8.Size = new Size(51, 18);
            this.radLabel8.TabIndex = 0;
            this.radLabel8.Text = "Podmiot:";
            // 
            // ParametryPolaczeniaSQLNexo
            // 
            this.AcceptButton = this.radBTNzapisz;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.radBTNanuluj;
            this.ClientSize = new Size(372, 315);
            this.Controls.Add(this.radGroupBox2);
            this.Controls.Add(this.radGroupBox1);
            this.Controls.Add(this.radBTNzapisz);
            this.Controls.Add(this.radBTNanuluj);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ParametryPolaczeniaSQLNexo";
            // 
            // 
            // 
            this.RootElement.ApplyShapeToControl = true;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Parametry połączenia SQL do Nexo";
            this.ThemeName = "ControlDefault";
            ((System.ComponentModel.ISupportInitialize)(this.radBTNanuluj)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radBTNzapisz)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderPolaczenieSQL)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderPolaczenieNexo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radGroupBox1)).EndInit();
            this.radGroupBox1.ResumeLayout(false);
            this.radGroupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radBTNrefreshDB)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLBLtestSQL)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radUserSQLHaslo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radUserSQL)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radAutentykacja)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radSerwerSQL)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radGroupBox2)).EndInit();
            this.radGroupBox2.ResumeLayout(false);
            this.radGroupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radBTNrefreshPodmioty)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radPodmioty)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
