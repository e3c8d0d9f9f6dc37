// Plain stand-in for the ERP's SDK (InsERT.Moria.*): the entities and business objects the project
// uses, kept in memory per handle; only the members called.
using System;
using System.Collections.Generic;
using System.Linq;
using InsERT.Moria.ModelDanych;
using InsERT.Moria.ObiektyBiznesowe;
using InsERT.Mox.Core;
using InsERT.Mox.DataAccess.EntityFramework;
using InsERT.Mox.ObiektyBiznesowe;
using InsERT.Mox.ObjectModel;

namespace InsERT.Moria.ModelDanych
{
    /// <summary>
    /// Holds the entity classes the project works with, plain property bags, and per area the
    /// business-object and collection classes that wrap them. The collection classes derive from
    /// the generic Zbior, so Utworz gives a wrapper around a new entity bound to the handle, and
    /// Znajdz(string) looks an entity up by its Klucz in that handle's in-memory list. Each entity
    /// names its key and its must-fill fields through Klucz and Wymagane, and a customer order adds
    /// its own rules through BledyEncji; Zapisz checks all of them. The reverse lists of features
    /// and groups, and the default VAT rate "23" and unit "szt", are found by scanning those lists
    /// at each access, so they appear only after the entities are saved.
    /// </summary>
    public enum RodzajAsortymentu { Towar, Usluga }

    public static class RodzajAsortymentuRozszerzenia
    {
        public static bool CzyUsluga(this RodzajAsortymentu rodzaj) { return rodzaj == RodzajAsortymentu.Usluga; }
    }

    public class Asortyment : Encja
    {
        public string Symbol { get; set; }
        public string Nazwa { get; set; }
        public RodzajAsortymentu Rodzaj { get; set; }
        public List<StanMagazynowy> StanyMagazynowe { get; } = new List<StanMagazynowy>();
        public List<CechaAsortymentu> Cechy { get; } = new List<CechaAsortymentu>();
        public GrupaAsortymentu Grupa { get; set; }
        public PolaWlasneAsortymentu PolaWlasne { get; } = new PolaWlasneAsortymentu();
        public JednostkaMiaryAsortymentu PodstawowaJednostkaMiaryAsortymentu { get; set; } = new JednostkaMiaryAsortymentu();
        public JednostkaMiaryAsortymentu JednostkaSprzedazy { get { return PodstawowaJednostkaMiaryAsortymentu; } }
        public DaneAsortymentuDostawcy DaneAsortymentuDostawcyPodstawowego { get; } = new DaneAsortymentuDostawcy();
        public StawkaVat StawkaVatSprzedaz { get; set; }
        public StawkaVat StawkaVatKupno { get; set; }
        internal override string Klucz { get { return Symbol; } }
        internal override IEnumerable<KeyValuePair<string, string>> Wymagane { get { return new[] { Pole("Symbol", Symbol), Pole("Nazwa", Nazwa) }; } }
    }

    public class StanMagazynowy
    {
        public Magazyn Magazyn { get; set; }
        public decimal IloscDostepna { get; set; }
    }

    public class PolaWlasneAsortymentu
    {
        public string PoleWlasne1 { get; set; }
        public string PoleWlasne2 { get; set; }
        public string PoleWlasne3 { get; set; }
        public string PoleWlasne4 { get; set; }
        public string PoleWlasne5 { get; set; }
        public string PoleWlasne6 { get; set; }
        public string PoleWlasne7 { get; set; }
        public string PoleWlasne8 { get; set; }
    }

    public class KodKreskowy { public string Kod { get; set; } }

    public class DaneAsortymentuDostawcy { public string Symbol { get; set; } }

    public class JednostkaMiaryAsortymentu
    {
        public JednostkaMiary JednostkaMiary { get; set; }
        public KodKreskowy PodstawowyKodKreskowy { get; } = new KodKreskowy();
    }

