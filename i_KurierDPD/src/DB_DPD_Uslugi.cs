/*
 * Reads rows of the __DPD_Parametry table whose Grupa is 'Usługi'. DajUslugi returns all of them,
 * active or not, as a DataTable with renamed columns. ZwrocListeUslug returns the active rows of
 * one TypValue as ListDef pairs of Value and Description. PobierzTypUslugi returns the Value of a
 * single row found by id. Each method opens its own connection from the given connection string
 * and closes it before returning, so no call depends on another.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace i_KurierDPD
{
    public class DB_DPD_Uslugi
    {
        public DataTable DajUslugi(string sConStr)
        {
            return Pomocne.Pomocne.Result("SELECT id, [Value] AS [Wartość], [Description] AS [Nazwa], [Active] AS [Aktywny], [TypValue] AS [Typ] FROM [dbo].[__DPD_Parametry] WHERE Grupa='Usługi'", null, sConStr);
        }

        public List<ListDef> ZwrocListeUslug(string sConStr, string Typ)
        {
            List<ListDef> wynik = new List<ListDef>();
            using (SqlConnection sqlConn = new SqlConnection(sConStr))
            {
                if (sqlConn.State.ToString() == "Closed")
                {
                    sqlConn.Open();
                }

                using (var command = new SqlCommand())
                {
                    command.Connection = sqlConn;
                    // ORDER BY 1 sorts by the first selected column, Value.
                    command.CommandText = "SELECT [Value], [Description] AS Opis FROM [dbo].[__DPD_Parametry] WHERE Grupa='Usługi' AND TypValue=@Typ AND [Active]=1 ORDER BY 1";
                    // A null Typ is sent as an empty string, so it matches only rows whose
                    // TypValue is an empty string.
                    command.Parameters.AddWithValue("@Typ", Typ ?? "");
                    using (SqlDataReader dr = command.ExecuteReader())
                    {
                        while (dr.Read())
                        {
                            // Value becomes the first ListDef argument and Opis the second; a
                            // DBNull column turns into an empty string through ToString.
                            wynik.Add(new ListDef(dr[0].ToString(), dr[1].ToString()));
                        }
                    }
                }
            }
            return wynik;
        }

        public string PobierzTypUslugi(string sConStr, int indeks)
        {
            string wynik = "";
            using (SqlConnection sqlConn = new SqlConnection(sConStr))
            {
                if (sqlConn.State.ToString() == "Closed")
                {
                    sqlConn.Open();
                }

                using (var command = new SqlCommand())
                {
                    command.Connection = sqlConn;
                    // There is no Grupa filter here, so an id from any group of __DPD_Parametry is
                    // looked up, not only from the Usługi group.
                    command.CommandText = "SELECT [Value] FROM [__DPD_Parametry] WHERE id = @Indeks";
                    command.Parameters.Add("@Indeks", SqlDbType.Int).Value = indeks;
                    using (SqlDataReader dr = command.ExecuteReader())
                    {
                        // If several rows matched, the last one read would win. With no match the
                        // method returns the initial empty string.
                        while (dr.Read())
                        {
                            wynik = dr[0].ToString();
                        }
                    }
                }
            }
            return wynik;
        }
    }
}
