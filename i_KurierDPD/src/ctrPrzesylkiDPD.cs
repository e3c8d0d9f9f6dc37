/*
 * Lists shipments from the database for a date range in a grid and acts on the selected rows. It
 * fetches labels and confirmations from the courier service through DPD_InOut, shows or prints
 * them as PDFs, stores them in the database, and opens tracking. Wyswietl must run first: it
 * stores the connection string and user id, sets up the date pickers and the identification list,
 * then fills the grid and applies a saved layout. Every action handler except tracking ends by
 * reloading the grid, and the reload keeps the selection by packageId. The grid layout and the
 * date range are kept in application settings.
 */
using System;
using System.Windows.Forms;
using System.Linq;
using System.Data;
using System.Collections.Generic;
using PomocneRad;
using Telerik.WinControls;

namespace i_KurierDPD
{
    public partial class ctrPrzesylkiDPD : UserControl
    {
        //----------------
        _IdentyfikacjaDPD _ident = new _IdentyfikacjaDPD();
        /// <summary>
        /// Connection string used by every database call here and passed to the identification
        /// control; it stays empty until Wyswietl or UstawConnectionString sets it.
        /// </summary>
        string sConStr = "";
        /// <summary>
        /// User id that UstawKontrolki passes to the identification control.
        /// </summary>
        int iIdUsera = 0;

        /// <summary>
        /// Write-only; setting it reloads neither the grid nor the identification list, so call
        /// ZasilGrida or UstawKontrolki afterwards if needed.
        /// </summary>
        public string UstawConnectionString
        {
            set { sConStr = value; }
        }
        public int id_usera {
            get { return iIdUsera; }
            set { iIdUsera = value; }
        }

        //----------------

        public ctrPrzesylkiDPD()
        {
            InitializeComponent();
            // CurrentProvider is a static property, so the Polish provider applies to every
            // RadGridView in the process, not only this control's grid.
            Telerik.WinControls.Localization.LocalizationProvider<Telerik.WinControls.UI.Localization.RadGridLocalizationProvider>.CurrentProvider = new PomocneRad.PL_RadGridViewProvider();
        }

//---------------------------------------------------------

        /// <summary>
        /// Wyswietl przesylki
        /// </summary>
        public void Wyswietl(string ConString, int id_usera, int id_ident = -1)
        {
            // Both values must be stored before UstawKontrolki and ZasilGrida, which read them.
            sConStr = ConString;
            this.id_usera = id_usera;

            UstawKontrolki();

            // A value of -1 or 0 leaves the identification control with whatever selection it sets
            // itself.
            if (id_ident > 0)
            { ctrIdentyfikacja.UstawWybrany = id_ident; }

            // ZasilGrida runs before FormatujGrida, so the saved layout is applied to a grid that
            // already has its data bound.
            ZasilGrida();
            FormatujGrida();
        }
        /// <summary>
        /// Ustaw kontrolki
        /// </summary>
        public void UstawKontrolki()
        {
            // With date memory on, the saved range is restored; otherwise both pickers get today,
            // which gives a one-day range. Each assignment raises radDT_ValueChanged, and that
            // handler writes both pickers back to settings when the flag is on.
            if (Properties.Settings.Default.GV_Przesylki_PamietanieDaty)
            {
                // Read before setting radDTOd, whose ValueChanged saves radDTDo's old value.
                DateTime dtDo = Properties.Settings.Default.GV_Przesylki_DataDo;
                radDTOd.Value = Properties.Settings.Default.GV_Przesylki_DataOd;
                radDTDo.Value = dtDo;
            }
            else
            {
                radDTOd.Value = DateTime.Today;
                radDTDo.Value = DateTime.Today;
            }

            // The identification list is loaded with the current connection and user, so these
            // fields must be set beforehand.
            ctrIdentyfikacja.UstawConnectionString = sConStr;
            ctrIdentyfikacja.IdUsera = id_usera;
            ctrIdentyfikacja.ZasilListe();
        }

