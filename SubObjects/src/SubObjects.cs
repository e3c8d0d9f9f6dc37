/*
 * Holds plain data objects for contractors, addresses, products, documents and document lines,
 * plus helpers that turn text into prices, dates and payment terms. SubDokument ties the others
 * together: it carries SubKontrahent parties, a SubAdres delivery address and a sequence of
 * LineItem rows, and can flatten itself into a DokumentGrid row. The PrzygotujDoZapisu methods cut
 * string fields to per-target length limits in place, so they change the object itself. All state
 * lives in public fields and properties, so every method reads and writes the same instance.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

namespace SubObjects
{
	// OBIEKTY DATA ACCESS LAYERa
	public class SubAdres : IEquatable<SubKontrahent>
	{
		public string Nazwa { get; set; }
		public string Ulica { get; set; }
		public string Miasto { get; set; }
		public string Kraj { get; set; }
		public string KodPocztowy { get; set; }

		/// <summary>
		/// Uses ordinal string equality. The name may match either Nazwa or NazwaPelna, while
		/// street, city (Miasto against Miejscowosc), country and postal code must all match; house
		/// and flat numbers are not compared. A null contractor gives false. Object.Equals and
		/// GetHashCode are not overridden, so default equality on SubAdres ignores this method.
		/// </summary>
		public bool Equals(SubKontrahent other)
		{
			if (other == null) return false;
			return (Nazwa == other.Nazwa || Nazwa == other.NazwaPelna) &&
				(Ulica == other.Ulica && Miasto == other.Miejscowosc && Kraj == other.Kraj) &&
				KodPocztowy == other.KodPocztowy;
		}
	}

	public class SubKontrahent
	{
		public int IdKontrahenta;
		/// <summary>
		/// Strings start as "" so the truncation methods can read Length without a null check on a
		/// default-built object.
		/// </summary>
		public string Symbol = "", Nazwa = "", NazwaPelna = "", OsobaKontaktowa = "", OsobaImie = "", OsobaNazwisko = "";
		public string NIP = "", NIPUE = "";
		public string Ulica = "", NrDomu = "", NrLokalu = "", KodPocztowy = "", Miejscowosc = "";
		public string Email = "", Telefon = "", Fax = "";
		/// <summary>
		/// Neither constructor sets Kraj, so it stays "Polska" unless assigned, which matters when
		/// SubAdres.Equals compares countries.
		/// </summary>
		public string Kraj = "Polska";
		/// <summary>
		/// The person constructor does not change Typ, so an object built that way still reports
		/// firma unless Typ is set afterwards.
		/// </summary>
		public TypKontrahneta Typ = TypKontrahneta.firma;
		public RodzajKontrahentaNaDok rodzajNaDok;

		public SubKontrahent()
		{

		}

		/// <summary>
		/// Company form: fills Nazwa and NazwaPelna and leaves OsobaImie and OsobaNazwisko empty.
		/// </summary>
		public SubKontrahent(string symbol, string nazwa, string NIP, string ulica = "", string nrDomu = "", string nrLokalu = "", string kodPocztowy = "", string miejscowosc = "", string nazwaPelna = "", string email = "", string telefon = "")
		{
			this.Symbol = symbol;
			this.Nazwa = nazwa;
			this.NIP = NIP;
			this.Ulica = ulica;
			this.NrDomu = nrDomu;
			this.NrLokalu = nrLokalu;
			this.KodPocztowy = kodPocztowy;
			this.Miejscowosc = miejscowosc;
			this.NazwaPelna = nazwaPelna;
			this.Email = email;
			this.Telefon = telefon;
		}

		/// <summary>
		/// Person form: the surname goes to OsobaNazwisko and the first name to OsobaImie, while
		/// Nazwa and NazwaPelna stay empty.
		/// </summary>
		public SubKontrahent(string symbol,  string nazwisko, string imie = "", string ulica = "", string nrDomu = "", string nrLokalu = "", string kodPocztowy = "", string miejscowosc = "", string email = "", string telefon = "", string NIP = "", bool osoba = true)
		{
			this.Symbol = symbol;
			this.OsobaNazwisko = nazwisko;
			this.OsobaImie = imie;
			this.Ulica = ulica;
			this.NrDomu = nrDomu;
			this.NrLokalu = nrLokalu;
			this.KodPocztowy = kodPocztowy;
			this.Miejscowosc = miejscowosc;
			this.Email = email;
			this.Telefon = telefon;
			this.NIP = NIP;
		}

		/// <summary>
		/// Each field must be non-null, because Length is read directly; constructor arguments or
		/// direct assignment can put null where the initializers gave "". Substring(0, n) keeps the
		/// first n characters, so a 30-character Symbol keeps its first 20.
		/// </summary>
		public void PrzygotujDoZapisuDlaSGT()
		{
			if (Symbol.Length > 20) Symbol = Symbol.Substring(0, 20);
			if (Nazwa.Length > 50) Nazwa = Nazwa.Substring(0, 50);
			if (Email.Length > 255) Email = Email.Substring(0, 255);
			if (OsobaImie.Length > 20) OsobaImie = OsobaImie.Substring(0, 20);
			if (OsobaNazwisko.Length > 51) OsobaNazwisko = OsobaNazwisko.Substring(0, 51);
			if (Nazwa.Length > 50) { Nazwa = Nazwa.Substring(0, 50); if (NazwaPelna == "") NazwaPelna = Nazwa; }
			if (NazwaPelna.Length > 255) NazwaPelna = NazwaPelna.Substring(0, 255);
			if (Telefon.Length > 35) Telefon = Telefon.Substring(0, 35);
			if (Ulica.Length > 60) Ulica = Ulica.Substring(0, 60);
			if (NrDomu.Length > 10) NrDomu = NrDomu.Substring(0, 10);
			if (NrLokalu.Length > 10) NrLokalu = NrLokalu.Substring(0, 10);
			if (KodPocztowy.Length > 8) KodPocztowy = KodPocztowy.Substring(0, 8);
			if (Miejscowosc.Length > 40) Miejscowosc = Miejscowosc.Substring(0, 40);
			if (NIP.Length > 20) NIP = NIP.Substring(0, 20);
		}

		/// <summary>
		/// Limits are wider than in the SGT method, for example a 70-character Symbol keeps 64 here
		/// but 20 there; NIP is cut to 16 rather than 20, and NIPUE is also cut, which the SGT
		/// method leaves alone.
		/// </summary>
		public void PrzygotujDoZapisuDlaNEXO()
		{
			if (Symbol.Length > 64) Symbol = Symbol.Substring(0, 64);
			if (Nazwa.Length > 128) Nazwa = Nazwa.Substring(0, 128);
			if (Email.Length > 128) Email = Email.Substring(0, 128);
			if (OsobaImie.Length > 64) OsobaImie = OsobaImie.Substring(0, 64);
			if (OsobaNazwisko.Length > 64) OsobaNazwisko = OsobaNazwisko.Substring(0, 64);
			if (Nazwa.Length > 128) Nazwa = Nazwa.Substring(0, 128);
			if (NazwaPelna.Length > 128) NazwaPelna = NazwaPelna.Substring(0, 128);
			if (Telefon.Length > 35) Telefon = Telefon.Substring(0, 35);
			if (Ulica.Length > 128) Ulica = Ulica.Substring(0, 128);
			if (NrDomu.Length > 10) NrDomu = NrDomu.Substring(0, 10);
			if (NrLokalu.Length > 10) NrLokalu = NrLokalu.Substring(0, 10);
			if (KodPocztowy.Length > 8) KodPocztowy = KodPocztowy.Substring(0, 8);
			if (Miejscowosc.Length > 40) Miejscowosc = Miejscowosc.Substring(0, 40);
			if (NIP.Length > 16) NIP = NIP.Substring(0, 16);
			if (NIPUE.Length > 20) NIPUE = NIPUE.Substring(0, 20);
		}

	}

	public enum TypKontrahneta {
			osoba,
			firma,
			pracownik_kontrahenta
		};

	public enum RodzajKontrahentaNaDok { 
		Nabywca, Odbiorca, Platnik
	}

	public class SubTowar
	{
		public int IdTowaru;
		public string Symbol = "", SymbolDostawcy = "", Nazwa = "", JM = "", KodKreskowy = "", Vat = "", PKWiU ="", Opis = "";
		public List<string> SymboleSkladnikow = new List<string>();
		public List<decimal> IloscSkladnikow = new List<decimal>();
		/// <summary>
		/// Private, so the price is set only through the second constructor or DodajCeneTowaru and
		/// read through PobierzCene.
		/// </summary>
		private decimal CenaKartotekowaNetto = 0.0M;

        /// <summary>
        /// The setter is internal, and the second constructor never assigns it, so such a product
        /// keeps the enum default Towar.
        /// </summary>
        public TwRodzaj rodzaj
        {
            get { return rodzajTowaru; }
            internal set { rodzajTowaru = value; }
        }

		public SubTowar(TwRodzaj rodzaj = TwRodzaj.Towar) { this.rodzaj = rodzaj; }

		public SubTowar(string symbol, string nazwa, string vat = "23", string JM = "szt.", decimal cenaKartotekowaNetto = 0, string kodKreskowy = "", string symbolDostawcy = "")
		{
			this.Symbol = symbol;
			this.Nazwa = nazwa;
			this.Vat = vat;
			this.JM = JM;
			this.CenaKartotekowaNetto = cenaKartotekowaNetto;
			this.KodKreskowy = kodKreskowy;
			this.SymbolDostawcy = symbolDostawcy;
		}

		/// <summary>
		/// Truncation runs first, and the empty-value defaults for JM and Vat are applied
		/// afterwards. Vat itself is not length-checked.
		/// </summary>
		public void PrzygotujDoZapisuDlaSGT()
		{
			if (Symbol.Length > 20) Symbol = Symbol.Substring(0, 20);
			if (SymbolDostawcy.Length > 20) SymbolDostawcy = SymbolDostawcy.Substring(0, 20);
			if (Nazwa.Length > 50) Nazwa = Nazwa.Substring(0, 50);
			if (JM.Length > 10) JM = JM.Substring(0, 10);
			if (KodKreskowy.Length > 20) KodKreskowy = KodKreskowy.Substring(0, 20);
			if (Opis.Length > 255) Opis = Opis.Substring(0, 255);

			if (JM == "") JM = "szt.";
			if (Vat == "") Vat = "23";
		}

		/// <summary>
		/// Same steps as the SGT method with wider limits, such as 255 for Nazwa and 4000 for Opis.
		/// </summary>
		public void PrzygotujDoZapisuDlaNexo()
		{
			if (Symbol.Length > 64) Symbol = Symbol.Substring(0, 64);
			if (SymbolDostawcy.Length > 64) SymbolDostawcy = SymbolDostawcy.Substring(0, 64);
			if (Nazwa.Length > 255) Nazwa = Nazwa.Substring(0, 255);
			if (JM.Length > 32) JM = JM.Substring(0, 32);
			if (KodKreskowy.Length > 20) KodKreskowy = KodKreskowy.Substring(0, 20);
			if (Opis.Length > 4000) Opis = Opis.Substring(0, 4000);

			if (JM == "") JM = "szt.";
			if (Vat == "") Vat = "23";
		}

		public decimal PobierzCene()
		{
			return CenaKartotekowaNetto;
		}

		public bool DodajCeneTowaru(string cenaS)
		{
			// Currency marks are stripped before parsing. "PLN" is removed before "zl", and a
			// price written with thousand separators such as "1.234,56" becomes "1234,56".
			cenaS = cenaS.Replace("PLN", "");
			cenaS = cenaS.Replace("zł", "");
			cenaS = cenaS.Replace("zl", "");
			cenaS = cenaS.Replace(".", ",");
			// With more than one comma, every comma except the last is dropped. For example
			// "12.345.678,9 PLN" becomes "12,345,678,9 ", then "12345678,9 ", which parses as
			// 12345678.9 because NumberStyles.Number allows trailing spaces. A single dot is read
			// as a decimal point, so "1.234" gives 1.234, not 1234.
			if (cenaS.IndexOf(',') != cenaS.LastIndexOf(','))
				cenaS = cenaS.Substring(0, cenaS.LastIndexOf(',')).Replace(",", "") + cenaS.Substring(cenaS.LastIndexOf(','));
			// Dots are turned into commas first and the comma is read as the decimal separator
			// whatever the machine's culture, so "12.50 zł" is 12,50; a failed parse still leaves
			// the price at zero.
			if (decimal.TryParse(cenaS, NumberStyles.Number, CultureInfo.GetCultureInfo("pl-PL"), out CenaKartotekowaNetto))
			{
				CenaKartotekowaNetto = decimal.Parse(cenaS, CultureInfo.GetCultureInfo("pl-PL"));
				return true;
			}
			// A null cenaS throws at the first Replace instead of returning false.
			return false;
		}

        private TwRodzaj rodzajTowaru;
    }

	public enum TwRodzaj { Towar, Usluga, Komplet, Opakowanie }

	public class SubDokument
	{
		public int IdDokumentu;
		public string Typ { get; set; }
		public string OrgNumerDokumentu = "", NumerDokumentu = "", Uwagi = "";
		/// <summary>
		/// Only Data gets a value in the constructor (today's date); the other dates stay null
		/// until a Wczytaj method or direct assignment sets them.
		/// </summary>
		public Nullable<DateTime> Data = null, DataOtrzymania = null, DataWystawienia = null, DataZakonczeniaDostawy = null, DataPlatnosci = null;
		public string MiejsceWprowadzenia = "", MiejsceWydania = "", Waluta = "PLN";
		public int NumerFaktury;
		public int TerminPlatnosci;
		public string FormaPlatnosci;
		/// <summary>
		/// The totals start at -1, not 0, until they are assigned.
		/// </summary>
		public decimal NettoRazem = -1, VatRazem = -1, BruttoRazem = -1;
		public decimal TransportKoszt;
		public string NrDokumentuPowiazany;
		public string Transport = "";
		public DokumentLiczonyOd LiczonaOd { get; set; }
		public IEnumerable<LineItem> Pozycje { get; set; }
		public SubKontrahent Sprzedawca { get; set; }
		public SubKontrahent Dostawca { get; set; }
		public SubKontrahent Nabywca { get; set; }
		public SubKontrahent Odbiorca { get; set; }
		public SubKontrahent Zamawiajacy { get; set; }
		public SubAdres Dostawa { get; set; }

		public SubDokument()
		{
			Data = new DateTime();
			Data = DateTime.Today;
		}

		public void WczytajDate(string DataS)
		{
			Data = FormatujZeString(DataS);
		}

		public void WczytajDateWystawienia(string DataS)
		{
			DataWystawienia = FormatujZeString(DataS);
		}

		public void WczytajDateZakonczeniaDostawy(string DataS)
		{
			DataZakonczeniaDostawy = FormatujZeString(DataS);
		}

		public void WczytajDateOtrzymania(string DataS)
		{
			DataOtrzymania = FormatujZeString(DataS);
		}

		/// <summary>
		/// Tries eight exact formats in order, and each successful parse overwrites d. Because the
		/// formats differ in separator and in where the four-digit year sits, at most one can match
		/// a given string. Every failure, including a null string, is swallowed, so unparsable
		/// input yields DateTime.MinValue rather than null in the Data fields.
		/// </summary>
		private DateTime FormatujZeString(string DataS)
		{
			DateTime d = new DateTime();

			try { d = DateTime.ParseExact(DataS, "yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture); } catch { }
			try { d = DateTime.ParseExact(DataS, "yyyy-MM-dd", CultureInfo.InvariantCulture); } catch { }
			try { d = DateTime.ParseExact(DataS, "dd-MM-yyyy HH:mm:ss", CultureInfo.InvariantCulture); } catch { }
			try { d = DateTime.ParseExact(DataS, "dd-MM-yyyy", CultureInfo.InvariantCulture); } catch { }
			try { d = DateTime.ParseExact(DataS, "yyyy/MM/dd HH:mm:ss", CultureInfo.InvariantCulture); } catch { }
			try { d = DateTime.ParseExact(DataS, "yyyy/MM/dd", CultureInfo.InvariantCulture); } catch { }
			try { d = DateTime.ParseExact(DataS, "dd/MM/yyyy HH:mm:ss", CultureInfo.InvariantCulture); } catch { }
			try { d = DateTime.ParseExact(DataS, "dd/MM/yyyy", CultureInfo.InvariantCulture); } catch { }

			return d;
		}

		public void PodajTermin(string termin)
		{
			// Parses with the current culture; "14" gives 14. On failure the out argument has
			// already set TerminPlatnosci to 0 before the exception is thrown.
			if (!int.TryParse(termin, out TerminPlatnosci)) throw new Exception("Nie udało się skonwertować terminu płatności");
		}

		/// <summary>
		/// Nabywca must be set, or reading Nabywca.Nazwa throws. A null DataWystawienia becomes "",
		/// and a set one is formatted with the current culture.
		/// </summary>
		public DokumentGrid ToDokumentGrid()
		{
			DokumentGrid Out = new DokumentGrid();
			Out.Data = DataWystawienia.ToString();
			Out.Kontrahent = Nabywca.Nazwa;
			Out.Miejsce = MiejsceWydania;
			Out.Numer = NumerDokumentu;
			Out.Typ = Typ;
			Out.Waluta = Waluta;
			Out.Wartosc = BruttoRazem;

			return Out;
		}

		/// <summary>
		/// Flat row of display values; Wartosc takes the gross total BruttoRazem.
		/// </summary>
		public class DokumentGrid
		{
			public string Typ { get; set; }
			public string Numer { get; set; }
			public string Miejsce { get; set; }
			public string Data { get; set; }
			public string Kontrahent { get; set; }
			public decimal Wartosc { get; set; }
			public string Waluta { get; set; }
		}
	}

	public enum DokumentLiczonyOd { netto, brutto };

	/// <summary>
	/// One document row. Price and value fields start at -1, and StawkaVAT is an int percentage,
	/// while SubTowar keeps its rate as a string.
	/// </summary>
	public class LineItem
	{
		public int Lp { get; set; }
		public int IdTowaru { get; set; }
		public string KodTowaru { get; set; }
		public string KodKreskowy { get; set; }
		public string Nazwa { get; set; }
		public string Jednostka { get; set; }
		public string EAN { get; set; }

		public int StawkaVAT = 23;
		public decimal Ilosc;
		public decimal RabatProcent = 0;
		public decimal CenaNettoPrzedRabatem = -1, CenaNettoPoRabacie = -1;
		public decimal CenaBruttoPrzedRabatem = -1, CenaBruttoPoRabacie = -1;
		public string OpisPozycji = "";
		public string KodDostawy = "";
		public decimal WartoscPozycjiNettoZRabatem = -1, WartoscPozycjiBruttoZRabatem = -1, WartoscPozycjiNetto = -1, WartoscPozycjiVAT = -1, WartoscPozycjiBrutto = -1;
		public decimal KosztTransportuPozycji = 0;
	}
}
