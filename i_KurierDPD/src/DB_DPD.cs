/*
 * Stores the lifecycle of DPD shipments in SQL Server. It writes a shipment row to
 * __DPD_Przesylki, parcel rows to __DPD_Paczki and links to __DPD_Przesylki_Powiazania. Later
 * updates put label bytes, a printed flag or a confirmation id on parcel rows found by parcelId,
 * and two lookups read __DPD_Kraje. Every method is static, opens its own connection and shares no
 * state, but the UPDATE methods and PobierzEtykiete only see parcels that ZapiszPaczke has already
 * inserted. Most writers take bWyswietlKomunikat: true shows errors in a RadMessageBox, while
 * false either rethrows or stays silent, depending on the method.
 */
using PomocneRad;
using System;
using System.Data;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Windows.Forms;
using Telerik.WinControls;

namespace i_KurierDPD {
  public class DB_DPD {

    public static bool ZapiszPrzesylke(string sConStr, long sessionId, long packageId, int id_wysylajacego, int IlePaczek, string Request, string Response, string Status,
      string addressSender, string addressReceiver, string services, long PayerFid, Decimal WartoscDeklarowana, bool CUD, bool ROD, bool COD, decimal KwotaPobrania, bool inPers, bool selfCol,
      bool privPers, string ref1, string ref2, string ref3, string sTyp, bool bWyswietlKomunikat = true) {
      int liczba = 0;
      try {
        using (SqlConnection Conn = new SqlConnection(sConStr)) {
          // A freshly created SqlConnection starts Closed, so this test always passes and Open
          // runs once per call.
          if (Conn.State.ToString() == "Closed") {
            Conn.Open();
          }
          using (SqlCommand cmd = new SqlCommand()) {
            cmd.CommandType = CommandType.Text;
            cmd.Connection = Conn;
            cmd.CommandText = "INSERT INTO [dbo].[__DPD_Przesylki]([sessionId],[packageId],[DataWysylki],[id_wysylajacego],[IlePaczek],[Request],[Response],[Status],[addressSender],[addressReceiver],[services],[PayerFid],[WartoscDeklarowana],[CUD],[ROD],[COD],[KwotaPobrania],[inPers],[selfCol],[privPers],[ref1],[ref2],[ref3],[Typ]) " +
                                                    "VALUES(@P1,@P2,getdate(),@P3,@P4,@P5,@P6,@P7,@P8,@P9,@P10,@P11,@P12,@P13,@P14,@P15,@P16,@P17,@P18,@P19,@P20,@P21,@P22,@P23)";

            var p = new SqlParameter("@P1", SqlDbType.Int);
            p.Direction = ParameterDirection.Input;
            p.Value = sessionId;
            cmd.Parameters.Add(p);

            p = new SqlParameter("@P2", SqlDbType.Int);
            p.Direction = ParameterDirection.Input;
            p.Value = packageId;
            cmd.Parameters.Add(p);

            p = new SqlParameter("@P3", SqlDbType.Int);
            p.Direction = ParameterDirection.Input;
            p.Value = id_wysylajacego;
            cmd.Parameters.Add(p);

            p = new SqlParameter("@P4", SqlDbType.Int);
            p.Direction = ParameterDirection.Input;
            p.Value = IlePaczek;
            cmd.Parameters.Add(p);

            p = new SqlParameter("@P5", SqlDbType.Xml);
            p.Direction = ParameterDirection.Input;
            p.Value = Request;
            cmd.Parameters.Add(p);

            p = new SqlParameter("@P6", SqlDbType.Xml);
            p.Direction = ParameterDirection.Input;
            p.Value = Response;
            cmd.Parameters.Add(p);

            p = new SqlParameter("@P7", SqlDbType.NVarChar, 50);
            p.Direction = ParameterDirection.Input;
            p.Value = Status;
            cmd.Parameters.Add(p);

            p = new SqlParameter("@P8", SqlDbType.Xml);
            p.Direction = ParameterDirection.Input;
            p.Value = addressSender;
            cmd.Parameters.Add(p);

            p = new SqlParameter("@P9", SqlDbType.Xml);
            p.Direction = ParameterDirection.Input;
            p.Value = addressReceiver;
            cmd.Parameters.Add(p);

            p = new SqlParameter("@P10", SqlDbType.Xml);
            p.Direction = ParameterDirection.Input;
            p.Value = services;
            cmd.Parameters.Add(p);

            p = new SqlParameter("@P11", SqlDbType.Int);
            p.Direction = ParameterDirection.Input;
            p.Value = PayerFid;
            cmd.Parameters.Add(p);

            p = new SqlParameter("@P12", SqlDbType.Money);
            p.Direction = ParameterDirection.Input;
            p.Value = WartoscDeklarowana;
            cmd.Parameters.Add(p);

            p = new SqlParameter("@P13", SqlDbType.Bit);
            p.Direction = ParameterDirection.Input;
            p.Value = CUD;
            cmd.Parameters.Add(p);

            p = new SqlParameter("@P14", SqlDbType.Bit);
            p.Direction = ParameterDirection.Input;
            p.Value = ROD;
            cmd.Parameters.Add(p);

            p = new SqlParameter("@P15", SqlDbType.Bit);
            p.Direction = ParameterDirection.Input;
            p.Value = COD;
            cmd.Parameters.Add(p);

            p = new SqlParameter("@P16", SqlDbType.Money);
            p.Direction = ParameterDirection.Input;
            p.Value = KwotaPobrania;
            cmd.Parameters.Add(p);

            p = new SqlParameter("@P17", SqlDbType.Bit);
            p.Direction = ParameterDirection.Input;
            p.Value = inPers;
            cmd.Parameters.Add(p);

            p = new SqlParameter("@P18", SqlDbType.Bit);
            p.Direction = ParameterDirection.Input;
            p.Value = selfCol;
            cmd.Parameters.Add(p);

            p = new SqlParameter("@P19", SqlDbType.Bit);
            p.Direction = ParameterDirection.Input;
            p.Value = privPers;
            cmd.Parameters.Add(p);

            p = new SqlParameter("@P20", SqlDbType.VarChar, 50);
            p.Direction = ParameterDirection.Input;
            p.Value = ref1;
            cmd.Parameters.Add(p);

            p = new SqlParameter("@P21", SqlDbType.VarChar, 50);
            p.Direction = ParameterDirection.Input;
            p.Value = ref2;
            cmd.Parameters.Add(p);

            p = new SqlParameter("@P22", SqlDbType.VarChar, 50);
            p.Direction = ParameterDirection.Input;
            p.Value = ref3;
            cmd.Parameters.Add(p);

            p = new SqlParameter("@P23", SqlDbType.VarChar, 1);
            p.Direction = ParameterDirection.Input;
            p.Value = sTyp;
            cmd.Parameters.Add(p);

            // liczba stays 0 if anything before this line throws, which makes the method return
            // false.
            liczba = cmd.ExecuteNonQuery();
          }
        }
      } catch (Exception ex) {
        // With bWyswietlKomunikat false the error is rethrown as a plain Exception whose text
        // carries the original message and stack trace, so callers see neither the original
        // exception type nor an inner exception.
        if (bWyswietlKomunikat) {
          RadMessageBox.Show(String.Format("{0}:{1}", "ZapiszPrzesylke", ex.Message));
        } else {
          throw new Exception(String.Format("Błąd:{0}\nŚlad:{1}", ex.Message, ex.StackTrace));
        }
      } finally {
      }
      return (liczba > 0);
    }