        /// <summary>
        /// Zasil grida
        /// </summary>
        public void ZasilGrida()
        {
            DB_DPD_Przesylki dp = new DB_DPD_Przesylki();
            BindingSource bs = new BindingSource();

            // The pickers are read at call time, so each refresh uses the range currently shown.
            DateTime dtOd = radDTOd.Value;
            DateTime dtDo = radDTDo.Value;

            bs = dp.DajPrzesylki(dtOd, dtDo, sConStr);

            // Replacing the data source drops the current selection, which is why radOdswiez_Click
            // records the keys before it reloads.
            gvDane.DataSource = bs;

        }

        /// <summary>
        /// Formatuj Grida
        /// </summary>
        private void FormatujGrida()
        {
            // An empty saved layout string falls back to the default layout from settings.
            if(Properties.Settings.Default.GV_Przesylki_Ustawienia.Length > 0)
                PomocneGridView.WczytajUstawieniaGrida(ref gvDane, Properties.Settings.Default.GV_Przesylki_Ustawienia);
            else
                PomocneGridView.WczytajUstawieniaGrida(ref gvDane, Properties.Settings.Default.GV_Przesylki_Default);
        }

//---------------------------------------------------------

        /// <summary>
        /// Odswiez
        /// </summary>
        private void radOdswiez_Click(object sender, EventArgs e)
        {
            // packageId is the row key used to restore the selection after the reload; keys are
            // compared as strings.
            string sKlucz = "packageId";
            // wez zaznaczony wiersz przed odswiezeniem
            var _selected = gvDane.SelectedRows.Select(z => z.Cells[sKlucz].Value.ToString()).ToArray();

            ZasilGrida();

            // Join takes grid rows as the outer sequence, so matches come in grid order and the
            // first one becomes current. Example: with selected keys "7" and "3" and grid rows 3,
            // 5, 7, rows 3 and 7 are selected and row 3 is current.
            bool bPierwszy = true;
            // zaznacz wedlug kluczy
            gvDane.Rows
                .Join(_selected, n => n.Cells[sKlucz].Value.ToString(), a => a, (a, q) => a)
                .ToList()
                .ForEach(z => { z.IsSelected = true; if (bPierwszy) { z.IsCurrent = true; bPierwszy = false; } });
        }

        /// <summary>
        /// Drukuj etykiety
        /// </summary>
        public void DrukujEtykiety()
        {
            // nie ma zaznaczonych nic nie rob
            if (gvDane.SelectedRows.Count <= 0)
                return;
            // The identification chosen now is used, so a changed choice takes effect.
            _ident = ctrIdentyfikacja.DajIdentyfikacje;
            if (_ident == null)
            {
                RadMessageBox.Show("Nie wybrano identyfikacji", "Błąd", MessageBoxButtons.OK, RadMessageIcon.Error);
                return;
            }

            // The first selected row's type decides which rows are handled; rows of another type
            // are skipped without a message.
            string sTyp = gvDane.SelectedRows[0].Cells["Typ"].Value.ToString();

            // Each parcel is handled on its own: one label request, printing and saving, so one
            // failure does not stop the rest.
            for(int i = 0; i < gvDane.SelectedRows.Count; i++)
            {
                if (sTyp == gvDane.SelectedRows[i].Cells["Typ"].Value.ToString())
                {
                    long iParcelId = -1;

                    if (long.TryParse(gvDane.SelectedRows[i].Cells["parcelId"].Value.ToString(), out iParcelId))
                    {
                        List<long> iIdPaczek = new List<long>();
                        if (long.TryParse(gvDane.SelectedRows[i].Cells["parcelId"].Value.ToString(), out iParcelId))
                        {
                            iIdPaczek.Add(iParcelId);
                        }

                        // A null result shows a message and moves on to the next selected row, so
                        // nothing is printed or saved for that parcel.
                        byte[] btEtykieta = DPD_InOut.PobierzEtykiety(_ident, iIdPaczek, sTyp);
                        if (btEtykieta == null)
                        {
                            RadMessageBox.Show(this, "Nie udało się pobrać etykiet.", "Drukuj etykiety");
                            continue;
                        }

                        // The copy count comes from settings. For example, 2 prints the label
                        // twice, while 0 prints nothing but the label is still saved below.
                        for (int j = 1; j <= Properties.Settings.Default.IleKopiiWydrukuEtykiety; j++)
                            PomocnePDF.PDF.Drukuj(btEtykieta, Properties.Settings.Default.DomyslnaDrukarkaEtykiet);

                        // zapisz etykietke
                        DB_DPD.ZapiszEtykiete(sConStr, iParcelId, btEtykieta, false);

                        // oznacz ze zostala wydrukowana
                        if (DB_DPD.ZapiszWydruk(sConStr, iIdPaczek, true))
                        { }
                    }
                }
            }
        }

