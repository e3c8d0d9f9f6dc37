using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace i_KurierDPD
{
    partial class ctrPrzesylkiDPD
    {
        /// <summary> 
        /// Wymagana zmienna projektanta.
        /// </summary>
        private IContainer components = null;

        /// <summary> 
        /// Wyczyść wszystkie używane zasoby.
        /// </summary>
        /// <param name="disposing">prawda, jeżeli zarządzane zasoby powinny zostać zlikwidowane; Fałsz w przeciwnym wypadku.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Kod generowany przez Projektanta składników

        /// <summary> 
        /// Metoda wymagana do obsługi projektanta — nie należy modyfikować 
        /// jej zawartości w edytorze kodu.
        /// </summary>
        private void InitializeComponent()
        {
            this.gvDane = new Telerik.WinControls.UI.RadGridView();
            this.radDTDo = new Telerik.WinControls.UI.RadDateTimePicker();
            this.radDTOd = new Telerik.WinControls.UI.RadDateTimePicker();
            this.radLabel2 = new Telerik.WinControls.UI.RadLabel();
            this.radLabel1 = new Telerik.WinControls.UI.RadLabel();
            this.radOdswiez = new Telerik.WinControls.UI.RadButton();
            this.radCBWyszukiwanie = new Telerik.WinControls.UI.RadCheckBox();
            this.ctrIdentyfikacja = new ctrIdentyfikacjaDPD();
            this.radCBFiltr = new Telerik.WinControls.UI.RadCheckBox();
            this.radDDDButton = new Telerik.WinControls.UI.RadDropDownButton();
            this.radMenuItemPobierzEtykiety = new Telerik.WinControls.UI.RadMenuItem();
            this.radMenuItemPokazEtykiety = new Telerik.WinControls.UI.RadMenuItem();
            this.radMenuItemDrukujEtykiety = new Telerik.WinControls.UI.RadMenuItem();
            this.radMenuSeparatorItem1 = new Telerik.WinControls.UI.RadMenuSeparatorItem();
            this.radMenuItemPokazPotwierdzenie = new Telerik.WinControls.UI.RadMenuItem();
            this.radMenuItemDrukujPotwierdzenie = new Telerik.WinControls.UI.RadMenuItem();
            this.radMenuSeparatorItem2 = new Telerik.WinControls.UI.RadMenuSeparatorItem();
            this.radMenuItemSledz = new Telerik.WinControls.UI.RadMenuItem();
            this.radDDBUstawienia = new Telerik.WinControls.UI.RadDropDownButton();
            this.radMenuItemUstawieniaZapisz = new Telerik.WinControls.UI.RadMenuItem();
            this.radMenuItemUstawieniaWczytaj = new Telerik.WinControls.UI.RadMenuItem();
            this.radMenuSeparatorItem3 = new Telerik.WinControls.UI.RadMenuSeparatorItem();
            this.radMenuItemUstawieniaDomyslne = new Telerik.WinControls.UI.RadMenuItem();
            this.radPanel1 = new Telerik.WinControls.UI.RadPanel();
            this.radPanel2 = new Telerik.WinControls.UI.RadPanel();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            ((System.ComponentModel.ISupportInitialize)(this.gvDane)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvDane.MasterTemplate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radDTDo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radDTOd)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radOdswiez)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radCBWyszukiwanie)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radCBFiltr)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radDDDButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radDDBUstawienia)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radPanel1)).BeginInit();
            this.radPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radPanel2)).BeginInit();
            this.radPanel2.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // gvDane
            // 
            this.gvDane.BackColor = System.Drawing.SystemColors.Control;
            this.gvDane.Cursor = System.Windows.Forms.Cursors.Default;
            this.gvDane.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gvDane.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.gvDane.ForeColor = System.Drawing.Color.Black;
            this.gvDane.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.gvDane.Location = new System.Drawing.Point(0, 0);
            // 
            // 
            // 
            this.gvDane.MasterTemplate.AutoSizeColumnsMode = Telerik.WinControls.UI.GridViewAutoSizeColumnsMode.Fill;
            this.gvDane.MasterTemplate.MultiSelect = true;
            this.gvDane.Name = "gvDane";
            this.gvDane.ReadOnly = true;
            this.gvDane.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.gvDane.Size = new System.Drawing.Size(1000, 609);
            this.gvDane.TabIndex = 12;
            this.gvDane.Text = "gvDane";
            // 
            // radDTDo
            // 
            this.radDTDo.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.radDTDo.Location = new System.Drawing.Point(185, 3);
            this.radDTDo.Name = "radDTDo";
            this.radDTDo.Size = new System.Drawing.Size(85, 20);
            this.radDTDo.TabIndex = 3;
            this.radDTDo.TabStop = false;
            this.radDTDo.Text = "2014-12-16";
            this.radDTDo.Value = new System.DateTime(2014, 12, 16, 9, 50, 34, 654);
            this.radDTDo.ValueChanged += new System.EventHandler(this.radDT_ValueChanged);
            // 
            // radDTOd
            // 
            this.radDTOd.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.radDTOd.Location = new System.Drawing.Point(63, 3);
            this.radDTOd.Name = "radDTOd";
            this.radDTOd.Size = new System.Drawing.Size(85, 20);
            this.radDTOd.TabIndex = 2;
            this.radDTOd.TabStop = false;
            this.radDTOd.Text = "2014-12-16";
            this.radDTOd.Value = new System.DateTime(2014, 12, 16, 9, 50, 9, 790);
            this.radDTOd.ValueChanged += new System.EventHandler(this.radDT_ValueChanged);
            // 
            // radLabel2
            // 
            this.radLabel2.Location = new System.Drawing.Point(157, 4);
            this.radLabel2.Name = "radLabel2";
            this.radLabel2.Size = new System.Drawing.Size(22, 18);
            this.radLabel2.TabIndex = 1;
            this.radLabel2.Text = "do:";
            // 
            // radLabel1
            // 
            this.radLabel1.Location = new System.Drawing.Point(3, 3);
            this.radLabel1.Name = "radLabel1";
            this.radLabel1.Size = new System.Drawing.Size(54, 18);
            this.radLabel1.TabIndex = 0;
            this.radLabel1.Text = "Okres od:";
            // 
            // radOdswiez
            // 
            this.radOdswiez.Image = global::i_KurierDPD.Properties.Resources.refresh_icon;
            this.radOdswiez.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.radOdswiez.Location = new System.Drawing.Point(276, 2);
            this.radOdswiez.Name = "radOdswiez";
            this.radOdswiez.Size = new System.Drawing.Size(23, 23);
            this.radOdswiez.TabIndex = 14;
            this.radOdswiez.Click += new System.EventHandler(this.radOdswiez_Click);
            // 
            // radCBWyszukiwanie
            // 
            this.radCBWyszukiwanie.Location = new System.Drawing.Point(354, 3);
            this.radCBWyszukiwanie.Name = "radCBWyszukiwanie";
            this.radCBWyszukiwanie.Size = new System.Drawing.Size(90, 18);
            this.radCBWyszukiwanie.TabIndex = 37;
            this.radCBWyszukiwanie.Text = "Wyszukiwanie";
            this.radCBWyszukiwanie.ToggleStateChanged += new Telerik.WinControls.UI.StateChangedEventHandler(this.radCBWyszukiwanie_ToggleStateChanged);
            // 
            // ctrIdentyfikacja
            // 
            this.ctrIdentyfikacja.IdUsera = -1;
            this.ctrIdentyfikacja.Location = new System.Drawing.Point(3, 3);
            this.ctrIdentyfikacja.Name = "ctrIdentyfikacja";
            this.ctrIdentyfikacja.Size = new System.Drawing.Size(250, 20);
            this.ctrIdentyfikacja.TabIndex = 18;
            // 
            // radCBFiltr
            // 
            this.radCBFiltr.Location = new System.Drawing.Point(306, 3);
            this.radCBFiltr.Name = "radCBFiltr";
            this.radCBFiltr.Size = new System.Drawing.Size(39, 18);
            this.radCBFiltr.TabIndex = 17;
            this.radCBFiltr.Text = "Filtr";
            this.radCBFiltr.ToggleStateChanged += new Telerik.WinControls.UI.StateChangedEventHandler(this.radCBFiltr_ToggleStateChanged);
            // 
            // radDDDButton
            // 
            this.radDDDButton.Items.AddRange(new Telerik.WinControls.RadItem[] {
            this.radMenuItemPobierzEtykiety,
            this.radMenuItemPokazEtykiety,
            this.radMenuItemDrukujEtykiety,
            this.radMenuSeparatorItem1,
            this.radMenuItemPokazPotwierdzenie,
            this.radMenuItemDrukujPotwierdzenie,
            this.radMenuSeparatorItem2,
            this.radMenuItemSledz});
            this.radDDDButton.Location = new System.Drawing.Point(550, 2);
            this.radDDDButton.Name = "radDDDButton";
            this.radDDDButton.Size = new System.Drawing.Size(80, 22);
            this.radDDDButton.TabIndex = 16;
            this.radDDDButton.Text = "Akcja";
            // 
            // radMenuItemPobierzEtykiety
            // 
            this.radMenuItemPobierzEtykiety.AccessibleDescription = "Pobierz Etykiety";
            this.radMenuItemPobierzEtykiety.AccessibleName = "Pobierz Etykiety";
            this.radMenuItemPobierzEtykiety.Name = "radMenuItemPobierzEtykiety";
            this.radMenuItemPobierzEtykiety.Text = "Pobierz etykiety";
            this.radMenuItemPobierzEtykiety.Click += new System.EventHandler(this.radMenuItemPobierzPokazEtykiety_Click);
            // 
            // radMenuItemPokazEtykiety
            // 
            this.radMenuItemPokazEtykiety.AccessibleDescription = "radMenuItemPokazEtykiety";
            this.radMenuItemPokazEtykiety.AccessibleName = "Pokaż etykiety";
            this.radMenuItemPokazEtykiety.Name = "radMenuItemPokazEtykiety";
            this.radMenuItemPokazEtykiety.Text = "Pokaż etykiety";
            this.radMenuItemPokazEtykiety.Click += new System.EventHandler(this.radMenuItemPokazEtykiety_Click);
            // 
            // radMenuItemDrukujEtykiety
            // 
            this.radMenuItemDrukujEtykiety.AccessibleDescription = "Drukuj etykiety";
            this.radMenuItemDrukujEtykiety.AccessibleName = "Drukuj etykiety";
            this.radMenuItemDrukujEtykiety.Name = "radMenuItemDrukujEtykiety";
            this.radMenuItemDrukujEtykiety.Text = "Drukuj etykiety";
            this.radMenuItemDrukujEtykiety.Click += new System.EventHandler(this.radMenuItemDrukujEtykiety_Click);
            // 
            // radMenuSeparatorItem1
            // 
            this.radMenuSeparatorItem1.AccessibleDescription = "radMenuSeparatorItem1";
            this.radMenuSeparatorItem1.AccessibleName = "radMenuSeparatorItem1";
            this.radMenuSeparatorItem1.Name = "radMenuSeparatorItem1";
            this.radMenuSeparatorItem1.Text = "radMenuSeparatorItem1";
            // 
            // radMenuItemPokazPotwierdzenie
            // 
            this.radMenuItemPokazPotwierdzenie.AccessibleDescription = "Pokaż potwierdzenie";
            this.radMenuItemPokazPotwierdzenie.AccessibleName = "Pokaż potwierdzenie";
            this.radMenuItemPokazPotwierdzenie.Name = "radMenuItemPokazPotwierdzenie";
            this.radMenuItemPokazPotwierdzenie.Text = "Potwierdż";
            this.radMenuItemPokazPotwierdzenie.Click += new System.EventHandler(this.radMenuItemPokazPotwierdzenie_Click);
            // 
            // radMenuItemDrukujPotwierdzenie
            // 
            this.radMenuItemDrukujPotwierdzenie.AccessibleDescription = "Drukuj potwierdzenie";
            this.radMenuItemDrukujPotwierdzenie.AccessibleName = "Drukuj potwierdzenie";
            this.radMenuItemDrukujPotwierdzenie.Name = "radMenuItemDrukujPotwierdzenie";
            this.radMenuItemDrukujPotwierdzenie.Text = "Drukuj potwierdzenie";
            this.radMenuItemDrukujPotwierdzenie.Click += new System.EventHandler(this.radMenuItemDrukujPotwierdzenie_Click);
            // 
            // radMenuSeparatorItem2
            // 
            this.radMenuSeparatorItem2.AccessibleDescription = "radMenuSeparatorItem2";
            this.radMenuSeparatorItem2.AccessibleName = "radMenuSeparatorItem2";
            this.radMenuSeparatorItem2.Name = "radMenuSeparatorItem2";
            this.radMenuSeparatorItem2.Text = "radMenuSeparatorItem2";
            // 
            // radMenuItemSledz
            // 
            this.radMenuItemSledz.AccessibleDescription = "Śledź";
            this.radMenuItemSledz.AccessibleName = "Śledź";
            this.radMenuItemSledz.Name = "radMenuItemSledz";
            this.radMenuItemSledz.Text = "Śledź";
            this.radMenuItemSledz.Click += new System.EventHandler(this.radMenuItemSledz_Click);
            // 
            // radDDBUstawienia
            // 
            this.radDDBUstawienia.Items.AddRange(new Telerik.WinControls.RadItem[] {
            this.radMenuItemUstawieniaZapisz,
            this.radMenuItemUstawieniaWczytaj,
            this.radMenuSeparatorItem3,
            this.radMenuItemUstawieniaDomyslne});
            this.radDDBUstawienia.Location = new System.Drawing.Point(636, 2);
            this.radDDBUstawienia.Name = "radDDBUstawienia";
            this.radDDBUstawienia.Size = new System.Drawing.Size(80, 22);
            this.radDDBUstawienia.TabIndex = 15;
            this.radDDBUstawienia.Text = "Ustawienia";
            this.radDDBUstawienia.Click += new System.EventHandler(this.radDDBUstawienia_Click);
            // 
            // radMenuItemUstawieniaZapisz
            // 
            this.radMenuItemUstawieniaZapisz.AccessibleDescription = "Zapisz";
            this.radMenuItemUstawieniaZapisz.AccessibleName = "Zapisz";
            this.radMenuItemUstawieniaZapisz.Name = "radMenuItemUstawieniaZapisz";
            this.radMenuItemUstawieniaZapisz.Text = "Zapisz";
            this.radMenuItemUstawieniaZapisz.Click += new System.EventHandler(this.radMenuItemUstawieniaZapisz_Click);
            // 
            // radMenuItemUstawieniaWczytaj
            // 
            this.radMenuItemUstawieniaWczytaj.AccessibleDescription = "Wczytaj";
            this.radMenuItemUstawieniaWczytaj.AccessibleName = "Wczytaj";
            this.radMenuItemUstawieniaWczytaj.Name = "radMenuItemUstawieniaWczytaj";
            this.radMenuItemUstawieniaWczytaj.Text = "Wczytaj";
            this.radMenuItemUstawieniaWczytaj.Click += new System.EventHandler(this.radMenuItemUstawieniaWczytaj_Click);
            // 
            // radMenuSeparatorItem3
            // 
            this.radMenuSeparatorItem3.AccessibleDescription = "radMenuSeparatorItem3";
            this.radMenuSeparatorItem3.AccessibleName = "radMenuSeparatorItem3";
            this.radMenuSeparatorItem3.Name = "radMenuSeparatorItem3";
            this.radMenuSeparatorItem3.Text = "radMenuSeparatorItem3";
            // 
            // radMenuItemUstawieniaDomyslne
            // 
            this.radMenuItemUstawieniaDomyslne.AccessibleDescription = "Domyślne";
            this.radMenuItemUstawieniaDomyslne.AccessibleName = "Domyślne";
            this.radMenuItemUstawieniaDomyslne.Name = "radMenuItemUstawieniaDomyslne";
            this.radMenuItemUstawieniaDomyslne.Text = "Domyślne";
            this.radMenuItemUstawieniaDomyslne.Click += new System.EventHandler(this.radMenuItemUstawieniaDomyslne_Click);
            // 
            // radPanel1
            // 
            this.radPanel1.Controls.Add(this.radCBWyszukiwanie);
            this.radPanel1.Controls.Add(this.radLabel1);
            this.radPanel1.Controls.Add(this.radDTDo);
            this.radPanel1.Controls.Add(this.radCBFiltr);
            this.radPanel1.Controls.Add(this.radDTOd);
            this.radPanel1.Controls.Add(this.radDDDButton);
            this.radPanel1.Controls.Add(this.radLabel2);
            this.radPanel1.Controls.Add(this.radDDBUstawienia);
            this.radPanel1.Controls.Add(this.radOdswiez);
            this.radPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.radPanel1.Location = new System.Drawing.Point(3, 3);
            this.radPanel1.Name = "radPanel1";
            this.radPanel1.Size = new System.Drawing.Size(994, 27);
            this.radPanel1.TabIndex = 13;
            // 
            // radPanel2
            // 
            this.radPanel2.Controls.Add(this.ctrIdentyfikacja);
            this.radPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.radPanel2.Location = new System.Drawing.Point(3, 610);
            this.radPanel2.Name = "radPanel2";
            this.radPanel2.Size = new System.Drawing.Size(994, 27);
            this.radPanel2.TabIndex = 14;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.gvDane, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.radPanel2, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.radPanel1, 0, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 3;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 33F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 33F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(1000, 640);
            this.tableLayoutPanel1.TabIndex = 2;
            // 
            // ctrPrzesylkiDPD
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "ctrPrzesylkiDPD";
            this.Size = new System.Drawing.Size(1000, 640);
            ((System.ComponentModel.ISupportInitialize)(this.gvDane.MasterTemplate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvDane)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radDTDo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radDTOd)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radOdswiez)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radCBWyszukiwanie)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radCBFiltr)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radDDDButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radDDBUstawienia)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radPanel1)).EndInit();
            this.radPanel1.ResumeLayout(false);
            this.radPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radPanel2)).EndInit();
            this.radPanel2.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
        private Telerik.WinControls.UI.RadDateTimePicker radDTDo;
        private Telerik.WinControls.UI.RadDateTimePicker radDTOd;
        private Telerik.WinControls.UI.RadLabel radLabel2;
        private Telerik.WinControls.UI.RadLabel radLabel1;
        private Telerik.WinControls.UI.RadGridView gvDane;
        private Telerik.WinControls.UI.RadButton radOdswiez;
        private Telerik.WinControls.UI.RadCheckBox radCBFiltr;
        private Telerik.WinControls.UI.RadDropDownButton radDDDButton;
        private Telerik.WinControls.UI.RadDropDownButton radDDBUstawienia;
        private Telerik.WinControls.UI.RadMenuItem radMenuItemPokazEtykiety;
        private Telerik.WinControls.UI.RadMenuItem radMenuItemPokazPotwierdzenie;
        private Telerik.WinControls.UI.RadMenuSeparatorItem radMenuSeparatorItem1;
        private Telerik.WinControls.UI.RadMenuItem radMenuItemDrukujEtykiety;
        private Telerik.WinControls.UI.RadMenuItem radMenuItemDrukujPotwierdzenie;
        private Telerik.WinControls.UI.RadMenuSeparatorItem radMenuSeparatorItem2;
        private Telerik.WinControls.UI.RadMenuItem radMenuItemSledz;
        private ctrIdentyfikacjaDPD ctrIdentyfikacja;
        private Telerik.WinControls.UI.RadMenuItem radMenuItemUstawieniaZapisz;
        private Telerik.WinControls.UI.RadMenuItem radMenuItemUstawieniaWczytaj;
        private Telerik.WinControls.UI.RadMenuSeparatorItem radMenuSeparatorItem3;
        private Telerik.WinControls.UI.RadMenuItem radMenuItemUstawieniaDomyslne;
        private Telerik.WinControls.UI.RadCheckBox radCBWyszukiwanie;
        private Telerik.WinControls.UI.RadMenuItem radMenuItemPobierzEtykiety;
        private Telerik.WinControls.UI.RadPanel radPanel1;
        private Telerik.WinControls.UI.RadPanel radPanel2;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
    }
}
