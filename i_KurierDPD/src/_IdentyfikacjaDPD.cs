/*
 * Holds one set of carrier credentials: empty from the parameterless constructor, or loaded from
 * the __DPD_Identyfikacja row with the given id by a single query.
 */
using System.Data.SqlClient;

namespace i_KurierDPD
{
    /// <summary>
    /// The carrier's credentials: one row of __DPD_Identyfikacja. ID 0 means none chosen yet.
    /// </summary>
    public class _IdentyfikacjaDPD
    {
        public int ID = 0;
        public string login = "";
        public string password = "";
        public int masterFID = 0;

        public _IdentyfikacjaDPD() { }

        public _IdentyfikacjaDPD(string sConStr, int id)
        {
            using (SqlConnection Conn = new SqlConnection(sConStr))
            {
                Conn.Open();
                using (SqlCommand cmd = new SqlCommand("SELECT [id_Identyfikacja], [login], [password], [masterFID] FROM [__DPD_Identyfikacja] WHERE id_Identyfikacja=@P1", Conn))
                {
                    cmd.Parameters.AddWithValue("@P1", id);
                    using (SqlDataReader dr = cmd.ExecuteReader())
                    {
                        // When no row has that id, the fields keep their defaults, so ID stays 0
                        // and login and password stay empty.
                        if (dr.Read())
                        {
                            ID = dr.GetInt32(0);
                            // ToString turns a NULL login or password into an empty string, while
                            // GetInt32 on columns 0 and 3 needs non-NULL integers.
                            login = dr[1].ToString();
                            password = dr[2].ToString();
                            masterFID = dr.GetInt32(3);
                        }
                    }
                }
            }
        }
    }
}