    public class JednostkaMiary : Encja
    {
        public string Symbol { get; set; }
        public string Nazwa { get; set; }
        public int Precyzja { get; set; }
        internal override string Klucz { get { return Symbol; } }
        internal override IEnumerable<KeyValuePair<string, string>> Wymagane { get { return new[] { Pole("Symbol", Symbol) }; } }
    }

    public class StawkaVat : Encja
    {
        public string Symbol { get; set; }
        public string Nazwa { get; set; }
        public decimal Stawka { get; set; }
        internal override string Klucz { get { return Symbol; } }
        internal override IEnumerable<KeyValuePair<string, string>> Wymagane { get { return new[] { Pole("Symbol", Symbol) }; } }
    }

    public class CechaAsortymentu : Encja
    {
        public string Nazwa { get; set; }
        public ICollection<Asortyment> Asortymenty { get { return Sfera.Lista<Asortyment>().Where(a => a.Cechy.Contains(this)).ToList(); } }
        internal override string Klucz { get { return Nazwa; } }
        internal override IEnumerable<KeyValuePair<string, string>> Wymagane { get { return new[] { Pole("Nazwa", Nazwa) }; } }
    }

    public class GrupaAsortymentu : Encja
    {
        public string Nazwa { get; set; }
        public ICollection<Asortyment> Asortymenty { get { return Sfera.Lista<Asortyment>().Where(a => a.Grupa == this).ToList(); } }
        internal override string Klucz { get { return Nazwa; } }
        internal override IEnumerable<KeyValuePair<string, string>> Wymagane { get { return new[] { Pole("Nazwa", Nazwa) }; } }
    }

    public class Magazyn : Encja
    {
        public string Symbol { get; set; }
        internal override string Klucz { get { return Symbol; } }
        internal override IEnumerable<KeyValuePair<string, string>> Wymagane { get { return new[] { Pole("Symbol", Symbol) }; } }
    }

    public class KategoriaDokumentu : Encja
    {
        public string Nazwa { get; set; }
        internal override string Klucz { get { return Nazwa; } }
        internal override IEnumerable<KeyValuePair<string, string>> Wymagane { get { return new[] { Pole("Nazwa", Nazwa) }; } }
    }

    public class Cennik : Encja
    {
        public string Tytul { get; set; }
        public bool Bazowy { get; set; }
        internal override string Klucz { get { return Tytul; } }
        internal override IEnumerable<KeyValuePair<string, string>> Wymagane { get { return new[] { Pole("Tytul", Tytul) }; } }
    }

    /// <summary>A simple custom field defined for the entities of type Typ.</summary>
    public class PoleWlasne : Encja
    {
        public string NazwaPola { get; set; }
        public Type Typ { get; set; }
        internal override string Klucz { get { return NazwaPola; } }
        internal override IEnumerable<KeyValuePair<string, string>> Wymagane { get { return new[] { Pole("NazwaPola", NazwaPola) }; } }
    }

    public class Podmiot : Encja
    {
        public string Symbol { get; set; }
        public string NazwaSkrocona { get; set; }
        public string NIP { get; set; }
        public string NIPUE { get; set; }
        public bool MozliwoscNegocjacjiCeny { get; set; }
        public bool MojaFirma { get; set; }
        public AdresPodmiotu AdresPodstawowy { get; set; }
        public List<AdresPodmiotu> Adresy { get; } = new List<AdresPodmiotu>();
        public bool JestMojaFirma() { return MojaFirma; }
        internal override string Klucz { get { return Symbol; } }
        internal override IEnumerable<KeyValuePair<string, string>> Wymagane { get { return new[] { Pole("NazwaSkrocona", NazwaSkrocona) }; } }
    }

    public class AdresPodmiotu
    {
        public string Nazwa { get; set; }
        public SzczegolyAdresu Szczegoly { get; } = new SzczegolyAdresu();
    }

