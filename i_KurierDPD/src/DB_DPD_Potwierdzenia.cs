/*
 * Loads and saves the confirmation bytes kept in __DPD_Potwierdzenia under id_potwierdzenia, the
 * same id that DB_DPD.ZapiszPotwierdzenie puts on parcel rows. Neither method catches exceptions.
 */
using Pomocne;
using System.Data.SqlClient;
using System.Linq;

namespace i_KurierDPD {
  class DB_DPD_Potwierdzenia {
    /// <summary>
    /// Returns null when no row has this id. A found row with a NULL Potwierdzenie makes the byte[]
    /// cast throw.
    /// </summary>
    public static byte[] DajPotwierdzenie(string sCS, long id_potwierdzenia) {
      byte[] plikWe = null;
      string sql = string.Format("select [Potwierdzenie] from [__DPD_Potwierdzenia] where [id_potwierdzenia] ={0}", id_potwierdzenia);
      using (SqlConnection conn = new SqlConnection(sCS)) {
        conn.Open();
        using (SqlCommand cmd = new SqlCommand(sql, conn)) {
          using (SqlDataReader reader = cmd.ExecuteReader()) {
            if (reader.Read()) {
              plikWe = (byte[])reader["Potwierdzenie"];
            }
          }
        }
      }
      return plikWe;
    }

    /// <summary>
    /// Saving goes through the stored procedure __DPD_ZapiszPotwierdzenie, so whether it inserts or
    /// updates is decided there. The parameters are added by name without an @ prefix.
    /// </summary>
    public static void ZapiszPotwierdzenie(string sCS, byte[] img, long id_potwierdzenia) {
      using (SqlConnection cs = new SqlConnection(sCS)) {
        if (cs.State.ToString() == "Closed") {
          cs.Open();
        }
        using (SqlCommand cmd = new SqlCommand()) {
          cmd.Connection = cs;
          cmd.CommandType = System.Data.CommandType.StoredProcedure;
          cmd.CommandText="__DPD_ZapiszPotwierdzenie";
          
          cmd.Parameters.Add("id_potwierdzenia", System.Data.SqlDbType.BigInt);
          cmd.Parameters["id_potwierdzenia"].Value=id_potwierdzenia; 
          cmd.Parameters.Add("img",System.Data.SqlDbType.Image);
          cmd.Parameters["img"].Value=img; 

          cmd.ExecuteNonQuery();
        }
      }
    }
  }
}
