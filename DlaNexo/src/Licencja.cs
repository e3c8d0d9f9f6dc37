/*
 * Checks an encrypted licence key against the tax number, program and version given to the
 * constructor. Call SprawdzLicencje first, because it is the only place that fills the licence
 * type, the expiry date and LicencjaDemo. Read them afterwards through the properties.
 */
using System;
using System.Windows.Forms;

namespace DlaNexo
{
    public class Licencja
    {
        private String _NIP;
        private String _Program;
        private String _Wersja;
        // Zwracane z licencji
        private String _Typ;
        private String _Data;

        public Licencja()
        {
        }

        public Licencja(String sNIP, String sProgram, String sWersja)
        {
            _NIP = sNIP;
            _Program = sProgram;
            _Wersja = sWersja;
        }
        // Wczytywane z licencji
        public Boolean LicencjaDemo { get; set; }

        /// <summary>
        /// Decrypts the key and splits it on '|'. Field 0 must match the tax number once dashes are
        /// ignored, so "123-45" matches "12345". Field 1 is the expiry date, field 2 the type,
        /// fields 3 and 4 the program and version, and field 5 the demo flag.
        /// </summary>
        public Boolean SprawdzLicencje(String sKlucz)
        {
            Boolean bResult = false;
            string sLokKlucz = sKlucz;
            char[] del = { '|' };

            try
            {
                if (sLokKlucz.Length > 0)
                {
                    string[] sKlucz_tb = Pomocne.Deszyfruj(sLokKlucz).Split(del);
                    if (sKlucz_tb[0].ToString().Replace("-", "") == _NIP.Replace("-", ""))
                    {
                        // The demo flag, date and type are stored before the date and program
                        // checks. This means they stay set even when the method then returns
                        // false.
                        LicencjaDemo =  Convert.ToBoolean(sKlucz_tb[5].ToString());
                        _Data = sKlucz_tb[1].ToString();
                        _Typ = sKlucz_tb[2].ToString();
                        DateTime dt = DateTime.Now;
                        // The expiry is cut to midnight at the start of its day. The key therefore
                        // passes only while the current time is before that day begins, so a key
                        // dated for a given day has already lapsed on that day.
                        if (dt.CompareTo(DateTime.Parse(DateTime.Parse(sKlucz_tb[1].ToString()).ToShortDateString())) < 0 )
                        {
                            if (sKlucz_tb[3].ToString() == _Program && sKlucz_tb[4].ToString() == _Wersja)
                            {
                                bResult = true;
                            }
                            else
                            {
                                MessageBox.Show(string.Format("'{0}'<>'{1}'\n'{2}'<>'{3}'", sKlucz_tb[3].ToString(), _Program, sKlucz_tb[4].ToString(), _Wersja),"Kontrola wersji");
                            }
                        }
                    }
                    else
                    {
                        MessageBox.Show(string.Format("'{0}'<>'{1}'", sKlucz_tb[0].ToString(), _NIP),"Kontrola NIP");
                    }
                }
                else
                {
                    // An empty key is accepted as a demo. LicencjaDemo is not touched here.
                    _Typ = "Licencja Demo";
                    bResult = true;
                }
            }
            catch
            {
            }
            finally
            {
            }
            // Any exception is swallowed and yields false. Examples are fewer than six fields, an
            // unparsable date or flag, or a null key or tax number from the parameterless
            // constructor.
            return bResult;
        
        }

        public String DajTypLicencji
        {
            get
            {return _Typ;}
        }
        public String DajDateLicencji
        {
            get
            { return _Data; }
        }
    }
}
