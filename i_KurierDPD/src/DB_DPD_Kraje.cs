/*
 * Reads and edits the __DPD_Kraje country table. It returns the whole table as a DataTable through
 * Pomocne.Result and the active rows as ListDef pairs for pick lists, and it inserts or updates
 * one row described by a Kraj. Every method opens its own connection and none catches exceptions,
 * so database errors reach the caller.
 */
using Pomocne;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace i_KurierDPD {
  public class DB_DPD_Kraje {
    public System.Data.DataTable DajKraje(string sConStr) {
      return Pomocne.Pomocne.Result(@"SELECT id_kraju, [Kod], [Opis], [Nazwa], [Aktywny] FROM [dbo].[__DPD_Kraje]", null, sConStr);
    }

    /// <summary>
    /// Returns only rows with Aktywny=1, ordered by id_kraju through ORDER BY 1. Each becomes a
    /// ListDef of the id text and a label "Kod - Nazwa", which falls back to Opis when Nazwa is
    /// NULL: for Kod "PL", Nazwa NULL and Opis "Polska" the label is "PL - Polska". A NULL Kod
    /// makes the whole label NULL, which ToString turns into "".
    /// </summary>
    public List<ListDef> ZwrocListeKrajow(string sConStr) {
      List<ListDef> wynik = new List<ListDef>();

      using (SqlConnection cs = new SqlConnection(sConStr)) {
        if (cs.State.ToString() == "Closed") {
          cs.Open();
        }

        string strSQl = @"SELECT [id_kraju], [Kod]+' - '+IsNull([Nazwa],[Opis]) AS Opis FROM [dbo].[__DPD_Kraje]  AS K WHERE Aktywny=1 ORDER BY 1";
        using (SqlCommand cmd = new SqlCommand()) {
          cmd.Connection = cs;
          cmd.CommandText = strSQl;
          using (SqlDataReader reader = cmd.ExecuteReader()) {
            while (reader.Read()) {
              wynik.Add(new ListDef(reader[0].ToString(), reader[1].ToString()));
            }
          }
        }
      }

      return wynik;
    }

    /// <summary>
    /// Adds one country and gives its new id_kraju. Kod is sent as Char with no size, so the
    /// length comes from the value. Exceptions go to the caller.
    /// </summary>
    public int DodajKraj(string sConStr, Kraj kraj) {
      using (SqlConnection Conn = new SqlConnection(sConStr)) {
        if (Conn.State.ToString() == "Closed") {
          Conn.Open();
        }
        using (SqlCommand cmd = Conn.CreateCommand()) {
          cmd.Connection = Conn;
          cmd.CommandType = CommandType.Text;
          // SCOPE_IDENTITY gives the identity created by this INSERT in the same batch. It comes
          // back as numeric, so the CAST to int is what lets the (int) unboxing of ExecuteScalar's
          // result succeed.
          cmd.CommandText = string.Format("INSERT INTO [__DPD_Kraje]([Kod], [Opis], [Nazwa], [Aktywny]) VALUES(@P1,@P2,@P3,@P4); SELECT CAST(SCOPE_IDENTITY() AS int)");

          var p = new SqlParameter("@P1", SqlDbType.Char);
          p.Direction = ParameterDirection.Input;
          p.Value = kraj.sKod;
          cmd.Parameters.Add(p);

          p = new SqlParameter("@P2", SqlDbType.NVarChar, 50);
          p.Direction = ParameterDirection.Input;
          p.Value = kraj.sOpis;
          cmd.Parameters.Add(p);

          p = new SqlParameter("@P3", SqlDbType.NVarChar, 50);
          p.Direction = ParameterDirection.Input;
          p.Value = kraj.sNazwa;
          cmd.Parameters.Add(p);

          p = new SqlParameter("@P4", SqlDbType.Bit);
          p.Direction = ParameterDirection.Input;
          p.Value = kraj.bAkt;
          cmd.Parameters.Add(p);

          return (int)cmd.ExecuteScalar();
        }
      }
    }

    public void AktualizujKraj(string sConStr, Kraj kraj) {
      using (SqlConnection Conn = new SqlConnection(sConStr)) {
        if (Conn.State.ToString() == "Closed") {
          Conn.Open();
        }
        using (SqlCommand cmd = Conn.CreateCommand()) {
          cmd.Connection = Conn;
          cmd.CommandType = CommandType.Text;
          cmd.CommandText = string.Format("UPDATE [__DPD_Kraje] SET [Kod]=@P1, [Opis]=@P2, [Nazwa]=@P5, [Aktywny]=@P3 WHERE id_kraju=@P4");

          var p = new SqlParameter("@P1", SqlDbType.Char);
          p.Direction = ParameterDirection.Input;
          p.Value = kraj.sKod;
          cmd.Parameters.Add(p);

          p = new SqlParameter("@P2", SqlDbType.NVarChar, 50);
          p.Direction = ParameterDirection.Input;
          p.Value = kraj.sOpis;
          cmd.Parameters.Add(p);

          p = new SqlParameter("@P5", SqlDbType.NVarChar, 50);
          p.Direction = ParameterDirection.Input;
          p.Value = kraj.sNazwa;
          cmd.Parameters.Add(p);

          p = new SqlParameter("@P3", SqlDbType.Bit);
          p.Direction = ParameterDirection.Input;
          p.Value = kraj.bAkt;
          cmd.Parameters.Add(p);

          p = new SqlParameter("@P4", SqlDbType.Int);
          p.Direction = ParameterDirection.Input;
          p.Value = kraj.id;
          cmd.Parameters.Add(p);

          cmd.ExecuteNonQuery();
        }
      }

    }

    /// <summary>
    /// Plain holder for one country row. id is read only by AktualizujKraj, because DodajKraj gets
    /// the new id from the database.
    /// </summary>
    public class Kraj {
      public int id;
      public string sKod, sOpis, sNazwa;
      public bool bAkt;
    }

  }
}
