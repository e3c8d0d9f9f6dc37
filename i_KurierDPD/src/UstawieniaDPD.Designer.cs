namespace i_KurierDPD
{
    partial class UstawieniaDPD
    {
        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.radPageView1 = new Telerik.WinControls.UI.RadPageView();
            this.radPageViewPage1 = new Telerik.WinControls.UI.RadPageViewPage();
            this.radPageViewPage6 = new Telerik.WinControls.UI.RadPageViewPage();
            this.radPageViewPage2 = new Telerik.WinControls.UI.RadPageViewPage();
            this.radPageViewPage3 = new Telerik.WinControls.UI.RadPageViewPage();
            this.radPageViewPage4 = new Telerik.WinControls.UI.RadPageViewPage();
            this.radPageViewPage5 = new Telerik.WinControls.UI.RadPageViewPage();
            this.label1 = new System.Windows.Forms.Label();
            this.axSerwisDPD = new Telerik.WinControls.UI.RadTextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.axUrlSledzenia = new Telerik.WinControls.UI.RadTextBox();
            this.cbCzyInformowacONumerze = new System.Windows.Forms.CheckBox();
            this.tabAdresPrzesylki = new Telerik.WinControls.UI.RadGroupBox();
            this.radLabel1 = new Telerik.WinControls.UI.RadLabel();
            this.radNazwaFirmy = new Telerik.WinControls.UI.RadTextBox();
            this.radLabel17 = new Telerik.WinControls.UI.RadLabel();
            this.radFID = new Telerik.WinControls.UI.RadMaskedEditBox();
            this.radLabel2 = new Telerik.WinControls.UI.RadLabel();
            this.radAdres = new Telerik.WinControls.UI.RadTextBox();
            this.radLabel5 = new Telerik.WinControls.UI.RadLabel();
            this.radKod = new Telerik.WinControls.UI.RadTextBox();
            this.radLabel6 = new Telerik.WinControls.UI.RadLabel();
            this.radMiasto = new Telerik.WinControls.UI.RadTextBox();
            this.radLabel9 = new Telerik.WinControls.UI.RadLabel();
            this.radKodKraju = new Telerik.WinControls.UI.RadTextBox();
            this.radLabel7 = new Telerik.WinControls.UI.RadLabel();
            this.radEmail = new Telerik.WinControls.UI.RadTextBox();
            this.radLabel4 = new Telerik.WinControls.UI.RadLabel();
            this.radKontakt = new Telerik.WinControls.UI.RadTextBox();
            this.radLabel8 = new Telerik.WinControls.UI.RadLabel();
            this.radTelefon = new Telerik.WinControls.UI.RadTextBox();
            this.cbCzyDodawacWysylajacegoJakoNadawce = new System.Windows.Forms.CheckBox();
            this.label6 = new System.Windows.Forms.Label();
            this.axZawartosc = new Telerik.WinControls.UI.RadTextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.axWaga = new Telerik.WinControls.UI.RadMaskedEditBox();
            this.label7 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.axWagaMax = new Telerik.WinControls.UI.RadMaskedEditBox();
            this.cbWymiary = new System.Windows.Forms.CheckBox();
            this.pnlWymiary = new System.Windows.Forms.Panel();
            this.label40 = new System.Windows.Forms.Label();
            this.axSizeX = new Telerik.WinControls.UI.RadMaskedEditBox();
            this.label43 = new System.Windows.Forms.Label();
            this.axSizeY = new Telerik.WinControls.UI.RadMaskedEditBox();
            this.label44 = new System.Windows.Forms.Label();
            this.axSizeZ = new Telerik.WinControls.UI.RadMaskedEditBox();
            this.label49 = new System.Windows.Forms.Label();
            this.label50 = new System.Windows.Forms.Label();
            this.cbDodawaniePaczki = new System.Windows.Forms.CheckBox();
            this.label68 = new System.Windows.Forms.Label();
            this.axWartoscDeklarowana = new Telerik.WinControls.UI.RadMaskedEditBox();
            this.label72 = new System.Windows.Forms.Label();
            this.cbAdresPrywatny = new System.Windows.Forms.CheckBox();
            this.cbCOD = new System.Windows.Forms.CheckBox();
            this.cbCUD = new System.Windows.Forms.CheckBox();
            this.cbDoRakWlasnych = new System.Windows.Forms.CheckBox();
            this.cbDOX = new System.Windows.Forms.CheckBox();
            this.cbOdbiorWlasny = new System.Windows.Forms.CheckBox();
            this.cbPrzesylkaWartosciowa = new System.Windows.Forms.CheckBox();
            this.cbROD = new System.Windows.Forms.CheckBox();
            this.label33 = new System.Windows.Forms.Label();
            this.axNrReferencyjny1 = new Telerik.WinControls.UI.RadTextBox();
            this.label32 = new System.Windows.Forms.Label();
            this.axNrReferencyjny2 = new Telerik.WinControls.UI.RadTextBox();
            this.label34 = new System.Windows.Forms.Label();
            this.axNrReferencyjny3 = new Telerik.WinControls.UI.RadTextBox();
            this.cbCzyWydrukPrzesylkiPoZapisie = new System.Windows.Forms.CheckBox();
            this.cbCzyPytacoWydruk = new System.Windows.Forms.CheckBox();
            this.radGroupBox1 = new Telerik.WinControls.UI.RadGroupBox();
            this.radLabel3 = new Telerik.WinControls.UI.RadLabel();
            this.radDrukarkaEtykiet = new Telerik.WinControls.UI.RadTextBox();
            this.radButton2 = new Telerik.WinControls.UI.RadButton();
            this.label4 = new System.Windows.Forms.Label();
            this.DDLFormatyEtykiet = new Telerik.WinControls.UI.RadDropDownList();
            this.IleKopiiEtykiety = new Telerik.WinControls.UI.RadSpinEditor();
            this.radGroupBox2 = new Telerik.WinControls.UI.RadGroupBox();
            this.radLabel10 = new Telerik.WinControls.UI.RadLabel();
            this.radDrukarkaPotwierdzen = new Telerik.WinControls.UI.RadTextBox();
            this.radButton4 = new Telerik.WinControls.UI.RadButton();
            this.label8 = new System.Windows.Forms.Label();
            this.DDLFormatyPotwierdzenia = new Telerik.WinControls.UI.RadDropDownList();
            this.IleKopiiPotwierdzenia = new Telerik.WinControls.UI.RadSpinEditor();
            this.radZapisz = new Telerik.WinControls.UI.RadButton();
            this.printDialog1 = new System.Windows.Forms.PrintDialog();
            this.printDialog2 = new System.Windows.Forms.PrintDialog();
            ((System.ComponentModel.ISupportInitialize)(this.radPageView1)).BeginInit();
            this.radPageView1.SuspendLayout();
            this.radPageViewPage1.SuspendLayout();
            this.radPageViewPage6.SuspendLayout();
            this.radPageViewPage2.SuspendLayout();
            this.radPageViewPage3.SuspendLayout();
            this.radPageViewPage4.SuspendLayout();
            this.radPageViewPage5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.axSerwisDPD)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.axUrlSledzenia)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabAdresPrzesylki)).BeginInit();
            this.tabAdresPrzesylki.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radNazwaFirmy)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel17)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radFID)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radAdres)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radKod)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radMiasto)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radKodKraju)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radEmail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radKontakt)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radTelefon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.axZawartosc)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.axWaga)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.axWagaMax)).BeginInit();
            this.pnlWymiary.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.axSizeX)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.axSizeY)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.axSizeZ)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.axWartoscDeklarowana)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.axNrReferencyjny1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.axNrReferencyjny2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.axNrReferencyjny3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radGroupBox1)).BeginInit();
            this.radGroupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radDrukarkaEtykiet)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radButton2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DDLFormatyEtykiet)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.IleKopiiEtykiety)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radGroupBox2)).BeginInit();
            this.radGroupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radDrukarkaPotwierdzen)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radButton4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DDLFormatyPotwierdzenia)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.IleKopiiPotwierdzenia)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radZapisz)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // radPageView1
            // 
            this.radPageView1.Controls.Add(this.radPageViewPage1);
            this.radPageView1.Controls.Add(this.radPageViewPage6);
            this.radPageView1.Controls.Add(this.radPageViewPage2);
            this.radPageView1.Controls.Add(this.radPageViewPage3);
            this.radPageView1.Controls.Add(this.radPageViewPage4);
            this.radPageView1.Controls.Add(this.radPageViewPage5);
            this.radPageView1.Location = new System.Drawing.Point(5, 5);
            this.radPageView1.Name = "radPageView1";
            this.radPageView1.SelectedPage = this.radPageViewPage1;
            this.radPageView1.Size = new System.Drawing.Size(560, 330);
            this.radPageView1.TabIndex = 1;
            // 
            // radPageViewPage1
            // 
            this.radPageViewPage1.Controls.Add(this.label1);
            this.radPageViewPage1.Controls.Add(this.axSerwisDPD);
            this.radPageViewPage1.Controls.Add(this.label3);
            this.radPageViewPage1.Controls.Add(this.axUrlSledzenia);
            this.radPageViewPage1.Controls.Add(this.cbCzyInformowacONumerze);
            this.radPageViewPage1.Location = new System.Drawing.Point(10, 37);
            this.radPageViewPage1.Name = "radPageViewPage1";
            this.radPageViewPage1.Size = new System.Drawing.Size(539, 282);
            this.radPageViewPage1.Text = "Serwis DPD";
            // 
            // radPageViewPage6
            // 
            this.radPageViewPage6.Controls.Add(this.tabAdresPrzesylki);
            this.radPageViewPage6.Controls.Add(this.cbCzyDodawacWysylajacegoJakoNadawce);
            this.radPageViewPage6.Location = new System.Drawing.Point(10, 37);
            this.radPageViewPage6.Name = "radPageViewPage6";
            this.radPageViewPage6.Size = new System.Drawing.Size(539, 282);
            this.radPageViewPage6.Text = "Wysyłający";
            // 
            // radPageViewPage2
            // 
            this.radPageViewPage2.Controls.Add(this.label6);
            this.radPageViewPage2.Controls.Add(this.axZawartosc);
            this.radPageViewPage2.Controls.Add(this.label2);
            this.radPageViewPage2.Controls.Add(this.axWaga);
            this.radPageViewPage2.Controls.Add(this.label7);
            this.radPageViewPage2.Controls.Add(this.label5);
            this.radPageViewPage2.Controls.Add(this.axWagaMax);
            this.radPageViewPage2.Controls.Add(this.cbWymiary);
            this.radPageViewPage2.Controls.Add(this.pnlWymiary);
            this.radPageViewPage2.Controls.Add(this.cbDodawaniePaczki);
            this.radPageViewPage2.Location = new System.Drawing.Point(10, 37);
            this.radPageViewPage2.Name = "radPageViewPage2";
            this.radPageViewPage2.Size = new System.Drawing.Size(539, 282);
            this.radPageViewPage2.Text = "Paczka";
            // 
            // radPageViewPage3
            // 
            this.radPageViewPage3.Controls.Add(this.label68);
            this.radPageViewPage3.Controls.Add(this.axWartoscDeklarowana);
            this.radPageViewPage3.Controls.Add(this.label72);
            this.radPageViewPage3.Controls.Add(this.cbAdresPrywatny);
            this.radPageViewPage3.Controls.Add(this.cbCOD);
            this.radPageViewPage3.Controls.Add(this.cbCUD);
            this.radPageViewPage3.Controls.Add(this.cbDoRakWlasnych);
            this.radPageViewPage3.Controls.Add(this.cbDOX);
            this.radPageViewPage3.Controls.Add(this.cbOdbiorWlasny);
            this.radPageViewPage3.Controls.Add(this.cbPrzesylkaWartosciowa);
            this.radPageViewPage3.Controls.Add(this.cbROD);
            this.radPageViewPage3.Location = new System.Drawing.Point(10, 37);
            this.radPageViewPage3.Name = "radPageViewPage3";
            this.radPageViewPage3.Size = new System.Drawing.Size(539, 282);
            this.radPageViewPage3.Text = "Usługi";
            // 
            // radPageViewPage4
            // 
            this.radPageViewPage4.Controls.Add(this.label33);
            this.radPageViewPage4.Controls.Add(this.axNrReferencyjny1);
            this.radPageViewPage4.Controls.Add(this.label32);
            this.radPageViewPage4.Controls.Add(this.axNrReferencyjny2);
            this.radPageViewPage4.Controls.Add(this.label34);
            this.radPageViewPage4.Controls.Add(this.axNrReferencyjny3);
            this.radPageViewPage4.Location = new System.Drawing.Point(10, 37);
            this.radPageViewPage4.Name = "radPageViewPage4";
            this.radPageViewPage4.Size = new System.Drawing.Size(539, 282);
            this.radPageViewPage4.Text = "Referencje";
            // 
            // radPageViewPage5
            // 
            this.radPageViewPage5.Controls.Add(this.cbCzyWydrukPrzesylkiPoZapisie);
            this.radPageViewPage5.Controls.Add(this.cbCzyPytacoWydruk);
            this.radPageViewPage5.Controls.Add(this.radGroupBox1);
            this.radPageViewPage5.Controls.Add(this.radGroupBox2);
            this.radPageViewPage5.Location = new System.Drawing.Point(10, 37);
            this.radPageViewPage5.Name = "radPageViewPage5";
            this.radPageViewPage5.Size = new System.Drawing.Size(539, 282);
            this.radPageViewPage5.Text = "Wydruk";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(10, 15);
            this.label1.Name = "label1";
            this.label1.TabIndex = 2;
            this.label1.Text = "Adres serwisu DPD (SOAP):";
            // 
            // axSerwisDPD
            // 
            this.axSerwisDPD.Location = new System.Drawing.Point(10, 33);
            this.axSerwisDPD.Name = "axSerwisDPD";
            this.axSerwisDPD.Size = new System.Drawing.Size(510, 20);
            this.axSerwisDPD.TabIndex = 3;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(10, 65);
            this.label3.Name = "label3";
            this.label3.TabIndex = 4;
            this.label3.Text = "Adres URL szybkiego śledzenia przesyłki:";
            // 
            // axUrlSledzenia
            // 
            this.axUrlSledzenia.Location = new System.Drawing.Point(10, 83);
            this.axUrlSledzenia.Name = "axUrlSledzenia";
            this.axUrlSledzenia.Size = new System.Drawing.Size(510, 20);
            this.axUrlSledzenia.TabIndex = 5;
            // 
            // cbCzyInformowacONumerze
            // 
            this.cbCzyInformowacONumerze.AutoSize = true;
            this.cbCzyInformowacONumerze.Location = new System.Drawing.Point(10, 115);
            this.cbCzyInformowacONumerze.Name = "cbCzyInformowacONumerze";
            this.cbCzyInformowacONumerze.Size = new System.Drawing.Size(230, 17);
            this.cbCzyInformowacONumerze.TabIndex = 6;
            this.cbCzyInformowacONumerze.Text = "Informuj o numerze przesyłki po zapisie";
            this.cbCzyInformowacONumerze.UseVisualStyleBackColor = true;
            // 
            // tabAdresPrzesylki
            // 
            this.tabAdresPrzesylki.Controls.Add(this.radLabel1);
            this.tabAdresPrzesylki.Controls.Add(this.radNazwaFirmy);
            this.tabAdresPrzesylki.Controls.Add(this.radLabel17);
            this.tabAdresPrzesylki.Controls.Add(this.radFID);
            this.tabAdresPrzesylki.Controls.Add(this.radLabel2);
            this.tabAdresPrzesylki.Controls.Add(this.radAdres);
            this.tabAdresPrzesylki.Controls.Add(this.radLabel5);
            this.tabAdresPrzesylki.Controls.Add(this.radKod);
            this.tabAdresPrzesylki.Controls.Add(this.radLabel6);
            this.tabAdresPrzesylki.Controls.Add(this.radMiasto);
            this.tabAdresPrzesylki.Controls.Add(this.radLabel9);
            this.tabAdresPrzesylki.Controls.Add(this.radKodKraju);
            this.tabAdresPrzesylki.Controls.Add(this.radLabel7);
            this.tabAdresPrzesylki.Controls.Add(this.radEmail);
            this.tabAdresPrzesylki.Controls.Add(this.radLabel4);
            this.tabAdresPrzesylki.Controls.Add(this.radKontakt);
            this.tabAdresPrzesylki.Controls.Add(this.radLabel8);
            this.tabAdresPrzesylki.Controls.Add(this.radTelefon);
            this.tabAdresPrzesylki.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this.tabAdresPrzesylki.HeaderText = "Wysyłający";
            this.tabAdresPrzesylki.Location = new System.Drawing.Point(5, 5);
            this.tabAdresPrzesylki.Name = "tabAdresPrzesylki";
            this.tabAdresPrzesylki.Size = new System.Drawing.Size(527, 191);
            this.tabAdresPrzesylki.TabIndex = 7;
            this.tabAdresPrzesylki.Text = "Wysyłający";
            // 
            // radLabel1
            // 
            this.radLabel1.Location = new System.Drawing.Point(10, 21);
            this.radLabel1.Name = "radLabel1";
            this.radLabel1.TabIndex = 8;
            this.radLabel1.Text = "Nazwa firmy:";
            // 
            // radNazwaFirmy
            // 
            this.radNazwaFirmy.Location = new System.Drawing.Point(10, 40);
            this.radNazwaFirmy.Name = "radNazwaFirmy";
            this.radNazwaFirmy.Size = new System.Drawing.Size(200, 20);
            this.radNazwaFirmy.TabIndex = 9;
            // 
            // radLabel17
            // 
            this.radLabel17.Location = new System.Drawing.Point(225, 21);
            this.radLabel17.Name = "radLabel17";
            this.radLabel17.TabIndex = 10;
            this.radLabel17.Text = "FID:";
            // 
            // radFID
            // 
            this.radFID.Location = new System.Drawing.Point(225, 38);
            this.radFID.Name = "radFID";
            this.radFID.Size = new System.Drawing.Size(95, 20);
            this.radFID.TabIndex = 11;
            this.radFID.TabStop = false;
            this.radFID.Text = "0";
            // 
            // radLabel2
            // 
            this.radLabel2.Location = new System.Drawing.Point(10, 63);
            this.radLabel2.Name = "radLabel2";
            this.radLabel2.TabIndex = 12;
            this.radLabel2.Text = "Adres:";
            // 
            // radAdres
            // 
            this.radAdres.Location = new System.Drawing.Point(10, 80);
            this.radAdres.Name = "radAdres";
            this.radAdres.Size = new System.Drawing.Size(200, 20);
            this.radAdres.TabIndex = 13;
            // 
            // radLabel5
            // 
            this.radLabel5.Location = new System.Drawing.Point(225, 63);
            this.radLabel5.Name = "radLabel5";
            this.radLabel5.TabIndex = 14;
            this.radLabel5.Text = "Kod pocztowy:";
            // 
            // radKod
            // 
            this.radKod.Location = new System.Drawing.Point(225, 80);
            this.radKod.Name = "radKod";
            this.radKod.Size = new System.Drawing.Size(95, 20);
            this.radKod.TabIndex = 15;
            // 
            // radLabel6
            // 
            this.radLabel6.Location = new System.Drawing.Point(330, 63);
            this.radLabel6.Name = "radLabel6";
            this.radLabel6.TabIndex = 16;
            this.radLabel6.Text = "Miasto:";
            // 
            // radMiasto
            // 
            this.radMiasto.Location = new System.Drawing.Point(326, 80);
            this.radMiasto.Name = "radMiasto";
            this.radMiasto.Size = new System.Drawing.Size(190, 20);
            this.radMiasto.TabIndex = 17;
            // 
            // radLabel9
            // 
            this.radLabel9.Location = new System.Drawing.Point(10, 102);
            this.radLabel9.Name = "radLabel9";
            this.radLabel9.TabIndex = 18;
            this.radLabel9.Text = "Kraj:";
            // 
            // radKodKraju
            // 
            this.radKodKraju.Location = new System.Drawing.Point(10, 119);
            this.radKodKraju.Name = "radKodKraju";
            this.radKodKraju.Size = new System.Drawing.Size(95, 20);
            this.radKodKraju.TabIndex = 19;
            // 
            // radLabel7
            // 
            this.radLabel7.Location = new System.Drawing.Point(225, 102);
            this.radLabel7.Name = "radLabel7";
            this.radLabel7.TabIndex = 20;
            this.radLabel7.Text = "Adres e-mail:";
            // 
            // radEmail
            // 
            this.radEmail.Location = new System.Drawing.Point(225, 119);
            this.radEmail.Name = "radEmail";
            this.radEmail.Size = new System.Drawing.Size(291, 20);
            this.radEmail.TabIndex = 21;
            // 
            // radLabel4
            // 
            this.radLabel4.Location = new System.Drawing.Point(10, 140);
            this.radLabel4.Name = "radLabel4";
            this.radLabel4.TabIndex = 22;
            this.radLabel4.Text = "Nazwisko osoby kontaktowej:";
            // 
            // radKontakt
            // 
            this.radKontakt.Location = new System.Drawing.Point(10, 158);
            this.radKontakt.Name = "radKontakt";
            this.radKontakt.Size = new System.Drawing.Size(200, 20);
            this.radKontakt.TabIndex = 23;
            // 
            // radLabel8
            // 
            this.radLabel8.Location = new System.Drawing.Point(225, 140);
            this.radLabel8.Name = "radLabel8";
            this.radLabel8.TabIndex = 24;
            this.radLabel8.Text = "Nr telefonu:";
            // 
            // radTelefon
            // 
            this.radTelefon.Location = new System.Drawing.Point(225, 158);
            this.radTelefon.Name = "radTelefon";
            this.radTelefon.Size = new System.Drawing.Size(183, 20);
            this.radTelefon.TabIndex = 25;
            // 
            // cbCzyDodawacWysylajacegoJakoNadawce
            // 
            this.cbCzyDodawacWysylajacegoJakoNadawce.AutoSize = true;
            this.cbCzyDodawacWysylajacegoJakoNadawce.Location = new System.Drawing.Point(10, 205);
            this.cbCzyDodawacWysylajacegoJakoNadawce.Name = "cbCzyDodawacWysylajacegoJakoNadawce";
            this.cbCzyDodawacWysylajacegoJakoNadawce.Size = new System.Drawing.Size(280, 17);
            this.cbCzyDodawacWysylajacegoJakoNadawce.TabIndex = 26;
            this.cbCzyDodawacWysylajacegoJakoNadawce.Text = "Pokazuj wysyłającego jako nadawcę na etykiecie";
            this.cbCzyDodawacWysylajacegoJakoNadawce.UseVisualStyleBackColor = true;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(10, 15);
            this.label6.Name = "label6";
            this.label6.TabIndex = 27;
            this.label6.Text = "Zawartość:";
            // 
            // axZawartosc
            // 
            this.axZawartosc.Location = new System.Drawing.Point(130, 13);
            this.axZawartosc.Name = "axZawartosc";
            this.axZawartosc.Size = new System.Drawing.Size(300, 20);
            this.axZawartosc.TabIndex = 28;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(10, 45);
            this.label2.Name = "label2";
            this.label2.TabIndex = 29;
            this.label2.Text = "Waga:";
            // 
            // axWaga
            // 
            this.axWaga.Location = new System.Drawing.Point(130, 43);
            this.axWaga.Name = "axWaga";
            this.axWaga.Size = new System.Drawing.Size(80, 20);
            this.axWaga.TabIndex = 30;
            this.axWaga.TabStop = false;
            this.axWaga.Text = "0";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(215, 45);
            this.label7.Name = "label7";
            this.label7.TabIndex = 31;
            this.label7.Text = "kg";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(250, 45);
            this.label5.Name = "label5";
            this.label5.TabIndex = 32;
            this.label5.Text = "Waga maksymalna (kg):";
            // 
            // axWagaMax
            // 
            this.axWagaMax.Location = new System.Drawing.Point(390, 43);
            this.axWagaMax.Name = "axWagaMax";
            this.axWagaMax.Size = new System.Drawing.Size(80, 20);
            this.axWagaMax.TabIndex = 33;
            this.axWagaMax.TabStop = false;
            this.axWagaMax.Text = "0";
            // 
            // cbWymiary
            // 
            this.cbWymiary.AutoSize = true;
            this.cbWymiary.Location = new System.Drawing.Point(10, 75);
            this.cbWymiary.Name = "cbWymiary";
            this.cbWymiary.Size = new System.Drawing.Size(70, 17);
            this.cbWymiary.TabIndex = 34;
            this.cbWymiary.Text = "Wymiary";
            this.cbWymiary.UseVisualStyleBackColor = true;
            this.cbWymiary.CheckedChanged += new System.EventHandler(this.cbWymiary_CheckedChanged);
            // 
            // pnlWymiary
            // 
            this.pnlWymiary.Controls.Add(this.label40);
            this.pnlWymiary.Controls.Add(this.axSizeX);
            this.pnlWymiary.Controls.Add(this.label43);
            this.pnlWymiary.Controls.Add(this.axSizeY);
            this.pnlWymiary.Controls.Add(this.label44);
            this.pnlWymiary.Controls.Add(this.axSizeZ);
            this.pnlWymiary.Controls.Add(this.label49);
            this.pnlWymiary.Controls.Add(this.label50);
            this.pnlWymiary.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlWymiary.Location = new System.Drawing.Point(10, 98);
            this.pnlWymiary.Name = "pnlWymiary";
            this.pnlWymiary.Size = new System.Drawing.Size(460, 48);
            this.pnlWymiary.TabIndex = 35;
            this.pnlWymiary.Paint += new System.Windows.Forms.PaintEventHandler(this.pnlWymiary_Paint);
            // 
            // label40
            // 
            this.label40.AutoSize = true;
            this.label40.Location = new System.Drawing.Point(5, 15);
            this.label40.Name = "label40";
            this.label40.TabIndex = 36;
            this.label40.Text = "X:";
            // 
            // axSizeX
            // 
            this.axSizeX.Location = new System.Drawing.Point(25, 13);
            this.axSizeX.Name = "axSizeX";
            this.axSizeX.Size = new System.Drawing.Size(60, 20);
            this.axSizeX.TabIndex = 37;
            this.axSizeX.TabStop = false;
            this.axSizeX.Text = "0";
            // 
            // label43
            // 
            this.label43.AutoSize = true;
            this.label43.Location = new System.Drawing.Point(95, 15);
            this.label43.Name = "label43";
            this.label43.TabIndex = 38;
            this.label43.Text = "Y:";
            // 
            // axSizeY
            // 
            this.axSizeY.Location = new System.Drawing.Point(115, 13);
            this.axSizeY.Name = "axSizeY";
            this.axSizeY.Size = new System.Drawing.Size(60, 20);
            this.axSizeY.TabIndex = 39;
            this.axSizeY.TabStop = false;
            this.axSizeY.Text = "0";
            // 
            // label44
            // 
            this.label44.AutoSize = true;
            this.label44.Location = new System.Drawing.Point(185, 15);
            this.label44.Name = "label44";
            this.label44.TabIndex = 40;
            this.label44.Text = "Z:";
            // 
            // axSizeZ
            // 
            this.axSizeZ.Location = new System.Drawing.Point(205, 13);
            this.axSizeZ.Name = "axSizeZ";
            this.axSizeZ.Size = new System.Drawing.Size(60, 20);
            this.axSizeZ.TabIndex = 41;
            this.axSizeZ.TabStop = false;
            this.axSizeZ.Text = "0";
            // 
            // label49
            // 
            this.label49.AutoSize = true;
            this.label49.Location = new System.Drawing.Point(270, 15);
            this.label49.Name = "label49";
            this.label49.TabIndex = 42;
            this.label49.Text = "cm";
            // 
            // label50
            // 
            this.label50.AutoSize = true;
            this.label50.Location = new System.Drawing.Point(300, 15);
            this.label50.Name = "label50";
            this.label50.TabIndex = 43;
            this.label50.Text = "(dł. x szer. x wys.)";
            // 
            // cbDodawaniePaczki
            // 
            this.cbDodawaniePaczki.AutoSize = true;
            this.cbDodawaniePaczki.Location = new System.Drawing.Point(10, 160);
            this.cbDodawaniePaczki.Name = "cbDodawaniePaczki";
            this.cbDodawaniePaczki.Size = new System.Drawing.Size(240, 17);
            this.cbDodawaniePaczki.TabIndex = 44;
            this.cbDodawaniePaczki.Text = "Automatyczne dodawanie kolejnych paczek";
            this.cbDodawaniePaczki.UseVisualStyleBackColor = true;
            // 
            // label68
            // 
            this.label68.AutoSize = true;
            this.label68.Location = new System.Drawing.Point(10, 15);
            this.label68.Name = "label68";
            this.label68.TabIndex = 45;
            this.label68.Text = "Wartość deklarowana:";
            // 
            // axWartoscDeklarowana
            // 
            this.axWartoscDeklarowana.Location = new System.Drawing.Point(140, 13);
            this.axWartoscDeklarowana.Name = "axWartoscDeklarowana";
            this.axWartoscDeklarowana.Size = new System.Drawing.Size(100, 20);
            this.axWartoscDeklarowana.TabIndex = 46;
            this.axWartoscDeklarowana.TabStop = false;
            this.axWartoscDeklarowana.Text = "0";
            // 
            // label72
            // 
            this.label72.AutoSize = true;
            this.label72.Location = new System.Drawing.Point(245, 15);
            this.label72.Name = "label72";
            this.label72.TabIndex = 47;
            this.label72.Text = "PLN";
            // 
            // cbAdresPrywatny
            // 
            this.cbAdresPrywatny.AutoSize = true;
            this.cbAdresPrywatny.Location = new System.Drawing.Point(10, 50);
            this.cbAdresPrywatny.Name = "cbAdresPrywatny";
            this.cbAdresPrywatny.Size = new System.Drawing.Size(100, 17);
            this.cbAdresPrywatny.TabIndex = 48;
            this.cbAdresPrywatny.Text = "Adres prywatny";
            this.cbAdresPrywatny.UseVisualStyleBackColor = true;
            // 
            // cbCOD
            // 
            this.cbCOD.AutoSize = true;
            this.cbCOD.Location = new System.Drawing.Point(10, 75);
            this.cbCOD.Name = "cbCOD";
            this.cbCOD.Size = new System.Drawing.Size(100, 17);
            this.cbCOD.TabIndex = 49;
            this.cbCOD.Text = "Pobranie (COD)";
            this.cbCOD.UseVisualStyleBackColor = true;
            // 
            // cbCUD
            // 
            this.cbCUD.AutoSize = true;
            this.cbCUD.Location = new System.Drawing.Point(10, 100);
            this.cbCUD.Name = "cbCUD";
            this.cbCUD.Size = new System.Drawing.Size(140, 17);
            this.cbCUD.TabIndex = 50;
            this.cbCUD.Text = "Zwrot dokumentów (CUD)";
            this.cbCUD.UseVisualStyleBackColor = true;
            // 
            // cbDoRakWlasnych
            // 
            this.cbDoRakWlasnych.AutoSize = true;
            this.cbDoRakWlasnych.Location = new System.Drawing.Point(10, 125);
            this.cbDoRakWlasnych.Name = "cbDoRakWlasnych";
            this.cbDoRakWlasnych.Size = new System.Drawing.Size(160, 17);
            this.cbDoRakWlasnych.TabIndex = 51;
            this.cbDoRakWlasnych.Text = "Doręczenie do rąk własnych";
            this.cbDoRakWlasnych.UseVisualStyleBackColor = true;
            // 
            // cbDOX
            // 
            this.cbDOX.AutoSize = true;
            this.cbDOX.Location = new System.Drawing.Point(270, 50);
            this.cbDOX.Name = "cbDOX";
            this.cbDOX.Size = new System.Drawing.Size(110, 17);
            this.cbDOX.TabIndex = 52;
            this.cbDOX.Text = "Dokumenty (DOX)";
            this.cbDOX.UseVisualStyleBackColor = true;
            // 
            // cbOdbiorWlasny
            // 
            this.cbOdbiorWlasny.AutoSize = true;
            this.cbOdbiorWlasny.Location = new System.Drawing.Point(270, 75);
            this.cbOdbiorWlasny.Name = "cbOdbiorWlasny";
            this.cbOdbiorWlasny.Size = new System.Drawing.Size(100, 17);
            this.cbOdbiorWlasny.TabIndex = 53;
            this.cbOdbiorWlasny.Text = "Odbiór własny";
            this.cbOdbiorWlasny.UseVisualStyleBackColor = true;
            // 
            // cbPrzesylkaWartosciowa
            // 
            this.cbPrzesylkaWartosciowa.AutoSize = true;
            this.cbPrzesylkaWartosciowa.Location = new System.Drawing.Point(270, 100);
            this.cbPrzesylkaWartosciowa.Name = "cbPrzesylkaWartosciowa";
            this.cbPrzesylkaWartosciowa.Size = new System.Drawing.Size(140, 17);
            this.cbPrzesylkaWartosciowa.TabIndex = 54;
            this.cbPrzesylkaWartosciowa.Text = "Przesyłka wartościowa";
            this.cbPrzesylkaWartosciowa.UseVisualStyleBackColor = true;
            // 
            // cbROD
            // 
            this.cbROD.AutoSize = true;
            this.cbROD.Location = new System.Drawing.Point(270, 125);
            this.cbROD.Name = "cbROD";
            this.cbROD.Size = new System.Drawing.Size(200, 17);
            this.cbROD.TabIndex = 55;
            this.cbROD.Text = "Zwrot potwierdzenia doręczenia (ROD)";
            this.cbROD.UseVisualStyleBackColor = true;
            // 
            // label33
            // 
            this.label33.AutoSize = true;
            this.label33.Location = new System.Drawing.Point(10, 15);
            this.label33.Name = "label33";
            this.label33.TabIndex = 56;
            this.label33.Text = "Nr referencyjny 1:";
            // 
            // axNrReferencyjny1
            // 
            this.axNrReferencyjny1.Location = new System.Drawing.Point(130, 13);
            this.axNrReferencyjny1.Name = "axNrReferencyjny1";
            this.axNrReferencyjny1.Size = new System.Drawing.Size(300, 20);
            this.axNrReferencyjny1.TabIndex = 57;
            // 
            // label32
            // 
            this.label32.AutoSize = true;
            this.label32.Location = new System.Drawing.Point(10, 45);
            this.label32.Name = "label32";
            this.label32.TabIndex = 58;
            this.label32.Text = "Nr referencyjny 2:";
            // 
            // axNrReferencyjny2
            // 
            this.axNrReferencyjny2.Location = new System.Drawing.Point(130, 43);
            this.axNrReferencyjny2.Name = "axNrReferencyjny2";
            this.axNrReferencyjny2.Size = new System.Drawing.Size(300, 20);
            this.axNrReferencyjny2.TabIndex = 59;
            // 
            // label34
            // 
            this.label34.AutoSize = true;
            this.label34.Location = new System.Drawing.Point(10, 75);
            this.label34.Name = "label34";
            this.label34.TabIndex = 60;
            this.label34.Text = "Nr referencyjny 3:";
            // 
            // axNrReferencyjny3
            // 
            this.axNrReferencyjny3.Location = new System.Drawing.Point(130, 73);
            this.axNrReferencyjny3.Name = "axNrReferencyjny3";
            this.axNrReferencyjny3.Size = new System.Drawing.Size(300, 20);
            this.axNrReferencyjny3.TabIndex = 61;
            // 
            // cbCzyWydrukPrzesylkiPoZapisie
            // 
            this.cbCzyWydrukPrzesylkiPoZapisie.AutoSize = true;
            this.cbCzyWydrukPrzesylkiPoZapisie.Location = new System.Drawing.Point(10, 10);
            this.cbCzyWydrukPrzesylkiPoZapisie.Name = "cbCzyWydrukPrzesylkiPoZapisie";
            this.cbCzyWydrukPrzesylkiPoZapisie.Size = new System.Drawing.Size(210, 17);
            this.cbCzyWydrukPrzesylkiPoZapisie.TabIndex = 62;
            this.cbCzyWydrukPrzesylkiPoZapisie.Text = "Drukuj etykiety po zapisie przesyłki";
            this.cbCzyWydrukPrzesylkiPoZapisie.UseVisualStyleBackColor = true;
            this.cbCzyWydrukPrzesylkiPoZapisie.CheckedChanged += new System.EventHandler(this.cbCzyWydrukPrzesylkiPoZapisie_CheckedChanged);
            // 
            // cbCzyPytacoWydruk
            // 
            this.cbCzyPytacoWydruk.AutoSize = true;
            this.cbCzyPytacoWydruk.Location = new System.Drawing.Point(10, 33);
            this.cbCzyPytacoWydruk.Name = "cbCzyPytacoWydruk";
            this.cbCzyPytacoWydruk.Size = new System.Drawing.Size(100, 17);
            this.cbCzyPytacoWydruk.TabIndex = 63;
            this.cbCzyPytacoWydruk.Text = "Pytaj o wydruk";
            this.cbCzyPytacoWydruk.UseVisualStyleBackColor = true;
            // 
            // radGroupBox1
            // 
            this.radGroupBox1.Controls.Add(this.radLabel3);
            this.radGroupBox1.Controls.Add(this.radDrukarkaEtykiet);
            this.radGroupBox1.Controls.Add(this.radButton2);
            this.radGroupBox1.Controls.Add(this.label4);
            this.radGroupBox1.Controls.Add(this.DDLFormatyEtykiet);
            this.radGroupBox1.Controls.Add(this.IleKopiiEtykiety);
            this.radGroupBox1.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this.radGroupBox1.HeaderText = "Etykiety";
            this.radGroupBox1.Location = new System.Drawing.Point(10, 60);
            this.radGroupBox1.Name = "radGroupBox1";
            this.radGroupBox1.Size = new System.Drawing.Size(515, 95);
            this.radGroupBox1.TabIndex = 64;
            this.radGroupBox1.Text = "Etykiety";
            // 
            // radLabel3
            // 
            this.radLabel3.Location = new System.Drawing.Point(10, 27);
            this.radLabel3.Name = "radLabel3";
            this.radLabel3.TabIndex = 65;
            this.radLabel3.Text = "Drukarka:";
            // 
            // radDrukarkaEtykiet
            // 
            this.radDrukarkaEtykiet.Location = new System.Drawing.Point(130, 25);
            this.radDrukarkaEtykiet.Name = "radDrukarkaEtykiet";
            this.radDrukarkaEtykiet.ReadOnly = true;
            this.radDrukarkaEtykiet.Size = new System.Drawing.Size(270, 20);
            this.radDrukarkaEtykiet.TabIndex = 66;
            // 
            // radButton2
            // 
            this.radButton2.Location = new System.Drawing.Point(410, 24);
            this.radButton2.Name = "radButton2";
            this.radButton2.Size = new System.Drawing.Size(95, 22);
            this.radButton2.TabIndex = 67;
            this.radButton2.Text = "Wybierz...";
            this.radButton2.Click += new System.EventHandler(this.radButton2_Click);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(10, 60);
            this.label4.Name = "label4";
            this.label4.TabIndex = 68;
            this.label4.Text = "Format i ilość kopii:";
            // 
            // DDLFormatyEtykiet
            // 
            this.DDLFormatyEtykiet.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.DDLFormatyEtykiet.Location = new System.Drawing.Point(130, 58);
            this.DDLFormatyEtykiet.Name = "DDLFormatyEtykiet";
            this.DDLFormatyEtykiet.Size = new System.Drawing.Size(120, 20);
            this.DDLFormatyEtykiet.TabIndex = 69;
            // 
            // IleKopiiEtykiety
            // 
            this.IleKopiiEtykiety.Location = new System.Drawing.Point(260, 58);
            this.IleKopiiEtykiety.Maximum = new decimal(new int[] {99, 0, 0, 0});
            this.IleKopiiEtykiety.Minimum = new decimal(new int[] {1, 0, 0, 0});
            this.IleKopiiEtykiety.Name = "IleKopiiEtykiety";
            this.IleKopiiEtykiety.Size = new System.Drawing.Size(60, 20);
            this.IleKopiiEtykiety.TabIndex = 70;
            this.IleKopiiEtykiety.TabStop = false;
            this.IleKopiiEtykiety.Value = new decimal(new int[] {1, 0, 0, 0});
            // 
            // radGroupBox2
            // 
            this.radGroupBox2.Controls.Add(this.radLabel10);
            this.radGroupBox2.Controls.Add(this.radDrukarkaPotwierdzen);
            this.radGroupBox2.Controls.Add(this.radButton4);
            this.radGroupBox2.Controls.Add(this.label8);
            this.radGroupBox2.Controls.Add(this.DDLFormatyPotwierdzenia);
            this.radGroupBox2.Controls.Add(this.IleKopiiPotwierdzenia);
            this.radGroupBox2.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this.radGroupBox2.HeaderText = "Potwierdzenia";
            this.radGroupBox2.Location = new System.Drawing.Point(10, 165);
            this.radGroupBox2.Name = "radGroupBox2";
            this.radGroupBox2.Size = new System.Drawing.Size(515, 95);
            this.radGroupBox2.TabIndex = 71;
            this.radGroupBox2.Text = "Potwierdzenia";
            // 
            // radLabel10
            // 
            this.radLabel10.Location = new System.Drawing.Point(10, 27);
            this.radLabel10.Name = "radLabel10";
            this.radLabel10.TabIndex = 72;
            this.radLabel10.Text = "Drukarka:";
            // 
            // radDrukarkaPotwierdzen
            // 
            this.radDrukarkaPotwierdzen.Location = new System.Drawing.Point(130, 25);
            this.radDrukarkaPotwierdzen.Name = "radDrukarkaPotwierdzen";
            this.radDrukarkaPotwierdzen.ReadOnly = true;
            this.radDrukarkaPotwierdzen.Size = new System.Drawing.Size(270, 20);
            this.radDrukarkaPotwierdzen.TabIndex = 73;
            // 
            // radButton4
            // 
            this.radButton4.Location = new System.Drawing.Point(410, 24);
            this.radButton4.Name = "radButton4";
            this.radButton4.Size = new System.Drawing.Size(95, 22);
            this.radButton4.TabIndex = 74;
            this.radButton4.Text = "Wybierz...";
            this.radButton4.Click += new System.EventHandler(this.radButton4_Click);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(10, 60);
            this.label8.Name = "label8";
            this.label8.TabIndex = 75;
            this.label8.Text = "Format i ilość kopii:";
            // 
            // DDLFormatyPotwierdzenia
            // 
            this.DDLFormatyPotwierdzenia.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.DDLFormatyPotwierdzenia.Location = new System.Drawing.Point(130, 58);
            this.DDLFormatyPotwierdzenia.Name = "DDLFormatyPotwierdzenia";
            this.DDLFormatyPotwierdzenia.Size = new System.Drawing.Size(120, 20);
            this.DDLFormatyPotwierdzenia.TabIndex = 76;
            // 
            // IleKopiiPotwierdzenia
            // 
            this.IleKopiiPotwierdzenia.Location = new System.Drawing.Point(260, 58);
            this.IleKopiiPotwierdzenia.Maximum = new decimal(new int[] {99, 0, 0, 0});
            this.IleKopiiPotwierdzenia.Minimum = new decimal(new int[] {1, 0, 0, 0});
            this.IleKopiiPotwierdzenia.Name = "IleKopiiPotwierdzenia";
            this.IleKopiiPotwierdzenia.Size = new System.Drawing.Size(60, 20);
            this.IleKopiiPotwierdzenia.TabIndex = 77;
            this.IleKopiiPotwierdzenia.TabStop = false;
            this.IleKopiiPotwierdzenia.Value = new decimal(new int[] {1, 0, 0, 0});
            // 
            // radZapisz
            // 
            this.radZapisz.Location = new System.Drawing.Point(455, 341);
            this.radZapisz.Name = "radZapisz";
            this.radZapisz.Size = new System.Drawing.Size(110, 24);
            this.radZapisz.TabIndex = 78;
            this.radZapisz.Text = "Zapisz";
            this.radZapisz.Click += new System.EventHandler(this.radZapisz_Click);
            // 
            // printDialog1
            // 
            this.printDialog1.UseEXDialog = true;
            // 
            // printDialog2
            // 
            this.printDialog2.UseEXDialog = true;
            // 
            // UstawieniaDPD
            // 
            this.AcceptButton = this.radZapisz;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(570, 370);
            this.Controls.Add(this.radPageView1);
            this.Controls.Add(this.radZapisz);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "UstawieniaDPD";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Ustawienia DPD";
            ((System.ComponentModel.ISupportInitialize)(this.radZapisz)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.IleKopiiPotwierdzenia)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DDLFormatyPotwierdzenia)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radButton4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radDrukarkaPotwierdzen)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radGroupBox2)).EndInit();
            this.radGroupBox2.ResumeLayout(false);
            this.radGroupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.IleKopiiEtykiety)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DDLFormatyEtykiet)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radButton2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radDrukarkaEtykiet)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radGroupBox1)).EndInit();
            this.radGroupBox1.ResumeLayout(false);
            this.radGroupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.axNrReferencyjny3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.axNrReferencyjny2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.axNrReferencyjny1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.axWartoscDeklarowana)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.axSizeZ)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.axSizeY)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.axSizeX)).EndInit();
            this.pnlWymiary.ResumeLayout(false);
            this.pnlWymiary.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.axWagaMax)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.axWaga)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.axZawartosc)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radTelefon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radKontakt)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radEmail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radKodKraju)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radMiasto)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radKod)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radAdres)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radFID)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel17)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radNazwaFirmy)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabAdresPrzesylki)).EndInit();
            this.tabAdresPrzesylki.ResumeLayout(false);
            this.tabAdresPrzesylki.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.axUrlSledzenia)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.axSerwisDPD)).EndInit();
            this.radPageViewPage5.ResumeLayout(false);
            this.radPageViewPage5.PerformLayout();
            this.radPageViewPage4.ResumeLayout(false);
            this.radPageViewPage4.PerformLayout();
            this.radPageViewPage3.ResumeLayout(false);
            this.radPageViewPage3.PerformLayout();
            this.radPageViewPage2.ResumeLayout(false);
            this.radPageViewPage2.PerformLayout();
            this.radPageViewPage6.ResumeLayout(false);
            this.radPageViewPage6.PerformLayout();
            this.radPageViewPage1.ResumeLayout(false);
            this.radPageViewPage1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radPageView1)).EndInit();
            this.radPageView1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