    /// <summary>
    /// Inserts one parcel row tying parcelId to its packageId and waybill. This is the row that
    /// ZapiszEtykiete, ZapiszWydruk, ZapiszPotwierdzenie and PobierzEtykiete later find by
    /// parcelId.
    /// </summary>
    public static bool ZapiszPaczke(string sConStr, long parcelId, long packageId, string waybill, bool bWyswietlKomunikat=true) {
      int liczba = 0;
      try {
        using (SqlConnection Conn = new SqlConnection(sConStr)) {
          if (Conn.State.ToString() == "Closed") {
            Conn.Open();
          }
          using (SqlCommand cmd = new SqlCommand()) {
            cmd.CommandType = CommandType.Text;
            cmd.Connection = Conn;
            cmd.CommandText = "INSERT INTO [__DPD_Paczki]([parcelId], [packageId], [waybill] ) VALUES(@P1,@P2,@P3)";

            SqlParameter p = new SqlParameter("@P1", SqlDbType.Int);
            p.Direction = ParameterDirection.Input;
            p.Value = parcelId;
            cmd.Parameters.Add(p);

            p = new SqlParameter("@P2", SqlDbType.Int);
            p.Direction = ParameterDirection.Input;
            p.Value = packageId;
            cmd.Parameters.Add(p);

            p = new SqlParameter("@P3", SqlDbType.NVarChar, 50);
            p.Direction = ParameterDirection.Input;
            p.Value = waybill;
            cmd.Parameters.Add(p);

            liczba = cmd.ExecuteNonQuery();
          }
        }
      } catch (Exception ex) {
        // Same handling as ZapiszPrzesylke: a message box when asked, otherwise a rethrow carrying
        // the message and stack trace.
        if (bWyswietlKomunikat) {
          RadMessageBox.Show(String.Format("{0}:{1}", "ZapiszPaczke", ex.Message));
        }
        else
          throw new Exception(String.Format("Błąd:{0}\nŚlad:{1}", ex.Message, ex.StackTrace));
      } finally {
      }
      return (liczba > 0);
    }

