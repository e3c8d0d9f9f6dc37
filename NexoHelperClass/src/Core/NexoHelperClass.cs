/*
 * Wraps one Sfera session in static helpers that open and close the connection and log an operator
 * in. The helpers then read or write items, contractors, sales orders and document custom fields
 * through Sfera business objects, and two methods run raw SQL for modification dates. All of them
 * share the static Sfera handle, so UruchomSfere must run first and ZalogujOperatoraSfery next,
 * because login loads the document configuration that order creation needs. A sales order is built
 * on the shared Zamowienie field in three steps: Zamowienie_Przygotuj, any number of
 * Zamowienie_DodajPozycje calls, then Zamowienie_Zapisz. Many failed saves in the item and
 * contractor helpers are reported through the static warning and error strings instead of
 * exceptions, and CzyscWarningiErrory resets them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SqlClient;
using System.Linq;
using System.Linq.Expressions;

using InsERT.Moria.Asortymenty;
using InsERT.Moria.CennikiICeny;
using InsERT.Moria.Dokumenty;
using InsERT.Moria.Dokumenty.Logistyka;
using InsERT.Moria.Klienci;
using InsERT.Moria.ModelDanych;
using InsERT.Moria.ModelOrganizacyjny;
using InsERT.Moria.ObiektyBiznesowe;
using InsERT.Moria.PolaWlasne;
using InsERT.Moria.Sfera;
using InsERT.Moria.Slowniki;
using InsERT.Mox.Product;
using InsERT.Mox.Core;
using InsERT.Mox.DatabaseAccess;
using InsERT.Mox.DataAccess.EntityFramework;
using InsERT.Mox.ObjectModel;
using InsERT.Mox.ObiektyBiznesowe;

using SubObjects;


namespace NexoHelperClass.Core
{
    /// <summary>
    /// All state is static, so the whole process shares one Sfera session, one set of message
    /// strings and one order in progress.
    /// </summary>
    public static class NexoHelperClass
    {
        #region Pola, buffory i inne tym podobne

        /// <summary>
        /// These exception objects are created once, and the same instance is thrown each time a
        /// method reports that case.
        /// </summary>
        private static Exception ExBrakSfery  = new Exception("Nie można wykonać operacji, Sfera nie jest uruchomiona.");
        private static Exception ExBrakTowaru = new Exception("Nie znaleziono towaru o takim ID.");

        private static Exception ExBrakMagazynu = new Exception("Brak asortymentu na wybranaym magazynie lub nie ma magazynu o takim symbolu w nexo." );

        /// <summary>
        /// Most methods below call this handle without checking it for null, so UruchomSfere must
        /// have succeeded first. The Dokument_ overloads that take an Uchwyt argument use that
        /// argument instead.
        /// </summary>
        public static Uchwyt Sfera { get; set; }

        /// <summary>
        /// Some add helpers append to these strings with += and others overwrite them with =. A
        /// value may therefore hold text from several calls until CzyscWarningiErrory clears it.
        /// </summary>
        public static string warningi_DodawaniaProduktow  { get; private set; }
        public static string warningi_DodawaniaKontrahentow { get; private set; }

        public static string errory_DodawaniaProduktow { get; private set; }
        public static string errory_DodawaniaKontrahentow { get; private set; }

        /// <summary>
        /// UruchomSfere sets this to 1 January 1900, and the date queries return it when no row
        /// matches. Before the first UruchomSfere call it is DateTime.MinValue.
        /// </summary>
        public static DateTime NajstarszaData { get; private set; }

        /* Tutaj wszelkie obiekty potrzebne do komunikacji z Sferą */
        private static IKonfiguracje KonfiguracjeDokumentow = null;
        /// <summary>
        /// Holds the one order being built. Zamowienie_Zapisz disposes it and sets it back to null,
        /// and the add-line methods throw while it is null.
        /// </summary>
        private static IZamowienieOdKlienta Zamowienie = null;
        #endregion


        #region ZARZĄDZANIE SFERĄ

        /// <summary>
        /// Uruchamia Sferę, łącząc się z podaną bazą danych
        /// </summary>
        /// <param name="sSerwer"></param>
        /// <param name="sBaza"></param>
        /// <param name="bAutentykacja"></param>
        /// <param name="sSQLuser"></param>
        /// <param name="sSQLPassword"></param>
        /// <exception cref="Exception">Błędy połączenia ze Sferą</exception>
        public static void UruchomSfere(string sSerwer, string sBaza, bool bAutentykacja = true, string sSQLuser = "sa", string sSQLPassword = "")
        {
            // This is set before the try, so the fallback date exists even when the connection
            // below fails.
            NajstarszaData = new DateTime(1900, 1, 1);

            DanePolaczenia danePolaczenia;
            
            try
            {
                // Any session that is already open is closed first, so calling this again replaces
                // the connection instead of keeping two.
                ZakonczSfere();

                // True selects the two-argument DanePolaczenia.Jawne call. Only false passes
                // sSQLuser and sSQLPassword on; otherwise they are not used.
                if (bAutentykacja)
                {
                    danePolaczenia = DanePolaczenia.Jawne(sSerwer, sBaza);
                }
                else
                {
                    danePolaczenia = DanePolaczenia.Jawne(sSerwer, sBaza, false, sSQLuser, sSQLPassword);
                }

                var menedzerPolaczen = new MenedzerPolaczen();
                menedzerPolaczen.DostepDoUI = false;

                // Only the connection handle is stored here. No operator is logged in yet, so
                // ZalogujOperatoraSfery has to follow before documents can be created.
                Sfera = menedzerPolaczen.Polacz(danePolaczenia, ProductId.Subiekt, null, null, null, null, null);
            }
            catch (Exception e)
            {
                // On any failure, a partly created handle is disposed and Sfera is left null, so
                // CzySferaUruchomiona reports false before the exception is rethrown.
                if (Sfera != null)
                {
                    Sfera.Dispose();
                }
                danePolaczenia = null;
                Sfera = null;
                GC.Collect();
                throw e;
            }
        }

        /// <summary>
        /// Returns true or throws; it never returns false. A rejected login raises
        /// ArgumentException inside its own try, and the catch then disposes the session and
        /// rethrows. So a wrong password closes the whole Sfera connection, and UruchomSfere must
        /// run again before another attempt.
        /// </summary>
        public static bool ZalogujOperatoraSfery(string sLogin, string sLoginPassword)
        {
            if (Sfera != null)
            {
                try
                {
                    if (Sfera.ZalogujOperatora(sLogin, sLoginPassword) == true)
                    {
                        // The document configuration is loaded only after a successful login, so
                        // creating an order depends on this call.
                        PrzygotujPoUruchomieniu();
                        return true;
                    }
                    else
                    {
                        throw new ArgumentException("Nieprawidłowa login lub hasło użytkownika.");
                    }
                }
                catch (Exception e)
                {
                    Sfera.Dispose();
                    Sfera = null;
                    throw e;
                }
            }
            else
            {
                // Without a session no login is attempted, and the shared ExBrakSfery instance is
                // thrown.
                throw ExBrakSfery;
            }
        }

        /// <summary>
        /// Closes the connection returned by PodajPolaczenie and disposes the handle. Errors from
        /// either step are ignored and Sfera ends up null in every case, so this can be called with
        /// no session or with a half-broken one.
        /// </summary>
        public static void ZakonczSfere()
        {
            if (Sfera != null)
            {
                try
                {
                    if (Sfera != null)
                    {
                        Sfera.PodajPolaczenie().Close();
                        Sfera.Dispose();
                    }
                }
                catch (Exception e)
                {
                }
                Sfera = null;
            }
        }

        public static bool CzySferaUruchomiona()
        {
            return !(Sfera == null);
        }

        #endregion
        #region FUNKCJE WEWNĘTRZNE

        /// <summary>
        /// Fills KonfiguracjeDokumentow, whose DaneDomyslne.ZamowienieOdKlienta is the
        /// configuration that Zamowienie_Przygotuj passes to Utworz. Until this has run, that field
        /// is null.
        /// </summary>
        private static void PrzygotujPoUruchomieniu()
        {
            KonfiguracjeDokumentow = Sfera.PodajObiektTypu<IKonfiguracje>();
        }

        /// <summary>
        /// Resets all four message strings to empty text. Clearing them before a batch of add calls
        /// keeps messages from earlier batches out of the results.
        /// </summary>
        public static void CzyscWarningiErrory()
        {
            warningi_DodawaniaKontrahentow = "";
            warningi_DodawaniaProduktow = "";
            errory_DodawaniaKontrahentow = "";
            errory_DodawaniaProduktow = "";
        }

        #endregion

        #region TOWAR

        /// <summary>
        /// Zwraca ilosc asortymentu umieszczonego na magazynie o podanym symbolu
        /// </summary>
        public static decimal Towar_PobierzStan(int idTw, string symbolMagazynu, out string nazwa)
        {
            // Result codes: -1 with an empty nazwa for a service, and 0 when the item has no stock
            // records at all. Otherwise the result is IloscDostepna of the record whose warehouse
            // symbol equals symbolMagazynu. An unknown id throws ExBrakTowaru, and an item that
            // has stock records but none for that warehouse throws ExBrakMagazynu.
            var asortymenty = Sfera.PodajObiektTypu<IAsortymenty>();
            decimal ilosc;
            Asortyment asor;
            StanMagazynowy sasor;
            
            try
            {
                // The query filters Wszystkie() by id and takes the first match, so a missing id
                // gives null rather than an exception.
                asor = asortymenty.Dane.Wszystkie().Where(a => a.Id == idTw).FirstOrDefault();

                if (asor == null)
                {
                    throw ExBrakTowaru;

                }

                if (asor.Rodzaj.CzyUsluga() == false)
                {
                    nazwa = asor.Nazwa;
                    
                    // An item with no stock records anywhere returns 0 for any warehouse symbol,
                    // including one that does not exist.
                    if (asor.StanyMagazynowe.Count > 0)
                    {
                        sasor = asor.StanyMagazynowe.Where(stan => stan.Magazyn.Symbol == symbolMagazynu).FirstOrDefault();

                        if (sasor == null)
                        {
                            throw ExBrakMagazynu;
                        }

                        ilosc = sasor.IloscDostepna;
                    }
                    else
                    {
                        ilosc = 0;
                    }
                }
                else
                {
                    nazwa = "";
                    ilosc = -1;
                }
            }
            catch (Exception e)
            {
                // The same exception object is rethrown, so callers see ExBrakTowaru or
                // ExBrakMagazynu under their own type.
                throw e;
            }

            return ilosc;
        }

        /// <summary>
        /// Sets the base unit of measure on an item object supplied by the caller; the item itself
        /// is not saved here. An empty jm becomes szt. An existing unit becomes the base unit when
        /// the item has none or a different one. An unknown symbol is created as a new unit, with
        /// that symbol as both symbol and name and precision 0. If saving that unit fails, the
        /// default Sztuka unit is used instead.
        /// </summary>
        private static void Towar_DodajZmienJM(IAsortyment towar, string jm)
        {
            if (jm == "")
            {
                jm = "szt";
            }

            var jednostkiMiary = Sfera.PodajObiektTypu<IJednostkiMiar>();
            IJednostkaMiary istniejacaJm  = jednostkiMiary.Znajdz(jm);
            if (istniejacaJm != null)
            {
                JednostkaMiaryAsortymentu podstawowaJednostkaMiaryAsortymentu = towar.JednostkiMiary.PobierzPodstawowaJednostkaMiary();
                
                if (podstawowaJednostkaMiaryAsortymentu == null)
                {
                    towar.JednostkiMiary.DodajPodstawowaJednostkeMiary(istniejacaJm.Dane);
                }
                else
                {
                    // Comparing ids keeps a base unit that is already set from being added again.
                    JednostkaMiary podstawowaJm = towar.JednostkiMiary.PobierzPodstawowaJednostkaMiary().JednostkaMiary; // pobierz podstawowa jednostka
                    if (istniejacaJm.Dane.Id != podstawowaJm.Id)
                    {
                        towar.JednostkiMiary.DodajPodstawowaJednostkeMiary(istniejacaJm.Dane);
                    }
                }
            }
            else
            {
                // The using block disposes the new unit object after its data has been attached to
                // the item.
                using (IJednostkaMiary nowaJm = jednostkiMiary.Utworz())
                {
                    nowaJm.Dane.Symbol = jm;
                    nowaJm.Dane.Nazwa = jm;
                    nowaJm.Dane.Precyzja = 0;
                    
                    if (nowaJm.Zapisz()) {
                        
                        towar.JednostkiMiary.DodajPodstawowaJednostkeMiary(nowaJm.Dane);

                    }
                    else
                    {
                        //Zapis się nie powiódł, ustaw domyślną jednostkę miary
                        towar.JednostkiMiary.DodajPodstawowaJednostkeMiary(jednostkiMiary.DaneDomyslne.Sztuka);

                        // Rozszerzenia.bledy is set to null after WypiszBledy without the text
                        // being stored anywhere. The VAT and feature helpers copy it into a
                        // warning first.
                        nowaJm.WypiszBledy();
                        Rozszerzenia.bledy = null;
                    }
                }
            }
        }
        /// <summary>
        /// Finds or creates a VAT rate whose symbol is the rate in percent and assigns it to the
        /// item, without saving the item. A value below 1 is treated as a fraction: 0.23m becomes
        /// 23.00m, ToString gives 23.00 or 23,00 depending on culture, the dot becomes a comma, and
        /// ,00 is cut, giving symbol 23. A value of 8.5m gives 8,5, and 0 gives 0.
        /// </summary>
        private static void Towar_DodajZmienVAT(IAsortyment towar, decimal vat)
        {
            if (vat < 1)
            {
                vat *= 100;
            }

            string sVat = vat.ToString();
            sVat = sVat.Replace(".", ",");
            sVat = sVat.Replace(",00", "");

            var stawkiVat = Sfera.PodajObiektTypu<IStawkiVat>();
            IStawkaVat stawkaVat = stawkiVat.Znajdz(sVat);
            if (stawkaVat != null)
            {
                // An existing rate is used for both sale and purchase.
                towar.Dane.StawkaVatSprzedaz = stawkaVat.Dane;
                towar.Dane.StawkaVatKupno = stawkaVat.Dane;
            }
            else
            {
                try
                {
                    stawkaVat = stawkiVat.Utworz();
                    stawkaVat.Dane.Symbol = sVat;
                    stawkaVat.Dane.Nazwa = "Stawka VAT " + sVat + "%";
                    // Stawka is stored as a fraction, so symbol 23 gives 0.23, whether the caller
                    // passed 23 or 0.23.
                    stawkaVat.Dane.Stawka = vat / 100;

                    // After a successful save, only StawkaVatSprzedaz is set from the new rate;
                    // StawkaVatKupno keeps the value it had.
                    if (stawkaVat.Zapisz()) {
                        towar.Dane.StawkaVatSprzedaz = stawkaVat.Dane;
                        stawkaVat.Dispose();
                    } else {
                        stawkaVat.WypiszBledy();
                        // This assignment overwrites any earlier text in
                        // warningi_DodawaniaProduktow instead of appending to it.
                        warningi_DodawaniaProduktow = "Błąd przy tworzeniu Stawka Vat Sprzedaży (" + sVat + ") - " + Rozszerzenia.getBledy();
                        Rozszerzenia.bledy = null;
                        stawkaVat.Dispose();
                    }
                }
                catch (Exception e)
                {
                    // Any exception while the rate is created falls back to the default Stawka23
                    // for sales and records a warning. stawkaVat may still be null here if Utworz
                    // itself threw, which the null-conditional Dispose allows for.
                    stawkaVat?.Dispose();
                    towar.Dane.StawkaVatSprzedaz = stawkiVat.DaneDomyslne.Stawka23;
                    warningi_DodawaniaProduktow = "Nie udało się odczytać poprawnie wartości stawki VAT "  + sVat + ", ustawiono domyślną.\n";
                }
            }
        }
        /// <summary>
        /// Returns an empty string rather than null when no item has that id.
        /// </summary>
        public static string Towar_PobierzNazwe(int idAsortymentu)
        {
            Asortyment znaleziony = Sfera.PodajObiektTypu<IAsortymenty>().Dane.Wszystkie().Where(a => a.Id == idAsortymentu).FirstOrDefault();
            if (znaleziony != null)
            {
                return znaleziony.Nazwa;
            }
            else
                return "";
        }


        /// <summary>
        /// Zwraca 'IDsy' asortymentów powiązanych z cechą towaru (Asortyment(Towar, usługa) CechaAsortymentu)
        /// </summary>
        /// <param name="idCechy"></param>
        /// <param name="listaPrzeslana">Jeśli ustawione, lista zwrócona zawiera tylko elementy, które zawiera również listaPrzeslana</param>
        /// <returns></returns>
        public static List<int> Towary_PobierzTowaryZCecha(int idCechy, List<int> listaPrzeslana = null)
        {
            // An unknown feature id gives an empty list, not null. listaPrzeslana only filters the
            // feature's items and never adds ids. For example, items 4, 9 and 12 with
            // listaPrzeslana 12, 4 give 4 and 12, in the order of the feature's collection.
            var cechyAsortymentu  = Sfera.PodajObiektTypu<ICechyAsortymentu>();
            CechaAsortymentu cecha = cechyAsortymentu.Dane.Wszystkie().Where(ca => ca.Id == idCechy).FirstOrDefault();

            List<int> zwrot = new List<int>();

            if (cecha != null)
            {
                ICollection<Asortyment> asortymenty = cecha.Asortymenty;

                if (listaPrzeslana == null)
                {
                    zwrot = asortymenty.Select(t => t.Id).ToList();
                }
                else
                {
                    // Contains on a List scans it for each item, so the cost grows with the size
                    // of both collections.
                    zwrot = asortymenty.Where(asor => listaPrzeslana.Contains(asor.Id)).Select(t => t.Id).ToList();
                }
            }

            return zwrot;
        }

        /// <summary>
        /// Zwraca 'IDsy' asortymentów w grupie
        /// </summary>
        public static List<int> Towary_PobierzTowaryZGrupa(int idGrupy, List<int> listaPrzeslana = null)
        {
            // Works like Towary_PobierzTowaryZCecha but over the items of one group. An unknown
            // group id gives an empty list, and listaPrzeslana filters the result without adding
            // to it.
            var grupyAsortymentu = Sfera.PodajObiektTypu<IGrupyAsortymentu>();

            GrupaAsortymentu grupa = grupyAsortymentu.Dane.Wszystkie().Where(g => g.Id == idGrupy).FirstOrDefault();
            List<int> zwrot = new List<int>();
            if (grupa != null)
            {
                ICollection<Asortyment> asortymenty = grupa.Asortymenty;

                if (listaPrzeslana == null)
                {
                    // Nie przesłano listy
                    zwrot = asortymenty.Select(t => t.Id).ToList();
                }
                else
                {
                    zwrot = asortymenty.Where(asor => listaPrzeslana.Contains(asor.Id)).Select(t => t.Id).ToList();
                }
            }
            return zwrot;
        }

        /// <summary>
        /// Attaches a feature named wartoscCechy to an item, creating the feature when Znajdz finds
        /// none, and then saves the item. Returns -1 when the item id is unknown or the item save
        /// fails; otherwise it returns the feature's Dane.Id. A failed feature save is only
        /// appended to warningi_DodawaniaProduktow, and the item is then saved without the feature.
        /// </summary>
        public static int Towary_DodajCeche(int idAsortymentu, string wartoscCechy)
        {
            IAsortymenty asortymenty = Sfera.PodajObiektTypu<IAsortymenty>();
            Asortyment tw = asortymenty.Dane.Wszystkie().Where(a => a.Id == idAsortymentu).FirstOrDefault();

            if (tw == null)
            {
                return -1;
            }
            else
            {
                // Edits go through this business object and are stored by its Zapisz call further
                // down.
                IAsortyment asortyment = asortymenty.Znajdz(tw);
                ICechyAsortymentu cechaAsortymentuDB = Sfera.PodajObiektTypu<ICechyAsortymentu>();
                ICechaAsortymentu cechaAsortymentu = cechaAsortymentuDB.Znajdz(wartoscCechy);

                // Jeśli nie istnieje cecha o danej wartości, utwórz ją
                if (cechaAsortymentu != null)
                {
                    asortyment.Dane.Cechy.Add(cechaAsortymentu.Dane);
                }
                else
                {
                    cechaAsortymentu = cechaAsortymentuDB.Utworz();
                    cechaAsortymentu.Dane.Nazwa = wartoscCechy;

                    if (cechaAsortymentu.Zapisz()==false)
                    {
                        
                        cechaAsortymentu.WypiszBledy();
                        warningi_DodawaniaProduktow += Rozszerzenia.getBledy() + "\n";
                        cechaAsortymentu.Dispose();
                    }
                    else
                    {
                        asortyment.Dane.Cechy.Add(cechaAsortymentu.Dane);
                        cechaAsortymentu.Dispose();
                    }
                }

                if (asortyment.Zapisz()==false)
                {
                        asortyment.WypiszBledy();
                        // Item save errors are appended to errory_DodawaniaKontrahentow; this
                        // method does not touch errory_DodawaniaProduktow.
                        errory_DodawaniaKontrahentow += Rozszerzenia.getBledy() + "\n";
                        asortyment.Dispose();
                        return -1;
                }
                else
                {
                    asortyment.Dispose();
                    return cechaAsortymentu.Dane.Id;
                }
            }
        }
        
        /// <summary>
        /// Follows the same flow as Towary_DodajCeche, but an item holds a single group. The group
        /// that is found or created therefore replaces asortyment.Dane.Grupa instead of being added
        /// to a collection. Returns -1 for an unknown item or a failed item save, otherwise the
        /// group's id.
        /// </summary>
        public static int Towary_DodajGrupe(int idAsortymentu, string nazwaGrupy) {
            IAsortymenty asortymenty = Sfera.PodajObiektTypu<IAsortymenty>();
            Asortyment tw = asortymenty.Dane.Wszystkie().Where(a => a.Id == idAsortymentu).FirstOrDefault();

            if (tw == null)
            {
                return -1;
            }
            else
            {
                IAsortyment asortyment = asortymenty.Znajdz(tw);
                IGrupyAsortymentu grupaAsortymentuDB = Sfera.PodajObiektTypu<IGrupyAsortymentu>();
                IGrupaAsortymentu grupaAsortymentu = grupaAsortymentuDB.Znajdz(nazwaGrupy);

                // Jeśli nie istnieje grupa o danej nazwie, utwórz ją
                if (grupaAsortymentu != null)
                {
                    asortyment.Dane.Grupa = grupaAsortymentu.Dane;
                }
                else
                {
                    grupaAsortymentu = grupaAsortymentuDB.Utworz();
                    grupaAsortymentu.Dane.Nazwa = nazwaGrupy;

                    if (grupaAsortymentu.Zapisz()==false)
                    {
                        
                        grupaAsortymentu.WypiszBledy();
                        warningi_DodawaniaProduktow +=Rozszerzenia.getBledy() + "\n";
                        grupaAsortymentu.Dispose();
                    }
                    else
                    {
                        asortyment.Dane.Grupa = grupaAsortymentu.Dane;
                        grupaAsortymentu.Dispose();
                    }
                }

                if (asortyment.Zapisz()==false)
                {
                        asortyment.WypiszBledy();
                         errory_DodawaniaKontrahentow += Rozszerzenia.getBledy() + "\n";
                        asortyment.Dispose();
                        return -1;
                }
                else
                {
                    asortyment.Dispose();
                    return grupaAsortymentu.Dane.Id;
                }
            }
        }

        /// <summary>
        /// Writes wartosc into one of the eight simple custom fields of the item and saves it. A
        /// numerPW outside 1 to 8 matches no case, so the item is saved unchanged and numerPW is
        /// still returned. -1 means the item id is unknown or the save failed.
        /// </summary>
        public static int Towary_DodajWartoscPwTowaru(int idAsortymentu, int numerPW, string wartosc)
        {
            IAsortymenty asortymenty = Sfera.PodajObiektTypu<IAsortymenty>();
            Asortyment tw = asortymenty.Dane.Wszystkie().Where(a => a.Id == idAsortymentu).FirstOrDefault();

            if (tw == null)
            {
                return -1;
            }
            else
            {
                IAsortyment asortyment = asortymenty.Znajdz(tw);

                switch (numerPW)
                {
                    case 1:
                        asortyment.Dane.PolaWlasne.PoleWlasne1 = wartosc;
                        break;

                    case 2:
                        asortyment.Dane.PolaWlasne.PoleWlasne2 = wartosc;
                        break;

                    case 3:
                        asortyment.Dane.PolaWlasne.PoleWlasne3 = wartosc;
                        break;

                    case 4:
                        asortyment.Dane.PolaWlasne.PoleWlasne4 = wartosc;
                        break;

                    case 5:
                        asortyment.Dane.PolaWlasne.PoleWlasne5 = wartosc;
                        break;

                    case 6:
                        asortyment.Dane.PolaWlasne.PoleWlasne6 = wartosc;
                        break;

                    case 7:
                        asortyment.Dane.PolaWlasne.PoleWlasne7 = wartosc;
                        break;

                    case 8:
                        asortyment.Dane.PolaWlasne.PoleWlasne8 = wartosc;
                        break;
                }

                if (asortyment.Zapisz()==false)
                {   
                        asortyment.WypiszBledy();
                        errory_DodawaniaKontrahentow += Rozszerzenia.getBledy() + "\n";
                        asortyment.Dispose();
                        return -1;
                }
                else
                {
                    asortyment.Dispose();
                    return numerPW;
                }
            }
        }

        
        /// <summary>
        /// Pobiera nazwy wszystkich cech z towarów (więc nie puste)
        /// </summary>
        /// <exception cref="Exception"> Jeśli nie uruchomiono wcześniej Sfery</exception>
        /// <returns></returns>
        public static List<subCecha> Towary_PobierzNazwyCech()
        {
            // Lists every feature as an id and name pair. It checks Sfera itself and throws its
            // own message when no session is open.
            List<subCecha> zwrot = new List<subCecha>();
            if (Sfera != null)
            {
                var cechyAsortymentu = Sfera.PodajObiektTypu<ICechyAsortymentu>();
                IQueryable<CechaAsortymentu> cechy = cechyAsortymentu.Dane.Wszystkie();

                foreach (CechaAsortymentu ca in cechy)
                {
                    
                    zwrot.Add(new subCecha(ca.Id,ca.Nazwa ));
                }
                return zwrot;
            }
            else throw new Exception("Nie można pobrać Cech, ponieważ Sfera nie jest uruchomiona");
        }
        public static List<subGrupa> Towary_PobierzNazwyGrup()
        {
            // Same as Towary_PobierzNazwyCech but for groups; the message thrown without a session
            // is the same text as for features.
            List<subGrupa> zwrot = new List<subGrupa>();
            if (Sfera != null)
            {
                var grupyAsortymentu = Sfera.PodajObiektTypu<IGrupyAsortymentu>();
                IQueryable<GrupaAsortymentu> grupy = grupyAsortymentu.Dane.Wszystkie();
                
                foreach (GrupaAsortymentu ga in grupy)
                {
                    zwrot.Add(new subGrupa(ga.Id,ga.Nazwa ));
                }
                
                return zwrot;
            }
            else throw new Exception("Nie można pobrać Cech, ponieważ Sfera nie jest uruchomiona");
        }

        /// <summary>
        /// Only the configured field names are returned, not the field numbers that the other PW
        /// helpers take.
        /// </summary>
        public static List<string> Towary_PobierzNazwyPW()
        {
            IPolaWlasne polaWlasne = Sfera.PodajObiektTypu<IPolaWlasne>();
            var proste = polaWlasne.PobierzProstePolaWlasne<Asortyment>();

            return proste.Select(pw => pw.NazwaPola).ToList();
        }
        
        /// <summary>
        /// Collects the non-null values stored in custom field numerPW across all items. ID in each
        /// entry holds the field number, not an item id, so for numerPW 3 every entry has ID 3. A
        /// number outside 1 to 8 gives an empty list.
        /// </summary>
        public static List<subPW> Towary_PobierzWszystkieWartosciDlaPW(int numerPW)
        {
            var asortymenty = Sfera.PodajObiektTypu<IAsortymenty>();
            List<subPW> zwrot =new List<subPW>();

            switch (numerPW)
            {
                case 1:
                    // The eight cases differ only in the PoleWlasne property read and the ID
                    // written, so a change to one case has to be made in all of them.
                    zwrot = asortymenty.Dane.Wszystkie()
                    .Where(tw => tw.PolaWlasne.PoleWlasne1 != null)
                    .Select(tw => new subPW() {
                        ID = 1,
                        Nazwa = tw.PolaWlasne.PoleWlasne1
                    })
                    .Distinct()
                    .ToList();
                    break;
                case 2:
                    zwrot = asortymenty.Dane.Wszystkie()
                    .Where(tw => tw.PolaWlasne.PoleWlasne2 != null)
                    .Select(tw => new subPW() {
                        ID = 2,
                        Nazwa = tw.PolaWlasne.PoleWlasne2
                    })
                    .Distinct()
                    .ToList();
                    break;
                case 3:
                    zwrot = asortymenty.Dane.Wszystkie()
                    .Where(tw => tw.PolaWlasne.PoleWlasne3 != null)
                    .Select(tw => new subPW() {
                        ID = 3,
                        Nazwa = tw.PolaWlasne.PoleWlasne3
                    })
                    .Distinct()
                    .ToList();
                    break;

                case 4:
                    zwrot = asortymenty.Dane.Wszystkie()
                    .Where(tw => tw.PolaWlasne.PoleWlasne4 != null)
                    .Select(tw => new subPW() {
                        ID = 4,
                        Nazwa = tw.PolaWlasne.PoleWlasne4
                    })
                    .Distinct()
                    .ToList();
                    break;

                case 5:
                    zwrot = asortymenty.Dane.Wszystkie()
                    .Where(tw => tw.PolaWlasne.PoleWlasne5 != null)
                    .Select(tw => new subPW() {
                        ID = 5,
                        Nazwa = tw.PolaWlasne.PoleWlasne5
                    })
                    .Distinct()
                    .ToList();
                    break;

                case 6:
                    zwrot = asortymenty.Dane.Wszystkie()
                    .Where(tw => tw.PolaWlasne.PoleWlasne6 != null)
                    .Select(tw => new subPW() {
                        ID = 6,
                        Nazwa = tw.PolaWlasne.PoleWlasne6
                    })
                    .Distinct()
                    .ToList();
                    break;

                case 7:
                    zwrot = asortymenty.Dane.Wszystkie()
                    .Where(tw => tw.PolaWlasne.PoleWlasne7 != null)
                    .Select(tw => new subPW() {
                        ID = 7,
                        Nazwa = tw.PolaWlasne.PoleWlasne7
                    })
                    .Distinct()
                    .ToList();
                    break;

                case 8:
                    zwrot = asortymenty.Dane.Wszystkie()
                    .Where(tw => tw.PolaWlasne.PoleWlasne8 != null)
                    .Select(tw => new subPW() {
                        ID = 8,
                        Nazwa = tw.PolaWlasne.PoleWlasne8
                    })
                    .Distinct()
                    .ToList();
                    break;
            }
            return zwrot;
        }

        /// <summary>
        /// Finds the ids of items whose custom field nrPW equals wartoscPW exactly. An nrPW outside
        /// 1 to 8 gives an empty list.
        /// </summary>
        public static List<int> Towary_PobierzTowaryZPW(int nrPW, string wartoscPW, List<int> listaPrzeslana = null)
        {
            var asortymenty = Sfera.PodajObiektTypu<IAsortymenty>();
            List<int> listaTw = new List<int>();

            switch (nrPW)
            {
                case 1:
                    listaTw = asortymenty.Dane.Wszystkie()
                        .Where(tw => tw.PolaWlasne.PoleWlasne1 == wartoscPW)
                        .Select(tw => tw.Id).ToList();
                    break;

                case 2:
                    listaTw = asortymenty.Dane.Wszystkie()
                        .Where(tw => tw.PolaWlasne.PoleWlasne2 == wartoscPW)
                        .Select(tw => tw.Id).ToList();
                    break;

                case 3:
                    listaTw = asortymenty.Dane.Wszystkie()
                        .Where(tw => tw.PolaWlasne.PoleWlasne3 == wartoscPW)
                        .Select(tw => tw.Id).ToList();
                    break;

                case 4:
                    listaTw = asortymenty.Dane.Wszystkie()
                        .Where(tw => tw.PolaWlasne.PoleWlasne4 == wartoscPW)
                        .Select(tw => tw.Id).ToList();
                    break;

                case 5:
                    listaTw = asortymenty.Dane.Wszystkie()
                        .Where(tw => tw.PolaWlasne.PoleWlasne5 == wartoscPW)
                        .Select(tw => tw.Id).ToList();
                    break;

                case 6:
                    listaTw = asortymenty.Dane.Wszystkie()
                        .Where(tw => tw.PolaWlasne.PoleWlasne6 == wartoscPW)
                        .Select(tw => tw.Id).ToList();
                    break;

                case 7:
                    listaTw = asortymenty.Dane.Wszystkie()
                        .Where(tw => tw.PolaWlasne.PoleWlasne7 == wartoscPW)
                        .Select(tw => tw.Id).ToList();
                    break;

                case 8:
                    listaTw = asortymenty.Dane.Wszystkie()
                        .Where(tw => tw.PolaWlasne.PoleWlasne8 == wartoscPW)
                        .Select(tw => tw.Id).ToList();
                    break;
         
            }

            // This filter runs over listaPrzeslana, so the result follows its order and keeps its
            // duplicates. For example, listaTw 3, 5, 7 with listaPrzeslana 7, 2, 3, 7 gives 7, 3,
            // 7.
            if(listaPrzeslana != null) {
                listaTw = listaPrzeslana.Where(lp => listaTw.Contains(lp)).ToList();
            }

            return listaTw;
        }
        
        /// <summary>
        /// Only price lists with Bazowy set are returned, each as an id and Tytul pair.
        /// </summary>
        public static List<subNexoPoziomCenowy> Towary_PobierzNazwyCen()
        {
            var cenniki = Sfera.PodajObiektTypu<ICenniki>();
            var dane = cenniki.Dane.Wszystkie().Where(c => c.Bazowy == true);
            List<subNexoPoziomCenowy> zwrot = dane.Select
            (c => new subNexoPoziomCenowy()
            {
                ID = c.Id,
                Nazwa = c.Tytul
            }).ToList();

            // Dodatkowa wartość ewidencyjna
            zwrot.Add(new subNexoPoziomCenowy() {ID = 999, Nazwa = "Ewidencyjna"});
            // The entry with ID 999 is appended after the query and does not come from the price
            // list table.
            return zwrot;
        }

        public static DateTime Towary_NajstarszaDataModyfikacji(List<int> idiki)
        {
            // An error in the query is written to the console and thrown on to the caller. An empty
            // id list gives NajstarszaData, as a query with no matching rows does.
            DateTime zwrotDate = DateTime.Now;
            if (idiki.Count == 0)
                return NajstarszaData;
            
            var fac = Sfera.PodajObiektTypu<IDbConnectionFactory>();
            // The connection is opened only after the command and its parameters are built, and
            // the using block disposes it.
            using (var c = fac.CreateConnection(DbConnectionFlags.Database | DbConnectionFlags.Transaction))
            {
                try
{                    
                    using(var cmd = c.CreateCommand())
                    {
                        List<string> nazwyParametrow = new List<string>();
                        for (int i = 0; i < idiki.Count; i++)
                        {
                            DbParameter param = cmd.CreateParameter();
                            // Parameter names come from the loop index, so the list can hold any
                            // number of ids without their values being placed in the SQL text.
                            param.ParameterName = "@id" + i;
                            param.Value = idiki[i];
                            cmd.Parameters.Add(param);
                            nazwyParametrow.Add(param.ParameterName);
                        }

                        string cmdText = "SELECT Naglowek_Zmieniono FROM ModelDanychContainer.Asortymenty WHERE ID IN (" + String.Join(",", nazwyParametrow) + ") ORDER BY Naglowek_Zmieniono DESC;";
                        cmd.CommandText = cmdText;
                        
                        c.Open();
                        using (DbDataReader dr = cmd.ExecuteReader()) 
                        {
                            // An empty result gives NajstarszaData; otherwise the first row, which
                            // holds the newest date, is used.
                            if (dr.HasRows)
                            {
                                if (dr.Read())
                                {
                                    zwrotDate = (DateTime) dr[0];
                                }
                            }
                            else
                            {
                                zwrotDate = NajstarszaData;
                            }

                        } 
                    } 
                } 
                catch (Exception e) 
                { 
                    Console.WriteLine("Wystapił błąd:\n{0}", e.Message); 
                    throw;
                }
            }

            return zwrotDate;
        }

        /// <summary>
        /// Runs the same query for one id. The value is converted to text and read back with
        /// DateTime.Parse, which uses the current culture, while the list overload casts it
        /// directly. No row gives NajstarszaData.
        /// </summary>
        public static DateTime Towary_NajstarszaDataModyfikacji(int idAsortymentu)
        {
            DateTime zwrotDate = DateTime.Now;
            
            var fac = Sfera.PodajObiektTypu<IDbConnectionFactory>();
            using (var c = fac.CreateConnection(DbConnectionFlags.Database | DbConnectionFlags.Transaction))
            {
                string cmdText = "SELECT Naglowek_Zmieniono FROM ModelDanychContainer.Asortymenty WHERE ID = @id ORDER BY Naglowek_Zmieniono DESC;";

                try
{                    
                    using(var cmd = c.CreateCommand())
                    {
                        cmd.CommandText = cmdText;

                        DbParameter param = cmd.CreateParameter();
                        param.ParameterName = "@id";
                        param.Value = idAsortymentu;
                        cmd.Parameters.Add(param);
                        
                        c.Open();
                        using (DbDataReader dr = cmd.ExecuteReader()) 
                        {
                            if (dr.HasRows)
                            {
                                if (dr.Read())
                                {
                                    zwrotDate = DateTime.Parse(dr[0].ToString());
                                }
                            }
                            else
                            {
                                zwrotDate = NajstarszaData;
                            }

                        } 
                    } 
                } 
                catch (Exception e) 
                { 
                    Console.WriteLine("Wystąpił błąd:\n{0}", e.Message); 
                    throw;
                }
            }

            return zwrotDate;
        }
        
        /// <summary>
        /// Szuka asortymentu w nexo używając parametrów: KodTowaru ('Symbol'), Nazwa or KodKreskowy
        /// </summary>
        /// <param name="parametry">Określnik w jaki sposób  ma szukać towaru (blank = KodTowaru)</param>
        /// <exception cref="Exception">Funkcja znalazła więcej niż 1 element</exception>
        /// <returns></returns>
        public static Asortyment Asortyment_Szukaj(LineItem pozycja, NexoRozpoznajTowarPo parametry = NexoRozpoznajTowarPo.Symbol)
        {
            // SingleOrDefault returns null when nothing matches and throws
            // InvalidOperationException when several items match; the catch turns that into a
            // message naming the search field. Symbol and Nazwa compare against KodTowaru and
            // Nazwa of the line. KodKreskowy compares the base barcode of the base unit, and
            // SymbolDostawcy compares the main supplier's symbol with pozycja.KodKreskowy.
            var asortymenty = Sfera.PodajObiektTypu<IAsortymenty>();
            Asortyment zwrot = null;
            
            try
            {
                switch (parametry)
                {
                    case NexoRozpoznajTowarPo.Symbol:
                        zwrot = asortymenty.Dane.Wszystkie().SingleOrDefault(x => x.Symbol == pozycja.KodTowaru);
                        break;
                    case NexoRozpoznajTowarPo.Nazwa:
                        zwrot = asortymenty.Dane.Wszystkie().SingleOrDefault(x => x.Nazwa == pozycja.Nazwa);
                        break;
                    case NexoRozpoznajTowarPo.KodKreskowy:
                        zwrot = asortymenty.Dane.Wszystkie().SingleOrDefault(x => x.PodstawowaJednostkaMiaryAsortymentu.PodstawowyKodKreskowy.Kod == pozycja.KodKreskowy);
                        break;
                    case NexoRozpoznajTowarPo.SymbolDostawcy:
                        zwrot = asortymenty.Dane.Wszystkie().SingleOrDefault(x => x.DaneAsortymentuDostawcyPodstawowego.Symbol == pozycja.KodKreskowy);
                        break;
                }
            }
            catch (InvalidOperationException e)
            {
                throw new Exception("Niejednoznaczne dopasowanie asortymentu po polu " + parametry.ToString());
            }

            return zwrot;
        }

        /// <summary>
        /// Runs the same lookup with one key string for every mode but has no catch, so a duplicate
        /// match reaches the caller as the InvalidOperationException from SingleOrDefault.
        /// </summary>
        public static Asortyment Asortyment_Szukaj(string sKlucz, NexoRozpoznajTowarPo parametry = NexoRozpoznajTowarPo.Symbol)
        {
            var asortymenty = Sfera.PodajObiektTypu<IAsortymenty>();
            Asortyment zwrot = null;

            switch (parametry)
            {
                case NexoRozpoznajTowarPo.Symbol:
                    zwrot = asortymenty.Dane.Wszystkie().SingleOrDefault(x => x.Symbol == sKlucz);
                    break;
                case NexoRozpoznajTowarPo.Nazwa:
                    zwrot = asortymenty.Dane.Wszystkie().SingleOrDefault(x => x.Nazwa == sKlucz);
                    break;
                case NexoRozpoznajTowarPo.KodKreskowy:
                    zwrot = asortymenty.Dane.Wszystkie().SingleOrDefault(x => x.PodstawowaJednostkaMiaryAsortymentu.PodstawowyKodKreskowy.Kod == sKlucz);
                    break;
                case NexoRozpoznajTowarPo.SymbolDostawcy:
                    zwrot = asortymenty.Dane.Wszystkie().SingleOrDefault(x => x.DaneAsortymentuDostawcyPodstawowego.Symbol == sKlucz);
                    break;
            }

            return zwrot;
        }

        #endregion

        #region DOKUMENTY

        /// <summary>
        /// Starts a new order for the buyer of preZam. The buyer is looked up by NIP and, if
        /// missing, added and looked up again. Its name, NIP and address are then overwritten from
        /// preZam.Nabywca. A warehouse symbol or category name that matches nothing is ignored
        /// without an error, and empty strings skip both lookups.
        /// </summary>
        public static void Zamowienie_Przygotuj(SubDokument preZam, string sMagazyn = "", string sKategoria = "")
        {
            Podmiot znalezionyKh = Kontrahent_ZnajdzKontrahenta(preZam.Nabywca);
            int idKh = znalezionyKh == null ? -1 : znalezionyKh.Id;

            // Failure to add the contractor throws with warningi_DodawaniaKontrahentow, which
            // Kontrahent_DodajPodmiot has just filled.
            if (idKh < 0)
            {
                if (Kontrahent_DodajPodmiot(preZam.Nabywca) == false)
                {
                    throw new Exception("Błąd, ponieważ nie można było dodać kontrahenta:\n\n" + warningi_DodawaniaKontrahentow);
                }
            }
            
            // The second search runs only when the first one found nothing. If it still finds
            // nothing, idKh stays -1 and the order gets a null Podmiot.
            if (idKh < 0)
            {
                znalezionyKh = Kontrahent_ZnajdzKontrahenta(preZam.Nabywca);
                idKh = znalezionyKh == null ? -1 : znalezionyKh.Id;
            }

            // The update's result is ignored, so a failed save here does not stop the order.
            Klient_Aktualizuj(idKh, preZam.Nabywca);

            Podmiot kontrahent = Sfera.PodajObiektTypu<IPodmioty>().Dane.Wszystkie().Where(p => p.Id == idKh).FirstOrDefault();
            Zamowienie = Sfera.PodajObiektTypu<IZamowieniaOdKlientow>().Utworz(KonfiguracjeDokumentow.DaneDomyslne.ZamowienieOdKlienta);
            // A null DataWystawienia falls back to today's date.
            Zamowienie.Dane.DataWprowadzenia = preZam.DataWystawienia ?? DateTime.Today;
            Zamowienie.Dane.Podmiot = kontrahent;
            Zamowienie.Dane.NumerZewnetrzny = preZam.OrgNumerDokumentu;
            Zamowienie.Dane.Uwagi = preZam.Uwagi;

            // Magazyn, jeśli istnieje w nexo
            if (sMagazyn.Length > 0)
            {
                var magazyny = Sfera.PodajObiektTypu<IMagazyny>();
                Magazyn magazyn = magazyny.Dane.Wszystkie().Where(m => m.Symbol == sMagazyn).FirstOrDefault();
                if (magazyn != null)
                {
                    Zamowienie.Dane.Magazyn = magazyn;
                }
            }

            // Kategoria dokumentu z nazwą, jeśli istnieje w nexo
            if (sKategoria.Length > 0)
            {
                var kategorieDokumentow = Sfera.PodajObiektTypu<IKategorieDokumentow>();
                KategoriaDokumentu kategoria = kategorieDokumentow.Dane.Wszystkie().Where(k => k.Nazwa == sKategoria).FirstOrDefault();
                if (kategoria != null)
                {
                    Zamowienie.Dane.KategoriaDokumentu = kategoria;
                }
            }
        }

        /// <summary>
        /// Finds the item by symbol only. An unknown symbol makes Asortyment_Szukaj return null, and
        /// the line is skipped.
        /// </summary>
        public static void Zamowienie_DodajPozycje(LineItem pozycja)
        {
            if (Zamowienie == null)
            {
                throw new Exception("Nie można dodać pozycji do zamówienia, ponieważ nie zostało poprawnie utworzone.");
            }

            // The null-conditional and ?? operators map a missing item to id 0, which the check
            // below treats as not found.
            int idTw = Asortyment_Szukaj(pozycja.KodTowaru, NexoRozpoznajTowarPo.Symbol)?.Id ?? 0;
            if (idTw > 0)
            {
                Asortyment towar;

                var asortymenty = Sfera.PodajObiektTypu<IAsortymenty>();
                // The item is read again by id to get the entity that Pozycje.Dodaj takes, and the
                // quantity is counted in the item's JednostkaSprzedazy.
                towar = asortymenty.Dane.Wszystkie().Where(a => a.Id == idTw).FirstOrDefault();
                PozycjaDokumentu poz = Zamowienie.Pozycje.Dodaj(towar, pozycja.Ilosc, towar.JednostkaSprzedazy);
                
                // The gross price after discount is set on the line's Cena once the line exists.
                poz.Cena.BruttoPoRabacie = pozycja.CenaBruttoPoRabacie;
            }
        }

        /// <summary>
        /// Adds a line by item id with a gross unit price after discount; an id of 0 or below adds
        /// nothing.
        /// </summary>
        public static void Zamowienie_DodajPozycje(int idAsortymentu, int ilosc, decimal cenaBruttoJm)
        {
            if (Zamowienie == null)
            {
                throw new Exception("Nie można dodać pozycji do zamówienia, ponieważ nie zostało poprawnie utworzone.");
            }

            if (idAsortymentu > 0)
            {
                Asortyment towar;
                var asortymenty = Sfera.PodajObiektTypu<IAsortymenty>();
                towar = asortymenty.Dane.Wszystkie().Where(a => a.Id == idAsortymentu).FirstOrDefault();

                PozycjaDokumentu poz = Zamowienie.Pozycje.Dodaj(towar, ilosc, towar.JednostkaSprzedazy);
                poz.Cena.BruttoPoRabacie = cenaBruttoJm;
            }
        }

        /// <summary>
        /// Saves and disposes the current order and returns its new id. On failure it disposes too
        /// and throws with the Sfera error list. Zamowienie is null either way, so
        /// Zamowienie_Przygotuj must run before the next order.
        /// </summary>
        public static int Zamowienie_Zapisz()
        {
            if (Zamowienie.Zapisz()==false)
            {
                Zamowienie.WypiszBledy();
                string sTmp = "Błąd zapisu zamówienia:\n\n" + Rozszerzenia.getBledy();
                Zamowienie.Dispose();
                Zamowienie = null;
                throw new Exception(sTmp);
            }
            // The id is read before Dispose, since the order object is not used after that.
            int iTmp =  Zamowienie.Dane.Id;
            Zamowienie.Dispose();
            Zamowienie = null;
            return iTmp;
        }

        #endregion

        #region KONTRAHENT

        /// <summary>
        /// Looks up entities by NIP and returns true only when the first match is the user's own
        /// company according to JestMojaFirma. No match gives false, and the NIP's format is not
        /// checked.
        /// </summary>
        public static bool CzyNIPPoprawny(string NIP)
        {
            var podmioty = Sfera.PodajObiektTypu<IPodmioty>();
            var wszystkiePodmioty = podmioty.Dane.WyszukajWgNIP(NIP);
            if (wszystkiePodmioty.Count() > 0)
            {
                Podmiot podmiot = wszystkiePodmioty.FirstOrDefault();

                return podmiot.JestMojaFirma();
            }
            return false;
        }

        /// <summary>
        /// Returns the warehouse symbols sorted with the default string comparer.
        /// </summary>
        public static List<string> LadujMagazyny()
        {
            var magazyny = Sfera.PodajObiektTypu<IMagazyny>();

            List<string> zwrot = magazyny.Dane.Wszystkie().Select(m => m.Symbol).ToList();
            zwrot.Sort();
            return zwrot;
        }

        public static List<string> LadujKategorieDokumentow()
        {
            var kategorieDokumentow = Sfera.PodajObiektTypu<IKategorieDokumentow>();

            List<string> zwrot = kategorieDokumentow.Dane.Wszystkie().Select(k => k.Nazwa).ToList();
            // brak is added before sorting, so it takes its alphabetical place among the category
            // names rather than coming first.
            zwrot.Add("brak");
            zwrot.Sort();
            return zwrot;
        }

        #endregion

        #region FUNCJE PODRZĘDNE

        /// <summary>
        /// Zwraca ciąg znaków przed pierwszym wystąpieniem separatora
        /// </summary>
        /// <param name="str"></param>
        /// <param name="separator"></param>
        /// <returns></returns>
        private static string PobierzNazwePrzedSeparatorem(string str, string separator)
        {
            // A separator at position 0 and a missing separator both give an empty string: for a|b
            // the result is a, and for |b it is empty.
            int separatorIndex = str.IndexOf(separator);

            if (separatorIndex > 0)
            {
                return str.Substring(0, separatorIndex);
            }
            else return "";
        }

        /// <summary>
        /// Zwraca ciąg znaków po pierwszym wystąpieniu separatora
        /// </summary>
        /// <param name="str"></param>
        /// <param name="separator"></param>
        /// <returns></returns>
        private static string PobierzNazwePoSeparatorze(string str, string separator)
        {
            // Only one character past the separator's start is skipped. A single-character
            // separator works as expected, so a|bc gives bc. With a longer separator its remaining
            // characters stay, so a::b gives :b. A separator at position 0 gives an empty string.
            int separatorIndex = str.IndexOf(separator);

            if (separatorIndex > 0 && separatorIndex + 1 <= str.Length)
            {
                return str.Substring(separatorIndex + 1);
            }
            else return "";
        }

        #endregion

        #region KONTRAHENT

        /// <summary>
        /// Creates a company from pKontrahent with one address and price negotiation allowed, saves
        /// it and disposes it, without first checking for an existing contractor. The address takes
        /// NazwaPelna and the short name takes Nazwa; house and flat numbers are set only in
        /// Klient_Aktualizuj. A failed save returns false with a message in
        /// warningi_DodawaniaKontrahentow, which is reset to null at the start and stays null after
        /// a success.
        /// </summary>
        public static bool Kontrahent_DodajPodmiot(SubKontrahent pKontrahent)
        {
            warningi_DodawaniaKontrahentow = null;

            var podmioty = Sfera.PodajObiektTypu<IPodmioty>();
            IPodmiot podmiot = podmioty.UtworzFirme();
            AdresPodmiotu adres = podmiot.DodajAdres(null);

            adres.Nazwa = pKontrahent.NazwaPelna;
            adres.Szczegoly.Ulica = pKontrahent.Ulica;
            adres.Szczegoly.Miejscowosc = pKontrahent.Miejscowosc;
            adres.Szczegoly.KodPocztowy = pKontrahent.KodPocztowy;

            podmiot.Dane.NIP = pKontrahent.NIP;
            podmiot.Dane.NazwaSkrocona = pKontrahent.Nazwa;

            podmiot.Dane.MozliwoscNegocjacjiCeny = true;

            if (podmiot.Zapisz() == false)
            {
                podmiot.WypiszBledy();
                warningi_DodawaniaKontrahentow = "Błąd podczas dodawania podmiotu " +pKontrahent.Nazwa + " - " + Rozszerzenia.getBledy();
                podmiot.Dispose();
                return false;
            }
            
            podmiot.Dispose();
            return true;
        }

        /// <summary>
        /// Przeszukuje Sferę wg danych kontrahenta, wg wybranego klucza (domyślnie NIP)
        /// </summary>
        /// <param name="pKontrahent"></param>
        /// <exception cref="Exception">Zawiera Error message (np. puste pole wyszukiwania, wiele kontrahentów itp.) </exception>
        /// <returns></returns>
        public static Podmiot Kontrahent_ZnajdzKontrahenta(SubKontrahent pKontrahent, NexoRozpoznajKontrahentaPo klucz = NexoRozpoznajKontrahentaPo.NIP)
        {
            // For the chosen key, an empty string in the matching field throws SystemException; a
            // null field passes that check. Symbol uses Znajdz. Nazwa and NIP return the single
            // match, null for none, and throw for several. NIPUE loads every entity into memory
            // and returns the first one with an equal NIPUE.
            var podmioty = Sfera.PodajObiektTypu<IPodmioty>();
            switch (klucz)
            {
                case NexoRozpoznajKontrahentaPo.Symbol:
                    if (pKontrahent.Symbol != "")
                    {
                        var podmiot = podmioty.Znajdz(pKontrahent.Symbol);
                        return podmiot == null ? null : podmiot.Dane;
                    }
                    else
                    {
                        throw new SystemException("Puste pole: symbol; ");
                    }
                case NexoRozpoznajKontrahentaPo.Nazwa:
                    if (pKontrahent.Nazwa != "")
                    {
                        var podmioty2 = podmioty.Dane.WyszukajWgNazwy(pKontrahent.Nazwa);
                        if (podmioty2 != null && podmioty2.Count() == 1)
                        {
                            return podmioty2.First();
                        }
                        else if (podmioty2.Count() > 1)
                        {
                            throw new SystemException("Istnieje kilka podmiotów o takiej samej nazwie (" + pKontrahent.Nazwa + ").\n");
                        }
                        return null;
                    }
                    else
                    {
                        throw new SystemException("Puste pole: Nazwa Kontrahenta; ");
                    }
                case NexoRozpoznajKontrahentaPo.NIP:
                    if (pKontrahent.NIP != "")
                    {
                        var podmioty2 = podmioty.Dane.WyszukajWgNIP(pKontrahent.NIP);

                        // A NIP that is not found as given is searched again with dashes and
                        // spaces removed, so 123-456-78-90 is also tried as 1234567890.
                        if (podmioty2.Count() == 0)
                        {
                            // sprawdz, czy podmiot bez kresek
                            string nipFixed = pKontrahent.NIP.Replace("-", "");
                            nipFixed = nipFixed.Replace(" ", "");
                            podmioty2 = podmioty.Dane.WyszukajWgNIP(nipFixed);
                        }
                        
                        if (podmioty2.Count() == 1)
                        {
                            return podmioty2.First();
                        }
                        else if (podmioty2.Count() > 1)
                        {
                            throw new SystemException("Istnieje kilka podmiotów o takiem samym nr NIP (" +pKontrahent.NIP + ").\n");
                        }
                    }
                    else
                    {
                        throw new SystemException("Puste pole: NIP; ");
                    }
                    // A NIP with no match in either form reaches this break and the method's final
                    // return of null.
                    break;
                case NexoRozpoznajKontrahentaPo.NIPUE:
                    if (pKontrahent.NIPUE != "")
                    {
                        List<Podmiot> podmioty2 = podmioty.Dane.Wszystkie().ToList();
                        return podmioty2.Where(p => p.NIPUE == pKontrahent.NIPUE).FirstOrDefault();
                    }
                    else
                    {
                        throw new SystemException("Puste pole NIPUE; ");
                    }
            }

            return null;
        }

        /// <summary>
        /// Searches like Kontrahent_ZnajdzKontrahenta, but takes one phrase for every key. In the
        /// Nazwa case every &amp; is removed from the phrase before searching, and the duplicate
        /// message shows the phrase without them.
        /// </summary>
        public static Podmiot Kontrahent_Szukaj(string fraza, NexoRozpoznajKontrahentaPo klucz = NexoRozpoznajKontrahentaPo.NIP)
        {
            var podmioty = Sfera.PodajObiektTypu<IPodmioty>();
            switch (klucz)
            {
                case NexoRozpoznajKontrahentaPo.Symbol:
                    if (fraza != "")
                    {
                        var podmiot = podmioty.Znajdz(fraza);
                        return podmiot == null ? null : podmiot.Dane;
                    }
                    else
                    {
                        throw new SystemException("Puste pole: symbol; ");
                    }
                case NexoRozpoznajKontrahentaPo.Nazwa:
                    if (fraza != "")
                    {
                        fraza = fraza.Replace("&", "");

                        var podmioty2 = podmioty.Dane.WyszukajWgNazwy(fraza);
                        if (podmioty2 != null && podmioty2.Count() == 1)
                        {
                            return podmioty2.First();
                        }
                        else if (podmioty2.Count() > 1)
                        {
                            throw new SystemException("Istnieje kilka podmiotów o takiej samej nazwie (" + fraza + ").\n");
                        }
                        return null;
                    }
                    else
                    {
                        throw new SystemException("Puste pole: Nazwa Kontrahenta; ");
                    }
                case NexoRozpoznajKontrahentaPo.NIP:
                    if (fraza != "")
                    {
                        var podmioty2 = podmioty.Dane.WyszukajWgNIP(fraza);
                        if (podmioty2.Count() == 0)
                        {
                            // sprawdz, czy podmiot bez kresek
                            string nipFixed = fraza.Replace("-", "");
                            nipFixed = nipFixed.Replace(" ", "");
                            podmioty2 = podmioty.Dane.WyszukajWgNIP(nipFixed);
                        }

                        if (podmioty2.Count() == 1)
                        {
                            return podmioty2.First();
                        }
                        else if (podmioty2.Count() > 1)
                        {
                            throw new SystemException("Istnieje kilka podmiotów o takiem samym nr NIP (" + fraza + ").\n");
                        }
                    }
                    else
                    {
                        throw new SystemException("Puste pole: NIP; ");
                    }
                    break;
                case NexoRozpoznajKontrahentaPo.NIPUE:
                    if (fraza != "")
                    {
                        List<Podmiot> podmioty2 = podmioty.Dane.Wszystkie().ToList();
                        return podmioty2.Where(p => p.NIPUE == fraza).FirstOrDefault();
                    }
                    else
                    {
                        throw new SystemException("Puste pole NIPUE; ");
                    }
            }

            return null;
        }

        /// <summary>
        /// Aktualizuje dane adresowe kontrahenta o takim ID, na wartości wg pKontrahent
        /// </summary>
        public static bool Klient_Aktualizuj(int idKh, SubKontrahent pKontrahent)
        {
            // Returns false when no entity has idKh, when the save fails, or when anything throws;
            // the exception is not passed on. The short name and the address name are both set
            // from pKontrahent.Nazwa. The base address is edited in place, or a new address is
            // added when the entity has none.
            IPodmioty oPodmioty = Sfera.PodajObiektTypu<IPodmioty>();
            Podmiot oTmp = oPodmioty.Dane.Wszystkie().Where(p => p.Id == idKh).FirstOrDefault();
            
            bool zwrot;

            try
            {
                if (oTmp != null)
                {
                    IPodmiot podmiot = oPodmioty.Znajdz(oTmp);

                    podmiot.Dane.NazwaSkrocona = pKontrahent.Nazwa;
                    podmiot.Dane.NIP = pKontrahent.NIP;

                    AdresPodmiotu adres = podmiot.Dane.AdresPodstawowy;
                    
                    if (adres == null) {
                        adres = podmiot.DodajAdres(null); //Podstawowy nie musi być
                    }

                    adres.Nazwa = pKontrahent.Nazwa;
                    adres.Szczegoly.Ulica = pKontrahent.Ulica;
                    adres.Szczegoly.NrDomu = pKontrahent.NrDomu;
                    adres.Szczegoly.NrLokalu = pKontrahent.NrLokalu;
                    adres.Szczegoly.Miejscowosc = pKontrahent.Miejscowosc;
                    adres.Szczegoly.KodPocztowy = pKontrahent.KodPocztowy;

                    zwrot = podmiot.Zapisz();
                    podmiot.Dispose();
                }
                else
                {
                    zwrot = false;
                }
            }
            catch (Exception e)
            {
                zwrot = false;
            }
            return zwrot;
        }

        #endregion

        #region DOKUMENT - PW



        /// <summary>
        /// Pobiera Wartość Pola Wzbogaconego ("PW") z encji Dokumentu wg jej ID, typu dok. i nazwy PW
        /// </summary>
        /// <param name="id_dok">Dokumenty.ID</param>
        /// <param name="sTyp">RW, WZ, FSZ itd</param>
        /// <param name="sPW">Nazwa pola z 'Pola dodatkowe' w edycji dokumentu</param>
        /// <param name="bCicho"> Jeśli true, w przypadku błędu zwraca "",  w przeciwnym razie wyjebie exception </param>
        /// <exception cref="Exception"> Wszelakie neiprawidłowe wejścia, jeśli bCicho == false </exception>
        /// <returns></returns>
        public static string Dokument_PobierzPW(Uchwyt sfera, int id_dok, string sTyp, string sPW, bool bCicho = true)
        {
            // Uses the session passed in, not the static Sfera, and reads only sales documents. A
            // missing document or a null session gives an empty string.
            string sTmp = "";

            try
            {
                if (sfera != null)
                {
                    var dokumenty = sfera.PodajObiektTypu<IDokumentySprzedazy>();

                    DokumentDS dokument = dokumenty.Dane.Wszystkie().FirstOrDefault(dok => dok.Id == id_dok);
                    if (dokument != null)
                    {
                        EntityDataObjectBase ent = dokument.PobierzEncjeZaawansowanychPolWlasnych();

                        // Convert.ToString turns a null field value into an empty string, so an
                        // unset field and a missing document return the same result.
                        sTmp = Convert.ToString(ent.PobierzWartoscPola(sPW));
                    }
                }
            }
            catch (Exception e)
            {
                // new Exception(e.Message) keeps only the message text; the original exception
                // type and stack trace do not reach the caller.
                if (bCicho == false) throw new Exception(e.Message);
            }

            return sTmp;
        }

        /// <summary>
        /// Spaces and dashes are removed from the field name before it is written, so Numer -
        /// zlecenia becomes Numerzlecenia; the read overloads pass sPW unchanged. The document is
        /// saved and disposed, and the result of Zapisz is returned. Any exception gives false when
        /// bCicho is true.
        /// </summary>
        public static bool Dokument_UstawPW(Uchwyt sfera, int id_dok, string sTyp, string sPW, string sPoleWartosc, bool bCicho = true)
        {
            string sNazwaPola = sPW.Replace(" ", "").Replace("-", "");
            bool bZwrot = false;
            try
            {
                if (sfera != null)
                {
                    var dokumenty = sfera.PodajObiektTypu<IDokumentySprzedazy>();
                    var dok = dokumenty.Znajdz(dokumenty.Dane.Wszystkie().FirstOrDefault(dok0 => dok0.Id == id_dok));
                    if (dok != null)
                    {
                        EntityDataObjectBase ent = dok.Dane.PobierzEncjeZaawansowanychPolWlasnych();
                        ent.UstawWartoscPola(sNazwaPola, sPoleWartosc);
                    }

                    bZwrot = dok.Zapisz();
                    dok.Dispose();
                }
            }
            catch (Exception e)
            {
                if (bCicho == false) throw new Exception(e.Message);
            }

            return bZwrot;
        }

        /// <summary>
        /// Pobiera Wartość Pola Wzbogaconego ("PW") z encji Dokumentu wg jej ID, typu dok. i nazwy PW
        /// </summary>
        /// <param name="id_dok">Dokumenty.ID</param>
        /// <param name="sTyp">RW, WZ, FSZ itd</param>
        /// <param name="sPW">Nazwa pola z 'Pola dodatkowe' w edycji dokumentu</param>
        /// <param name="bCicho"> Jeśli true, w przypadku błędu zwraca "",  w przeciwnym razie wyjebie exception </param>
        /// <exception cref="Exception"> Wszelakie neiprawidłowe wejścia, jeśli bCicho == false </exception>
        /// <returns></returns>
        public static string Dokument_PobierzPW(int id_dok, string sTyp, string sPW, bool bCicho = true)
        {
            // Same as the overload that takes an Uchwyt, but on the static Sfera. With no session
            // it returns an empty string instead of throwing ExBrakSfery.
            string sTmp = "";

            try
            {
                if (Sfera != null)
                {
                    var dokumenty = Sfera.PodajObiektTypu<IDokumentySprzedazy>();
                    DokumentDS dokument = dokumenty.Dane.Wszystkie().FirstOrDefault(dok => dok.Id == id_dok);
                    if (dokument != null)
                    {
                        EntityDataObjectBase ent = dokument.PobierzEncjeZaawansowanychPolWlasnych();

                        sTmp = Convert.ToString(ent.PobierzWartoscPola(sPW));
                    }
                }
            }
            catch (Exception e)
            {
                if (bCicho == false) throw new Exception(e.Message);
            }

            return sTmp;
        }

        /// <summary>
        /// Ustawia Wartość Pola Wzbogaconego ("PW") dla encji Dokumentu wg jej ID, typu dok. i nazwy PW
        /// </summary>
        /// <param name="id_dok">Dokumenty.ID</param>
        /// <param name="sTyp">RW, WZ, FSZ itd</param>
        /// <param name="sPW">Nazwa pola z 'Pola dodatkowe' w edycji dokumentu</param>
        /// <param name="bCicho"> Jeśli true, w przypadku błędu zwraca false,  w przeciwnym razie wyjebie exception </param>
        /// <param name="sPoleWartosc">Wartość do przypisania w PW</param>
        /// <exception cref="Exception"> Wszelakie neiprawidłowe wejścia, jeśli bCicho == false </exception>
        public static bool Dokument_UstawPW(int id_dok, string sTyp, string sPW, string sPoleWartosc, bool bCicho = true)
        {
            // Works like the Uchwyt overload but on the static Sfera. With no session it returns
            // false without an exception, even when bCicho is false.
            string sNazwaPola = sPW.Replace(" ", "").Replace("-", "");
            bool bZwrot = false;
            try
            {
                if (Sfera != null)
                {
                    var dokumenty = Sfera.PodajObiektTypu<IDokumentySprzedazy>();
                    var dok = dokumenty.Znajdz(dokumenty.Dane.Wszystkie().FirstOrDefault(dok0 => dok0.Id == id_dok));
                    if (dok != null)
                    {
                        EntityDataObjectBase ent = dok.Dane.PobierzEncjeZaawansowanychPolWlasnych();
                        ent.UstawWartoscPola(sNazwaPola, sPoleWartosc);
                    }

                    bZwrot = dok.Zapisz();
                    dok.Dispose();
                }
            }
            catch (Exception e)
            {
                if (bCicho == false) throw new Exception(e.Message);
            }

            return bZwrot;
        }

        #endregion
    }
}
