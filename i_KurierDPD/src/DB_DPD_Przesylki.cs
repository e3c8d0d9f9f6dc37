/*
 * Runs the stored procedure __DPD_DajPrzesylki for a date range and wraps what
 * Pomocne.Pomocne.GetData returns in a BindingSource. The caller can then bind the result without
 * ever holding the connection.
 */
using System;
using System.Data;
using System.Windows.Forms;

using System.Data.SqlClient;

namespace i_KurierDPD
{
    class DB_DPD_Przesylki
    {
        public BindingSource DajPrzesylki(DateTime dataOd, DateTime dataDo, string sConStr)
        {

            BindingSource bindingSource = new BindingSource();

            using (SqlConnection sqlConn = new SqlConnection(sConStr))
            {
                if (sqlConn.State.ToString() == "Closed")
                {
                    sqlConn.Open();
                }

                using (SqlCommand command = new SqlCommand("__DPD_DajPrzesylki", sqlConn))
                {
                    command.Connection = sqlConn;
                    command.CommandType = CommandType.StoredProcedure;
                    // Both bounds go to the procedure as SqlDbType.DateTime parameters named
                    // DataOd and DataDo; how the range is applied is left to the procedure.
                    command.Parameters.Add("DataOd", SqlDbType.DateTime);
                    command.Parameters["DataOd"].Value = dataOd;
                    command.Parameters.Add("DataDo", SqlDbType.DateTime);
                    command.Parameters["DataDo"].Value = dataDo;
                    // The data is fetched here, before the using blocks dispose the command and
                    // close the connection; only the BindingSource leaves the method.
                    bindingSource.DataSource = Pomocne.Pomocne.GetData(command);
                }
            }
            return bindingSource;
        }

    }
}