        /// <summary>
        /// All parcels of the first row's type go out in one request, and the result is shown
        /// rather than printed; nothing is written to the database.
        /// </summary>
        public void PobiezEtykiety()
        {
            // nie ma zaznaczonych nic nie rob
            if (gvDane.SelectedRows.Count <= 0)
                return;
            _ident = ctrIdentyfikacja.DajIdentyfikacje;

            if(ctrIdentyfikacja.DajIdentyfikacje != null )
            {
                string sTyp = gvDane.SelectedRows[0].Cells["Typ"].Value.ToString();
                // An empty type defaults to "K" before it is sent to the service and compared with
                // the other rows.
                sTyp = sTyp.Length == 0 ? "K" : sTyp;

                List<long> lParcelsId = new List<long>();

                for (int i = 0; i < gvDane.SelectedRows.Count; i++)
                {
                    if (sTyp == gvDane.SelectedRows[i].Cells["Typ"].Value.ToString())
                    {
                        long iParcelId = -1;

                        if (long.TryParse(gvDane.SelectedRows[i].Cells["parcelId"].Value.ToString(), out iParcelId))
                        {
                            lParcelsId.Add(iParcelId);
                        }
                    }
                    else
                    {
                        // One message per skipped row, naming that row's waybill and the first
                        // row's type.
                        RadMessageBox.Show(this,
                            string.Format("Przesyłka {0} zostanie pominięta bo jest innego typu niż {1}", gvDane.SelectedRows[i].Cells["waybill"].Value.ToString(),
                                            gvDane.SelectedRows[0].Cells["Typ"].Value.ToString()));
                    }
                }

                byte[] btEtykieta = DPD_InOut.PobierzEtykiety(_ident, lParcelsId, sTyp);

                if (btEtykieta == null)
                {
                    RadMessageBox.Show(this, "Nie udało się pobrać etykiet.", "Pokaz etykiet");
                }
                else
                {
                    // wyswietl etykiete
                    PomocnePDF.PDF.Wyswietl(btEtykieta, Properties.Settings.Default.DomyslnaDrukarkaEtykiet);
                }
            }
            else
                RadMessageBox.Show("Nie wybrano identyfikacji", "Błąd", MessageBoxButtons.OK, RadMessageIcon.Error);

        }

        /// <summary>
        /// Pokaz etykiete
        /// </summary>
        public void PokazEtykiety()
        {
            // nie ma zaznaczonych nic nie rob
            if (gvDane.SelectedRows.Count <= 0)
                return;

            // This method shows labels already stored in the database and never calls the service,
            // so it needs no identification.
            string sTyp = gvDane.SelectedRows[0].Cells["Typ"].Value.ToString();
            sTyp = sTyp.Length == 0 ? "K" : sTyp;

            List<long> lParcelsId = new List<long>();

            for (int i = 0; i < gvDane.SelectedRows.Count; i++ )
            {
                long iParcelId = -1;

                // Each selected parcel's stored label is opened separately. A null result means no
                // label has been saved yet; DrukujEtykiety is the method here that stores labels.
                if (long.TryParse(gvDane.SelectedRows[i].Cells["parcelId"].Value.ToString(), out iParcelId))
                {
                    // pobierz z bazy danych etykiete
                    byte[] btEtykieta = DB_DPD.PobierzEtykiete(sConStr, iParcelId);

                    if (btEtykieta == null)
                    {
                        RadMessageBox.Show(this, "Nie można pokazać etykiety - być może trezeba je pobrać i zapisać.", "Pokaż etykiety");
                    }
                    else
                    {
                        PomocnePDF.PDF.Wyswietl(btEtykieta, Properties.Settings.Default.DomyslnaDrukarkaEtykiet);
                    }
                }
            }
        }

