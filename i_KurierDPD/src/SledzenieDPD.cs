/*
 * Opens a small form with a read-only text box holding the configured tracking address prefix
 * followed by one waybill number.
 */
using System.Drawing;
using System.Windows.Forms;

namespace i_KurierDPD
{
    /// <summary>
    /// Shows the carrier's tracking address of one waybill.
    /// </summary>
    public class SledzenieDPD : Form
    {
        private TextBox txtAdres;

        public SledzenieDPD(string sWaybill)
        {
            txtAdres = new TextBox();
            txtAdres.Dock = DockStyle.Top;
            txtAdres.ReadOnly = true;
            // The waybill is appended as given, with no encoding or separator added.
            txtAdres.Text = Properties.Settings.Default.URL_DPD_Sledzenia + sWaybill;
            this.Controls.Add(txtAdres);
            this.ClientSize = new Size(600, 30);
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Śledzenie przesyłki " + sWaybill;
        }
    }
}
