/*
 * Converts raw archive timestamp strings to ISO 8601 round-trip text, and picks the archive table
 * name that matches the project flags set at startup. Both methods only read the static flags in
 * GlobalProperties.
 */
using System;
using System.Globalization;

namespace PeldeRel.Migration.ExportDocuments
{
    internal static class GlobalMethods
    {
        /// <summary>
        /// Steps: ';' becomes a space, the text is cut to its first 19 characters and parsed with
        /// de-DE rules, and the result is written with the "O" pattern. For example,
        /// "01.02.2020;13:45:10.123" becomes "01.02.2020 13:45:10" before it is parsed. Null, empty
        /// or shorter input gives an empty string. Text that de-DE cannot parse throws to the
        /// caller.
        /// </summary>
        public static string GetNormalizedSystimestamp(string systimestamp)
        {
            if (string.IsNullOrEmpty(systimestamp))
            {
                return string.Empty;
            }

            string result = systimestamp.Replace(";", " ");

            // Normalize to datetime format dd.mm.yyyy hh:mm:ss.
            // Anything additional gets stripped away
            result = result.Length >= 19 ? result.Substring(0, 19) : string.Empty;

            if (!string.IsNullOrEmpty(result))
            {
                // Convert SYSTIMESTAMP with format dd.mm.yyyy hh:mm:ss to ISO 8601 format (local time with offset)
                DateTime dt = DateTime.Parse(result, new CultureInfo("de-DE"), DateTimeStyles.AssumeLocal);
                result = dt.ToLocalTime().ToString("O");
            }

            return result;
        }

        public static string GetExportTableName()
        {
            // IsBeleg is checked first, so it wins over IsBo. SetGlobalFlags sets both from the
            // same argument, so at most one of them is true.
            if (GlobalProperties.IsBeleg)
            {
                return "I_BELEG";
            }

            return GlobalProperties.IsBo ? "I_KAMMER" : "I_ARCHIV";
        }
    }
}