    public class SzczegolyAdresu
    {
        public string Ulica { get; set; }
        public string NrDomu { get; set; }
        public string NrLokalu { get; set; }
        public string Miejscowosc { get; set; }
        public string KodPocztowy { get; set; }
    }

    /// <summary>A sales document with its advanced custom fields.</summary>
    public class DokumentDS : Encja
    {
        private readonly EntityDataObjectBase polaWlasne = new EntityDataObjectBase();
        public EntityDataObjectBase PobierzEncjeZaawansowanychPolWlasnych() { return polaWlasne; }
    }

    /// <summary>A customer order (ZK).</summary>
    public class DokumentZK : Encja
    {
        public DateTime DataWprowadzenia { get; set; }
        public Podmiot Podmiot { get; set; }
        public string NumerZewnetrzny { get; set; }
        public string Uwagi { get; set; }
        public Magazyn Magazyn { get; set; }
        public KategoriaDokumentu KategoriaDokumentu { get; set; }
        public List<PozycjaDokumentu> Pozycje { get; } = new List<PozycjaDokumentu>();
        internal override IEnumerable<string> BledyEncji
        {
            get
            {
                if (Podmiot == null) yield return "Dokument nie ma wskazanego podmiotu.";
                if (Pozycje.Count == 0) yield return "Dokument nie zawiera pozycji.";
            }
        }
    }

    public class PozycjaDokumentu
    {
        public Asortyment Asortyment { get; set; }
        public decimal Ilosc { get; set; }
        public JednostkaMiaryAsortymentu Jednostka { get; set; }
        public CenaPozycji Cena { get; } = new CenaPozycji();
    }

    public class CenaPozycji { public decimal BruttoPoRabacie { get; set; } }
}

namespace InsERT.Moria.Asortymenty
{
    public interface IAsortyment : IObiektBiznesowy<Asortyment> { JednostkiMiaryAsortymentu JednostkiMiary { get; } }
    public interface IAsortymenty : IZbior<Asortyment, IAsortyment> { }
    public interface ICechaAsortymentu : IObiektBiznesowy<CechaAsortymentu> { }
    public interface ICechyAsortymentu : IZbior<CechaAsortymentu, ICechaAsortymentu> { }
    public interface IGrupaAsortymentu : IObiektBiznesowy<GrupaAsortymentu> { }
    public interface IGrupyAsortymentu : IZbior<GrupaAsortymentu, IGrupaAsortymentu> { }
    public interface IJednostkaMiary : IObiektBiznesowy<JednostkaMiary> { }
    public interface IJednostkiMiar : IZbior<JednostkaMiary, IJednostkaMiary> { DomyslneJednostkiMiar DaneDomyslne { get; } }

    /// <summary>The item's units: the base one is the item's PodstawowaJednostkaMiaryAsortymentu.</summary>
    public class JednostkiMiaryAsortymentu
    {
        private readonly Asortyment asortyment;
        internal JednostkiMiaryAsortymentu(Asortyment asortyment) { this.asortyment = asortyment; }
        public JednostkaMiaryAsortymentu PobierzPodstawowaJednostkaMiary()
        {
            return asortyment.PodstawowaJednostkaMiaryAsortymentu.JednostkaMiary == null ? null : asortyment.PodstawowaJednostkaMiaryAsortymentu;
        }
        public void DodajPodstawowaJednostkeMiary(JednostkaMiary jednostka) { asortyment.PodstawowaJednostkaMiaryAsortymentu.JednostkaMiary = jednostka; }
    }

    public class DomyslneJednostkiMiar
    {
        internal IJednostkiMiar Jednostki;
        public JednostkaMiary Sztuka { get { var j = Jednostki.Znajdz("szt"); return j == null ? null : j.Dane; } }
    }

