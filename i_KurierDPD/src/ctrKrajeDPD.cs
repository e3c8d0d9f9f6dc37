/*
 * Shows the DPD countries returned by DB_DPD_Kraje in a grid and writes user changes back through
 * the same class. ZasilGrida binds the data and stores the connection string; the grid's edit and
 * add-row handlers then build a Kraj from the row's cells and use that stored string. So
 * ZasilGrida, or the setter, must run before any edit, or the saves get an empty connection
 * string.
 */
using System;
using System.Windows.Forms;
using Telerik.WinControls.UI.Export;
using Telerik.WinControls.UI;
using Telerik.WinControls.Data;
using PomocnePDF;
using Pomocne;
using PomocneRad;

namespace i_KurierDPD
{
    public partial class ctrKrajeDPD : UserControl
    {


        public ctrKrajeDPD()
        {
            InitializeComponent();
            // CurrentProvider is a static property, so this Polish localization applies to every
            // RadGridView in the process, not only this grid.
            Telerik.WinControls.Localization.LocalizationProvider<Telerik.WinControls.UI.Localization.RadGridLocalizationProvider>.CurrentProvider = new PomocneRad.PL_RadGridViewProvider();
        }

        public string UstawConnectionString
        {
            set { sConStr = value; }
        }

        private string sConStr = "";
        public void ZasilGrida(string sConStr)
        {
            this.sConStr = sConStr;

            DB_DPD_Kraje db = new DB_DPD_Kraje();
            radGridKraje.DataSource = db.DajKraje(sConStr);
            // The key column stays bound but hidden, because both handlers read or write it.
            radGridKraje.Columns["id_kraju"].IsVisible = false;
        }



        private void radGridKraje_CellEndEdit(object sender, GridViewCellEventArgs e)
        {
            // Each save sends the whole row, not just the edited cell.
            if (e.RowIndex != -1)
            {
                DB_DPD_Kraje.Kraj o = new DB_DPD_Kraje.Kraj();
                DB_DPD_Kraje dB = new DB_DPD_Kraje();

                // This relies on id_kraju having a value, loaded by DajKraje or written back after
                // DodajKraj.
                o.id = int.Parse(e.Row.Cells["id_kraju"].Value.ToString());
                o.sKod = Convert.ToString(e.Row.Cells["Kod"].Value);
                o.sOpis = Convert.ToString(e.Row.Cells["Opis"].Value);
                o.sNazwa = Convert.ToString(e.Row.Cells["Nazwa"].Value);
                // A null, false or non-boolean value gives false, so an empty checkbox is saved as
                // inactive.
                o.bAkt = Equals(e.Row.Cells["Aktywny"].Value, true);
                dB.AktualizujKraj(sConStr, o);
            }
        }

        /// <summary>
        /// The new row's key comes from DodajKraj and is written back to the grid's id_kraju.
        /// </summary>
        private void radGridKraje_UserAddedRow(object sender, GridViewRowEventArgs e)
        {
            DB_DPD_Kraje.Kraj o = new DB_DPD_Kraje.Kraj();
            DB_DPD_Kraje dB = new DB_DPD_Kraje();


            // The id is left at its default, since the key is not known until DodajKraj returns
            // it.
            o.sKod = Convert.ToString(e.Row.Cells["Kod"].Value);
            o.sOpis = Convert.ToString(e.Row.Cells["Opis"].Value);
            o.sNazwa = Convert.ToString(e.Row.Cells["Nazwa"].Value);
            o.bAkt = Equals(e.Row.Cells["Aktywny"].Value, true);
            e.Row.Cells["id_kraju"].Value = dB.DodajKraj(sConStr, o);
        }
    }
}
