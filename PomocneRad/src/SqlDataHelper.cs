/*
 * Static helpers that read one named column from the current row of an IDataReader and turn a
 * database NULL into a fixed fallback instead of letting the read fail. Each method looks up the
 * column's ordinal by name, checks IsDBNull on that ordinal, and only then reads the value through
 * the reader's indexer. Non-nullable variants fall back to false, 0, Guid.Empty, DateTime.MinValue
 * or an empty string, while the Nullable variants and GetBytes return null. The reader must
 * already be on a row, after a successful Read.
 */
using System;
using System.Data;
using System.Data.SqlClient;

namespace PomocneRad 
{
    /// <summary>
    /// Ovaj razred sadrži potrebne metode koje olakšavaju i ubrzavaju čitanje podataka iz
    /// rezultata upita baze podataka koji pristižu preko klase DataReader
    /// Što se tiče datuma i DateTime tipova, dodane su i metode GetUtcDateTime koje
    /// pročitani podatak označavaju kao UTC zapis
    /// </summary>
    public class SqlDataHelper 
    {
        /// <summary>
        /// Convert.ToBoolean also turns numeric values into booleans, so a non-null 0 and a NULL
        /// both come back as false and the caller cannot tell them apart.
        /// </summary>
        public static Boolean GetBoolean(IDataReader rdr, string columnName) 
        {
            int i = rdr.GetOrdinal(columnName);
            
            if (rdr.IsDBNull(i)) 
                return false;
            return Convert.ToBoolean(rdr[i]);
        }

        public static byte[] GetBytes(IDataReader rdr, string columnName) 
        {
            int i = rdr.GetOrdinal(columnName);

            if (rdr.IsDBNull(i))
                return null;
            // A plain cast, so the column must hold binary data; any other type throws
            // InvalidCastException.
            return (byte[])rdr[i];
        }

        public static DateTime GetDateTime(IDataReader rdr, string columnName) 
        {
            int i = rdr.GetOrdinal(columnName);

            if (rdr.IsDBNull(i))
                return DateTime.MinValue;
            return (DateTime)rdr[i];
        }

        /// <summary>
        /// SpecifyKind only relabels the value and does not shift it, so 10:00 read from the column
        /// stays 10:00 with Kind Utc; the NULL fallback DateTime.MinValue keeps Kind Unspecified.
        /// </summary>
        public static DateTime GetUtcDateTime(IDataReader rdr, string columnName) 
        {
            int i = rdr.GetOrdinal(columnName);

            if (rdr.IsDBNull(i))
                return DateTime.MinValue;
            return DateTime.SpecifyKind ((DateTime)rdr[i], DateTimeKind.Utc);
        }

        public static Guid? GetNullableGuid(IDataReader rdr, string columnName)
        {
            int i = rdr.GetOrdinal(columnName);

            if (rdr.IsDBNull(i))
                return null;
            return (Guid)rdr[i];
        }

        public static DateTime? GetNullableDateTime(IDataReader rdr, string columnName) 
        {
            int i = rdr.GetOrdinal(columnName);

            if (rdr.IsDBNull(i))
                return null;
            return (DateTime)rdr[i];
        }

        public static DateTime? GetNullableUtcDateTime(IDataReader rdr, string columnName) 
        {
            int i = rdr.GetOrdinal(columnName);

            if (rdr.IsDBNull(i))
                return null;
            return DateTime.SpecifyKind((DateTime)rdr[i], DateTimeKind.Utc);
        }

        public static decimal GetDecimal(IDataReader rdr, string columnName) 
        {
            int i = rdr.GetOrdinal(columnName);

            if (rdr.IsDBNull(i))
                return 0.0m;
            // Convert.ToDecimal accepts any numeric column type. GetDouble and GetInt use unboxing
            // casts and throw InvalidCastException unless the stored type matches exactly.
            return Convert.ToDecimal(rdr[i]);
        }

        public static double GetDouble(IDataReader rdr, string columnName) 
        {
            int i = rdr.GetOrdinal(columnName);

            if (rdr.IsDBNull(i))
                return 0.0;
            return (double)rdr[i];
        }

        public static Guid GetGuid(IDataReader rdr, string columnName) 
        {
            int i = rdr.GetOrdinal(columnName);

            if (rdr.IsDBNull(i))
                return Guid.Empty;
            return (Guid)rdr[i];
        }

        public static int GetInt(IDataReader rdr, string columnName) 
        {
            int i = rdr.GetOrdinal(columnName);

            if (rdr.IsDBNull(i))
                return 0;
            // A bigint or smallint column makes this cast throw InvalidCastException.
            return (int)rdr[i];
        }

        public static int? GetNullableInt(IDataReader rdr, string columnName) 
        {
            int i = rdr.GetOrdinal(columnName);

            if (rdr.IsDBNull(i))
                return null;
            return (int)rdr[i];
        }

        public static string GetString(IDataReader rdr, string columnName) 
        {
            int i = rdr.GetOrdinal(columnName);

            if (rdr.IsDBNull(i))
                return string.Empty;
            // ToString returns any non-null value as text, so an int 42 becomes "42". NULL and a
            // stored empty string both give string.Empty.
            return rdr[i].ToString ();
        }
    }
}
