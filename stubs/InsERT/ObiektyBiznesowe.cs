// Plain stand-in for the ERP's SDK (InsERT.Mox.*): entities, business objects over them, in-memory
// lists per handle, and the validation errors that a failed Zapisz leaves.
using System;
using System.Collections.Generic;
using System.Linq;
using InsERT.Moria.Sfera;
using InsERT.Mox.BusinessObjects;
using InsERT.Mox.ObiektyBiznesowe;
using InsERT.Mox.Validation;
using InsERT.Mox.Work;

namespace InsERT.Mox.Validation
{
    /// <summary>
    /// Zbior creates or finds a business object around an entity tied to a Uchwyt. Zapisz runs the
    /// entity's Sprawdz, which rebuilds Errors from BledyEncji and MemberErrors from empty Wymagane
    /// fields. On success a new entity (Id 0) gets the largest Id plus one and joins the handle's
    /// list. A failed Zapisz adds nothing, and InvalidData then yields the entity itself. Saving a
    /// listed entity again only re-checks it, because the listed object is the same one.
    /// </summary>
    public interface IDataError { }

    public interface ITypedDataErrorInfo
    {
        IEnumerable<IDataError> Errors { get; }
        IEnumerable<IGrouping<IDataError, string>> MemberErrors { get; }
    }

    public class DataError : IDataError
    {
        private readonly string tekst;
        public DataError(string tekst) { this.tekst = tekst; }
        public override string ToString() { return tekst; }
    }
}

namespace InsERT.Mox.Work
{
    public class UnitOfWork
    {
        public IList<object> Participants { get; } = new List<object>();
    }

    public interface IGetUnitOfWork
    {
        UnitOfWork UnitOfWork { get; }
    }
}

namespace InsERT.Mox.BusinessObjects
{
    public interface IBusinessObject
    {
        IEnumerable<ITypedDataErrorInfo> InvalidData { get; }
    }
}

namespace InsERT.Mox.ObiektyBiznesowe
{
    public interface IObiektBiznesowy : IBusinessObject, IDisposable
    {
        bool Zapisz();
    }

    public interface IObiektBiznesowy<TE> : IObiektBiznesowy
    {
        TE Dane { get; }
    }
}

namespace InsERT.Mox.ObjectModel
{
    internal interface IWUchwycie
    {
        Uchwyt Sfera { get; set; }
    }

    /// <summary>Base of the entities: id, the handle they belong to, required fields and the errors of the last check.</summary>
    public abstract class Encja : ITypedDataErrorInfo
    {
        public int Id { get; internal set; }
        internal Uchwyt Sfera;
        private List<IDataError> bledy = new List<IDataError>();
        private List<IGrouping<IDataError, string>> bledyPol = new List<IGrouping<IDataError, string>>();

        public IEnumerable<IDataError> Errors { get { return bledy; } }
        public IEnumerable<IGrouping<IDataError, string>> MemberErrors { get { return bledyPol; } }

        /// <summary>The text Znajdz(string) looks for.</summary>
        internal virtual string Klucz { get { return null; } }
        /// <summary>Fields that must not be empty, by name.</summary>
        internal virtual IEnumerable<KeyValuePair<string, string>> Wymagane { get { yield break; } }
        /// <summary>Rules on the entity as a whole; each broken one gives its text.</summary>
        internal virtual IEnumerable<string> BledyEncji { get { yield break; } }

        internal bool Sprawdz()
        {
            bledy = BledyEncji.Select(t => (IDataError)new DataError(t)).ToList();
            IDataError puste = new DataError("Pole wymagane nie może być puste.");
            bledyPol = Wymagane.Where(p => string.IsNullOrEmpty(p.Value)).GroupBy(p => puste, p => p.Key).ToList();
            return bledy.Count == 0 && bledyPol.Count == 0;
        }

        protected static KeyValuePair<string, string> Pole(string nazwa, string wartosc) { return new KeyValuePair<string, string>(nazwa, wartosc); }
    }

}

namespace InsERT.Moria.ObiektyBiznesowe
{
    using InsERT.Mox.ObjectModel;

    public class ObiektBiznesowy<TE> : IObiektBiznesowy<TE>, IGetUnitOfWork where TE : Encja
    {
        public TE Dane { get; internal set; }
        public UnitOfWork UnitOfWork { get; } = new UnitOfWork();

        public ObiektBiznesowy() { UnitOfWork.Participants.Add(this); }

        public IEnumerable<ITypedDataErrorInfo> InvalidData
        {
            get { return Dane.Errors.Any() || Dane.MemberErrors.Any() ? new ITypedDataErrorInfo[] { Dane } : new ITypedDataErrorInfo[0]; }
        }

        /// <summary>Checks the entity; a new one gets the next id and joins its handle's list.</summary>
        public bool Zapisz()
        {
            if (!Dane.Sprawdz()) return false;
            if (Dane.Id == 0)
            {
                var lista = Dane.Sfera.Lista<TE>();
                Dane.Id = lista.Count == 0 ? 1 : lista.Max(e => e.Id) + 1;
                lista.Add(Dane);
            }
            return true;
        }

        public void Dispose() { }
    }

}

namespace InsERT.Mox.Core
{
    using InsERT.Moria.ObiektyBiznesowe;
    using InsERT.Mox.ObjectModel;

    /// <summary>The saved entities of one kind.</summary>
    public class DaneZbioru<TE>
    {
        internal Uchwyt Sfera;
        public IQueryable<TE> Wszystkie() { return Sfera.Lista<TE>().AsQueryable(); }
    }

    public interface IZbior<TE, TI>
    {
        DaneZbioru<TE> Dane { get; }
        TI Utworz();
        TI Znajdz(TE encja);
        TI Znajdz(string klucz);
    }

    public class Zbior<TE, TI, TBO> : IZbior<TE, TI>, IWUchwycie where TE : Encja, new() where TBO : ObiektBiznesowy<TE>, TI, new()
    {
        public Uchwyt Sfera { get; set; }
        public DaneZbioru<TE> Dane { get { return new DaneZbioru<TE> { Sfera = Sfera }; } }

        public TI Utworz() { return new TBO { Dane = new TE { Sfera = Sfera } }; }
        public TI Znajdz(TE encja) { return encja == null ? default(TI) : (TI)new TBO { Dane = encja }; }
        public TI Znajdz(string klucz) { return Znajdz(Sfera.Lista<TE>().FirstOrDefault(e => e.Klucz == klucz)); }
    }
}

namespace InsERT.Mox.DataAccess.EntityFramework
{
    /// <summary>The advanced custom fields of an entity, by name.</summary>
    public class EntityDataObjectBase
    {
        private readonly Dictionary<string, object> pola = new Dictionary<string, object>();
        public object PobierzWartoscPola(string nazwa) { object w; return pola.TryGetValue(nazwa, out w) ? w : null; }
        public void UstawWartoscPola(string nazwa, object wartosc) { pola[nazwa] = wartosc; }
    }
}
