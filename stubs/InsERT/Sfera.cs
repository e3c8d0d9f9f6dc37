// Plain stand-in for the ERP's SDK (InsERT.Moria.Sfera): the connection handle. Polacz opens a real
// SqlConnection; the operator's password is checked against ModelDanychContainer.Uzytkownicy.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SqlClient;
using System.Linq;
using InsERT.Mox.DatabaseAccess;
using InsERT.Mox.ObjectModel;
using InsERT.Mox.Product;

namespace InsERT.Mox.Product
{
    /// <summary>
    /// Polacz builds a SQL Server connection string, opens the connection at once and wraps it in a
    /// Uchwyt. The handle makes one instance per requested interface by searching its own assembly
    /// for a concrete implementing type, and it keeps per-type entity lists in memory for its
    /// lifetime. Operator login reads the stored password for the login over the same connection
    /// and compares it as text.
    /// </summary>
    public enum ProductId { Subiekt }
}

namespace InsERT.Mox.DatabaseAccess
{
    [Flags]
    public enum DbConnectionFlags { None = 0, Database = 1, Transaction = 2 }

    public interface IDbConnectionFactory
    {
        DbConnection CreateConnection(DbConnectionFlags flags);
    }
}

namespace InsERT.Moria.Sfera
{
    public class DanePolaczenia
    {
        internal string ConnectionString;

        /// <summary>Without a login the connection uses Windows authentication.</summary>
        public static DanePolaczenia Jawne(string serwer, string baza, bool autentykacjaWindows = true, string login = null, string haslo = null)
        {
            var b = new SqlConnectionStringBuilder { DataSource = serwer, InitialCatalog = baza, IntegratedSecurity = autentykacjaWindows };
            if (!autentykacjaWindows) { b.UserID = login; b.Password = haslo; }
            return new DanePolaczenia { ConnectionString = b.ConnectionString };
        }
    }

    public class MenedzerPolaczen
    {
        public bool DostepDoUI { get; set; }

        /// <summary>Opens the connection named by dane (so a wrong server, database or login throws) and gives a handle keeping it.</summary>
        public Uchwyt Polacz(DanePolaczenia dane, ProductId produkt, object a, object b, object c, object d, object e)
        {
            var polaczenie = new SqlConnection(dane.ConnectionString);
            polaczenie.Open();
            return new Uchwyt(polaczenie, dane.ConnectionString);
        }
    }

    public class Uchwyt : IDisposable
    {
        private readonly SqlConnection polaczenie;
        internal readonly string ConnectionString;
        private readonly Dictionary<Type, object> obiekty = new Dictionary<Type, object>();
        private readonly Dictionary<Type, IList> listy = new Dictionary<Type, IList>();
        private string zalogowany;

        internal Uchwyt(SqlConnection polaczenie, string connectionString)
        {
            this.polaczenie = polaczenie;
            ConnectionString = connectionString;
        }

        public SqlConnection PodajPolaczenie() { return polaczenie; }

        /// <summary>The one object of the given interface for this handle (its lists live as long as the handle).</summary>
        public T PodajObiektTypu<T>()
        {
            object o;
            if (!obiekty.TryGetValue(typeof(T), out o))
            {
                Type typ = typeof(Uchwyt).Assembly.GetTypes().First(t => typeof(T).IsAssignableFrom(t) && !t.IsInterface && !t.IsAbstract);
                o = Activator.CreateInstance(typ, true);
                var wUchwycie = o as IWUchwycie;
                if (wUchwycie != null) wUchwycie.Sfera = this;
                obiekty[typeof(T)] = o;
            }
            return (T)o;
        }

        internal List<T> Lista<T>()
        {
            IList l;
            if (!listy.TryGetValue(typeof(T), out l)) listy[typeof(T)] = l = new List<T>();
            return (List<T>)l;
        }

        public bool SprawdzHaslo(string login, string haslo)
        {
            using (var cmd = new SqlCommand("SELECT Haslo FROM ModelDanychContainer.Uzytkownicy WHERE Login = @Login", polaczenie))
            {
                cmd.Parameters.AddWithValue("@Login", login ?? "");
                using (var r = cmd.ExecuteReader())
                    return r.Read() && Convert.ToString(r[0]) == (haslo ?? "");
            }
        }

        public bool ZalogujOperatora(string login, string haslo)
        {
            if (!SprawdzHaslo(login, haslo)) return false;
            zalogowany = login;
            return true;
        }

        public void Dispose() { polaczenie.Dispose(); }
    }

    /// <summary>New connections, not yet open, to the handle's database.</summary>
    internal class FabrykaPolaczen : IDbConnectionFactory, IWUchwycie
    {
        public Uchwyt Sfera { get; set; }
        public DbConnection CreateConnection(DbConnectionFlags flags) { return new SqlConnection(Sfera.ConnectionString); }
    }
}
