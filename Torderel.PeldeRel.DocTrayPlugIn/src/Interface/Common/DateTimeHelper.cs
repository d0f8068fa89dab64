/*
 * Formats dates for the archive in the current culture, and writes or parses them in a fixed
 * German culture.
 */
using System;
using System.Globalization;

namespace Torderel.PeldeRel.DocTrayPlugIn.Interface.Common
{
    public static class DateTimeHelper
    {
        private static readonly CultureInfo CultureInfoDe = CultureInfo.CreateSpecificCulture("de-DE");

        public static string ToDmsDateString(this DateTime? dateTime)
        {
            // A null value converts to DateTime.MinValue, so null gives the short date of the
            // minimum date, not an empty string.
            return ToDmsDateString(Convert.ToDateTime(dateTime));
        }

        public static string ToDmsDateString(this DateTime dateTime)
        {
            return dateTime.ToShortDateString();
        }

        public static string ToDmsTimeString(this DateTime dateTime)
        {
            return dateTime.ToLongTimeString();
        }

        public static string ToDmsRemarkString(this DateTime dateTime)
        {
            return dateTime.ToString(CultureInfo.CurrentCulture);
        }

        public static string ToDeString(this DateTime? dateTime)
        {
            // Null likewise becomes default(DateTime), formatted in de-DE with the day before the
            // month.
            return dateTime.GetValueOrDefault().ToString(CultureInfoDe);
        }

        public static bool TryParse(string value, out DateTime dateTime)
        {
            // Parses with the day before the month whatever the current culture is, and takes text
            // without an offset as local time.
            return DateTime.TryParse(value, CultureInfoDe, DateTimeStyles.AssumeLocal, out dateTime);
        }
    }
}
