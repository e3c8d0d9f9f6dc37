/*
 * A Telerik settings form for DPD shipping that shows the values stored in
 * Properties.Settings.Default and writes them back. The constructor fills every control from those
 * settings. radZapisz_Click copies each control back into the same settings, persists them with
 * Save and closes the form. The label and confirmation printers live as PrinterSettings objects
 * shared between the stored settings and two PrintDialogs; two buttons open those dialogs, and the
 * chosen printer name and copy count appear next to them. A small class with public fields holding
 * login data and numeric identifiers follows the form.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace i_KurierDPD
{
    public partial class UstawieniaDPD : Telerik.WinControls.UI.RadForm
    {
        Telerik.WinControls.UI.RadPageView radPageView1;
        Telerik.WinControls.UI.RadPageViewPage radPageViewPage1;
        Telerik.WinControls.UI.RadPageViewPage radPageViewPage2;
        Telerik.WinControls.UI.RadPageViewPage radPageViewPage3;
        Telerik.WinControls.UI.RadPageViewPage radPageViewPage4;
        Telerik.WinControls.UI.RadPageViewPage radPageViewPage5;
        /// <summary>
        /// When checked, the flag CzyInformowacONumerzePrzesylki is stored as true; it is loaded
        /// and saved alongside the service and tracking addresses.
        /// </summary>
        CheckBox cbCzyInformowacONumerze;
        Label label3;
        Label label1;
        Telerik.WinControls.UI.RadTextBox axUrlSledzenia;
        Telerik.WinControls.UI.RadTextBox axSerwisDPD;
        Telerik.WinControls.UI.RadMaskedEditBox axWaga;
        Telerik.WinControls.UI.RadTextBox axZawartosc;
        CheckBox cbDodawaniePaczki;
        /// <summary>
        /// Holds axSizeX, axSizeY and axSizeZ; its Enabled state follows cbWymiary, both at load
        /// time and on every CheckedChanged.
        /// </summary>
        Panel pnlWymiary;
        Telerik.WinControls.UI.RadMaskedEditBox axSizeZ;
        Telerik.WinControls.UI.RadMaskedEditBox axSizeY;
        Telerik.WinControls.UI.RadMaskedEditBox axSizeX;
        Label label49;
        Label label44;
        Label label50;
        Label label40;
        Label label43;
        CheckBox cbWymiary;
        Label label6;
        Label label2;
        CheckBox cbCzyPytacoWydruk;
        CheckBox cbCzyWydrukPrzesylkiPoZapisie;
        Telerik.WinControls.UI.RadDropDownList DDLFormatyPotwierdzenia;
        Telerik.WinControls.UI.RadDropDownList DDLFormatyEtykiet;
        /// <summary>
        /// Shows the copy count of printDialog1.PrinterSettings; on save its value is written back
        /// into that object before the object is stored.
        /// </summary>
        Telerik.WinControls.UI.RadSpinEditor IleKopiiEtykiety;
        Telerik.WinControls.UI.RadSpinEditor IleKopiiPotwierdzenia;
        Telerik.WinControls.UI.RadMaskedEditBox axWartoscDeklarowana;
        Label label68;
        Label label72;
        CheckBox cbDOX;
        CheckBox cbPrzesylkaWartosciowa;
        CheckBox cbOdbiorWlasny;
        CheckBox cbCOD;
        CheckBox cbROD;
        CheckBox cbDoRakWlasnych;
        CheckBox cbCUD;
        CheckBox cbAdresPrywatny;
        Telerik.WinControls.UI.RadTextBox axNrReferencyjny1;
        Label label33;
        Label label32;
        Label label34;
        Telerik.WinControls.UI.RadTextBox axNrReferencyjny3;
        Telerik.WinControls.UI.RadTextBox axNrReferencyjny2;
        Telerik.WinControls.UI.RadButton radZapisz;
        Telerik.WinControls.UI.RadGroupBox radGroupBox2;
        Label label4;
        Label label8;
        Telerik.WinControls.UI.RadGroupBox radGroupBox1;
        CheckBox cbCzyDodawacWysylajacegoJakoNadawce;
        Telerik.WinControls.UI.RadButton radButton2;
        Telerik.WinControls.UI.RadLabel radLabel3;
        Telerik.WinControls.UI.RadTextBox radDrukarkaEtykiet;
        Telerik.WinControls.UI.RadButton radButton4;
        Telerik.WinControls.UI.RadLabel radLabel10;
        Telerik.WinControls.UI.RadTextBox radDrukarkaPotwierdzen;
        /// <summary>
        /// Its PrinterSettings is the object read from DomyslnaDrukarkaEtykiet at load and written
        /// back to it on save, so dialog choices survive between sessions; printDialog2 plays the
        /// same role for DomyslnaDrukarkaPotwierdzen.
        /// </summary>
        PrintDialog printDialog1;
        PrintDialog printDialog2;
        Label label7;
        Telerik.WinControls.UI.RadMaskedEditBox axWagaMax;
        Label label5;
        Telerik.WinControls.UI.RadPageViewPage radPageViewPage6;
        Telerik.WinControls.UI.RadGroupBox tabAdresPrzesylki;
        Telerik.WinControls.UI.RadTextBox radKodKraju;
        Telerik.WinControls.UI.RadLabel radLabel17;
        Telerik.WinControls.UI.RadTextBox radAdres;
        Telerik.WinControls.UI.RadTextBox radNazwaFirmy;
        Telerik.WinControls.UI.RadTextBox radTelefon;
        Telerik.WinControls.UI.RadTextBox radKontakt;
        Telerik.WinControls.UI.RadTextBox radEmail;
        Telerik.WinControls.UI.RadTextBox radMiasto;
        Telerik.WinControls.UI.RadTextBox radKod;
        Telerik.WinControls.UI.RadLabel radLabel8;
        Telerik.WinControls.UI.RadLabel radLabel7;
        Telerik.WinControls.UI.RadLabel radLabel6;
        Telerik.WinControls.UI.RadLabel radLabel5;
        Telerik.WinControls.UI.RadLabel radLabel4;
        Telerik.WinControls.UI.RadLabel radLabel1;
        Telerik.WinControls.UI.RadLabel radLabel2;
        Telerik.WinControls.UI.RadLabel radLabel9;
        /// <summary>
        /// Holds the sender FID; it is loaded through Value from an int setting but saved by
        /// parsing its Text with Convert.ToInt32.
        /// </summary>
        Telerik.WinControls.UI.RadMaskedEditBox radFID;
        ///
        /// Required designer variable.
        ///
        private System.ComponentModel.Container components = null;

        public UstawieniaDPD()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            // InicjujKontrolki writes into the control fields and the print dialogs, so it has to
            // run after InitializeComponent has created them.
            InicjujKontrolki();

        }

        /// <summary>
        /// Copies each stored setting into its control, one assignment per setting, in the same
        /// groups that radZapisz_Click later reads back. Nothing is validated here; the controls
        /// take the stored values as they are.
        /// </summary>
        private void InicjujKontrolki()
        {
			//Adres SOAP serwisu DPD
			axSerwisDPD.Text = Properties.Settings.Default.DPDPackageObjServicesService;
			//Adres URL szybkiego śledzenia
			axUrlSledzenia.Text = Properties.Settings.Default.URL_DPD_Sledzenia;
			cbCzyInformowacONumerze.Checked = Properties.Settings.Default.CzyInformowacONumerzePrzesylki;
			//Wysyłający
			radNazwaFirmy.Text = Properties.Settings.Default.Wysylajacy_NazwaFirmy;
			// The FID setting is assigned as a number to Value, while the save path reads it back
			// from Text.
			radFID.Value = Properties.Settings.Default.Wysylajacy_FID;
			radAdres.Text = Properties.Settings.Default.Wysylajacy_Adres;
			radKodKraju.Text = Properties.Settings.Default.Wysylajacy_KodKraju;
			radKod.Text = Properties.Settings.Default.Wysylajacy_Kod;
			radMiasto.Text = Properties.Settings.Default.Wysylajacy_Miasto;
			radKontakt.Text = Properties.Settings.Default.Wysylajacy_Kontakt;
			radEmail.Text = Properties.Settings.Default.Wysylajacy_Email;
			radTelefon.Text = Properties.Settings.Default.Wysylajacy_Telefon;
			//Czy pokazywać wysyłającego jako nadawcę na etykiecie
			cbCzyDodawacWysylajacegoJakoNadawce.Checked = Properties.Settings.Default.CzyDodacNazweWysylajacegoJakoNadawce;
			//Paczka - zawartość
			axZawartosc.Text = Properties.Settings.Default.Paczka_Zawartosc_Tekst;
			//Paczka - waga
			axWaga.Value = Properties.Settings.Default.Paczka_Waga_Wartosc;
			// The maximum weight is loaded beside the default weight; nothing in this form
			// compares the two.
			axWagaMax.Value = Properties.Settings.Default.Paczka_Waga_WartoscMax;
			//Paczka - wymiary
			cbWymiary.Checked = Properties.Settings.Default.Paczka_Wymiary_Checked;
			axSizeX.Value = Properties.Settings.Default.Paczka_Size_X_Wartosc;
			axSizeY.Value = Properties.Settings.Default.Paczka_Size_Y_Wartosc;
			axSizeZ.Value = Properties.Settings.Default.Paczka_Size_Z_Wartosc;
			//Paczka - automatyczne dodawanie sztuk paczek
			cbDodawaniePaczki.Checked = Properties.Settings.Default.Paczki_AutoDodawanie_Checked;
			//włączanie sizów jeśli wartości zaznaczone automatycznie
			if (cbWymiary.Checked) pnlWymiary.Enabled = true;
			else pnlWymiary.Enabled = false;

			//Usługi - wartość deklarowana
			axWartoscDeklarowana.Value = Properties.Settings.Default.Uslugi_WartoscDeklarowana_Wartosc;
			//Usługi - adres prywatny
			cbAdresPrywatny.Checked = Properties.Settings.Default.Uslugi_AdresPrywatny_Checked;
			//Usługi - COD
			cbCOD.Checked = Properties.Settings.Default.Uslugi_COD_Checked;
			//Usługi - CUD
			cbCUD.Checked = Properties.Settings.Default.Uslugi_CUD_Checked;
			//Usługi - do rąk własnych
			cbDoRakWlasnych.Checked = Properties.Settings.Default.Uslugi_DoRakWlasnych_Checked;
			//Usługi - DOX
			cbDOX.Checked = Properties.Settings.Default.Uslugi_DOX_Checked;
			//Usługi - Odbiór własny
			cbOdbiorWlasny.Checked = Properties.Settings.Default.Uslugi_OdbiorWlasny_Checked;
			//Usługi - Przesyłka wartościowa
			cbPrzesylkaWartosciowa.Checked = Properties.Settings.Default.Uslugi_Przesylka_Wartosciowa_Checked;
			//Usługi - ROD
			cbROD.Checked = Properties.Settings.Default.Uslugi_ROD_Checked;
			//Numery referencyjne
			axNrReferencyjny1.Text = Properties.Settings.Default.Referencje_NrReferencyjny1_Tekst;
			axNrReferencyjny2.Text = Properties.Settings.Default.Referencje_NrReferencyjny2_Tekst;
			axNrReferencyjny3.Text = Properties.Settings.Default.Referencje_NrReferencyjny3_Tekst;
			//Automatyczny wydruk
			cbCzyPytacoWydruk.Checked = Properties.Settings.Default.CzyPytacoWydrukWydrukPrzesylkiPoZapisie;
			cbCzyWydrukPrzesylkiPoZapisie.Checked = Properties.Settings.Default.CzyWydrukPrzesylkiPoZapisie;
			// Both lists get the same two entries, A4 with key 1 and LBL_PRINTER with key 2. The
			// stored format is then selected by its text, which matches the way radZapisz_Click
			// stores the format as the list's Text.
			PomocneRad.PomocneDropDownList.DodajElement(ref DDLFormatyEtykiet, 1, "A4");
			PomocneRad.PomocneDropDownList.DodajElement(ref DDLFormatyEtykiet, 2, "LBL_PRINTER");
			PomocneRad.PomocneDropDownList.UstawWybranyTekst(ref DDLFormatyEtykiet, Properties.Settings.Default.FormatWydrukuEtykiety, false);
			PomocneRad.PomocneDropDownList.DodajElement(ref DDLFormatyPotwierdzenia, 1, "A4");
			PomocneRad.PomocneDropDownList.DodajElement(ref DDLFormatyPotwierdzenia, 2, "LBL_PRINTER");
			PomocneRad.PomocneDropDownList.UstawWybranyTekst(ref DDLFormatyPotwierdzenia, Properties.Settings.Default.FormatWydrukuPotwierdzenia, false);
			// The dialog works on a PrinterSettings read from the stored setting. The copy count and
			// printer name shown next are taken from it, and radButton2 refreshes them.
			printDialog1.PrinterSettings = Properties.Settings.Default.DomyslnaDrukarkaEtykiet;
			// Copies is a short. Showing it here means the spinner starts from the stored object,
			// so a save without changes writes the same count back.
			IleKopiiEtykiety.Value = printDialog1.PrinterSettings.Copies;
			radDrukarkaEtykiet.Text = printDialog1.PrinterSettings.PrinterName;
			printDialog2.PrinterSettings = Properties.Settings.Default.DomyslnaDrukarkaPotwierdzen;
			IleKopiiPotwierdzenia.Value = printDialog2.PrinterSettings.Copies;
			radDrukarkaPotwierdzen.Text = printDialog2.PrinterSettings.PrinterName;
        }

        public void ZasilKontrolki()
        {
            
        }

        /// <summary>
        /// Writes every control back into Properties.Settings.Default, then calls Save and closes
        /// the form. Any exception in these steps skips Save and Close, so the form stays open with
        /// the user's input. Values assigned before the failing line stay changed in memory but are
        /// not persisted by this call.
        /// </summary>
        private void radZapisz_Click(object sender, EventArgs e)
        {
			try
            {
				//Adres SOAP serwisu DPD
				Properties.Settings.Default.DPDPackageObjServicesService = axSerwisDPD.Text;
				//Adres URL szybkiego śledzenia
				Properties.Settings.Default.URL_DPD_Sledzenia = axUrlSledzenia.Text;
				Properties.Settings.Default.CzyInformowacONumerzePrzesylki = cbCzyInformowacONumerze.Checked;
				//Wysyłający
				Properties.Settings.Default.Wysylajacy_NazwaFirmy = radNazwaFirmy.Text;
				// Convert.ToInt32 on text throws FormatException when the text is empty or not a
				// whole number, for example "12a". It throws OverflowException above 2147483647.
				// Either case jumps to the catch below before anything is saved.
				Properties.Settings.Default.Wysylajacy_FID = Convert.ToInt32(radFID.Text);
				Properties.Settings.Default.Wysylajacy_Adres = radAdres.Text;
				Properties.Settings.Default.Wysylajacy_KodKraju = radKodKraju.Text;
				Properties.Settings.Default.Wysylajacy_Kod = radKod.Text;
				Properties.Settings.Default.Wysylajacy_Miasto = radMiasto.Text;
				Properties.Settings.Default.Wysylajacy_Kontakt = radKontakt.Text;
				Properties.Settings.Default.Wysylajacy_Email = radEmail.Text;
				Properties.Settings.Default.Wysylajacy_Telefon = radTelefon.Text;
				//Czy pokazywać wysyłającego jako nadawcę na etykiecie
				Properties.Settings.Default.CzyDodacNazweWysylajacegoJakoNadawce = cbCzyDodawacWysylajacegoJakoNadawce.Checked;
				//Paczka - zawartość
				Properties.Settings.Default.Paczka_Zawartosc_Tekst = axZawartosc.Text;
				//Paczka - waga
				Properties.Settings.Default.Paczka_Waga_Wartosc = Convert.ToDecimal(axWaga.Value);
				Properties.Settings.Default.Paczka_Waga_WartoscMax = Convert.ToDecimal(axWagaMax.Value);
				//Paczka - wymiary
				Properties.Settings.Default.Paczka_Wymiary_Checked = cbWymiary.Checked;
				// The three sizes are saved even when cbWymiary is unchecked; the checkbox state
				// is stored separately in Paczka_Wymiary_Checked.
				Properties.Settings.Default.Paczka_Size_X_Wartosc = Convert.ToDecimal(axSizeX.Value);
				Properties.Settings.Default.Paczka_Size_Y_Wartosc = Convert.ToDecimal(axSizeY.Value);
				Properties.Settings.Default.Paczka_Size_Z_Wartosc = Convert.ToDecimal(axSizeZ.Value);
				//Paczka - automatyczne dodawanie sztuk paczek
				Properties.Settings.Default.Paczki_AutoDodawanie_Checked = cbDodawaniePaczki.Checked;

				//Usługi - adres prywatny
				Properties.Settings.Default.Uslugi_AdresPrywatny_Checked = cbAdresPrywatny.Checked;
				//Usługi - COD
				Properties.Settings.Default.Uslugi_COD_Checked = cbCOD.Checked;
				//Usługi - CUD
				Properties.Settings.Default.Uslugi_CUD_Checked = cbCUD.Checked;
				//Usługi - do rąk własnych
				Properties.Settings.Default.Uslugi_DoRakWlasnych_Checked = cbDoRakWlasnych.Checked;
				//Usługi - DOX
				Properties.Settings.Default.Uslugi_DOX_Checked = cbDOX.Checked;
				//Usługi - Odbiór własny
				Properties.Settings.Default.Uslugi_OdbiorWlasny_Checked = cbOdbiorWlasny.Checked;
				//Usługi - Przesyłka wartościowa
				Properties.Settings.Default.Uslugi_Przesylka_Wartosciowa_Checked = cbPrzesylkaWartosciowa.Checked;
				//Usługi - ROD
				Properties.Settings.Default.Uslugi_ROD_Checked = cbROD.Checked;
				//Usługi - wartość deklarowana
				Properties.Settings.Default.Uslugi_WartoscDeklarowana_Wartosc = Convert.ToDecimal(axWartoscDeklarowana.Value);

				//Numery referencyjne
				Properties.Settings.Default.Referencje_NrReferencyjny1_Tekst = axNrReferencyjny1.Text;
				Properties.Settings.Default.Referencje_NrReferencyjny2_Tekst = axNrReferencyjny2.Text;
				Properties.Settings.Default.Referencje_NrReferencyjny3_Tekst = axNrReferencyjny3.Text;
				Properties.Settings.Default.CzyPytacoWydrukWydrukPrzesylkiPoZapisie = cbCzyPytacoWydruk.Checked;
				Properties.Settings.Default.CzyWydrukPrzesylkiPoZapisie = cbCzyWydrukPrzesylkiPoZapisie.Checked;
				// The format is stored as the displayed text, "A4" or "LBL_PRINTER", not as the
				// key 1 or 2 given when the items were added.
				Properties.Settings.Default.FormatWydrukuEtykiety = DDLFormatyEtykiet.Text;
				Properties.Settings.Default.FormatWydrukuPotwierdzenia = DDLFormatyPotwierdzenia.Text;
				// This is the same PrinterSettings object that was given to printDialog1 at load
				// time and edited in place by the dialog. Choices made through radButton2 are
				// therefore saved here, with the copy counts from the spinners.
				printDialog1.PrinterSettings.Copies = Convert.ToInt16(IleKopiiEtykiety.Value);
				printDialog2.PrinterSettings.Copies = Convert.ToInt16(IleKopiiPotwierdzenia.Value);
				// The PrinterSettings objects carry both the printer picked in the dialog and the
				// copy counts set just above, so one assignment stores both.
				Properties.Settings.Default.DomyslnaDrukarkaEtykiet = printDialog1.PrinterSettings;
				Properties.Settings.Default.DomyslnaDrukarkaPotwierdzen = printDialog2.PrinterSettings;
				// Close runs only after Save returns, so the form never closes with unsaved
				// changes from this handler.
				Properties.Settings.Default.Save();
				this.Close();
            }
            catch (System.Exception ex)
            {
                // Shows the exception message after "Błąd:" and, on a new line, the stack trace
                // after "Ślad:". The form stays open, so the user can correct a field such as the
                // FID and press save again.
                Telerik.WinControls.RadMessageBox.Show(this,
                    (string.Format("Błąd:{0}\nŚlad:{1}", ex.Message, ex.StackTrace)));
            }
        }

		/// <summary>
		/// This keeps the size panel enabled only while cbWymiary is checked. The same rule is
		/// applied once at load time, because setting Checked to the value it already has raises no
		/// CheckedChanged.
		/// </summary>
		private void cbWymiary_CheckedChanged(object sender, EventArgs e)
		{
			if (cbWymiary.Checked) pnlWymiary.Enabled = true;
			else pnlWymiary.Enabled = false;
		}

		private void pnlWymiary_Paint(object sender, PaintEventArgs e)
		{

		}

		private void cbCzyWydrukPrzesylkiPoZapisie_CheckedChanged(object sender, EventArgs e)
		{

		}
		
		/// <summary>
		/// Opens the label printer dialog over printDialog1.PrinterSettings, the object that
		/// radZapisz_Click later stores. Only on OK are the printer name box and copy spinner
		/// refreshed from that object. A later save then copies the spinner value back into it.
		/// </summary>
		private void radButton2_Click(object sender, EventArgs e)
		{
			if(printDialog1.ShowDialog(this) == DialogResult.OK)
			{
				radDrukarkaEtykiet.Text = printDialog1.PrinterSettings.PrinterName;
				IleKopiiEtykiety.Value = printDialog1.PrinterSettings.Copies;
			}
		}

		private void radButton4_Click(object sender, EventArgs e)
		{
			// Same steps as radButton2_Click, but for the confirmation printer held in
			// printDialog2 and the controls radDrukarkaPotwierdzen and IleKopiiPotwierdzenia.
			if(printDialog2.ShowDialog(this) == DialogResult.OK)
			{
				radDrukarkaPotwierdzen.Text = printDialog2.PrinterSettings.PrinterName;
				IleKopiiPotwierdzenia.Value = printDialog2.PrinterSettings.Copies;
			}
		}

        /// <summary>
        /// Disposes the components container when the form is disposed explicitly, then lets the
        /// base form release its controls. When disposing is false, only the base call runs.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
    /// <summary>
    /// Plain data holder with public fields and no logic. The parameterless constructor leaves
    /// login and haslo null and the three int fields at 0.
    /// </summary>
    public class Uzykownik
    {
        public string login;
        public string haslo;
        public int fid;
        public int iduser;
        public int ididn;
        public Uzykownik() { }
    }
}
