/*
 * Static helpers for the rest of the program: Polish month names, string encryption to and from
 * Base64, login and deployment-name look-ups in SQL Server, and recursive directory copying.
 * Szyfruj and Deszyfruj build the same key and IV, so each reads the other's output. Deszyfruj is
 * how Instalator and Licencja read their inputs. Each database helper opens and closes its own
 * connection per call and signals failure by returning an empty string rather than throwing.
 */
using System;
using System.Linq;
using System.Security;
using System.Security.Cryptography;
using System.Text;
using System.IO;
using System.Data;
using System.Data.SqlClient;
using Telerik.WinControls;
using System.Windows.Forms;

namespace DlaNexo
{
    public class Pomocne
    {
        public Pomocne()
        {
        }

        /// <summary>
        /// Maps 1 to 12 onto month names. Any other number returns a fallback text instead of
        /// throwing.
        /// </summary>
        public static string NazwaMiesiaca(int i)
        {
            switch (i)
            {
                case 1:
                    return "Styczeń";
                case 2:
                    return "Luty";
                case 3:
                    return "Marzec";
                case 4:
                    return "Kwiecień";
                case 5:
                    return "Maj";
                case 6:
                    return "Czerwiec";
                case 7:
                    return "Lipiec";
                case 8:
                    return "Sierpień";
                case 9:
                    return "Wrzesień";
                case 10:
                    return "Październik";
                case 11:
                    return "Listopad";
                case 12:
                    return "Grudzień";
                default:
                    return "Brak takiego miesiąca";
            }
        }

        /// <summary>
        /// Encodes the text as UTF-8 and encrypts it with RijndaelManaged using its defaults
        /// (128-bit block, CBC, PKCS7 padding) and a 32-byte key. It returns Base64, or an empty
        /// string if anything fails.
        /// </summary>
        public static string Szyfruj(string tekst)
        {
            try
            {
                //klucz szyfrujący (placeholder, 32 bajty)
                Byte[] encryptKey = new Byte[32];
                //wektor inicjujący (placeholder, 16 bajtów)
                Byte[] iv = new Byte[16];

                //zmiana pojedńczych słów na bajty
                byte[] bytesMessageEncrypted = new UTF8Encoding().GetBytes(tekst);

                //szyfrowanie
                RijndaelManaged Rijndael = new RijndaelManaged();
                MemoryStream memStream = new MemoryStream();

                ICryptoTransform encryptor = Rijndael.CreateEncryptor(encryptKey, iv);
                CryptoStream cryptoStream = new CryptoStream(memStream, encryptor, CryptoStreamMode.Write);

                cryptoStream.Write(bytesMessageEncrypted, 0, bytesMessageEncrypted.Length);
                // FlushFinalBlock writes the padded last block. Without it, the stream would hold
                // no complete output. For example, 5 bytes of text pad to 16 bytes, which become
                // 24 Base64 characters.
                cryptoStream.FlushFinalBlock();
                return System.Convert.ToBase64String(memStream.ToArray());
            }
            catch 
            {
                return "";
            }
        }

        /// <summary>
        /// Deszyfrowanie
        /// </summary>
        /// <param name="tekst">wartosc szyfrowana</param>
        /// <returns></returns>
        public static string Deszyfruj(string tekst)
        {
            try
            {
                //klucz szyfrujący (placeholder, 32 bajty)
                Byte[] encryptKey = new Byte[32];
                //wektor inicjujący (placeholder, 16 bajtów)
                Byte[] iv = new Byte[16];

                // Invalid Base64 throws here and falls through to the empty result.
                byte[] bytesMessageEncrypted = Convert.FromBase64String(tekst);
                //rozszyfrowanie
                RijndaelManaged Rijndael = new RijndaelManaged();
                ICryptoTransform decryptor = Rijndael.CreateDecryptor(encryptKey, iv);
                var msDecrypted = new MemoryStream(bytesMessageEncrypted);
                var csDecrypted = new CryptoStream(msDecrypted, decryptor, CryptoStreamMode.Read);
                // The buffer is sized to the ciphertext because the plaintext is never longer. For
                // example, 24 Base64 characters give 16 bytes of buffer, and 5-byte text leaves 11
                // zero bytes after it.
                var fromDecrypted = new byte[bytesMessageEncrypted.Length];
                csDecrypted.Read(fromDecrypted, 0, fromDecrypted.Length);
                // Removing "\0" strips the unused tail of the buffer. It would also strip any zero
                // characters that were really in the text.
                return new UTF8Encoding().GetString(fromDecrypted).Replace("\0", ""); 
            }
            catch
            {
                // A wrong key, bad padding or any other error yields an empty string. Callers
                // treat that as ordinary text.
                return "";
            }
        }

