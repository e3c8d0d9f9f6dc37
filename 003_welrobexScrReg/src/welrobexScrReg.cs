using DlaNexo;
using Pomocne;
using System;
using System.Data.SqlClient;
using System.IO;

namespace welrobexScrReg
{
    public enum ScrRegResult
    {
        Ok = 1,
        Istnieje = 1 << 1,
        Blad = 1 << 2
    }
    public class ScrReg : IDisposable
    {
        private Exception last_error = null;
        private string conStr = null;
        public ScrReg(string sConStr)
        {
            conStr = sConStr;
        }
        public Exception LastError
        {
            get { return last_error; }
            set { last_error = value; }
        }
        /// <summary>
        /// Opens its own connection per call, so calls do not share any connection state; the
        /// result is a single flag, never a combination.
        /// </summary>
        public ScrRegResult RegisterScript(string path)
        {
            ScrRegResult res;
            try
            {
                using(SqlConnection con = new SqlConnection(conStr))
                {
                    con.Open();
                    using(SqlCommand cmd = con.CreateCommand())
                    { 
                        // Returns 'NIE' only when the register table is missing, and an empty
                        // string otherwise, so a non-empty result means it must be created.
                        string str_null = @"IF  NOT EXISTS (SELECT * FROM sys.objects WHERE object_id = OBJECT_ID(N'[dbo].[__welrobexScrReg]') AND type in (N'U')) SELECT 'NIE' AS [Wynik] " +
                            " ELSE SELECT '' AS [Wynik]";
                        if (Pomocne.Pomocne.RunSQLRetString(con, str_null, "Wynik").Length > 0)
                        {
                            cmd.CommandType = System.Data.CommandType.Text;
                            cmd.CommandText = "create table __welrobexScrReg(HashId int primary key)";
                            cmd.ExecuteNonQuery();
                        }
                    }
                    using(SqlCommand cmd = con.CreateCommand())
                    {
                        StreamReader sr = new StreamReader(path);
                        string script = sr.ReadToEnd();
                        // The fingerprint is the string hash of the whole file text, so any change
                        // to the content, even whitespace, counts as a new script.
                        int hash = script.GetHashCode();
                        sr.Close();


                        cmd.CommandType = System.Data.CommandType.Text;
                        cmd.CommandText = "select count(1) from __welrobexScrReg where HashId = @HashId";
                        cmd.Parameters.AddWithValue("@HashId", hash);
                        int count = Convert.ToInt32(cmd.ExecuteScalar());
                        if (count > 0)
                        {
                            res = ScrRegResult.Istnieje; 
                        }
                        else
                        {
                            // The hash is stored before the script runs, so if InstallScript
                            // throws, the row stays and later calls report Istnieje.
                            using (SqlCommand cmd1 = con.CreateCommand())
                            {
                                cmd1.CommandType = System.Data.CommandType.Text;
                                cmd1.CommandText = "insert into __welrobexScrReg values(@HashId)";
                                cmd1.Parameters.AddWithValue("@HashId", hash);
                                cmd1.ExecuteNonQuery();
                            }
                            Instalator i = new Instalator();
                            i.InstallScript(path, con);
                            res = ScrRegResult.Ok;
                        }
                    }

                }
            }
            catch (Exception exc)
            {
                // LastError is only overwritten here and is never cleared on success, so it may
                // hold an error from an earlier call.
                LastError = exc;
                res = ScrRegResult.Blad;
            }
            return res;
        }

        public void Dispose()
        {
            // Only forgets the connection string; connections are already disposed inside
            // RegisterScript.
            conStr = null;
        }

    }
}
