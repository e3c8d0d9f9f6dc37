/*
 * Shows a fixed-size dialog with text boxes for a sender's company name, FID, address, postal
 * code, city, country code, e-mail, contact person and phone. Assigning Nadawca copies the stored
 * value's members into those boxes. Clicking Zapisz or pressing Enter first parses FID as an
 * integer. Only if that succeeds does it write every box back into the same stored value, close
 * the form and set the OK result.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Telerik.WinControls;
using Telerik.WinControls.Data;
using Telerik.WinControls.Primitives;
using Telerik.WinControls.UI;

namespace i_KurierDPD
{
    /// <summary>
    /// Dialog that edits the sender's address data held in Nadawca. The caller reads the edited
    /// values back through Nadawca after an OK result.
    /// </summary>
    public class WysylajacyDPD : RadForm
    {
        private _DaneAdresowe _Nadawca;
        private RadGroupBox tabAdresPrzesylki;
        private RadTextBox radAdres;
        private RadTextBox radNazwaFirmy;
        private RadTextBox radTelefon;
        private RadTextBox radKontakt;
        private RadTextBox radEmail;
        private RadTextBox radMiasto;
        private RadTextBox radKod;
        private RadLabel radLabel8;
        private RadLabel radLabel7;
        private RadLabel radLabel6;
        private RadLabel radLabel5;
        private RadLabel radLabel4;
        private RadLabel radLabel3;
        private RadLabel radLabel2;
        private RadLabel radLabel1;
        private RadTextBox radFID;
        private RadLabel radLabel17;
        private RadButton radBtnZapisz;
        private RadTextBox radKodKraju;
        private System.ComponentModel.IContainer components = null;

        public WysylajacyDPD()
        {
            // Creates the text boxes that UstawKontrolki writes to, so this must run before
            // Nadawca is assigned.
            InitializeComponent();
        }

        public _DaneAdresowe Nadawca
        {
            get
            {
                return _Nadawca;
            }

            set
            {
                _Nadawca = value;

                // The controls are refilled on every assignment and read each member of the value,
                // so assign after construction and before showing.
                UstawKontrolki();
            }
        }

        /// <summary>
        /// Each field here has a counterpart in radBtnZapisz_Click, so new fields go into both.
        /// </summary>
        private void UstawKontrolki()
        {
            radNazwaFirmy.Text = _Nadawca.Company;
            // FID is shown as its decimal text, e.g. 1495 becomes "1495". int.TryParse in
            // radBtnZapisz_Click turns that text back into 1495, so an unedited value round-trips
            // unchanged.
            radFID.Text = Convert.ToString(_Nadawca.FID);
            radAdres.Text = _Nadawca.Address;
            radKod.Text = _Nadawca.PostalCode;
            radMiasto.Text = _Nadawca.City;
            radKodKraju.Text = _Nadawca.CountryCode;
            radEmail.Text = _Nadawca.Email;
            radKontakt.Text = _Nadawca.Contact;
            radTelefon.Text = _Nadawca.Phone;
        }

        /// <summary>
        /// Wired to the Zapisz button's Click and set as the form's AcceptButton, so pressing Enter
        /// runs the same check and write-back as clicking.
        /// </summary>
        private void radBtnZapisz_Click(object sender, EventArgs e)
        {
            // Non-numeric or empty FID text leaves every field as it was, and the dialog stays open.
            int iFID;
            // Default integer parsing accepts surrounding spaces and a leading sign, so " 42 "
            // gives 42 and "-7" gives -7. Text such as "12a", or "3000000000" (beyond the Int32
            // range), fails.
            if (!int.TryParse(radFID.Text, out iFID))
            {
                RadMessageBox.Show(this, "FID musi być liczbą.", "Wysyłający");
                return;
            }
            // Every write comes after the FID check, so a rejected save leaves the stored value
            // exactly as it was, with no half-updated fields.
            _Nadawca.Company = radNazwaFirmy.Text;
            _Nadawca.FID = iFID;
            _Nadawca.Address = radAdres.Text;
            _Nadawca.PostalCode = radKod.Text;
            _Nadawca.City = radMiasto.Text;
            _Nadawca.CountryCode = radKodKraju.Text;
            _Nadawca.Email = radEmail.Text;
            _Nadawca.Contact = radKontakt.Text;
            _Nadawca.Phone = radTelefon.Text;

            this.Close();
            // Callers treat OK as the sign that every field was written back.
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // Disposes the form itself, and with it the child controls it contains.
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WysylajacyDPD));
            this.tabAdresPrzesylki = new Telerik.WinControls.UI.RadGroupBox();
            this.radKodKraju = new Telerik.WinControls.UI.RadTextBox();
            this.radFID = new Telerik.WinControls.UI.RadTextBox();
            this.radLabel17 = new Telerik.WinControls.UI.RadLabel();
            this.radAdres = new Telerik.WinControls.UI.RadTextBox();
            this.radNazwaFirmy = new Telerik.WinControls.UI.RadTextBox();
            this.radTelefon = new Telerik.WinControls.UI.RadTextBox();
            this.radKontakt = new Telerik.WinControls.UI.RadTextBox();
            this.radEmail = new Telerik.WinControls.UI.RadTextBox();
            this.radMiasto = new Telerik.WinControls.UI.RadTextBox();
            this.radKod = new Telerik.WinControls.UI.RadTextBox();
            this.radLabel8 = new Telerik.WinControls.UI.RadLabel();
            this.radLabel7 = new Telerik.WinControls.UI.RadLabel();
            this.radLabel6 = new Telerik.WinControls.UI.RadLabel();
            this.radLabel5 = new Telerik.WinControls.UI.RadLabel();
            this.radLabel4 = new Telerik.WinControls.UI.RadLabel();
            this.radLabel3 = new Telerik.WinControls.UI.RadLabel();
            this.radLabel2 = new Telerik.WinControls.UI.RadLabel();
            this.radLabel1 = new Telerik.WinControls.UI.RadLabel();
            this.radBtnZapisz = new Telerik.WinControls.UI.RadButton();
            ((System.ComponentModel.ISupportInitialize)(this.tabAdresPrzesylki)).BeginInit();
            this.tabAdresPrzesylki.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radKodKraju)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radFID)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel17)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radAdres)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radNazwaFirmy)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radTelefon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radKontakt)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radEmail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radMiasto)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radKod)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radBtnZapisz)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // tabAdresPrzesylki
            // 
            this.tabAdresPrzesylki.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this.tabAdresPrzesylki.Controls.Add(this.radKodKraju);
            this.tabAdresPrzesylki.Controls.Add(this.radFID);
            this.tabAdresPrzesylki.Controls.Add(this.radLabel17);
            this.tabAdresPrzesylki.Controls.Add(this.radAdres);
            this.tabAdresPrzesylki.Controls.Add(this.radNazwaFirmy);
            this.tabAdresPrzesylki.Controls.Add(this.radTelefon);
            this.tabAdresPrzesylki.Controls.Add(this.radKontakt);
            this.tabAdresPrzesylki.Controls.Add(this.radEmail);
            this.tabAdresPrzesylki.Controls.Add(this.radMiasto);
            this.tabAdresPrzesylki.Controls.Add(this.radKod);
            this.tabAdresPrzesylki.Controls.Add(this.radLabel8);
            this.tabAdresPrzesylki.Controls.Add(this.radLabel7);
            this.tabAdresPrzesylki.Controls.Add(this.radLabel6);
            this.tabAdresPrzesylki.Controls.Add(this.radLabel5);
            this.tabAdresPrzesylki.Controls.Add(this.radLabel4);
            this.tabAdresPrzesylki.Controls.Add(this.radLabel3);
            this.tabAdresPrzesylki.Controls.Add(this.radLabel2);
            this.tabAdresPrzesylki.Controls.Add(this.radLabel1);
            this.tabAdresPrzesylki.HeaderText = "Wysyłający";
            this.tabAdresPrzesylki.Location = new System.Drawing.Point(5, 5);
            this.tabAdresPrzesylki.Name = "tabAdresPrzesylki";
            this.tabAdresPrzesylki.Size = new System.Drawing.Size(532, 191);
            this.tabAdresPrzesylki.TabIndex = 4;
            this.tabAdresPrzesylki.Text = "Wysyłający";
            // 
            // radKodKraju
            // 
            this.radKodKraju.Location = new System.Drawing.Point(10, 119);
            this.radKodKraju.Name = "radKodKraju";
            this.radKodKraju.Size = new System.Drawing.Size(95, 20);
            this.radKodKraju.TabIndex = 20;
            // 
            // radFID
            // 
            this.radFID.Location = new System.Drawing.Point(225, 38);
            this.radFID.Name = "radFID";
            this.radFID.Size = new System.Drawing.Size(95, 20);
            this.radFID.TabIndex = 19;
            // 
            // radLabel17
            // 
            this.radLabel17.Location = new System.Drawing.Point(225, 21);
            this.radLabel17.Name = "radLabel17";
            this.radLabel17.Size = new System.Drawing.Size(25, 18);
            this.radLabel17.TabIndex = 18;
            this.radLabel17.Text = "FID:";
            // 
            // radAdres
            // 
            this.radAdres.Location = new System.Drawing.Point(10, 80);
            this.radAdres.Name = "radAdres";
            this.radAdres.Size = new System.Drawing.Size(200, 20);
            this.radAdres.TabIndex = 10;
            // 
            // radNazwaFirmy
            // 
            this.radNazwaFirmy.Location = new System.Drawing.Point(10, 40);
            this.radNazwaFirmy.Name = "radNazwaFirmy";
            this.radNazwaFirmy.Size = new System.Drawing.Size(200, 20);
            this.radNazwaFirmy.TabIndex = 0;
            // 
            // radTelefon
            // 
            this.radTelefon.Location = new System.Drawing.Point(225, 158);
            this.radTelefon.Name = "radTelefon";
            this.radTelefon.Size = new System.Drawing.Size(183, 20);
            this.radTelefon.TabIndex = 16;
            // 
            // radKontakt
            // 
            this.radKontakt.Location = new System.Drawing.Point(10, 158);
            this.radKontakt.Name = "radKontakt";
            this.radKontakt.Size = new System.Drawing.Size(200, 20);
            this.radKontakt.TabIndex = 15;
            // 
            // radEmail
            // 
            this.radEmail.Location = new System.Drawing.Point(225, 119);
            this.radEmail.Name = "radEmail";
            this.radEmail.Size = new System.Drawing.Size(300, 20);
            this.radEmail.TabIndex = 14;
            // 
            // radMiasto
            // 
            this.radMiasto.Location = new System.Drawing.Point(326, 80);
            this.radMiasto.Name = "radMiasto";
            this.radMiasto.Size = new System.Drawing.Size(200, 20);
            this.radMiasto.TabIndex = 12;
            // 
            // radKod
            // 
            this.radKod.Location = new System.Drawing.Point(225, 80);
            this.radKod.Name = "radKod";
            this.radKod.Size = new System.Drawing.Size(95, 20);
            this.radKod.TabIndex = 11;
            // 
            // radLabel8
            // 
            this.radLabel8.Location = new System.Drawing.Point(225, 140);
            this.radLabel8.Name = "radLabel8";
            this.radLabel8.Size = new System.Drawing.Size(66, 18);
            this.radLabel8.TabIndex = 8;
            this.radLabel8.Text = "Nr telefonu:";
            // 
            // radLabel7
            // 
            this.radLabel7.Location = new System.Drawing.Point(225, 102);
            this.radLabel7.Name = "radLabel7";
            this.radLabel7.Size = new System.Drawing.Size(72, 18);
            this.radLabel7.TabIndex = 7;
            this.radLabel7.Text = "Adres e-mail:";
            // 
            // radLabel6
            // 
            this.radLabel6.Location = new System.Drawing.Point(330, 63);
            this.radLabel6.Name = "radLabel6";
            this.radLabel6.Size = new System.Drawing.Size(43, 18);
            this.radLabel6.TabIndex = 6;
            this.radLabel6.Text = "Miasto:";
            // 
            // radLabel5
            // 
            this.radLabel5.Location = new System.Drawing.Point(225, 63);
            this.radLabel5.Name = "radLabel5";
            this.radLabel5.Size = new System.Drawing.Size(79, 18);
            this.radLabel5.TabIndex = 5;
            this.radLabel5.Text = "Kod pocztowy:";
            // 
            // radLabel4
            // 
            this.radLabel4.Location = new System.Drawing.Point(10, 140);
            this.radLabel4.Name = "radLabel4";
            this.radLabel4.Size = new System.Drawing.Size(154, 18);
            this.radLabel4.TabIndex = 4;
            this.radLabel4.Text = "Nazwisko osoby kontaktowej:";
            // 
            // radLabel3
            // 
            this.radLabel3.Location = new System.Drawing.Point(10, 102);
            this.radLabel3.Name = "radLabel3";
            this.radLabel3.Size = new System.Drawing.Size(28, 18);
            this.radLabel3.TabIndex = 3;
            this.radLabel3.Text = "Kraj:";
            // 
            // radLabel2
            // 
            this.radLabel2.Location = new System.Drawing.Point(10, 63);
            this.radLabel2.Name = "radLabel2";
            this.radLabel2.Size = new System.Drawing.Size(37, 18);
            this.radLabel2.TabIndex = 2;
            this.radLabel2.Text = "Adres:";
            // 
            // radLabel1
            // 
            this.radLabel1.Location = new System.Drawing.Point(10, 21);
            this.radLabel1.Name = "radLabel1";
            this.radLabel1.Size = new System.Drawing.Size(71, 18);
            this.radLabel1.TabIndex = 1;
            this.radLabel1.Text = "Nazwa firmy:";
            // 
            // radBtnZapisz
            // 
            this.radBtnZapisz.Location = new System.Drawing.Point(427, 202);
            this.radBtnZapisz.Name = "radBtnZapisz";
            this.radBtnZapisz.Size = new System.Drawing.Size(110, 24);
            this.radBtnZapisz.TabIndex = 20;
            this.radBtnZapisz.Text = "Zapisz";
            this.radBtnZapisz.Click += new System.EventHandler(this.radBtnZapisz_Click);
            // 
            // WysylajacyDPD
            // 
            this.AcceptButton = this.radBtnZapisz;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(547, 230);
            this.Controls.Add(this.radBtnZapisz);
            this.Controls.Add(this.tabAdresPrzesylki);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "WysylajacyDPD";
            this.RootElement.ApplyShapeToControl = true;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "WysylajacyDPD";
            this.ThemeName = "ControlDefault";
            ((System.ComponentModel.ISupportInitialize)(this.tabAdresPrzesylki)).EndInit();
            this.tabAdresPrzesylki.ResumeLayout(false);
            this.tabAdresPrzesylki.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radKodKraju)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radFID)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel17)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radAdres)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radNazwaFirmy)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radTelefon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radKontakt)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radEmail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radMiasto)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radKod)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radBtnZapisz)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion Windows Form Designer generated code
    }
}
