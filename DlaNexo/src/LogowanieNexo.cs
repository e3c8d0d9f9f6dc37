/*
 * Implements a Nexo login form that checks a chosen user's password through Sfera and publishes
 * the outcome in IsAuthenticated. The first constructor decrypts a parameter string and tries a
 * silent check, showing the form modally only when that check fails. The second constructor only
 * fills the user list, so the caller shows the form itself. Both the silent path and the Loguj
 * button go through SprawdzLogin, which rebuilds Sfera's connection settings from the caller's
 * SqlConnection, starts Sfera, checks the password and shuts Sfera down. The form and its caller
 * share _myConn and the IsAutenticate flag.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;
using Telerik.WinControls;
using Telerik.WinControls.UI;
using PomocneRad;

using NexoHelperClass.Core;


namespace DlaNexo
{
    public class LogowanieNexo : RadForm
    {
        #region share memebers

        /// <summary>
        /// Supplied by the caller. Its connection string feeds the Sfera settings and the login
        /// lookup, and it runs the user-list query. The form never closes or disposes it.
        /// </summary>
        private SqlConnection _myConn;
        private RadLabel radLabel1;
        private RadLabel radLabel2;
        private RadDropDownList radDDLuzytkownicy;
        private RadTextBox radTBhaslo;
        private RadButton radBTNanuluj;
        private RadButton radBTNloguj;
        private ErrorProvider errorProvider1;
        /// <summary>
        /// Written only in SprawdzLogin. Callers read it through IsAuthenticated once the form has
        /// closed.
        /// </summary>
        private bool IsAutenticate = false;
        #endregion

        #region constractor

        /// <summary>
        /// If the silent check succeeds, the constructor returns without showing anything.
        /// Otherwise it returns only after the modal dialog has closed. Either way, IsAuthenticated
        /// holds the result when construction ends.
        /// </summary>
        public LogowanieNexo(string sParametryLogowania, System.Data.SqlClient.SqlConnection conn)
        {
            InitializeComponent();

            _myConn = conn;


            // The decrypted text is expected as id|name|password. An empty result skips the silent
            // login, and this constructor then shows no dialog.
            string tempParametr = Pomocne.Deszyfruj(sParametryLogowania);

            if (tempParametr.Length > 0)
            {
                string[] sParametry = tempParametr.Split('|');
                // Fewer than three fields, or a non-numeric first field, throws out of the
                // constructor.
                int idUser = int.Parse(sParametry[0]);
                string UserName = sParametry[1];
                string PassWord = sParametry[2];

                if (SprawdzLogin(idUser, PassWord))
                {
                    // Called before the form was ever shown. The caller reads IsAuthenticated
                    // instead of a dialog result.
                    this.Close();
                }
                else
                {
                    // Preselects the user from the decrypted id, so only the password has to be
                    // typed again.
                    this.ZasilUserow(idUser);
                    // Modal inside the constructor: construction does not return until the user
                    // closes the dialog.
                    this.ShowDialog();
                }
            }
        }

        /// <summary>
        /// The caller still has to show this form. The user with idUsera is preselected when
        /// idUsera is positive.
        /// </summary>
        public LogowanieNexo(int idUsera, System.Data.SqlClient.SqlConnection conn)
        {
            this.InitializeComponent();


            this._myConn = conn;


            // This constructor does not show the form. The connection is opened here because the
            // user list is read right away.
            if (!(_myConn.State == ConnectionState.Open))
            {                
                _myConn.Open();
            }

            this.ZasilUserow(idUsera);

        }


        #endregion



        #region share properties

        /// <summary>
        /// Result of the most recent password check only.
        /// </summary>
        public bool IsAuthenticated
        {
            get { return IsAutenticate; }
        }

        #endregion

        #region private methods

        /// <summary>
        /// Returns the Sfera password check for the Sfera login that belongs to idUser. It also
        /// stores the result in IsAutenticate. A connection-string parse failure, a Sfera start
        /// failure or a login lookup failure ends in a message box and false.
        /// </summary>
        private bool SprawdzLogin(int idUser, string sHaslo)
        {
            // Reset first, so a failed retry clears an earlier success.
            IsAutenticate = false;

            try
            {
                string sDataSource = "", sInitialCatalog = "", sUserId = "", sPassword = "";
                bool PersistSecurityInfo = true;
                // The raw connection string is kept, because it is also passed to DajLoginDla.
                string conn = _myConn.ConnectionString;

                // Each key is matched by substring and takes the text after its first '='. For
                // example, "Initial Catalog=db" gives "db". A later matching segment overwrites an
                // earlier one.
                string[] con = conn.Split(';');

                foreach (string val in con)
                {
                    if (val.IndexOf("Password", 0) > -1)
                    {
                        sPassword = val.Substring(val.IndexOf("=", 0) + 1);
                    }
                    if (val.IndexOf("Persist Security Info", 0) > -1)
                    {
                        if (val.Substring(val.IndexOf("=", 0) + 1).ToUpper() == "FALSE")
                        {
                            PersistSecurityInfo = true;
                        }
                        else
                        {
                            PersistSecurityInfo = false;
                        }
                    }
                    if (val.IndexOf("User ID", 0) > -1)
                    {
                        sUserId = val.Substring(val.IndexOf("=", 0) + 1);
                    }
                    if (val.IndexOf("Initial Catalog", 0) > -1)
                    {
                        sInitialCatalog = val.Substring(val.IndexOf("=", 0) + 1);
                    }
                    if (val.IndexOf("Data Source", 0) > -1)
                    {
                        sDataSource = val.Substring(val.IndexOf("=", 0) + 1);
                    }

                }

                // Sfera is started for one check and always shut down in finally, whatever the
                // outcome.
                try
                {
                    // Sfera gets the server, database and credentials taken from the caller's
                    // connection, not a separate configuration.
                    NexoHelperClass.Core.NexoHelperClass.UruchomSfere(sDataSource, sInitialCatalog, PersistSecurityInfo, sUserId, sPassword);

                    // If Sfera does not report itself as started, no password check runs and the
                    // result stays false.
                    if (NexoHelperClass.Core.NexoHelperClass.CzySferaUruchomiona())
                    {
                        // Maps the application user id to the login that Sfera expects in
                        // SprawdzHaslo.
                        string sLoginSfera = Pomocne.DajLoginDla(idUser, conn);                        

                        IsAutenticate = NexoHelperClass.Core.NexoHelperClass.Sfera.SprawdzHaslo(sLoginSfera, sHaslo);
                    }
                    else
                    {
                    }
                }
                catch (Exception e)
                {
                    throw new Exception(e.Message);
                }
                finally
                {
                    NexoHelperClass.Core.NexoHelperClass.ZakonczSfere();
                }
            }
            catch(Exception e)
            {
                // Errors are shown to the user and never thrown, so a failure reads as false.
                MessageBox.Show(e.Message, "SprawdzLogin()");
            }

            return IsAutenticate;

        }

        private void ZasilUserow(int idUsera)
        {

            // Users in the recycle bin are excluded. idUser becomes the list value and NazwaUser
            // the displayed text, matching the member names passed below.
            string sSQLUser = "SELECT Osoba_Id AS [idUser], Nazwa AS [NazwaUser]";
            sSQLUser += " FROM ModelDanychContainer.Uzytkownicy";
            sSQLUser += " WHERE IsInRecycleBin = 0";

            try
            {
                // Runs the query on _myConn and binds the rows to the drop-down list.
                PomocneDropDownList.ZasilKontrolke(ref radDDLuzytkownicy, _myConn, sSQLUser, "idUser", "NazwaUser");

                // Zero or a negative id leaves the list without a preselected user.
                if (idUsera > 0)
                {
                    PomocneDropDownList.UstawWybrany(ref radDDLuzytkownicy, idUsera);
                }
            }
            catch 
            {
                // A load failure is flagged on the list and not thrown, so the dialog still opens.
                errorProvider1.SetError(radDDLuzytkownicy, "Błąd odczytu danych");
            }


        }

        #endregion

        #region visual events

        private void radBTNloguj_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            // A null selection converts to 0.
            int idUsera = Convert.ToInt32(radDDLuzytkownicy.SelectedValue);

            // Uses the same check as the silent login, so a failed attempt also resets
            // IsAuthenticated to false.
            bool bIsLogin = SprawdzLogin(idUsera, radTBhaslo.Text);

            if(bIsLogin == true)
            {
                // Loguj has no DialogResult, so after this Close a ShowDialog caller sees Cancel.
                // Success can only be read from IsAuthenticated.
                this.Close();
            }
            else
            {
                // The error stays on the button until it is set again. A later success closes the
                // form anyway.
                errorProvider1.SetError(radBTNloguj, "Błąd logowania!\nSprawdź czy jest poprawna nazwa użytkownika i hasło.\nCzy nie jest włączony Capslock.\n");
                // Cleared so the next attempt starts from an empty password.
                radTBhaslo.Text = "";
            }

            Cursor.Current = Cursors.Default;

        }

        /// <summary>
        /// Anuluj is also the CancelButton, so Escape lands here too. No check runs, so
        /// IsAuthenticated keeps whatever the last check set.
        /// </summary>
        private void radBTNanuluj_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        #endregion





        #region Windows Form Designer generated code

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components holds errorProvider1. The caller's SqlConnection is not part of it and
            // stays open after disposal.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        // NOTE: The following procedure is required by the Windows Form Designer
        // It can be modified using the Windows Form Designer.  
        // Do not modify it using the code editor.
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LogowanieNexo));
            this.radLabel1 = new Telerik.WinControls.UI.RadLabel();
            this.radLabel2 = new Telerik.WinControls.UI.RadLabel();
            this.radDDLuzytkownicy = new Telerik.WinControls.UI.RadDropDownList();
            this.radTBhaslo = new Telerik.WinControls.UI.RadTextBox();
            this.radBTNanuluj = new Telerik.WinControls.UI.RadButton();
            this.radBTNloguj = new Telerik.WinControls.UI.RadButton();
            this.errorProvider1 = new ErrorProvider(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.radLabel1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radDDLuzytkownicy)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radTBhaslo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radBTNanuluj)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radBTNloguj)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // radLabel1
            // 
            this.radLabel1.Location = new System.Drawing.Point(12, 22);
            this.radLabel1.Name = "radLabel1";
            this.radLabel1.Size = new System.Drawing.Size(66, 18);
            this.radLabel1.TabIndex = 0;
            this.radLabel1.Text = "Użytkownik:";
            // 
            // radLabel2
            // 
            this.radLabel2.Location = new System.Drawing.Point(41, 47);
            this.radLabel2.Name = "radLabel2";
            this.radLabel2.Size = new System.Drawing.Size(37, 18);
            this.radLabel2.TabIndex = 1;
            this.radLabel2.Text = "Hasło:";
            // 
            // radDDLuzytkownicy
            // 
            this.radDDLuzytkownicy.AutoCompleteDisplayMember = null;
            this.radDDLuzytkownicy.AutoCompleteValueMember = null;
            this.radDDLuzytkownicy.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.radDDLuzytkownicy.Location = new System.Drawing.Point(90, 20);
            this.radDDLuzytkownicy.Name = "radDDLuzytkownicy";
            this.radDDLuzytkownicy.Size = new System.Drawing.Size(175, 20);
            this.radDDLuzytkownicy.TabIndex = 2;
            this.radDDLuzytkownicy.Text = "Wybierz użytkownika";
            // 
            // radTBhaslo
            // 
            this.radTBhaslo.Location = new System.Drawing.Point(90, 45);
            this.radTBhaslo.Name = "radTBhaslo";
            this.radTBhaslo.PasswordChar = '*';
            this.radTBhaslo.Size = new System.Drawing.Size(175, 20);
            this.radTBhaslo.TabIndex = 3;
            // 
            // radBTNanuluj
            // 
            this.radBTNanuluj.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.radBTNanuluj.Location = new System.Drawing.Point(90, 75);
            this.radBTNanuluj.Name = "radBTNanuluj";
            this.radBTNanuluj.Size = new System.Drawing.Size(80, 24);
            this.radBTNanuluj.TabIndex = 4;
            this.radBTNanuluj.Text = "Anuluj";
            this.radBTNanuluj.Click += new System.EventHandler(this.radBTNanuluj_Click);
            // 
            // radBTNloguj
            // 
            this.radBTNloguj.Location = new System.Drawing.Point(185, 75);
            this.radBTNloguj.Name = "radBTNloguj";
            this.radBTNloguj.Size = new System.Drawing.Size(80, 24);
            this.radBTNloguj.TabIndex = 5;
            this.radBTNloguj.Text = "Loguj";
            this.radBTNloguj.Click += new System.EventHandler(this.radBTNloguj_Click);
            // 
            // errorProvider1
            // 
            this.errorProvider1.ContainerControl = this;
            // 
            // LogowanieNexo
            // 
            this.AcceptButton = this.radBTNloguj;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.radBTNanuluj;
            this.ClientSize = new System.Drawing.Size(292, 115);
            this.Controls.Add(this.radBTNloguj);
            this.Controls.Add(this.radBTNanuluj);
            this.Controls.Add(this.radTBhaslo);
            this.Controls.Add(this.radDDLuzytkownicy);
            this.Controls.Add(this.radLabel2);
            this.Controls.Add(this.radLabel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "LogowanieNexo";
            this.RootElement.ApplyShapeToControl = true;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Logowanie do Nexo";
            this.ThemeName = "ControlDefault";
            ((System.ComponentModel.ISupportInitialize)(this.radLabel1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radDDLuzytkownicy)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radTBhaslo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radBTNanuluj)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radBTNloguj)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion



       
    }
}