    internal class AsortymentBO : ObiektBiznesowy<Asortyment>, IAsortyment
    {
        public JednostkiMiaryAsortymentu JednostkiMiary { get { return new JednostkiMiaryAsortymentu(Dane); } }
    }
    internal class CechaBO : ObiektBiznesowy<CechaAsortymentu>, ICechaAsortymentu { }
    internal class GrupaBO : ObiektBiznesowy<GrupaAsortymentu>, IGrupaAsortymentu { }
    internal class JednostkaMiaryBO : ObiektBiznesowy<JednostkaMiary>, IJednostkaMiary { }
    internal class AsortymentyZbior : Zbior<Asortyment, IAsortyment, AsortymentBO>, IAsortymenty { }
    internal class CechyZbior : Zbior<CechaAsortymentu, ICechaAsortymentu, CechaBO>, ICechyAsortymentu { }
    internal class GrupyZbior : Zbior<GrupaAsortymentu, IGrupaAsortymentu, GrupaBO>, IGrupyAsortymentu { }
    internal class JednostkiMiarZbior : Zbior<JednostkaMiary, IJednostkaMiary, JednostkaMiaryBO>, IJednostkiMiar
    {
        public DomyslneJednostkiMiar DaneDomyslne { get { return new DomyslneJednostkiMiar { Jednostki = this }; } }
    }
}

namespace InsERT.Moria.Slowniki
{
    public interface IStawkaVat : IObiektBiznesowy<StawkaVat> { }
    public interface IStawkiVat : IZbior<StawkaVat, IStawkaVat> { DomyslneStawkiVat DaneDomyslne { get; } }

    public class DomyslneStawkiVat
    {
        internal IStawkiVat Stawki;
        public StawkaVat Stawka23 { get { var s = Stawki.Znajdz("23"); return s == null ? null : s.Dane; } }
    }

    internal class StawkaVatBO : ObiektBiznesowy<StawkaVat>, IStawkaVat { }
    internal class StawkiVatZbior : Zbior<StawkaVat, IStawkaVat, StawkaVatBO>, IStawkiVat
    {
        public DomyslneStawkiVat DaneDomyslne { get { return new DomyslneStawkiVat { Stawki = this }; } }
    }
}

namespace InsERT.Moria.CennikiICeny
{
    public interface ICenniki : IZbior<Cennik, IObiektBiznesowy<Cennik>> { }
    internal class CennikiZbior : Zbior<Cennik, IObiektBiznesowy<Cennik>, ObiektBiznesowy<Cennik>>, ICenniki { }
}

namespace InsERT.Moria.PolaWlasne
{
    public interface IPolaWlasne : IZbior<PoleWlasne, IObiektBiznesowy<PoleWlasne>>
    {
        IEnumerable<PoleWlasne> PobierzProstePolaWlasne<T>();
    }
    internal class PolaWlasneZbior : Zbior<PoleWlasne, IObiektBiznesowy<PoleWlasne>, ObiektBiznesowy<PoleWlasne>>, IPolaWlasne
    {
        public IEnumerable<PoleWlasne> PobierzProstePolaWlasne<T>() { return Dane.Wszystkie().Where(p => p.Typ == typeof(T)).ToList(); }
    }
}

namespace InsERT.Moria.ModelOrganizacyjny
{
    public interface IMagazyny : IZbior<Magazyn, IObiektBiznesowy<Magazyn>> { }
    internal class MagazynyZbior : Zbior<Magazyn, IObiektBiznesowy<Magazyn>, ObiektBiznesowy<Magazyn>>, IMagazyny { }
}

namespace InsERT.Moria.Klienci
{
    public interface IPodmiot : IObiektBiznesowy<Podmiot>
    {
        /// <summary>Adds an address; the first one becomes the main address.</summary>
        AdresPodmiotu DodajAdres(object typ);
    }

    public interface IPodmioty : IZbior<Podmiot, IPodmiot>
    {
        IPodmiot UtworzFirme();
    }

