/*
 * A user control that lists the DPD login entries of one user in a drop-down and turns the
 * selected one into an _IdentyfikacjaDPD. The caller sets UstawConnectionString and the user id,
 * then calls ZasilListe; without a connection string, both filling and selection do nothing. Any
 * selection change, whether by the user, by UstawWybrany or by ZasilListe itself, runs
 * radUzytkownicy_SelectedIndexChanged. That handler rebuilds the login that DajIdentyfikacje
 * returns.
 */
using System;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace i_KurierDPD {
  public partial class ctrIdentyfikacjaDPD : UserControl {

    /// <summary>
    /// Holds the login built from the last selected list entry; stays null until a selection change
    /// succeeds, and is null again if building a new one throws.
    /// </summary>
    private _IdentyfikacjaDPD Ident;
    public string UstawConnectionString {
      set {
        sConStr = value;
      }
    }
    private int id_usera = -1;
    private string sConStr = "";

    public ctrIdentyfikacjaDPD() {
      InitializeComponent();
    }

    public ctrIdentyfikacjaDPD(int id_usera) {
      InitializeComponent();
      this.id_usera = id_usera;
    }

    /// <summary>
    /// Values of zero or below are ignored. Otherwise the entry whose id column equals the value is
    /// selected.
    /// </summary>
    public int UstawWybrany {
      set {
        if (value > 0) {
          this.radUzytkownicy.SelectedValue = value.ToString();
        }
      }
    }

    public int IdUsera {
      get {
        return this.id_usera;
      }
      set {
        id_usera = value;
      }
    }

    public _IdentyfikacjaDPD DajIdentyfikacje {
      get {
        return this.Ident;
      }
    }

    /// <summary>
    /// Lists only entries whose id_user equals id_usera, each labelled as the user name followed by
    /// the login in brackets. Selecting index 0 afterwards builds the login for the first entry
    /// without user action. Any error is swallowed without a message.
    /// </summary>
    public void ZasilListe() {
      if (sConStr.Length > 0) {
        try {
          using (SqlConnection Conn = new SqlConnection(sConStr)) {
            Conn.Open();
            string sql = string.Format("SELECT I.id_Identyfikacja AS id, U.Nazwa+' ('+I.[login]+')' AS [Nazwa] " +
              "FROM [dbo].[__DPD_Identyfikacja] AS I " +
              "JOIN [dbo].[vUzytkownik] AS U ON  (I.id_user=U.id_usera) " +
              "WHERE I.id_user={0}", id_usera);
            PomocneRad.PomocneDropDownList.ZasilKontrolke(ref this.radUzytkownicy, Conn, sql, "id", "Nazwa");
            radUzytkownicy.SelectedIndex = 0;
          }
        } catch (Exception) {
        } finally {
        }
      }
    }

    private void radUzytkownicy_SelectedIndexChanged(object sender, Telerik.WinControls.UI.Data.PositionChangedEventArgs e) {

      if (sConStr.Length > 0) {
        try {
          int id_ident = Convert.ToInt32(radUzytkownicy.SelectedValue);
          this.Ident = new _IdentyfikacjaDPD(sConStr, id_ident);
        } catch (Exception) {
          this.Ident = null;
        } finally {
        }
      }

    }

  }
}
