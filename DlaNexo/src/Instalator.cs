/*
 * Runs an encrypted SQL script against an SQL Server connection that the caller has already
 * opened. Each line of the file is decrypted with Pomocne.Deszyfruj, and the lines are joined back
 * together. The text is then split into batches at every "GO--" marker, and each batch runs as its
 * own command.
 */
using System;
using System.IO;
using System.Text;
using System.Data.SqlClient;

namespace DlaNexo
{
    public class Instalator
    {
        public bool InstallScript(String binData, SqlConnection myConn)
        {
            Boolean bResult = true;

            StringBuilder sbODane = new StringBuilder();
            String sODane;
            SqlCommand cmdODane;
            string[] delList = new string[] { "GO--" };

            using (StreamReader srODaneStream = new StreamReader(binData))
            {
                while ((sODane = srODaneStream.ReadLine()) != null)
                {
                    sbODane.AppendLine(Pomocne.Deszyfruj(sODane));
                }
            }
            // Text with no marker gives a single batch that holds the whole script. With
            // StringSplitOptions.None, every piece between markers is kept, even an empty one.
            string[] conList = sbODane.ToString().Split(delList, StringSplitOptions.None);
            foreach (string sPolecenie in conList)
            {
                sODane = sPolecenie;
                cmdODane = new SqlCommand(sODane, myConn);
                try
                {
                    cmdODane.ExecuteNonQuery();
                }
                catch
                {
                    // A failing batch only clears the result and does not stop the loop, so later
                    // batches still run. True therefore means that no batch threw.
                    bResult = false;
                }
                cmdODane.Dispose();
            }
            return bResult;
        }
    }
}