    /// <summary>
    /// Marks every listed parcel as printed, with the server time, in one UPDATE and returns true
    /// if at least one row changed. Parcels already printed get a fresh DataWydruku.
    /// </summary>
    public static bool ZapiszWydruk(string sConStr, List<long> ListaParcels, bool bWyswietlKomunikat=true) {
      int liczba = 0;
      try {
        using (SqlConnection Conn = new SqlConnection(sConStr)) {
          if (Conn.State.ToString() == "Closed") {
            Conn.Open();
          }
          // Builds a comma list with no trailing comma: for parcels 101, 102, 103 the loop gives
          // "101,102,103". An empty list leaves an empty string, the UPDATE text ends in IN (),
          // SQL Server rejects it, and the call lands in the catch.
          string lista = "";
          for (int i = 0; i < ListaParcels.Count; i++) {
            lista = string.Format("{0}{1}{2}", lista, ListaParcels[i].ToString(), (ListaParcels.Count - 1 != i) ? "," : "");
          }
          using (SqlCommand cmd = new SqlCommand()) {
            cmd.CommandType = CommandType.Text;
            cmd.Connection = Conn;
            cmd.CommandText = string.Format("UPDATE [__DPD_Paczki] SET Wydrukowano=1, DataWydruku=getdate() WHERE ([parcelId] IN ({0}))", lista);

            liczba = cmd.ExecuteNonQuery();
          }
        }
      } catch (Exception ex) {
        if (bWyswietlKomunikat) {
          RadMessageBox.Show(String.Format("{0}:{1}", "ZapiszWydruk", ex.Message));
        }
        else
          throw new Exception(String.Format("Błąd:{0}\nŚlad:{1}", ex.Message, ex.StackTrace));
      } finally {
      }
      return (liczba > 0);
    }

    /// <summary>
    /// Sets Potwierdzono, DataPotwierdzenia and id_potwierdzenia on every listed parcel, building
    /// the IN list the same way as ZapiszWydruk. Unlike ZapiszWydruk, with bWyswietlKomunikat false
    /// an error is not rethrown; the method just returns false.
    /// </summary>
    public static bool ZapiszPotwierdzenie(string sConStr, List<long> ListaPaczek, long id_potwierdzenia, bool bWyswietlKomunikat= true) {
      int liczba = 0;
      try {
        using (SqlConnection Conn = new SqlConnection(sConStr)) {
          if (Conn.State.ToString() == "Closed") {
            Conn.Open();
          }
          string lista = "";
          for (int i = 0; i < ListaPaczek.Count; i++) {
            lista = string.Format("{0}{1}{2}", lista, ListaPaczek[i].ToString(), (ListaPaczek.Count - 1 != i) ? "," : "");
          }
          using (SqlCommand cmd = new SqlCommand()) {
            cmd.CommandType = CommandType.Text;
            cmd.Connection = Conn;
            cmd.CommandText = string.Format("UPDATE [__DPD_Paczki] SET Potwierdzono=1, DataPotwierdzenia=getdate(), id_potwierdzenia={0} WHERE ([parcelId] IN ({1}))", id_potwierdzenia, lista);

            liczba = cmd.ExecuteNonQuery();
          }
        }
      } catch (Exception ex) {
        if (bWyswietlKomunikat)
          RadMessageBox.Show(String.Format("{0}:{1}", "ZapiszPotwierdzenie", ex.Message));
      } finally {
      }
      return (liczba > 0);
    }

