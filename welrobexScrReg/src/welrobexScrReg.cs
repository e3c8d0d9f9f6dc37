/*
 * Runs an SQL script file against a database at most once per distinct file content. Each call
 * opens its own connection and creates the __welrobexScrReg tracking table if it is missing. It
 * then hashes the file text and looks the hash up in that table. If the hash is new, the call
 * stores it and hands the file to Instalator. Every exception is caught, stored in LastError and
 * reported as Blad, so callers get a result value rather than an exception.
 */
using DlaNexo;
using Pomocne;
using System;
using System.Data.SqlClient;
using System.IO;

namespace welrobexScrReg
{
    /// <summary>
    /// The values are distinct bit flags (1, 2, 4), but RegisterScript returns exactly one of them
    /// per call.
    /// </summary>
    public enum ScrRegResult
    {
        Ok = 1,
        Istnieje = 1 << 1,
        Blad = 1 << 2
    }
    /// <summary>
    /// The class holds only the connection string; no connection lives between calls.
    /// </summary>
    public class ScrReg : IDisposable
    {
        /// <summary>
        /// This field is set only when a call fails and is never cleared on success, so it is
        /// meaningful only after a Blad result.
        /// </summary>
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
                        // The query yields 'NIE' when the table is absent and an empty string
                        // otherwise, so the non-zero Length test below means the table must be
                        // created.
                        string strSQL = @"IF  NOT EXISTS (SELECT * FROM sys.objects WHERE object_id = OBJECT_ID(N'[dbo].[__welrobexScrReg]') AND type in (N'U')) SELECT 'NIE' AS [Wynik] " +
                            " ELSE SELECT '' AS [Wynik]";
                        if (Pomocne.Pomocne.RunSQLRetString(con, strSQL, "Wynik").Length > 0)
                        {
                            cmd.CommandType = System.Data.CommandType.Text;
                            // HashId is the primary key, so inserting the same hash twice fails
                            // instead of making a duplicate row.
                            cmd.CommandText = "create table __welrobexScrReg(HashId int primary key)";
                            cmd.ExecuteNonQuery();
                        }
                    }
                    using(SqlCommand cmd = con.CreateCommand())
                    {
                        StreamReader sr = new StreamReader(path);
                        string script = sr.ReadToEnd();
                        // The fingerprint is the string hash of the whole file text, so any change
                        // to the content, even whitespace, counts as a new script. It is worked out
                        // as 64-bit .NET Framework's string.GetHashCode does, so every process and
                        // runtime gets the same value; hash32, the 32-bit form, still finds a script
                        // that a 32-bit process registered.
                        int hash = 5381, hash2 = 5381, hash32 = (5381 << 16) + 5381, hash32b = hash32;
                        // Two djb2-style accumulators run over the even and odd characters and
                        // stop at the first '\0'. For "ab", hash becomes (5381*33)^97 = 177604 and
                        // hash2 becomes (5381*33)^98 = 177607.
                        for (int n = 0; n < script.Length && script[n] != '\0'; n += 2)
                        {
                            hash = ((hash << 5) + hash) ^ script[n];
                            if (n + 1 == script.Length || script[n + 1] == '\0')
                                break;
                            hash2 = ((hash2 << 5) + hash2) ^ script[n + 1];
                        }
                        // Each step packs two characters into one int (low char | next char << 16)
                        // and covers four characters, split between hash32 and hash32b. A missing
                        // trailing character counts as 0.
                        for (int n = 0; n < script.Length; n += 4)
                        {
                            hash32 = ((hash32 << 5) + hash32 + (hash32 >> 27)) ^ (script[n] | (n + 1 < script.Length ? script[n + 1] << 16 : 0));
                            if (n + 2 < script.Length)
                                hash32b = ((hash32b << 5) + hash32b + (hash32b >> 27)) ^ (script[n + 2] | (n + 3 < script.Length ? script[n + 3] << 16 : 0));
                        }
                        // The multiplication overflows and wraps in the default unchecked context,
                        // giving a 32-bit result.
                        hash += hash2 * 1566083941;
                        hash32 += hash32b * 1566083941;
                        sr.Close();


                        cmd.CommandType = System.Data.CommandType.Text;
                        // A row stored under either form counts as already registered.
                        cmd.CommandText = "select count(1) from __welrobexScrReg where HashId = @HashId or HashId = @HashId32";
                        cmd.Parameters.AddWithValue("@HashId", hash);
                        cmd.Parameters.AddWithValue("@HashId32", hash32);
                        int count = Convert.ToInt32(cmd.ExecuteScalar());
                        if (count > 0)
                        {
                            // Nothing is executed in this case.
                            res = ScrRegResult.Istnieje; 
                        }
                        else
                        {
                            // The hash is stored before the script runs. If a batch fails the row
                            // is deleted again and the call gives Blad, so a later call retries it;
                            // only if InstallScript throws does the row stay.
                            using (SqlCommand cmd1 = con.CreateCommand())
                            {
                                cmd1.CommandType = System.Data.CommandType.Text;
                                cmd1.CommandText = "insert into __welrobexScrReg values(@HashId)";
                                // Only the 64-bit-style hash is ever inserted.
                                cmd1.Parameters.AddWithValue("@HashId", hash);
                                cmd1.ExecuteNonQuery();
                            }
                            Instalator i = new Instalator();
                            if (!i.InstallScript(path, con))
                            {
                                // This reuses cmd, whose @HashId parameter still holds the same
                                // hash.
                                cmd.CommandText = "delete from __welrobexScrReg where HashId = @HashId";
                                cmd.ExecuteNonQuery();
                                // The throw lands in the catch below, which sets the result to
                                // Blad and stores this exception.
                                throw new Exception("Nie udało się zainstalować skryptu " + path);
                            }
                            res = ScrRegResult.Ok;
                        }
                    }

                }
            }
            catch (Exception exc)
            {
                // This also catches failures from opening the connection, reading the file or
                // creating the table.
                LastError = exc;
                res = ScrRegResult.Blad;
            }
            return res;
        }

        public void Dispose()
        {
            // Once the string is cleared, a later RegisterScript has no connection string to open
            // and returns Blad.
            conStr = null;
        }

    }
}
