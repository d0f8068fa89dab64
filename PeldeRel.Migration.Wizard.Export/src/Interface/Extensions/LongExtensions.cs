/*
 * Formats a byte count as a two-decimal size with a 1024-based unit.
 */
namespace PeldeRel.Migration.Wizard.Export.Interface.Extensions
{
    using System;

    public static class LongExtensions
    {
        static readonly string[] SizeSuffixes =
                                   { "bytes", "KB", "MB", "GB", "TB", "PB", "EB", "ZB", "YB" };

        public static string ConvertToPrettySizeString(this long value)
        {
            if (value < 0)
            {
                return "-" + ConvertToPrettySizeString(-value);
            }

            var i = 0;
            decimal dValue = value;
            // Compares the value rounded to one decimal with 1000 but divides by 1024. For
            // example, 1,023,950 bytes is 999.95 KB, which rounds to 1000.0, so the result is 0.98
            // MB.
            while (Math.Round(dValue, 1) >= 1000)
            {
                dValue /= 1024;
                i++;
            }
            return string.Format("{0:n2} {1}", dValue, SizeSuffixes[i]);
        }


    }
}
