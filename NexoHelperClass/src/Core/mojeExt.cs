/*
 * Gathers validation errors from InsERT business objects into one shared static string, and adds a
 * few small helpers. The IObiektBiznesowy overload reports its own errors, then those of every
 * other business-object participant in the same unit of work. Each report appends entity-level and
 * field-level messages to bledy. Call getBledy afterwards to read the text and clear it. The
 * helpers count digits, default null or empty text, and read DataRow cells without throwing.
 */
using System.Linq;
using InsERT.Mox.ObiektyBiznesowe;
using InsERT.Mox.BusinessObjects;
using InsERT.Mox.Validation;
using System.Data;
using InsERT.Mox.Work;
using NexoHelperClass.Core;

public static class Rozszerzenia
{
    /// <summary>
    /// Shared by all callers and null until the first append; text accumulates across calls until
    /// getBledy resets it.
    /// </summary>
    public static string bledy;



    internal static bool WypiszBledy(this IObiektBiznesowy obiektBiznesowy)
    {
        // The cast picks the IBusinessObject overload; without it, overload resolution would call
        // this method again and recurse forever.
        WypiszBledy((IBusinessObject)obiektBiznesowy);
        UnitOfWork unitOfWork = ((IGetUnitOfWork)obiektBiznesowy).UnitOfWork;
        // Excluding the object itself keeps its errors from being appended twice.
        foreach (IBusinessObject item in from bo in unitOfWork.Participants.OfType<IBusinessObject>()
                                         where bo != obiektBiznesowy
                                         select bo)
        {
            item.WypiszBledy();
        }
        return true;
    }
    internal static bool WypiszBledy(this IBusinessObject obiektBiznesowy)
    {
        if (obiektBiznesowy != null)
        {
            foreach (ITypedDataErrorInfo encjaZBledami in obiektBiznesowy.InvalidData)
            {
                foreach (IDataError error in encjaZBledami.Errors)
                {
                    bledy += error.ToString();
                    bledy += " na encjach:" + encjaZBledami.GetType().Name;
                }
                foreach (IGrouping<IDataError, string> memberError in encjaZBledami.MemberErrors)
                {
                    bledy += memberError.Key.ToString();
                    bledy += "\nNa polach: ";
                    // For fields a and b on entity type X this adds "X: a, X: b".
                    bledy += string.Join(", ", memberError.Select(b => encjaZBledami.GetType().Name + ": " + b));
                }
            }
        }
        return true;
    }

    internal  static string getBledy()
    {
        // Returns "" rather than null when nothing was ever appended.
        string bledyok = bledy ?? "";
        bledy = "";
        return bledyok;
    }

    /// <summary>
    /// Counts decimal digits by repeated division: 0 gives 0, and -123 gives 3, since integer
    /// division truncates toward zero.
    /// </summary>
    internal static int IleCyfr(int liczba)
    {
        int ile = 0;
        while (liczba != 0)
        {
            liczba = liczba / 10;
            ile++;
        }
        return ile;
    }

    /// <summary>
    /// Calls without an argument still bind to the instance ToString; this overload returns def
    /// when x is null or its text is empty.
    /// </summary>
    public static string ToString(this object x, string def = "")
    {
        if (x == null)
            return def;
        return string.IsNullOrEmpty(x.ToString()) ? def : x.ToString();
    }

    /// <summary>
    /// Returns null when the indexer throws, such as for an unknown column; a present but empty
    /// cell yields DBNull.Value instead.
    /// </summary>
    public static object Cell(this DataRow x, string kol)
    {
        object wartosc = null;
        try
        {
            wartosc = x[kol];
        }
        catch
        { }
        return wartosc;
    }
}
namespace NexoHelperClass.Core
{
    using System.Linq;

    #region EnumyNexoHelperClass

    public enum NexoRozpoznajTowarPo
    {
        Symbol,
        Nazwa,
        KodKreskowy,
        SymbolDostawcy
    }

    public enum NexoRozpoznajKontrahentaPo
    {
        Symbol,
        Nazwa,
        Ulica,
        NIP,
        NIPUE

    }
    #endregion
}