        /// <summary>
        /// Pokaz potwierdzeni
        /// </summary>
        public void ZrobPotwierdzenie() {
            // nie ma zaznaczonych nic nie rob
            if (gvDane.SelectedRows.Count <= 0)
                return;

            // An exception from the service or the database calls is shown as a message, so the
            // calling menu handler still goes on to refresh the grid.
            try
            {
                    _ident = ctrIdentyfikacja.DajIdentyfikacje;

                    if (ctrIdentyfikacja.DajIdentyfikacje != null)
                    {
                        string sTyp = gvDane.SelectedRows[0].Cells["Typ"].Value.ToString();
                        sTyp = sTyp.Length == 0 ? "K" : sTyp;

                        List<long> lParcelsId = new List<long>();

                        for (int i = 0; i < gvDane.SelectedRows.Count; i++)
                        {
                            if (sTyp == gvDane.SelectedRows[i].Cells["Typ"].Value.ToString())
                            {
                                long iParcelId = -1;
                                if (long.TryParse(gvDane.SelectedRows[i].Cells["parcelId"].Value.ToString(), out iParcelId))
                                {
                                    // A parcel id that appears on several selected rows is sent
                                    // only once.
                                    if (!lParcelsId.Contains(iParcelId))
                                    {
                                        lParcelsId.Add(iParcelId);
                                    }
                                }
                            }
                            else
                            {
                                RadMessageBox.Show(this,
                                    string.Format("Przesyłka {0} zostanie pominięta bo jest innego typu niż {1}", gvDane.SelectedRows[i].Cells["waybill"].Value.ToString(),
                                                    gvDane.SelectedRows[0].Cells["Typ"].Value.ToString()));
                            }
                        }

                        // The service fills the session id through ref; that id then keys both the
                        // link from the parcels and the stored confirmation PDF.
                        long iIdSession = -1;
                        byte[] btPotwierdzenie = DPD_InOut.PobierzPotwierdzenie(_ident, lParcelsId, ref iIdSession, sTyp);

                        // On success, the parcels are linked to the session first, then the PDF is
                        // stored under it, then it is shown; DrukujPotwierdzenie later reads that
                        // link from id_potwierdzenia.
                        if (btPotwierdzenie == null)
                        {
                            RadMessageBox.Show(this, "Nie udało się pobrać potwierdzenia.", "Pokaz potwierdzenia");
                        }
                        else
                        {
                            // zapisz do przesyłki id potwierdzenia
                            DB_DPD.ZapiszPotwierdzenie(sConStr, lParcelsId, iIdSession, true);

                            // zapisz potwierdzenie
                            DB_DPD_Potwierdzenia.ZapiszPotwierdzenie(sConStr, btPotwierdzenie, iIdSession);

                            // wyswietl potwierdzenie
                            PomocnePDF.PDF.Wyswietl(btPotwierdzenie, Properties.Settings.Default.DomyslnaDrukarkaPotwierdzen);
                        }
                    }
                    else
                        RadMessageBox.Show("Nie wybrano identyfikacji", "Błąd", MessageBoxButtons.OK, Telerik.WinControls.RadMessageIcon.Error);
            }
            catch (Exception ex)
            {
                RadMessageBox.Show(this, ex.Message, "Pokaz potwierdzenia");
            }
            finally
            {
            }

        }

        /// <summary>
        /// Prints stored confirmations for the selected rows from the database only, without
        /// calling the service.
        /// </summary>
        public void DrukujPotwierdzenie()
        {
            // nie ma zaznaczonych nic nie rob
            if (gvDane.SelectedRows.Count <= 0)
                return;

            // Distinct ensures a confirmation shared by several selected parcels is printed only
            // once. Parcels without a confirmation are passed over.
            List<long> lIdSession = gvDane.SelectedRows.Where(z => !Convert.IsDBNull(z.Cells["id_potwierdzenia"].Value)).Select(z => Convert.ToInt64(z.Cells["id_potwierdzenia"].Value)).Distinct().ToList();
            
            lIdSession.ForEach(z =>
            {
                // One print job per distinct confirmation, sent to the confirmation printer set in
                // settings.
                PomocnePDF.PDF.Drukuj(DB_DPD_Potwierdzenia.DajPotwierdzenie(sConStr, z), Properties.Settings.Default.DomyslnaDrukarkaPotwierdzen);
            });
        }