    /// <summary>
    /// Inserts one link between packageId, kh_id and an optional document id, and returns true when
    /// the row went in. Errors are shown, or with bWyswietlKomunikat false they are dropped and the
    /// method returns false.
    /// </summary>
    public static bool ZapiszPowiazanie(string sConStr, long packageId, int kh_id, int dok_id = -1, bool bWyswietlKomunikat=true) {
      int liczba = 0;
      try {
        using (SqlConnection Conn = new SqlConnection(sConStr)) {
          if (Conn.State.ToString() == "Closed") {
            Conn.Open();
          }
          using (SqlCommand cmd = new SqlCommand()) {
            cmd.CommandType = CommandType.Text;
            cmd.Connection = Conn;
            cmd.CommandText = "INSERT INTO [__DPD_Przesylki_Powiazania]([packageId], [id_kh], [id_dokumentu]) VALUES(@P1,@P2,@P3)";

            SqlParameter p = new SqlParameter("@P1", SqlDbType.Int);
            p.Direction = ParameterDirection.Input;
            p.Value = packageId;
            cmd.Parameters.Add(p);

            p = new SqlParameter("@P2", SqlDbType.Int);
            p.Direction = ParameterDirection.Input;
            p.Value = kh_id;
            cmd.Parameters.Add(p);

            p = new SqlParameter("@P3", SqlDbType.Int);
            p.Direction = ParameterDirection.Input;
            // A dok_id of zero or below, including the default -1, is stored as NULL, so a link
            // without a document gets id_dokumentu NULL rather than -1.
            if (dok_id > 0) {
              p.Value = dok_id;
            } else {
              p.Value = DBNull.Value;
            }
            cmd.Parameters.Add(p);

            liczba = cmd.ExecuteNonQuery();
          }
        }
      } catch (Exception ex) {
        if (bWyswietlKomunikat)
          RadMessageBox.Show(String.Format("{0}:{1}", "ZapiszPowiazanie", ex.Message));
      } finally {
      }
      return (liczba > 0);
    }

    /// <summary>
    /// Puts the label bytes on the parcel row with this parcelId. It returns false when no such row
    /// exists yet, or when an error was caught.
    /// </summary>
    public static bool ZapiszEtykiete(string sConStr, long parcelId, byte[] etykieta, bool bWyswietlKomunikat=true) {
      int liczba = 0;
      try {
        using (SqlConnection Conn = new SqlConnection(sConStr)) {
          if (Conn.State.ToString() == "Closed") {
            Conn.Open();
          }
          using (SqlCommand cmd = new SqlCommand()) {
            cmd.CommandType = CommandType.Text;
            cmd.Connection = Conn;
            cmd.CommandText = "UPDATE [__DPD_Paczki] SET Etykieta=@P1 WHERE ([parcelId]=@P2)";

            SqlParameter p = new SqlParameter("@P1", SqlDbType.Image);
            p.Direction = ParameterDirection.Input;
            p.Value = etykieta;
            cmd.Parameters.Add(p);

            p = new SqlParameter("@P2", SqlDbType.Int);
            p.Direction = ParameterDirection.Input;
            p.Value = parcelId;
            cmd.Parameters.Add(p);

            liczba = cmd.ExecuteNonQuery();
          }
        }
      } catch (Exception ex) {
        if (bWyswietlKomunikat)
          RadMessageBox.Show(String.Format("{0}:{1}", "ZapiszEtykiete", ex.Message));
      } finally {
      }
      return (liczba > 0);
    }

