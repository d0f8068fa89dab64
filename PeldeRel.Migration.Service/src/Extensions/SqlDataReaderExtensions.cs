/*
 * Reads a typed column value from a SqlDataReader and substitutes a default when the column holds
 * DBNull.
 */
using System.Data.SqlClient;
using Torderel.Framework.Diagnostics;

namespace PeldeRel.Migration.Service.Extensions
{
    public static class SqlDataReaderExtensions
    {
        /// <summary>
        /// Uses default(T) as the fallback, for example 0 for int or null for string.
        /// </summary>
        public static T GetValueOrDefaultValueIfDbNull<T>(this SqlDataReader sqlDataReader, int columnIndex)
        {
            return GetValueOrDefaultValueIfDbNull(sqlDataReader, columnIndex, default(T));
        }

        public static T GetValueOrDefaultValueIfDbNull<T>(this SqlDataReader sqlDataReader, int columnIndex, T defaultValue)
        {
            Guard.ArgumentNotNull(sqlDataReader, "sqlDataReader");
            var result = sqlDataReader[columnIndex];

            if (result == System.DBNull.Value)
            {
                return defaultValue;
            }

            // This is a direct unboxing cast, so T must match the stored type exactly. For
            // example, reading an int column as long throws InvalidCastException.
            return (T) result;
        }
    }
}
