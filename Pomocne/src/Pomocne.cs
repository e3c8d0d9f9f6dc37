/*
 * Static helpers for a WinForms application: working-day date arithmetic over a fixed holiday
 * calendar, Base64 and XML string conversion, printing or showing PDFs through the Windows shell
 * via temporary files, PNG encoding of images, and small SQL Server lookups. DodajDniRoboczych and
 * OdejmijDniRoboczych ask CzyDzienWolny whether to skip a day, while IleDniRoboczych repeats the
 * same checks inline. The byte-array PDF methods write a temp file and then hand it to the
 * file-based methods. Most SQL helpers run on a connection the caller supplies, show failures in a
 * MessageBox and return a fallback value instead of throwing.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.InteropServices;
using System.Xml.Serialization;
using System.Text;
using System.Diagnostics;

namespace Pomocne
{
    /// <summary>
    /// Every member is static, so the class is used without creating an instance.
    /// </summary>
    [ComVisibleAttribute(false)]
    public class Pomocne
    {
        /// <summary>
        /// Dodaje dni robocze do podanej daty
        /// </summary>
        /// <param name="startDate"></param>
        /// <param name="iIleDni"></param>
        /// <returns></returns>
        public static DateTime DodajDniRoboczych(DateTime startDate, int iIleDni) {
            // Each loop pass moves one calendar day forward and then skips free days, so for
            // iIleDni of 1 or more the result is a working day. For example, starting on a Friday
            // with iIleDni=1, the step lands on Saturday, the while loop skips Saturday and
            // Sunday, and Monday is returned unless Monday is one of the fixed holidays. For zero
            // or a negative count the loop does not run and startDate comes back unchanged, even
            // if it is a free day. The time of day is kept.
            DateTime currentDate = startDate;
            for (int i = 1; i <= iIleDni; i++) {
                currentDate = currentDate.AddDays(1);
                while (CzyDzienWolny(currentDate)) {
                    currentDate = currentDate.AddDays(1);
                }
            }

            return currentDate;
        }

        /// <summary>
        /// Odejmuje dni robocze
        /// </summary>
        /// <param name="startDate"></param>
        /// <param name="iIleDni"></param>
        /// <returns></returns>
        public static DateTime OdejmijDniRoboczych(DateTime startDate, int iIleDni) {
            // Mirrors DodajDniRoboczych going backwards. A Monday with iIleDni=1 steps to Sunday,
            // skips Sunday and Saturday, and returns Friday unless Friday is a fixed holiday. Zero
            // or a negative count returns startDate unchanged.
            DateTime currentDate = startDate;
            for (int i = 1; i <= iIleDni; i++) {
                currentDate = currentDate.AddDays(-1);
                while (CzyDzienWolny(currentDate)) {
                    currentDate = currentDate.AddDays(-1);
                }
            }

            return currentDate;
        }

        /// <summary>
        /// Sprawdza czy dzień jest wolny od pracy
        /// </summary>
        /// <param name="currentDate"></param>
        /// <returns></returns>
        private static bool CzyDzienWolny(DateTime currentDate) {
            // A day is free if it falls on Saturday or Sunday or matches one of nine fixed
            // day/month pairs. Only day and month are compared, so the same dates count as free in
            // every year and the time of day is ignored.
            bool bResult = false;
            switch (currentDate.DayOfWeek) {
                case DayOfWeek.Saturday:
                case DayOfWeek.Sunday:
                    bResult = true;
                    break;
            }

            // The checks are independent and any match sets the result to true. A holiday that
            // falls on a weekend is still only one skipped day. Any change to this list has to be
            // repeated in IleDniRoboczych, which keeps its own copy of the same checks.
            if (currentDate.Day == 1 && currentDate.Month == 1) {
                bResult = true;
            }

            if (currentDate.Day == 6 && currentDate.Month == 1) {
                bResult = true;
            }

            if (currentDate.Day == 1 && currentDate.Month == 5) {
                bResult = true;
            }

            if (currentDate.Day == 3 && currentDate.Month == 5) {
                bResult = true;
            }

            if (currentDate.Day == 15 && currentDate.Month == 8) {
                bResult = true;
            }

            if (currentDate.Day == 1 && currentDate.Month == 11) {
                bResult = true;
            }

            if (currentDate.Day == 11 && currentDate.Month == 11) {
                bResult = true;
            }

            if (currentDate.Day == 25 && currentDate.Month == 12) {
                bResult = true;
            }

            if (currentDate.Day == 26 && currentDate.Month == 12) {
                bResult = true;
            }

            return bResult;
        }

        /// <summary>
        /// Wylicza ile jest dni roboczych pomiędzy podanymi datami
        /// </summary>
        /// <param name="startDate"></param>
        /// <param name="endDate"></param>
        /// <returns></returns>
        public static int IleDniRoboczych(DateTime startDate, DateTime endDate) {
            int businessDays = 0;
            // span.Days counts only whole days. If endDate has an earlier time of day than
            // startDate, the final calendar day is dropped: Monday 10:00 to Tuesday 09:00 gives 0,
            // so only Monday is checked.
            TimeSpan span = endDate.Subtract(startDate);
            // Both ends are included. Monday to Friday at the same time gives span.Days=4, so i
            // runs 0..4 and the result is 5 when none of those days is a holiday. If endDate is
            // before startDate, span.Days is negative, the loop never runs and the result is 0.
            for (int i = 0; i <= span.Days; i++) {
                DateTime currentDate = startDate.AddDays(i);
                switch (currentDate.DayOfWeek) {
                    case DayOfWeek.Saturday:
                    case DayOfWeek.Sunday:
                        continue;
                }

                // These nine checks must stay identical to the date list in CzyDzienWolny, or
                // counting and adding working days will disagree.
                if (currentDate.Day == 1 && currentDate.Month == 1) {
                    continue;
                }

                if (currentDate.Day == 6 && currentDate.Month == 1) {
                    continue;
                }

                if (currentDate.Day == 1 && currentDate.Month == 5) {
                    continue;
                }

                if (currentDate.Day == 3 && currentDate.Month == 5) {
                    continue;
                }

                if (currentDate.Day == 15 && currentDate.Month == 8) {
                    continue;
                }

                if (currentDate.Day == 1 && currentDate.Month == 11) {
                    continue;
                }

                if (currentDate.Day == 11 && currentDate.Month == 11) {
                    continue;
                }

                if (currentDate.Day == 25 && currentDate.Month == 12) {
                    continue;
                }

                if (currentDate.Day == 26 && currentDate.Month == 12) {
                    continue;
                }

                businessDays += 1;
            }
            return businessDays;
        }

        /// <summary>
        /// Zwraca zakodowany ciąg znaków - Generowanie hasła
        /// </summary>
        /// <param name="toEncode"></param>
        /// <returns></returns>
        public static String EncodeTo64(String toEncode) {
            // The text is encoded as UTF-16 little-endian bytes, two bytes per character in the
            // basic range, before Base64 encoding. For example, "ab" becomes 4 bytes and then 8
            // Base64 characters. A null input throws ArgumentNullException from GetBytes.
            byte[] byteText = Encoding.Unicode.GetBytes(toEncode);
            return Convert.ToBase64String(byteText);
        }

        /// <summary>
        /// Odkodowuje pary, filtry
        /// </summary>
        /// <param name="encodedData"></param>
        /// <returns></returns>
        public static String DecodeFrom64(string encodedData) {
            // Input that is not valid Base64 throws FormatException, which is not caught here. The
            // decoded bytes are read as UTF-8.
            byte[] encodedDataAsBytes = Convert.FromBase64String(encodedData);
            return System.Text.Encoding.UTF8.GetString(encodedDataAsBytes);
        }

        /// <summary>
        /// Serializacja XML - na string
        /// </summary>
        /// <param name="objectInstance"></param>
        /// <returns></returns>
        public static string XmlSerializeToString(object objectInstance) {
            // The serializer is built from the runtime type, so a derived object is written with
            // its own members. A null objectInstance throws NullReferenceException at GetType.
            XmlSerializer serializer = new XmlSerializer(objectInstance.GetType());
            StringBuilder sb = new StringBuilder();

            // Disposing the writer leaves the StringBuilder contents readable afterwards.
            using (TextWriter writer = new StringWriter(sb)) {
                serializer.Serialize(writer, objectInstance);
            }

            return sb.ToString();
        }

        /// <summary>
        /// Unserializacja XML - na string
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="objectData"></param>
        /// <returns></returns>
        public static T XmlDeserializeFromString<T>(string objectData) {
            // Forwards to the Type overload and casts the result to T. An empty or mismatched
            // document throws from the underlying deserializer.
            return (T)XmlDeserializeFromString(objectData, typeof(T));
        }

        /// <summary>
        /// Unserializacja XML - na string
        /// </summary>
        /// <param name="objectData"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        public static object XmlDeserializeFromString(string objectData, Type type) {
            // Any XML that cannot be read as the given type throws InvalidOperationException from
            // Deserialize. The exception is not caught, so the caller must handle it.
            XmlSerializer serializer = new XmlSerializer(type);
            object result;

            using (TextReader reader = new StringReader(objectData)) {
                result = serializer.Deserialize(reader);
            }

            return result;
        }

        /// <summary>
        /// Wydruk bezpośredni gotowego pdf
        /// </summary>
        /// <param name="file"></param>
        /// <param name="drukarka">nazwa drukarki; pusta to drukarka domyślna</param>
        public static void WydrukujPDFzPliku(String file, string drukarka = null) {
            // The PrintTo verb is only honoured when the process is started through the shell. It
            // asks whichever application is registered for the file's extension to print the file.
            Process export = new Process();
            export.StartInfo.FileName = file;
            export.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
            export.StartInfo.Verb = "PrintTo";
            // The printer name is wrapped in quotes so a name containing spaces reaches the
            // handler as one argument. With no name, Arguments stays empty and the handler's
            // default printer is used.
            if (!string.IsNullOrEmpty(drukarka)) export.StartInfo.Arguments = "\"" + drukarka + "\"";
            export.StartInfo.CreateNoWindow = true;
            export.Start();
            // The wait returns after at most 4000 ms whether or not the handler has finished, and
            // its result is ignored. The caller's thread is blocked for that time.
            export.WaitForExit(4000); //DUŻY TIMEOUT ZE WZGLĘDU NA WDRUKOWANIE
        }

        /// <summary>
        /// Otwiera plik PDF z pliku
        /// </summary>
        /// <param name="file"></param>
        public static void OtworzPDFzPliku(String file) {
            // Uses the shell's Open verb for the file's registered application and returns right
            // after starting it, without waiting.
            Process export = new Process();
            export.StartInfo.FileName = file;
            export.StartInfo.WindowStyle = ProcessWindowStyle.Normal;
            export.StartInfo.Verb = "Open";
            export.StartInfo.CreateNoWindow = true;
            export.Start();
        }
    
        /// <summary>
        /// Drukuje PDF z podanych danych
        /// </summary>
        /// <param name="b"></param>
        /// <param name="drukarka">nazwa drukarki; pusta to drukarka domyślna</param>
        public static void WydrukujPDF(byte[] b, string drukarka = null) {
            // A null array does nothing and reports nothing. An empty array still produces an
            // empty file that is sent to print.
            if (b != null) {
                //GERENRUJEMY PLIK TYMCZASOWY
                string sFileName;
                // A new GUID name in the temp folder is generated again if a file with that name
                // already exists, so no existing file is overwritten.
                do {
                    sFileName = Path.GetTempPath() + Guid.NewGuid().ToString() + ".pdf";
                } while (File.Exists(sFileName));

                //ZRZUCEM DO PLIKU I DRUKUJEMY
                FileStream fs = File.OpenWrite(sFileName);
                for (int i = 0; i < b.Length; i++) {
                    fs.WriteByte(b[i]);
                }

                // The stream is flushed and closed before printing, so the printing application
                // sees the complete file.
                fs.Flush();
                fs.Close();

                Pomocne.WydrukujPDFzPliku(sFileName, drukarka);
            }
        }

        /// <summary>
        /// Pokazuje wydruk PDF w oknie
        /// </summary>
        /// <param name="b"></param>
        public static void PokazPDF(byte[] b) {
            // Same temp-file steps as WydrukujPDF, but the file is opened for viewing instead of
            // printed. The call returns without waiting for the viewer.
            if (b != null) {
                //GERENRUJEMY PLIK TYMCZASOWY
                string sFileName;
                do {
                    sFileName = Path.GetTempPath() + Guid.NewGuid().ToString() + ".pdf";
                } while (File.Exists(sFileName));

                //ZRZUCEM DO PLIKU I POKAZUJEMY
                FileStream fs = File.OpenWrite(sFileName);
                for (int i = 0; i < b.Length; i++) {
                    fs.WriteByte(b[i]);
                }

                fs.Flush();
                fs.Close();

                Pomocne.OtworzPDFzPliku(sFileName);
            }
        }

        /// <summary>
        /// Zamienia bitmapę na byte[] gotowy do zapisania w bazie
        /// </summary>
        /// <param name="_Bitmapa"></param>
        /// <returns></returns>
        public static Byte[] ZamienBitmapeNaByte(Bitmap _Bitmapa) {
            // The image is always re-encoded as PNG, whatever its original format. Because Bitmap
            // derives from Image, this overload and the Image one produce the same bytes.
            MemoryStream ms = new MemoryStream();
            _Bitmapa.Save(ms, ImageFormat.Png);
            return ms.ToArray();
        }

        /// <summary>
        /// Zamienia obraz na byte[] gotowy do zapisania w bazie
        /// </summary>
        /// <param name="_Image"></param>
        /// <returns></returns>
        public static Byte[] ZamienBitmapeNaByte(Image _Image) {
            MemoryStream ms = new MemoryStream();
            _Image.Save(ms, ImageFormat.Png);
            return ms.ToArray();
        }

        /// <summary>
        /// Wykonuje polecenie SQL i zwraca informację o powodzeniu
        /// </summary>
        /// <param name="connection"></param>
        /// <param name="sSQL"></param>
        /// <returns></returns>
        public static bool RunSQL(SqlConnection connection, string sSQL) {
            // The connection must already be open, because ExecuteNonQuery on a closed connection
            // throws. That exception becomes a message and a false result. A true result only
            // means the statement ran without an exception, not that any rows changed.
            bool bResult = false;
            try {
                using (SqlCommand sc = new SqlCommand()) {
                    sc.CommandType = CommandType.Text;
                    sc.Connection = connection;
                    sc.CommandText = sSQL;
                    sc.ExecuteNonQuery();

                    bResult = true;
                }
            } catch (Exception exc) {
                MessageBox.Show(String.Format("Błąd:{0}\nŚlad:{1}", exc.Message, exc.StackTrace), "RunSQL");
            }

            return bResult;
        }

        /// <summary>
        /// Wykonuje piwerwszy SQL w tabeli i zwraca int
        /// </summary>
        /// <param name="connection"></param>
        /// <param name="sSQL"></param>
        /// <returns></returns>
        public static int RunSQL(SqlConnection connection, string sSQL, string sPoleWynik) {
            // -2 remains when the query returns no rows. Any exception gives -1, including a
            // missing column (IndexOutOfRangeException) or a value that does not parse. For
            // example, a column holding "abc" or NULL (which becomes "") makes Int32.Parse throw
            // FormatException, so the message is shown and -1 is returned. A stored value of -1 or
            // -2 cannot be told apart from these codes.
            int result = -2; //MOŻLIWE WYNIKI -1 ERROR -2 NIEWYKONANY -N W PORZĄDKU
            try {
                using (SqlCommand sc = new SqlCommand()) {
                    sc.CommandType = CommandType.Text;
                    sc.Connection = connection;
                    sc.CommandText = sSQL;
                    using (SqlDataReader dr = sc.ExecuteReader()) {
                        if (dr.HasRows) {
                            if (dr.Read()) {
                                result = Int32.Parse(dr[sPoleWynik].ToString());
                            }
                        }
                    }
                }
            } catch (Exception exc) {
                MessageBox.Show(String.Format("Błąd:{0}\nŚlad:{1}", exc.Message, exc.StackTrace), "RunSQL");
                result = -1;
            }

            return result;
        }

        /// <summary>
        /// Wykonuje piwerwszy SQL w tabeli i zwraca string
        /// </summary>
        /// <param name="connection"></param>
        /// <param name="sSQL"></param>
        /// <returns></returns>
        public static string RunSQLRetString(SqlConnection connection, string sSQL, string sPoleWynik) {
            // Only the first row is read. No rows, an exception, and a NULL value all give "",
            // because DBNull converts to an empty string.
            string result = "";
            try {
                using (SqlCommand sc = new SqlCommand()) {
                    sc.CommandType = CommandType.Text;
                    sc.Connection = connection;
                    sc.CommandText = sSQL;
                    using (SqlDataReader dr = sc.ExecuteReader()) {
                        if (dr.HasRows) {
                            if (dr.Read()) {
                                result = dr[sPoleWynik].ToString();
                            }
                        }
                    }
                }
            } catch (Exception exc) {
                MessageBox.Show(String.Format("Błąd:{0}\nŚlad:{1}", exc.Message, exc.StackTrace), "RunSQL");
                result = "";
            }

            return result;
        }

        /// <summary>
        /// Zwraca ID kursu o datcie i banku
        /// </summary>
        /// <param name="connection"></param>
        /// <param name="dData"></param>
        /// <param name="idBanku"></param>
        /// <returns></returns>
        public static int DajKursId(SqlConnection connection, DateTime dData, int idBanku) {
            int iID = 0;
            try {
                using (SqlCommand sc = new SqlCommand()) {
                    sc.CommandType = CommandType.Text;
                    sc.Connection = connection;
                    // This picks the newest rate table dated on or before dData for that bank. The
                    // result is 0 if none exists or on error. The day of dData is passed as a
                    // parameter, so no date format is involved.
                    sc.CommandText = string.Format("SELECT TOP 1 wtk_ID AS [ID] FROM sl_WalutaTabelaKursow WHERE wtk_IdBanku={0} AND wtk_Data<=@data ORDER BY wtk_Data DESC",
                        idBanku);
                    // Passing dData.Date compares against midnight of that day, so the time part
                    // of dData has no effect on the lookup.
                    sc.Parameters.AddWithValue("@data", dData.Date);

                    using (SqlDataReader dr = sc.ExecuteReader()) {
                        if (dr.HasRows) {
                            if (dr.Read()) {
                                iID = int.Parse(dr["ID"].ToString());
                            }
                        }
                    }
                }
            } catch (Exception exc) {
                MessageBox.Show(exc.Message);
            }

            return iID;
        }

        /// <summary>
        /// Zwraca dla waluty, średni zakup sprzedaż dla podanego kursu
        /// </summary>
        /// <param name="iID"></param>
        /// <param name="connection"></param>
        /// <param name="sWaluta"></param>
        /// <param name="dSredni"></param>
        /// <param name="dKupna"></param>
        /// <param name="dSprzedazy"></param>
        public static void DajKursyDla(SqlConnection connection, int iID, string sWaluta, out decimal dSredni, out decimal dKupna, out decimal dSprzedazy) {
            // All three outputs are zeroed first, so a missing row or an error leaves them at 0.
            // Values are parsed in order, so if Sredni parses but Kupna is NULL, dSredni keeps its
            // value while dKupna and dSprzedazy stay 0.
            dSprzedazy = dSredni = dKupna = 0;
            try {
                using (SqlCommand sc = new SqlCommand()) {
                    sc.CommandType = CommandType.Text;
                    sc.Connection = connection;
                    sc.CommandText = string.Format("SELECT wk_Sredni AS [Sredni], wk_Zakup AS [Kupna], wk_Sprzedaz AS [Sprzedazy] FROM sl_WalutaKurs WHERE wk_IdTabeli={0} AND wk_Symbol=@waluta",
                        iID);
                    // A null currency symbol is replaced with an empty string so the parameter
                    // always carries a value.
                    sc.Parameters.AddWithValue("@waluta", sWaluta ?? String.Empty);

                    using (SqlDataReader dr = sc.ExecuteReader()) {
                        if (dr.HasRows) {
                            if (dr.Read()) {
                                dSredni = decimal.Parse(dr["Sredni"].ToString());
                                dKupna = decimal.Parse(dr["Kupna"].ToString());
                                dSprzedazy = decimal.Parse(dr["Sprzedazy"].ToString());
                            }
                        }
                    }
                }
            } catch (Exception exc) {
                MessageBox.Show(exc.Message);
            }
        }

        /// <summary>
        /// Zwraca IleDni dla TP
        /// </summary>
        /// <param name="connection"></param>
        /// <param name="idTP"></param>
        /// <returns></returns>
        public static int DajIloscDniDlaTerminuPlatnosci(SqlConnection connection, int idTP) {
            // On error the message is shown and the result is 0, the same as for a missing
            // payment form.
            int iResult = 0;
            try {
                using (SqlCommand sc = new SqlCommand()) {
                    sc.CommandType = CommandType.Text;
                    sc.Connection = connection;
                    sc.CommandText = string.Format("SELECT fp_Termin AS IleDni FROM sl_FormaPlatnosci WHERE fp_Id={0}", idTP);

                    using (SqlDataReader dr = sc.ExecuteReader()) {
                        if (dr.HasRows) {
                            if (dr.Read()) {
                                // A NULL fp_Termin becomes "", so int.Parse throws, the message is
                                // shown and the result stays 0.
                                iResult = int.Parse(dr["IleDni"].ToString());
                            }
                        }
                    }
                }
            } catch (Exception exc) {
                MessageBox.Show(exc.Message);
            }

            return iResult;
        }

        /// <summary>
        /// Zwraca datę plus IleDni dla TP
        /// </summary>
        /// <param name="connection"></param>
        /// <param name="idTP"></param>
        /// <param name="dData"></param>
        /// <returns></returns>
        public static DateTime DajTerminPlatnosciDla(SqlConnection connection, int idTP, DateTime dData) {
            // The finally block always adds iIleDni to dData, so when there is no row or an error
            // occurs the date comes back unchanged. The days are calendar days, not working days:
            // a term of 14 gives dData plus 14 days, and a negative term moves the date earlier.
            DateTime dResult = dData;
            int iIleDni = 0;
            try {
                using (SqlCommand sc = new SqlCommand()) {
                    sc.CommandType = CommandType.Text;
                    sc.Connection = connection;
                    sc.CommandText = string.Format("SELECT fp_Termin FROM sl_FormaPlatnosci WHERE fp_Id={0}", idTP);

                    using (SqlDataReader dr = sc.ExecuteReader()) {
                        if (dr.HasRows) {
                            if (dr.Read()) {
                                iIleDni = int.Parse(dr["fp_Termin"].ToString());
                            }
                        }
                    }
                }
            } catch (Exception exc) {
                MessageBox.Show(exc.Message);
            } finally {
                dResult = dData.AddDays(iIleDni);
            }

            return dResult;
        }

        /// <summary>
        /// Zwraca id Towaru dal symbolu
        /// </summary>
        /// <param name="connection"></param>
        /// <param name="sSymbol"></param>
        /// <returns></returns>
        public static int DajIdTowaruDlSymbolu(SqlConnection connection, string sSymbol) {
            // -1 means the symbol was not found or an error occurred. If several products share
            // the symbol, only the first row read is used. A null symbol is searched as an empty
            // string.
            int iResult = -1;
            try {
                using (SqlCommand sc = new SqlCommand()) {
                    sc.CommandType = CommandType.Text;
                    sc.Connection = connection;
                    sc.CommandText = "SELECT tw_Id FROM tw__Towar WHERE tw_Symbol=@symbol";
                    sc.Parameters.AddWithValue("@symbol", sSymbol ?? String.Empty);

                    using (SqlDataReader dr = sc.ExecuteReader()) {
                        if (dr.HasRows) {
                            if (dr.Read()) {
                                iResult = int.Parse(dr["tw_Id"].ToString());
                            }
                        }
                    }
                }
            } catch (Exception exc) {
                MessageBox.Show(exc.Message);
            }

            return iResult;
        }

        /// <summary>
        /// Zwraca DataTable dla podanego polecenia - OstatnieObroty
        /// </summary>
        /// <param name="command"></param>
        /// <returns></returns>
        public static DataTable GetData(SqlCommand command) {
            // Nothing is caught here, so exceptions reach the caller. SqlDataAdapter.Fill opens a
            // closed connection for the call and closes it again afterwards.
            SqlDataAdapter sda = new SqlDataAdapter();
            sda.SelectCommand = command;
            DataTable dt = new DataTable();
            sda.Fill(dt);

            return dt;
        }

        /// <summary>
        /// Zwraca wynik na potrzeby SSIS - NieUzywacGrid
        /// </summary>
        /// <returns></returns>
        public static DataTable Result(string query, SqlParameter[] parameters, SqlConnection connection) {
            // CommandTimeout 0 removes the time limit. A closed connection is opened here and left
            // open for the caller. On any exception the full exception text is shown and the table
            // is returned as it stands, which is empty when the command failed before reading.
            DataTable dt = new DataTable();

            try {
                using (SqlCommand cmd = connection.CreateCommand()) {
                    cmd.CommandTimeout = 0;
                    cmd.CommandText = query;
                    cmd.CommandType = CommandType.Text;
                    if (parameters != null)
                        cmd.Parameters.AddRange(parameters);

                    if (cmd.Connection.State != ConnectionState.Open)
                        cmd.Connection.Open();

                    using (SqlDataReader sdr = cmd.ExecuteReader()) {
                        dt.Load(sdr);
                    }
                }
            } catch (Exception exc) {
                MessageBox.Show(exc.ToString());
            }

            return dt;
        }

        /// <summary>
        /// Zwraca wynik na potrzeby SSIS - NieUzywacGrid
        /// </summary>
        /// <returns></returns>
        public static DataTable Result(string query, SqlParameter[] parameters, string connectionString) {
            // Opens its own connection from the string and disposes it before returning. Failures
            // are shown with the full exception text and give the table as it stands, empty if
            // reading never started.
            DataTable dt = new DataTable();

            try {
                using (SqlConnection cn = new SqlConnection(connectionString)) {
                    cn.Open();
                    using (SqlCommand cmd = cn.CreateCommand()) {
                        cmd.CommandTimeout = 0;
                        cmd.CommandText = query;
                        cmd.CommandType = CommandType.Text;
                        if (parameters != null)
                            cmd.Parameters.AddRange(parameters);

                        using (SqlDataReader sdr = cmd.ExecuteReader()) {
                            dt.Load(sdr);
                        }
                    }
                }
            } catch (Exception exc) {
                MessageBox.Show(exc.ToString());
            }

            return dt;
        }

        /// <summary>
        /// Zwraca info o uprawnieniach danego usera do danego modulu
        /// </summary>
        /// <param name="connection"></param>
        /// <param name="idUsera"></param>
        /// <returns></returns>
        public static bool UserMaPrawoDo(SqlConnection connection, int idUsera, String sUprawnienie, String sModul) {
            // The stored procedure is called by name as a text command. Permission is granted only
            // when its first result set contains at least one row; the row contents are ignored.
            // Any exception shows a message and returns false.
            bool bRetValue = false;

            try {
                using (SqlCommand sc = new SqlCommand()) {
                    sc.CommandType = CommandType.Text;
                    sc.Connection = connection;
                    sc.CommandText = string.Format("sp_CzyUserMaPrawo {0}, @uprawnienie, @modul", idUsera);
                    sc.Parameters.AddWithValue("@uprawnienie", sUprawnienie ?? String.Empty);
                    sc.Parameters.AddWithValue("@modul", sModul ?? String.Empty);

                    using (SqlDataReader dr = sc.ExecuteReader()) {
                        if (dr.HasRows) {
                            bRetValue = true;
                        }
                    }
                }
            } catch (Exception exc) {
                MessageBox.Show(exc.Message);
            }

            return bRetValue;
        }

        /// <summary>
        /// Zwraca info o uprawnieniach danego usera do danego modulu w magazynie
        /// </summary>
        /// <param name="connection"></param>
        /// <param name="idUsera"></param>
        /// <returns></returns>
        public static bool UserMaPrawoDo(SqlConnection connection, int idUsera, String sUprawnienie, String sModul, int idMagazynu) {
            // Same check as the four-argument overload, with the warehouse id passed as a fourth
            // procedure argument.
            bool bRetValue = false;

            try {
                using (SqlCommand sc = new SqlCommand()) {
                    sc.CommandType = CommandType.Text;
                    sc.Connection = connection;
                    sc.CommandText = string.Format("sp_CzyUserMaPrawo {0}, @uprawnienie, @modul, {1}", idUsera, idMagazynu);
                    sc.Parameters.AddWithValue("@uprawnienie", sUprawnienie ?? String.Empty);
                    sc.Parameters.AddWithValue("@modul", sModul ?? String.Empty);

                    using (SqlDataReader dr = sc.ExecuteReader()) {
                        if (dr.HasRows) {
                            bRetValue = true;
                        }
                    }
                }
            } catch (Exception exc) {
                MessageBox.Show(exc.Message);
            }

            return bRetValue;
        }

    }
}