        /// <summary>
        /// Looks up the login of the user whose Osoba_Id matches. If several rows match, the last
        /// one read wins. No match or any database error returns an empty string, and the error is
        /// not reported.
        /// </summary>
        public static string DajLoginDla(int idUser, String sConString)
        {
            String sSQL;
            string sResult = "";
            try
            {
                using (SqlConnection conn = new SqlConnection(sConString))
                {
                    conn.Open();

                    using (SqlCommand cmd = new SqlCommand())
                    {
                        sSQL = "SELECT Login FROM ModelDanychContainer.Uzytkownicy WHERE Osoba_Id=@Osoba_Id";
                        using (SqlCommand cmdCheck = new SqlCommand(sSQL, conn))
                        {
                            cmdCheck.Parameters.AddWithValue("@Osoba_Id", idUser);
                            using (SqlDataReader reader = cmdCheck.ExecuteReader())
                            {
                                while (reader.Read())
                                {
                                    sResult = reader["Login"].ToString();
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
            finally
            {
            }
            return sResult;
        }
        /// <summary>
        /// The same look-up by user name. A null name is sent as an empty string.
        /// </summary>
        public static string DajLoginDla(string sUser, String sConString)
        {
            String sSQL;
            string sResult = "";
            try
            {
                using (SqlConnection conn = new SqlConnection(sConString))
                {
                    conn.Open();

                    using (SqlCommand cmd = new SqlCommand())
                    {
                        sSQL = "SELECT Login FROM ModelDanychContainer.Uzytkownicy WHERE Nazwa=@Nazwa";
                        using (SqlCommand cmdCheck = new SqlCommand(sSQL, conn))
                        {
                            cmdCheck.Parameters.AddWithValue("@Nazwa", sUser ?? String.Empty);
                            using (SqlDataReader reader = cmdCheck.ExecuteReader())
                            {
                                while (reader.Read())
                                {
                                    sResult = reader["Login"].ToString();
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
            finally
            {
            }
            return sResult;
        }
        /// <summary>
        /// The same look-up by id, with the GUID passed as its string form.
        /// </summary>
        public static string DajLoginDla(Guid sGUID, String sConString)
        {
            String sSQL;
            string sResult = "";
            try
            {
                using (SqlConnection conn = new SqlConnection(sConString))
                {
                    conn.Open();

                    using (SqlCommand cmd = new SqlCommand())
                    {
                        sSQL = "SELECT Login FROM ModelDanychContainer.Uzytkownicy WHERE id=@id";
                        using (SqlCommand cmdCheck = new SqlCommand(sSQL, conn))
                        {
                            cmdCheck.Parameters.AddWithValue("@id", sGUID.ToString());
                            using (SqlDataReader reader = cmdCheck.ExecuteReader())
                            {
                                while (reader.Read())
                                {
                                    sResult = reader["Login"].ToString();
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
            finally
            {
            }
            return sResult;
        }

        /// <summary>
        /// Reads DeploymentName from InsLauncher.InstalledProducts in the database named by
        /// sPodmiot. The table is read without a filter, so the last row returned wins.
        /// </summary>
        public static string DajDeploymentName(string sPodmiot, string sConString)
        {
            String sSQL;
            string sResult = "";
            try
            {
                using (SqlConnection conn = new SqlConnection(sConString))
                {
                    conn.Open();

                    using (SqlCommand cmd = new SqlCommand())
                    {
                        // The database name goes into a bracketed identifier, and each "]" is
                        // doubled to keep it inside the brackets. For example, "a]b" becomes
                        // "[a]]b]". A null name becomes "[]".
                        sSQL = string.Format("SELECT DeploymentName FROM [{0}].[InsLauncher].[InstalledProducts]", (sPodmiot ?? "").Replace("]", "]]"));
                        using (SqlCommand cmdCheck = new SqlCommand(sSQL, conn))
                        {
                            using (SqlDataReader reader = cmdCheck.ExecuteReader())
                            {
                                while (reader.Read())
                                {
                                    sResult = reader["DeploymentName"].ToString();
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Unlike the login look-ups, a failure here is shown to the user before the empty
                // result is returned.
                RadMessageBox.Show("Nie można pobrać katalogu wdrożenia dla podmiotu Nexo.\n\n" + ex.Message);
            }
            finally
            {
            }
            return sResult;
        }

        /// <summary>
        /// Copies only the *.dll files of the source folder, overwriting existing ones. It creates
        /// the destination when needed. With copySubDirs set, it repeats this for each subfolder
        /// under the same name, so the tree is kept but other file types are not.
        /// </summary>
        public static void DirectoryCopy(string sourceDirName, string destDirName, bool copySubDirs = true)
        {
            DirectoryInfo dir = new DirectoryInfo(sourceDirName);
            DirectoryInfo[] dirs = dir.GetDirectories();

            if (!dir.Exists)
            {
                throw new DirectoryNotFoundException(
                    "Source directory does not exist or could not be found: "
                    + sourceDirName);
            }

            if (!Directory.Exists(destDirName))
            {
                Directory.CreateDirectory(destDirName);
            }

            FileInfo[] files = dir.GetFiles("*.dll");
            foreach (FileInfo file in files)
            {
                string tempPath = Path.Combine(destDirName, file.Name);
                file.CopyTo(tempPath, true);
            }

            if (copySubDirs)
            {
                foreach (DirectoryInfo subdir in dirs)
                {
                    string tempPath = Path.Combine(destDirName, subdir.Name);
                    DirectoryCopy(subdir.FullName, tempPath, copySubDirs);
                }
            }
        }

        /// <summary>
        /// Copies every file, not just DLLs, and drives the progress bar as it goes. The bar first
        /// counts the files in this folder and then counts the subfolders finished.
        /// </summary>
        private void DirectoryCopy(string sourceDirName, string destDirName, ref ProgressBar ctrProgressBar, bool copySubDirs)
        {
            DirectoryInfo dir = new DirectoryInfo(sourceDirName);
            DirectoryInfo[] dirs = dir.GetDirectories();
            if (!dir.Exists)
            {
                throw new DirectoryNotFoundException(
                    "Source directory does not exist or could not be found: "
                    + sourceDirName);
            }

            if (!Directory.Exists(destDirName))
            {
                Directory.CreateDirectory(destDirName);
            }
            FileInfo[] files = dir.GetFiles();
            // Maximum is set before Value is reset, so it matches this folder's file count. Each
            // copy then advances the bar by one.
            ctrProgressBar.Maximum = files.Count();
            ctrProgressBar.Value = 0;
            foreach (FileInfo file in files)
            {
                string tempPath = Path.Combine(destDirName, file.Name);
                file.CopyTo(tempPath, true);
                ctrProgressBar.Value += 1;
            }
            // Forces the bar to full, which also covers a folder with no files, where both Maximum
            // and Value are 0.
            ctrProgressBar.Value = ctrProgressBar.Maximum;
            if (copySubDirs)
            {
                ctrProgressBar.Maximum = dirs.Count();
                ctrProgressBar.Value = 0;
                foreach (DirectoryInfo subdir in dirs)
                {
                    string tempPath = Path.Combine(destDirName, subdir.Name);
                    DirectoryCopy(subdir.FullName, tempPath, ref ctrProgressBar, copySubDirs);
                    // The subfolder's copy set its own range, so this folder's range is set again.
                    ctrProgressBar.Maximum = dirs.Count();
                    // The position comes from the subfolder's index. For example, after the third
                    // of five subfolders, the bar shows 3 of 5.
                    ctrProgressBar.Value = Array.IndexOf(dirs, subdir) + 1;
                }
            }
        }

    }
}