    /// <summary>
    /// Reads the stored label for one parcel, or returns null. DATALENGTH&gt;0 filters out rows
    /// whose Etykieta is NULL or empty, so the byte[] cast below never meets DBNull. Errors are
    /// always shown in a message box and also give null; there is no flag to suppress them.
    /// </summary>
    public static byte[] PobierzEtykiete(string sConStr, long parcelId) {
      byte[] ret = null;
      try {
        using (SqlConnection Conn = new SqlConnection(sConStr)) {
          if (Conn.State.ToString() == "Closed") {
            Conn.Open();
          }
          string strSQL = string.Format("SELECT DATALENGTH(Etykieta) AS IleBytow, Etykieta FROM [__DPD_Paczki] WHERE  DATALENGTH(Etykieta)>0 AND parcelId={0}", parcelId);

          using (SqlCommand cmd = new SqlCommand(strSQL, Conn)) {
            using (SqlDataReader reader = cmd.ExecuteReader()) {
              // Only the first matching row is read.
              if (reader.HasRows && reader.Read()) {
                int ileBytow = int.Parse(reader["IleBytow"].ToString());
                ret = (byte[])reader["Etykieta"];
              }
            }
          }
        }
      } catch (Exception ex) {
        RadMessageBox.Show(String.Format("{0}:{1}", "PobierzEtykiete", ex.Message));
      } finally {
      }
      return ret;
    }
    /// <summary>
    /// Returns the Kod of a country from __DPD_Kraje, or an empty string when nothing matches or
    /// the query fails. With bKrajISO true, sNazwa is compared with Opis. With it false, sNazwa is
    /// matched against sl_Panstwo.pa_Nazwa and the code is reached through pa_KodPanstwaUE = Kod. A
    /// null sNazwa is sent as an empty string.
    /// </summary>
    public static string DajKodKrajuDla(string sConStr, string sNazwa, bool bKrajISO) {
      string ret = "";
      try {
        using (SqlConnection cs = new SqlConnection(sConStr)) {
          if (cs.State.ToString() == "Closed") {
            cs.Open();
          }
          string sql = bKrajISO ?
            "SELECT Kod FROM [__DPD_Kraje] WHERE Opis = @P1"
            :
            "SELECT Kod FROM [__DPD_Kraje] LEFT JOIN sl_Panstwo ON (sl_Panstwo.pa_KodPanstwaUE = [__DPD_Kraje].Kod) WHERE pa_Nazwa = @P1";

          using (SqlCommand cmd = new SqlCommand(sql, cs)) {
            cmd.Parameters.AddWithValue("@P1", sNazwa ?? "");
            object wynik = cmd.ExecuteScalar();
            // ExecuteScalar gives null for no row and DBNull for a NULL Kod, and both become "".
            // When several rows match, only the first one's Kod is returned.
            ret = (wynik == null || wynik == DBNull.Value) ? "" : wynik.ToString();
          }
        }
      } catch (Exception ex) {
      } finally {
      }
      return ret;
    }
    /// <summary>
    /// Overload that maps a Kod to its id_kraju. Although ret starts at -1, int.TryParse always
    /// writes its out value, so a missing or non-numeric result gives 0. The method returns -1 only
    /// when opening or running the query throws, and such errors are swallowed.
    /// </summary>
    public static int DajKodKrajuDla(string sConStr, string sKod) {
      int ret = -1;
      try {
        using (SqlConnection cs = new SqlConnection(sConStr)) {
          if (cs.State.ToString() == "Closed") {
            cs.Open();
          }
          string sql = "SELECT id_kraju FROM [__DPD_Kraje] WHERE Kod = @P1";
          using (SqlCommand cmd = new SqlCommand(sql, cs)) {
            cmd.Parameters.AddWithValue("@P1", sKod ?? "");
            object wynik = cmd.ExecuteScalar();
            var res = (wynik == null || wynik == DBNull.Value) ? "" : wynik.ToString();
            int.TryParse(res, out ret);
          }
        }
      } catch (Exception ex) {
      } finally {
      }
      return ret;
    }

  }
}
