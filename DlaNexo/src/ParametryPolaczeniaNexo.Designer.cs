namespace DlaNexo
{
    partial class ParametryPolaczeniaNexo
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ParametryPolaczeniaNexo));
            this.radBTNanuluj = new Telerik.WinControls.UI.RadButton();
            this.radBTNzapisz = new Telerik.WinControls.UI.RadButton();
            this.errorProviderPolaczenieSQL = new System.Windows.Forms.ErrorProvider(this.components);
            this.errorProviderPolaczenieNexo = new System.Windows.Forms.ErrorProvider(this.components);
            this.radGroupBox1 = new Telerik.WinControls.UI.RadGroupBox();
            this.radBTNrefreshDB = new Telerik.WinControls.UI.RadButton();
            this.radLBLtestSQL = new Telerik.WinControls.UI.RadLabel();
            this.radUserSQLHaslo = new Telerik.WinControls.UI.RadTextBox();
            this.radUserSQL = new Telerik.WinControls.UI.RadTextBox();
            this.radLabel3 = new Telerik.WinControls.UI.RadLabel();
            this.radLabel2 = new Telerik.WinControls.UI.RadLabel();
            this.radAutentykacja = new Telerik.WinControls.UI.RadCheckBox();
            this.radSerwerSQL = new Telerik.WinControls.UI.RadDropDownList();
            this.radLabel1 = new Telerik.WinControls.UI.RadLabel();
            this.radGroupBox2 = new Telerik.WinControls.UI.RadGroupBox();
            this.radLBPobierzDLL = new Telerik.WinControls.UI.RadLabel();
            this.radBTNrefreschUsers = new Telerik.WinControls.UI.RadButton();
            this.radBTNrefreshPodmioty = new Telerik.WinControls.UI.RadButton();
            this.radUzytkownicy = new Telerik.WinControls.UI.RadDropDownList();
            this.radLBLtestUser = new Telerik.WinControls.UI.RadLabel();
            this.radHasloUzytkownika = new Telerik.WinControls.UI.RadTextBox();
            this.radLabel6 = new Telerik.WinControls.UI.RadLabel();
            this.radLabel7 = new Telerik.WinControls.UI.RadLabel();
            this.radAutomatycznyLogin = new Telerik.WinControls.UI.RadCheckBox();
            this.radPodmioty = new Telerik.WinControls.UI.RadDropDownList();
            this.radLabel8 = new Telerik.WinControls.UI.RadLabel();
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
            ((System.ComponentModel.ISupportInitialize)(this.radLBPobierzDLL)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radBTNrefreschUsers)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radBTNrefreshPodmioty)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radUzytkownicy)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLBLtestUser)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radHasloUzytkownika)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radAutomatycznyLogin)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radPodmioty)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // radBTNanuluj
            // 
            this.radBTNanuluj.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.radBTNanuluj.Location = new System.Drawing.Point(195, 415);
            this.radBTNanuluj.Name = "radBTNanuluj";
            this.radBTNanuluj.Size = new System.Drawing.Size(80, 24);
            this.radBTNanuluj.TabIndex = 7;
            this.radBTNanuluj.Text = "Anuluj";
            this.radBTNanuluj.Click += new System.EventHandler(this.radBTNanuluj_Click);
            // 
            // radBTNzapisz
            // 
            this.radBTNzapisz.Location = new System.Drawing.Point(280, 415);
            this.radBTNzapisz.Name = "radBTNzapisz";
            this.radBTNzapisz.Size = new System.Drawing.Size(80, 24);
            this.radBTNzapisz.TabIndex = 8;
            this.radBTNzapisz.Text = "Zapisz";
            this.radBTNzapisz.Click += new System.EventHandler(this.radBTNzapisz_Click);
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
            this.radGroupBox1.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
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
            this.radGroupBox1.Location = new System.Drawing.Point(10, 10);
            this.radGroupBox1.Name = "radGroupBox1";
            this.radGroupBox1.Size = new System.Drawing.Size(350, 190);
            this.radGroupBox1.TabIndex = 9;
            this.radGroupBox1.Text = "Informacje o serwerze SQL";
            // 
            // radBTNrefreshDB
            // 
            this.radBTNrefreshDB.DisplayStyle = Telerik.WinControls.DisplayStyle.Text;
            this.radBTNrefreshDB.Font = new System.Drawing.Font("Webdings", 8.25F);
            this.radBTNrefreshDB.Image = DlaNexo.Properties.Resources.refresh_icon;
            this.radBTNrefreshDB.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.radBTNrefreshDB.Location = new System.Drawing.Point(312, 28);
            this.radBTNrefreshDB.Name = "radBTNrefreshDB";
            this.radBTNrefreshDB.Size = new System.Drawing.Size(19, 21);
            this.radBTNrefreshDB.TabIndex = 6;
            this.radBTNrefreshDB.Text = " ";
            this.radBTNrefreshDB.TextAlignment = System.Drawing.ContentAlignment.TopCenter;
            this.radBTNrefreshDB.Click += new System.EventHandler(this.radBTNrefreshDB_Click);
            // 
            // radLBLtestSQL
            // 
            this.radLBLtestSQL.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Underline);
            this.radLBLtestSQL.ForeColor = System.Drawing.Color.SteelBlue;
            this.radLBLtestSQL.Location = new System.Drawing.Point(10, 160);
            this.radLBLtestSQL.Name = "radLBLtestSQL";
            this.radLBLtestSQL.Size = new System.Drawing.Size(188, 18);
            this.radLBLtestSQL.TabIndex = 5;
            this.radLBLtestSQL.Text = "Sprawdź połączenie z serwerem SQL";
            this.radLBLtestSQL.Click += new System.EventHandler(this.radLBLtestSQL_Click);
            // 
            // radUserSQLHaslo
            // 
            this.radUserSQLHaslo.Location = new System.Drawing.Point(165, 125);
            this.radUserSQLHaslo.Name = "radUserSQLHaslo";
            this.radUserSQLHaslo.PasswordChar = '*';
            this.radUserSQLHaslo.Size = new System.Drawing.Size(166, 20);
            this.radUserSQLHaslo.TabIndex = 4;
            // 
            // radUserSQL
            // 
            this.radUserSQL.Location = new System.Drawing.Point(165, 95);
            this.radUserSQL.Name = "radUserSQL";
            this.radUserSQL.Size = new System.Drawing.Size(166, 20);
            this.radUserSQL.TabIndex = 3;
            // 
            // radLabel3
            // 
            this.radLabel3.Location = new System.Drawing.Point(50, 97);
            this.radLabel3.Name = "radLabel3";
            this.radLabel3.Size = new System.Drawing.Size(107, 18);
            this.radLabel3.TabIndex = 1;
            this.radLabel3.Text = "Nazwa użytkownika:";
            // 
            // radLabel2
            // 
            this.radLabel2.Location = new System.Drawing.Point(120, 127);
            this.radLabel2.Name = "radLabel2";
            this.radLabel2.Size = new System.Drawing.Size(37, 18);
            this.radLabel2.TabIndex = 1;
            this.radLabel2.Text = "Hasło:";
            // 
            // radAutentykacja
            // 
            this.radAutentykacja.Location = new System.Drawing.Point(40, 70);
            this.radAutentykacja.Name = "radAutentykacja";
            this.radAutentykacja.Size = new System.Drawing.Size(240, 18);
            this.radAutentykacja.TabIndex = 2;
            this.radAutentykacja.Text = "Autentykacja Windows użytkownika serwera";
            this.radAutentykacja.CheckStateChanged += new System.EventHandler(this.radCBautentykacja_CheckStateChanged);
            // 
            // radSerwerSQL
            // 
            this.radSerwerSQL.AutoCompleteDisplayMember = null;
            this.radSerwerSQL.AutoCompleteValueMember = null;
            this.radSerwerSQL.Location = new System.Drawing.Point(120, 28);
            this.radSerwerSQL.Name = "radSerwerSQL";
            this.radSerwerSQL.Size = new System.Drawing.Size(190, 20);
            this.radSerwerSQL.TabIndex = 1;
            this.radSerwerSQL.SelectedIndexChanged += new Telerik.WinControls.UI.Data.PositionChangedEventHandler(this.radDDLserwerSQL_SelectedIndexChanged);
            // 
            // radLabel1
            // 
            this.radLabel1.Location = new System.Drawing.Point(71, 28);
            this.radLabel1.Name = "radLabel1";
            this.radLabel1.Size = new System.Drawing.Size(43, 18);
            this.radLabel1.TabIndex = 0;
            this.radLabel1.Text = "Serwer:";
            // 
            // radGroupBox2
            // 
            this.radGroupBox2.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this.radGroupBox2.Controls.Add(this.radLBPobierzDLL);
            this.radGroupBox2.Controls.Add(this.radBTNrefreschUsers);
            this.radGroupBox2.Controls.Add(this.radBTNrefreshPodmioty);
            this.radGroupBox2.Controls.Add(this.radUzytkownicy);
            this.radGroupBox2.Controls.Add(this.radLBLtestUser);
            this.radGroupBox2.Controls.Add(this.radHasloUzytkownika);
            this.radGroupBox2.Controls.Add(this.radLabel6);
            this.radGroupBox2.Controls.Add(this.radLabel7);
            this.radGroupBox2.Controls.Add(this.radAutomatycznyLogin);
            this.radGroupBox2.Controls.Add(this.radPodmioty);
            this.radGroupBox2.Controls.Add(this.radLabel8);
            this.radGroupBox2.HeaderText = "Informacje o podmiocie";
            this.radGroupBox2.Location = new System.Drawing.Point(10, 210);
            this.radGroupBox2.Name = "radGroupBox2";
            this.radGroupBox2.Size = new System.Drawing.Size(350, 190);
            this.radGroupBox2.TabIndex = 7;
            this.radGroupBox2.Text = "Informacje o podmiocie";
            // 
            // radLBPobierzDLL
            // 
            this.radLBPobierzDLL.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Underline);
            this.radLBPobierzDLL.ForeColor = System.Drawing.Color.SteelBlue;
            this.radLBPobierzDLL.Location = new System.Drawing.Point(247, 160);
            this.radLBPobierzDLL.Name = "radLBPobierzDLL";
            this.radLBPobierzDLL.Size = new System.Drawing.Size(84, 18);
            this.radLBPobierzDLL.TabIndex = 9;
            this.radLBPobierzDLL.Text = "Nadpisz binaria";
            this.radLBPobierzDLL.Click += new System.EventHandler(this.radLBPobierzDLL_Click);
            // 
            // radBTNrefreschUsers
            // 
            this.radBTNrefreschUsers.DisplayStyle = Telerik.WinControls.DisplayStyle.Text;
            this.radBTNrefreschUsers.Font = new System.Drawing.Font("Webdings", 8.25F);
            this.radBTNrefreschUsers.Image = DlaNexo.Properties.Resources.refresh_icon;
            this.radBTNrefreschUsers.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.radBTNrefreschUsers.Location = new System.Drawing.Point(312, 89);
            this.radBTNrefreschUsers.Name = "radBTNrefreschUsers";
            this.radBTNrefreschUsers.Size = new System.Drawing.Size(19, 21);
            this.radBTNrefreschUsers.TabIndex = 8;
            this.radBTNrefreschUsers.Text = " ";
            this.radBTNrefreschUsers.TextAlignment = System.Drawing.ContentAlignment.TopCenter;
            this.radBTNrefreschUsers.Click += new System.EventHandler(this.radBTNrefreschUsers_Click);
            // 
            // radBTNrefreshPodmioty
            // 
            this.radBTNrefreshPodmioty.DisplayStyle = Telerik.WinControls.DisplayStyle.Text;
            this.radBTNrefreshPodmioty.Font = new System.Drawing.Font("Webdings", 8.25F);
            this.radBTNrefreshPodmioty.Image = DlaNexo.Properties.Resources.refresh_icon;
            this.radBTNrefreshPodmioty.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.radBTNrefreshPodmioty.Location = new System.Drawing.Point(312, 28);
            this.radBTNrefreshPodmioty.Name = "radBTNrefreshPodmioty";
            this.radBTNrefreshPodmioty.Size = new System.Drawing.Size(19, 21);
            this.radBTNrefreshPodmioty.TabIndex = 7;
            this.radBTNrefreshPodmioty.Text = " ";
            this.radBTNrefreshPodmioty.TextAlignment = System.Drawing.ContentAlignment.TopCenter;
            this.radBTNrefreshPodmioty.Click += new System.EventHandler(this.radBTNrefreshPodmioty_Click);
            // 
            // radUzytkownicy
            // 
            this.radUzytkownicy.AutoCompleteDisplayMember = null;
            this.radUzytkownicy.AutoCompleteValueMember = null;
            this.radUzytkownicy.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.radUzytkownicy.Enabled = false;
            this.radUzytkownicy.Location = new System.Drawing.Point(165, 90);
            this.radUzytkownicy.Name = "radUzytkownicy";
            this.radUzytkownicy.Size = new System.Drawing.Size(145, 20);
            this.radUzytkownicy.TabIndex = 6;
            // 
            // radLBLtestUser
            // 
            this.radLBLtestUser.Enabled = false;
            this.radLBLtestUser.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Underline);
            this.radLBLtestUser.ForeColor = System.Drawing.Color.SteelBlue;
            this.radLBLtestUser.Location = new System.Drawing.Point(10, 160);
            this.radLBLtestUser.Name = "radLBLtestUser";
            this.radLBLtestUser.Size = new System.Drawing.Size(175, 18);
            this.radLBLtestUser.TabIndex = 5;
            this.radLBLtestUser.Text = "Sprawdź logowanie do podmiotu ";
            this.radLBLtestUser.Click += new System.EventHandler(this.radLBLtestUser_Click);
            // 
            // radHasloUzytkownika
            // 
            this.radHasloUzytkownika.Enabled = false;
            this.radHasloUzytkownika.Location = new System.Drawing.Point(165, 120);
            this.radHasloUzytkownika.Name = "radHasloUzytkownika";
            this.radHasloUzytkownika.PasswordChar = '*';
            this.radHasloUzytkownika.Size = new System.Drawing.Size(165, 20);
            this.radHasloUzytkownika.TabIndex = 4;
            // 
            // radLabel6
            // 
            this.radLabel6.Location = new System.Drawing.Point(91, 92);
            this.radLabel6.Name = "radLabel6";
            this.radLabel6.Size = new System.Drawing.Size(66, 18);
            this.radLabel6.TabIndex = 1;
            this.radLabel6.Text = "Użytkownik:";
            // 
            // radLabel7
            // 
            this.radLabel7.Location = new System.Drawing.Point(120, 121);
            this.radLabel7.Name = "radLabel7";
            this.radLabel7.Size = new System.Drawing.Size(37, 18);
            this.radLabel7.TabIndex = 1;
            this.radLabel7.Text = "Hasło:";
            // 
            // radAutomatycznyLogin
            // 
            this.radAutomatycznyLogin.Location = new System.Drawing.Point(40, 65);
            this.radAutomatycznyLogin.Name = "radAutomatycznyLogin";
            this.radAutomatycznyLogin.Size = new System.Drawing.Size(283, 18);
            this.radAutomatycznyLogin.TabIndex = 2;
            this.radAutomatycznyLogin.Text = "Zaloguj automatycznie z uprawnieniami użytkownika";
            this.radAutomatycznyLogin.CheckStateChanged += new System.EventHandler(this.radCBautomatycznyLogin_CheckStateChanged);
            // 
            // radPodmioty
            // 
            this.radPodmioty.AutoCompleteDisplayMember = null;
            this.radPodmioty.AutoCompleteValueMember = null;
            this.radPodmioty.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.radPodmioty.Location = new System.Drawing.Point(120, 28);
            this.radPodmioty.Name = "radPodmioty";
            this.radPodmioty.Size = new System.Drawing.Size(190, 20);
            this.radPodmioty.TabIndex = 1;
            this.radPodmioty.SelectedIndexChanged += new Telerik.WinControls.UI.Data.PositionChangedEventHandler(this.radDDLpodmioty_SelectedIndexChanged);
            this.radPodmioty.Enter += new System.EventHandler(this.radDDLpodmioty_Enter);
            // 
            // radLabel8
            // 
            this.radLabel8.Location = new System.Drawing.Point(63, 28);
            this.radLabel8.Name = "radLabel8";
            this.radLabel8.Size = new System.Drawing.Size(51, 18);
            this.radLabel8.TabIndex = 0;
            this.radLabel8.Text = "Podmiot:";
            // 
            // ParametryPolaczeniaNexo
            // 
            this.AcceptButton = this.radBTNzapisz;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.radBTNanuluj;
            this.ClientSize = new System.Drawing.Size(372, 450);
            this.Controls.Add(this.radGroupBox2);
            this.Controls.Add(this.radGroupBox1);
            this.Controls.Add(this.radBTNzapisz);
            this.Controls.Add(this.radBTNanuluj);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ParametryPolaczeniaNexo";
            this.RootElement.ApplyShapeToControl = true;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Parametry połączenia do Nexo";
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
            ((System.ComponentModel.ISupportInitialize)(this.radLBPobierzDLL)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radBTNrefreschUsers)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radBTNrefreshPodmioty)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radUzytkownicy)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLBLtestUser)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radHasloUzytkownika)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radAutomatycznyLogin)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radPodmioty)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
        }

        private Telerik.WinControls.UI.RadButton radBTNanuluj;
        private Telerik.WinControls.UI.RadButton radBTNzapisz;
        private System.Windows.Forms.ErrorProvider errorProviderPolaczenieSQL;
        private System.Windows.Forms.ErrorProvider errorProviderPolaczenieNexo;
        private Telerik.WinControls.UI.RadGroupBox radGroupBox1;
        private Telerik.WinControls.UI.RadButton radBTNrefreshDB;
        private Telerik.WinControls.UI.RadLabel radLBLtestSQL;
        private Telerik.WinControls.UI.RadTextBox radUserSQLHaslo;
        private Telerik.WinControls.UI.RadTextBox radUserSQL;
        private Telerik.WinControls.UI.RadLabel radLabel3;
        private Telerik.WinControls.UI.RadLabel radLabel2;
        private Telerik.WinControls.UI.RadCheckBox radAutentykacja;
        private Telerik.WinControls.UI.RadDropDownList radSerwerSQL;
        private Telerik.WinControls.UI.RadLabel radLabel1;
        private Telerik.WinControls.UI.RadGroupBox radGroupBox2;
        private Telerik.WinControls.UI.RadButton radBTNrefreschUsers;
        private Telerik.WinControls.UI.RadButton radBTNrefreshPodmioty;
        private Telerik.WinControls.UI.RadDropDownList radUzytkownicy;
        private Telerik.WinControls.UI.RadLabel radLBLtestUser;
        private Telerik.WinControls.UI.RadTextBox radHasloUzytkownika;
        private Telerik.WinControls.UI.RadLabel radLabel6;
        private Telerik.WinControls.UI.RadLabel radLabel7;
        private Telerik.WinControls.UI.RadCheckBox radAutomatycznyLogin;
        private Telerik.WinControls.UI.RadDropDownList radPodmioty;
        private Telerik.WinControls.UI.RadLabel radLabel8;
        private Telerik.WinControls.UI.RadLabel radLBPobierzDLL;
    }
}
