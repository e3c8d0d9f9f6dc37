/*
 * Tests the static NexoHelperClass wrapper (N) over an InsERT Moria Sfera running on a database
 * built from the host script with one operator. Each test starts the Sfera and logs in through
 * Zaloguj, then creates the entities it needs through the library's own collections with Nowy. It
 * then calls the wrapper's product, order, contractor and custom-field helpers and checks their
 * results, their exception texts and the warning and error texts they leave in N's static fields.
 * Because the Sfera and those texts live in static state shared by every test, Dispose ends the
 * Sfera after each test.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using InsERT.Moria.Asortymenty;
using InsERT.Moria.CennikiICeny;
using InsERT.Moria.Dokumenty;
using InsERT.Moria.Dokumenty.Logistyka;
using InsERT.Moria.Klienci;
using InsERT.Moria.ModelDanych;
using InsERT.Moria.ModelOrganizacyjny;
using InsERT.Moria.PolaWlasne;
using InsERT.Mox.Core;
using InsERT.Mox.ObiektyBiznesowe;
using NexoHelperClass.Core;
using SubObjects;
using Tests.Support;
using Xunit;
using N = NexoHelperClass.Core.NexoHelperClass;

namespace Tests
{
    public class NexoHelperTests : IDisposable
    {
        /// <summary>
        /// Ending the Sfera after each test keeps one test's login and connection from reaching the
        /// next.
        /// </summary>
        public void Dispose() { N.ZakonczSfere(); }

        // The SQL replacement with the ERP's tables and one operator, jan / tajne.
        static SqlStub Baza()
        {
            var sql = SqlStub.Start("DB=stubs/SqlServer/host.sql");
            Sql(sql, "INSERT INTO ModelDanychContainer.Uzytkownicy (Id, Osoba_Id, Nazwa, Login, Haslo) VALUES (@p0, 1, 'Jan', 'jan', 'tajne')", Guid.NewGuid());
            return sql;
        }

        static void Sql(SqlStub sql, string text, params object[] args)
        {
            using (var c = new SqlConnection(sql.ConnectionString("DB")))
            using (var cmd = new SqlCommand(text, c))
            {
                for (int i = 0; i < args.Length; i++) cmd.Parameters.AddWithValue("@p" + i, args[i]);
                c.Open();
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// The Sfera must be started before the operator logs in. The final call clears the warning
        /// and error texts left by earlier steps, so assertions read only the test's own.
        /// </summary>
        static void Zaloguj(SqlStub sql)
        {
            N.UruchomSfere(sql.Server, "DB", false, SqlStub.Login, SqlStub.Password);
            Assert.True(N.ZalogujOperatoraSfery("jan", "tajne"));
            N.CzyscWarningiErrory();
        }

        /// <summary>
        /// Asks the running Sfera for a collection or service of type T, so it needs UruchomSfere
        /// first.
        /// </summary>
        static T Z<T>() { return N.Sfera.PodajObiektTypu<T>(); }

        // Creates and saves an entity through the stand-in's own calls.
        static TE Nowy<TE, TI>(IZbior<TE, TI> zbior, Action<TE> ustaw) where TI : IObiektBiznesowy<TE>
        {
            // Utworz gives a new business object, ustaw fills its Dane, and Zapisz must succeed.
            // The saved entity is returned so later steps can refer to it, for example as a
            // warehouse on a stock line.
            TI bo = zbior.Utworz();
            ustaw(bo.Dane);
            Assert.True(bo.Zapisz());
            return bo.Dane;
        }

        /// <summary>
        /// Contractor data holding only the keys the searches match on: name, NIP and an optional
        /// symbol.
        /// </summary>
        static SubKontrahent K(string nazwa, string nip, string symbol = "")
        {
            return new SubKontrahent { Nazwa = nazwa, NIP = nip, Symbol = symbol };
        }

        /// <summary>
        /// The optional action sets the remaining fields before the single save.
        /// </summary>
        static Asortyment Towar(string symbol, string nazwa, Action<Asortyment> ustaw = null)
        {
            return Nowy(Z<IAsortymenty>(), a => { a.Symbol = symbol; a.Nazwa = nazwa; ustaw?.Invoke(a); });
        }

        [Fact]
        public void Sfera_StartLoginAndEnd()
        {
            using (var sql = Baza())
            {
                Assert.False(N.CzySferaUruchomiona());
                N.UruchomSfere(sql.Server, "DB", false, SqlStub.Login, SqlStub.Password);
                Assert.True(N.CzySferaUruchomiona());
                // The connection is kept so its state can still be checked after ZakonczSfere
                // closes it.
                var polaczenie = N.Sfera.PodajPolaczenie();
                Assert.Equal(System.Data.ConnectionState.Open, polaczenie.State);
                Assert.True(N.ZalogujOperatoraSfery("jan", "tajne"));
                N.ZakonczSfere();
                Assert.False(N.CzySferaUruchomiona());
                Assert.Equal(System.Data.ConnectionState.Closed, polaczenie.State);
            }
        }

        [Fact]
        public void Sfera_ErrorPaths()
        {
            // Not started: login and reads that check for it throw.
            N.ZakonczSfere();
            Assert.Equal("Nie można wykonać operacji, Sfera nie jest uruchomiona.", Assert.Throws<Exception>(() => N.ZalogujOperatoraSfery("jan", "tajne")).Message);
            Assert.Throws<Exception>(() => N.Towary_PobierzNazwyCech());
            using (var sql = Baza())
            {
                // A wrong SQL login or database fails and leaves no handle.
                Assert.ThrowsAny<Exception>(() => N.UruchomSfere(sql.Server, "DB", false, SqlStub.Login, "zle"));
                Assert.ThrowsAny<Exception>(() => N.UruchomSfere(sql.Server, "BrakBazy", false, SqlStub.Login, SqlStub.Password));
                Assert.False(N.CzySferaUruchomiona());
                // A wrong operator password throws and drops the handle.
                N.UruchomSfere(sql.Server, "DB", false, SqlStub.Login, SqlStub.Password);
                // SprawdzHaslo only answers false and ends nothing; the login call is the one that
                // throws.
                Assert.False(N.Sfera.SprawdzHaslo("jan", "zle"));
                Assert.Throws<ArgumentException>(() => N.ZalogujOperatoraSfery("jan", "zle"));
                Assert.False(N.CzySferaUruchomiona());
            }
        }

        [Fact]
        public void ProductReads()
        {
            using (var sql = Baza())
            {
                Zaloguj(sql);
                var mag = Nowy(Z<IMagazyny>(), m => m.Symbol = "MAG");
                var cecha = Nowy(Z<ICechyAsortymentu>(), c => c.Nazwa = "Nowość");
                var grupa = Nowy(Z<IGrupyAsortymentu>(), g => g.Nazwa = "Kable");
                // A1 gets stock 5 in MAG, the trait, the group, custom field 1, barcode 590 and
                // supplier symbol D-1, which covers every lookup below.
                var a = Towar("A1", "Kabel", t =>
                {
                    t.StanyMagazynowe.Add(new StanMagazynowy { Magazyn = mag, IloscDostepna = 5 });
                    t.Cechy.Add(cecha); t.Grupa = grupa; t.PolaWlasne.PoleWlasne1 = "czerwony";
                    t.PodstawowaJednostkaMiaryAsortymentu.PodstawowyKodKreskowy.Kod = "590";
                    t.DaneAsortymentuDostawcyPodstawowego.Symbol = "D-1";
                });
                var b = Towar("B1", "Wtyk", t => t.PolaWlasne.PoleWlasne1 = "czerwony");
                // U1 is a service, which is why its stock reads as -1 below.
                var u = Towar("U1", "Montaż", t => t.Rodzaj = RodzajAsortymentu.Usluga);
                // Two price lists: Detaliczny is marked as the base one and Promocja is not.
                Nowy(Z<ICenniki>(), c => { c.Tytul = "Detaliczny"; c.Bazowy = true; });
                Nowy(Z<ICenniki>(), c => c.Tytul = "Promocja");
                Nowy(Z<IPolaWlasne>(), p => { p.NazwaPola = "Kolor"; p.Typ = typeof(Asortyment); });

                // The stock in MAG comes back with the name through the out parameter. B1, which
                // has no stock records at all, gives 0, and the service gives -1.
                Assert.Equal(5, N.Towar_PobierzStan(a.Id, "MAG", out string nazwa));
                Assert.Equal("Kabel", nazwa);
                Assert.Equal(0, N.Towar_PobierzStan(b.Id, "MAG", out nazwa));
                Assert.Equal(-1, N.Towar_PobierzStan(u.Id, "MAG", out nazwa));
                Assert.Equal("Wtyk", N.Towar_PobierzNazwe(b.Id));
                // An unknown id gives an empty name rather than an error.
                Assert.Equal("", N.Towar_PobierzNazwe(99));
                Assert.Equal(new[] { a.Id }, N.Towary_PobierzTowaryZCecha(cecha.Id));
                // The group filter keeps only the given ids that belong to the group.
                Assert.Equal(new[] { a.Id }, N.Towary_PobierzTowaryZGrupa(grupa.Id, new List<int> { b.Id, a.Id }));
                // Custom field 1 equal to "czerwony" keeps b and a in their input order and drops
                // u.
                Assert.Equal(new[] { b.Id, a.Id }, N.Towary_PobierzTowaryZPW(1, "czerwony", new List<int> { b.Id, u.Id, a.Id }));
                Assert.Equal("Nowość", N.Towary_PobierzNazwyCech().Single().Nazwa);
                Assert.Equal(grupa.Id, N.Towary_PobierzNazwyGrup().Single().ID);
                Assert.Equal(new[] { "Kolor" }, N.Towary_PobierzNazwyPW());
                // Ewidencyjna, which the test never creates, is listed after the base list
                // Detaliczny, while Promocja is not listed.
                Assert.Equal(new[] { "Detaliczny", "Ewidencyjna" }, N.Towary_PobierzNazwyCen().Select(c => c.Nazwa));
                Assert.Equal(new[] { "czerwony" }, N.Towary_PobierzWszystkieWartosciDlaPW(1).Select(p => p.Nazwa));
                // Searches by barcode, by supplier symbol (read from the line's KodKreskowy field)
                // and by name. Assert.Same shows that the stored entity itself is returned.
                Assert.Same(a, N.Asortyment_Szukaj("590", NexoRozpoznajTowarPo.KodKreskowy));
                Assert.Same(a, N.Asortyment_Szukaj(new LineItem { KodKreskowy = "D-1" }, NexoRozpoznajTowarPo.SymbolDostawcy));
                Assert.Same(u, N.Asortyment_Szukaj(new LineItem { Nazwa = "Montaż" }, NexoRozpoznajTowarPo.Nazwa));

                // Modification dates come from the ERP's table: the newest of the ids; none gives 1900-01-01.
                Sql(sql, "INSERT INTO ModelDanychContainer.Asortymenty (Id, Naglowek_Zmieniono) VALUES (@p0, @p1)", a.Id, new DateTime(2026, 1, 5));
                Sql(sql, "INSERT INTO ModelDanychContainer.Asortymenty (Id, Naglowek_Zmieniono) VALUES (@p0, @p1)", b.Id, new DateTime(2026, 3, 7));
                // Of 5 January and 7 March, the later date, 7 March, is returned.
                Assert.Equal(new DateTime(2026, 3, 7), N.Towary_NajstarszaDataModyfikacji(new List<int> { a.Id, b.Id }));
                Assert.Equal(new DateTime(2026, 1, 5), N.Towary_NajstarszaDataModyfikacji(a.Id));
                // U1 has no row in that table, so the 1900-01-01 default comes back.
                Assert.Equal(new DateTime(1900, 1, 1), N.Towary_NajstarszaDataModyfikacji(u.Id));
                Assert.Equal(new DateTime(1900, 1, 1), N.Towary_NajstarszaDataModyfikacji(new List<int>()));
                // A failing query is not taken for a modification date.
                Sql(sql, "DROP TABLE ModelDanychContainer.Asortymenty");
                Assert.ThrowsAny<Exception>(() => N.Towary_NajstarszaDataModyfikacji(new List<int> { a.Id }));
            }
        }

        [Fact]
        public void ProductReads_UnknownIdMissingWarehouseAndAmbiguousSearch()
        {
            using (var sql = Baza())
            {
                Zaloguj(sql);
                var a = Towar("A1", "Kabel", t => t.StanyMagazynowe.Add(new StanMagazynowy { Magazyn = Nowy(Z<IMagazyny>(), m => m.Symbol = "MAG"), IloscDostepna = 1 }));
                // A2 shares A1's name, so a search by name matches two products.
                Towar("A2", "Kabel");
                string nazwa;
                // An unknown id and a warehouse holding no stock of the product both throw a plain
                // Exception with these texts.
                Assert.Equal("Nie znaleziono towaru o takim ID.", Assert.Throws<Exception>(() => N.Towar_PobierzStan(99, "MAG", out nazwa)).Message);
                Assert.StartsWith("Brak asortymentu na wybranaym magazynie", Assert.Throws<Exception>(() => N.Towar_PobierzStan(a.Id, "INNY", out nazwa)).Message);
                // The LineItem overload throws its own message when two products match by name,
                // while the string overload throws InvalidOperationException. The one-argument
                // call with an unmatched value returns null.
                Assert.Equal("Niejednoznaczne dopasowanie asortymentu po polu Nazwa",
                    Assert.Throws<Exception>(() => N.Asortyment_Szukaj(new LineItem { Nazwa = "Kabel" }, NexoRozpoznajTowarPo.Nazwa)).Message);
                Assert.Throws<InvalidOperationException>(() => N.Asortyment_Szukaj("Kabel", NexoRozpoznajTowarPo.Nazwa));
                Assert.Null(N.Asortyment_Szukaj("X9"));
            }
        }

        [Fact]
        public void ProductEdits()
        {
            using (var sql = Baza())
            {
                Zaloguj(sql);
                var a = Towar("A1", "Kabel");
                // The trait is created on the first add; a second add with the same name returns
                // the same id.
                int idCechy = N.Towary_DodajCeche(a.Id, "Nowość");
                Assert.Equal(idCechy, N.Towary_DodajCeche(a.Id, "Nowość"));
                Assert.Equal(new[] { a.Id }, N.Towary_PobierzTowaryZCecha(idCechy));
                // The group is created and assigned, and the entity object a shows the change at
                // once.
                int idGrupy = N.Towary_DodajGrupe(a.Id, "Kable");
                Assert.Equal("Kable", a.Grupa.Nazwa);
                Assert.Equal(new[] { a.Id }, N.Towary_PobierzTowaryZGrupa(idGrupy));
                // Custom field number 3 is written, and its number is returned.
                Assert.Equal(3, N.Towary_DodajWartoscPwTowaru(a.Id, 3, "ok"));
                Assert.Equal("ok", a.PolaWlasne.PoleWlasne3);
                // Each of the three editors returns -1 for an unknown product id.
                Assert.Equal(-1, N.Towary_DodajCeche(99, "x"));
                Assert.Equal(-1, N.Towary_DodajGrupe(99, "x"));
                Assert.Equal(-1, N.Towary_DodajWartoscPwTowaru(99, 1, "x"));
            }
        }

        [Fact]
        public void CustomerOrder()
        {
            using (var sql = Baza())
            {
                Zaloguj(sql);
                var a = Towar("A1", "Kabel");
                Nowy(Z<IMagazyny>(), m => m.Symbol = "MAG");
                Nowy(Z<IKategorieDokumentow>(), k => k.Nazwa = "Sklep");
                var dok = new SubDokument { Nabywca = new SubKontrahent { Nazwa = "Firma", NIP = "123-456", Ulica = "Długa", NrDomu = "1", KodPocztowy = "00-001", Miejscowosc = "Warszawa", NazwaPelna = "Firma sp. z o.o." }, OrgNumerDokumentu = "W/1", Uwagi = "pilne" };
                // Starts an order held inside N for the buyer, the warehouse MAG and the category
                // Sklep. The DodajPozycje calls and Zamowienie_Zapisz that follow act on that held
                // order, in that order.
                N.Zamowienie_Przygotuj(dok, "MAG", "Sklep");
                // A line can be added by product symbol with a gross price after discount, or by
                // id, quantity and price.
                N.Zamowienie_DodajPozycje(new LineItem { KodTowaru = "A1", Ilosc = 2, CenaBruttoPoRabacie = 12.3m });
                N.Zamowienie_DodajPozycje(a.Id, 1, 10m);
                // A line whose symbol is unknown is skipped.
                N.Zamowienie_DodajPozycje(new LineItem { KodTowaru = "BRAK", Ilosc = 1 });
                // Zapisz returns the id of the new order.
                int id = N.Zamowienie_Zapisz();

                var zk = Z<IZamowieniaOdKlientow>().Dane.Wszystkie().Single();
                Assert.Equal(id, zk.Id);
                // The order is dated today.
                Assert.Equal(DateTime.Today, zk.DataWprowadzenia);
                // The buyer is created from the given data with the short name Firma, and W/1
                // becomes the external number.
                Assert.Equal(new object[] { "123-456", "Firma", "Długa", "W/1", "pilne", "MAG", "Sklep" },
                    new object[] { zk.Podmiot.NIP, zk.Podmiot.NazwaSkrocona, zk.Podmiot.AdresPodstawowy.Szczegoly.Ulica, zk.NumerZewnetrzny, zk.Uwagi, zk.Magazyn.Symbol, zk.KategoriaDokumentu.Nazwa });
                Assert.Equal(new[] { 2m, 1m }, zk.Pozycje.Select(p => p.Ilosc));
                Assert.Equal(new[] { 12.3m, 10m }, zk.Pozycje.Select(p => p.Cena.BruttoPoRabacie));
                // A second order for the same NIP finds the buyer instead of adding another.
                N.Zamowienie_Przygotuj(dok);
                // Still one contractor: the buyer was found by NIP and not added again.
                Assert.Single(Z<IPodmioty>().Dane.Wszystkie());
            }
        }

        [Fact]
        public void Contractors()
        {
            using (var sql = Baza())
            {
                Zaloguj(sql);
                // A&B is added with its full name as the name of its main address.
                Assert.True(N.Kontrahent_DodajPodmiot(new SubKontrahent { Nazwa = "A&B", NIP = "111", Ulica = "Krótka", Miejscowosc = "Kraków", NazwaPelna = "A&B s.c." }));
                var ab = Z<IPodmioty>().Dane.Wszystkie().Single();
                Assert.Equal("A&B s.c.", ab.AdresPodstawowy.Nazwa);
                // S1 gets a valid NIP, a NIP UE and the own-firm flag. The next contractor shares
                // the short name AB, so name searches for AB find two.
                Nowy(Z<IPodmioty>(), p => { p.NazwaSkrocona = "AB"; p.Symbol = "S1"; p.NIP = "5260250995"; p.NIPUE = "PL5260250995"; p.MojaFirma = true; });
                Nowy(Z<IPodmioty>(), p => p.NazwaSkrocona = "AB");
                // The warehouses are added as MB then MA, and LadujMagazyny returns them sorted.
                Nowy(Z<IMagazyny>(), m => m.Symbol = "MB");
                Nowy(Z<IMagazyny>(), m => m.Symbol = "MA");
                Nowy(Z<IKategorieDokumentow>(), k => k.Nazwa = "Sklep");

                // Without a criterion the search goes by NIP.
                Assert.Same(ab, N.Kontrahent_ZnajdzKontrahenta(K("", "111")));
                Assert.Equal("S1", N.Kontrahent_ZnajdzKontrahenta(K("", "", "S1"), NexoRozpoznajKontrahentaPo.Symbol).Symbol);
                Assert.Equal("S1", N.Kontrahent_ZnajdzKontrahenta(new SubKontrahent { NIPUE = "PL5260250995" }, NexoRozpoznajKontrahentaPo.NIPUE).Symbol);
                // The dashed form 526-025-09-95 still finds the contractor with NIP 5260250995.
                Assert.Equal("S1", N.Kontrahent_Szukaj("526-025-09-95").Symbol);
                Assert.Equal("S1", N.Kontrahent_Szukaj("PL5260250995", NexoRozpoznajKontrahentaPo.NIPUE).Symbol);
                Assert.Null(N.Kontrahent_Szukaj("Nikt", NexoRozpoznajKontrahentaPo.Nazwa));
                // The update rewrites the address parts of the existing entity, so the object ab
                // shows them.
                Assert.True(N.Klient_Aktualizuj(ab.Id, new SubKontrahent { Nazwa = "A&B", NIP = "111", Ulica = "Nowa", NrDomu = "5", NrLokalu = "2", Miejscowosc = "Łódź" }));
                Assert.Equal(new[] { "Nowa", "5", "2", "Łódź" }, new[] { ab.AdresPodstawowy.Szczegoly.Ulica, ab.AdresPodstawowy.Szczegoly.NrDomu, ab.AdresPodstawowy.Szczegoly.NrLokalu, ab.AdresPodstawowy.Szczegoly.Miejscowosc });
                Assert.False(N.Klient_Aktualizuj(99, new SubKontrahent()));
                // 5260250995 is accepted as a NIP and 111 is rejected.
                Assert.True(N.CzyNIPPoprawny("5260250995"));
                Assert.False(N.CzyNIPPoprawny("111"));
                Assert.Equal(new[] { "MA", "MB" }, N.LadujMagazyny());
                // The category list starts with "brak", ahead of the one added.
                Assert.Equal(new[] { "brak", "Sklep" }, N.LadujKategorieDokumentow());

                // An ambiguous name ("A&B" is searched as "AB") and an empty key throw.
                Assert.StartsWith("Istnieje kilka podmiotów o takiej samej nazwie (AB)", Assert.Throws<SystemException>(() => N.Kontrahent_Szukaj("A&B", NexoRozpoznajKontrahentaPo.Nazwa)).Message);
                Assert.StartsWith("Istnieje kilka podmiotów", Assert.Throws<SystemException>(() => N.Kontrahent_ZnajdzKontrahenta(K("AB", ""), NexoRozpoznajKontrahentaPo.Nazwa)).Message);
                // Messages for an empty key name the field and end with "; ".
                Assert.Equal("Puste pole: NIP; ", Assert.Throws<SystemException>(() => N.Kontrahent_ZnajdzKontrahenta(new SubKontrahent())).Message);
                Assert.Equal("Puste pole: symbol; ", Assert.Throws<SystemException>(() => N.Kontrahent_Szukaj("", NexoRozpoznajKontrahentaPo.Symbol)).Message);
                // Data that fails the save is not reported as updated.
                Assert.False(N.Klient_Aktualizuj(ab.Id, new SubKontrahent { Nazwa = "", NIP = "111" }));
            }
        }

        [Fact]
        public void DocumentCustomFields()
        {
            using (var sql = Baza())
            {
                Zaloguj(sql);
                var ds = Nowy(Z<IDokumentySprzedazy>(), d => { });
                // The name is written without spaces and dashes, and read as given.
                Assert.True(N.Dokument_UstawPW(ds.Id, "FS", "Nr - zlecenia", "Z-7"));
                Assert.Equal("Z-7", N.Dokument_PobierzPW(ds.Id, "FS", "Nrzlecenia"));
                // The overloads taking the Sfera explicitly behave the same way, and a null Sfera
                // reads as "".
                Assert.True(N.Dokument_UstawPW(N.Sfera, ds.Id, "FS", "Kurier", "DPD"));
                Assert.Equal("DPD", N.Dokument_PobierzPW(N.Sfera, ds.Id, "FS", "Kurier"));
                Assert.Equal("", N.Dokument_PobierzPW(null, ds.Id, "FS", "Kurier"));
                // An unknown document: false quietly, or the error when asked for it.
                Assert.False(N.Dokument_UstawPW(99, "FS", "Kurier", "x"));
                Assert.ThrowsAny<Exception>(() => N.Dokument_UstawPW(N.Sfera, 99, "FS", "Kurier", "x", false));
            }
        }

        [Fact]
        public void FailedSaves_WriteTheirErrors()
        {
            using (var sql = Baza())
            {
                Zaloguj(sql);
                var a = Towar("A1", "Kabel");
                // A trait with no name is not saved: a warning, and the item is saved without it.
                Assert.Equal(0, N.Towary_DodajCeche(a.Id, ""));
                Assert.Equal("Pole wymagane nie może być puste.\nNa polach: CechaAsortymentu: Nazwa\n", N.warningi_DodawaniaProduktow);
                Assert.Empty(a.Cechy);
                // An item that no longer passes its check: the error goes to errory_DodawaniaKontrahentow.
                a.Symbol = "";
                Assert.Equal(-1, N.Towary_DodajWartoscPwTowaru(a.Id, 1, "x"));
                Assert.Equal("Pole wymagane nie może być puste.\nNa polach: Asortyment: Symbol\n", N.errory_DodawaniaKontrahentow);
                // A contractor with no name, and an order that names one.
                Assert.False(N.Kontrahent_DodajPodmiot(K("", "222")));
                // The two spaces in the message sit where the empty contractor name is placed.
                Assert.Equal("Błąd podczas dodawania podmiotu  - Pole wymagane nie może być puste.\nNa polach: Podmiot: NazwaSkrocona", N.warningi_DodawaniaKontrahentow);
                // Zamowienie_Przygotuj wraps the contractor error in its own Exception.
                Assert.Contains("nie można było dodać kontrahenta:\n\nBłąd podczas dodawania podmiotu",
                    Assert.Throws<Exception>(() => N.Zamowienie_Przygotuj(new SubDokument { Nabywca = K("", "333") })).Message);
                // An order with no lines: the entity's own error.
                N.Zamowienie_Przygotuj(new SubDokument { Nabywca = K("Firma", "444") });
                Assert.Equal("Błąd zapisu zamówienia:\n\nDokument nie zawiera pozycji. na encjach:DokumentZK",
                    Assert.Throws<Exception>(() => N.Zamowienie_Zapisz()).Message);
            }
        }
    }
}
