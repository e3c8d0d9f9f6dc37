/*
 * Reads the 'Waluty' group of __DPD_Parametry. DajWaluty returns every row of the group, active or
 * not, with display aliases. ZwrocListeWalut opens and closes its own connection and returns only
 * the active rows as ListDef pairs.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace i_KurierDPD
{
    public class DB_DPD_Waluty
    {
        public DataTable DajWaluty(string sConStr)
        {
            return Pomocne.Pomocne.Result("SELECT id, [Value] AS [Wartość], [Description] AS [Nazwa], [Active] AS [Aktywny] FROM [dbo].[__DPD_Parametry] WHERE Grupa='Waluty'", null, sConStr);
        }

        public List<ListDef> ZwrocListeWalut(string sConStr)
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
                    // Unlike the Usługi list, the ListDef key here is the row id rather than
                    // Value, and ORDER BY 1 sorts by that id.
                    command.CommandText = "SELECT [id], [Description] AS Opis FROM [dbo].[__DPD_Parametry] WHERE Grupa='Waluty' AND [Active]=1 ORDER BY 1";
                    using (SqlDataReader dr = command.ExecuteReader())
                    {
                        while (dr.Read())
                        {
                            // A DBNull description becomes an empty string, and a group with no
                            // active rows yields an empty list, not null.
                            wynik.Add(new ListDef(dr[0].ToString(), dr[1].ToString()));
                        }
                    }
                }
            }
            return wynik;
        }
    }
}