    public static class PodmiotyWyszukiwanie
    {
        public static IQueryable<Podmiot> WyszukajWgNazwy(this DaneZbioru<Podmiot> dane, string nazwa) { return dane.Wszystkie().Where(p => p.NazwaSkrocona == nazwa); }
        public static IQueryable<Podmiot> WyszukajWgNIP(this DaneZbioru<Podmiot> dane, string nip) { return dane.Wszystkie().Where(p => p.NIP == nip); }
    }

    internal class PodmiotBO : ObiektBiznesowy<Podmiot>, IPodmiot
    {
        public AdresPodmiotu DodajAdres(object typ)
        {
            var adres = new AdresPodmiotu();
            Dane.Adresy.Add(adres);
            if (Dane.AdresPodstawowy == null) Dane.AdresPodstawowy = adres;
            return adres;
        }
    }

    internal class PodmiotyZbior : Zbior<Podmiot, IPodmiot, PodmiotBO>, IPodmioty
    {
        public IPodmiot UtworzFirme() { return Utworz(); }
    }
}

namespace InsERT.Moria.Dokumenty
{
    public class KonfiguracjaDokumentu { }

    public class DomyslneKonfiguracje
    {
        public KonfiguracjaDokumentu ZamowienieOdKlienta { get; } = new KonfiguracjaDokumentu();
    }

    public interface IKonfiguracje { DomyslneKonfiguracje DaneDomyslne { get; } }
    internal class Konfiguracje : IKonfiguracje { public DomyslneKonfiguracje DaneDomyslne { get; } = new DomyslneKonfiguracje(); }

    public interface IKategorieDokumentow : IZbior<KategoriaDokumentu, IObiektBiznesowy<KategoriaDokumentu>> { }
    internal class KategorieZbior : Zbior<KategoriaDokumentu, IObiektBiznesowy<KategoriaDokumentu>, ObiektBiznesowy<KategoriaDokumentu>>, IKategorieDokumentow { }
}

namespace InsERT.Moria.Dokumenty.Logistyka
{
    using InsERT.Moria.Dokumenty;

    public interface IDokumentSprzedazy : IObiektBiznesowy<DokumentDS> { }
    public interface IDokumentySprzedazy : IZbior<DokumentDS, IDokumentSprzedazy> { }
    internal class DokumentSprzedazyBO : ObiektBiznesowy<DokumentDS>, IDokumentSprzedazy { }
    internal class DokumentySprzedazyZbior : Zbior<DokumentDS, IDokumentSprzedazy, DokumentSprzedazyBO>, IDokumentySprzedazy { }

    public class PozycjeDokumentu
    {
        private readonly DokumentZK dokument;
        internal PozycjeDokumentu(DokumentZK dokument) { this.dokument = dokument; }
        public PozycjaDokumentu Dodaj(Asortyment asortyment, decimal ilosc, JednostkaMiaryAsortymentu jednostka)
        {
            var pozycja = new PozycjaDokumentu { Asortyment = asortyment, Ilosc = ilosc, Jednostka = jednostka };
            dokument.Pozycje.Add(pozycja);
            return pozycja;
        }
    }

    public interface IZamowienieOdKlienta : IObiektBiznesowy<DokumentZK> { PozycjeDokumentu Pozycje { get; } }
    public interface IZamowieniaOdKlientow : IZbior<DokumentZK, IZamowienieOdKlienta>
    {
        IZamowienieOdKlienta Utworz(KonfiguracjaDokumentu konfiguracja);
    }
    internal class ZamowienieBO : ObiektBiznesowy<DokumentZK>, IZamowienieOdKlienta
    {
        public PozycjeDokumentu Pozycje { get { return new PozycjeDokumentu(Dane); } }
    }
    internal class ZamowieniaZbior : Zbior<DokumentZK, IZamowienieOdKlienta, ZamowienieBO>, IZamowieniaOdKlientow
    {
        public IZamowienieOdKlienta Utworz(KonfiguracjaDokumentu konfiguracja) { return Utworz(); }
    }
}