        /// <summary>
        /// Sledz
        /// </summary>
        public void Sledz()
        {
            if (gvDane.SelectedRows.Count > 0)
            {
                // Only the first selected row is tracked, in a modal dialog that is disposed when
                // it closes.
                string sWaybill = gvDane.SelectedRows[0].Cells["waybill"].Value.ToString();

                 using (SledzenieDPD sledzenie = new SledzenieDPD(sWaybill))
                     sledzenie.ShowDialog();
            }
        }
        #region Akcje MenuItems
        /// <summary>
        /// This handler and the others below it refresh the grid after the action, so the grid
        /// shows what the action stored while the selection is kept.
        /// </summary>
        private void radMenuItemDrukujEtykiety_Click(object sender, EventArgs e)
        {
            DrukujEtykiety();
            radOdswiez_Click(sender, e);
        }

        private void radMenuItemPobierzPokazEtykiety_Click(object sender, EventArgs e)
        {
            PobiezEtykiety();
            radOdswiez_Click(sender, e);
        }

        private void radMenuItemPokazEtykiety_Click(object sender, EventArgs e)
        {
            PokazEtykiety();
            radOdswiez_Click(sender, e);
        }

        private void radMenuItemPokazPotwierdzenie_Click(object sender, EventArgs e)
        {
            ZrobPotwierdzenie();
            radOdswiez_Click(sender, e);
        }

        private void radMenuItemDrukujPotwierdzenie_Click(object sender, EventArgs e)
        {
            DrukujPotwierdzenie();
            radOdswiez_Click(sender, e);
        }

        private void radMenuItemSledz_Click(object sender, EventArgs e)
        {
            // Tracking stores nothing, so no refresh follows.
            Sledz();
        }

#endregion
        private void radDDBUstawienia_Click(object sender, EventArgs e)
        {

        }

        private void radMenuItemUstawieniaZapisz_Click(object sender, EventArgs e)
        {
            // Saves the current layout to user settings; FormatujGrida prefers this layout over
            // the default on the next load.
            Properties.Settings.Default.GV_Przesylki_Ustawienia = PomocneGridView.DajUstawieniaGrida(ref gvDane);
            Properties.Settings.Default.Save();
        }

        private void radMenuItemUstawieniaWczytaj_Click(object sender, EventArgs e)
        {
            PomocneGridView.WczytajUstawieniaGrida(ref gvDane, Properties.Settings.Default.GV_Przesylki_Ustawienia);
        }

        private void radMenuItemUstawieniaDomyslne_Click(object sender, EventArgs e)
        {
            // Applies the default layout without overwriting the saved one, so Wczytaj can still
            // bring the saved layout back.
            PomocneGridView.WczytajUstawieniaGrida(ref gvDane, Properties.Settings.Default.GV_Przesylki_Default);
        }

//---------------------------------------------------------

        private void radCBFiltr_ToggleStateChanged(object sender, Telerik.WinControls.UI.StateChangedEventArgs args)
        {
            // Turns the grid's filter row on or off to match the check box.
            gvDane.EnableFiltering = radCBFiltr.Checked;
        }

        private void radDT_ValueChanged(object sender, EventArgs e)
        {
            // Both pickers are saved whenever either one changes, and only while date memory is
            // enabled.
            if (Properties.Settings.Default.GV_Przesylki_PamietanieDaty)
            {
                Properties.Settings.Default.GV_Przesylki_DataOd = radDTOd.Value;
                Properties.Settings.Default.GV_Przesylki_DataDo = radDTDo.Value;
                Properties.Settings.Default.Save();
            }
        }

        private void radCBWyszukiwanie_ToggleStateChanged(object sender, Telerik.WinControls.UI.StateChangedEventArgs args)
        {
            // Shows or hides the grid's search row to match the check box.
            gvDane.AllowSearchRow = radCBWyszukiwanie.Checked;
        }
        
    }
}
