/*
 * Extension methods turn DateTime values into the text forms used by the PEA and the DMS, and
 * TryParse turns such text back into dates. The date, time and remark formatters follow the
 * current thread culture. ToDeString and TryParse always use the fixed de-DE culture in
 * CultureInfoDe, so the two groups can produce different text when the user interface runs under
 * another culture.
 */
using System;
using System.Globalization;

namespace PeldeRel.Pea.Client.Base
{
    /// <summary>
    /// Helperklasse für die DateTimeStrings in DMS.
    /// </summary>
    /// <task>1293926 Knigge-Zuordnung automatisch durchführen</task>
    public static class DateTimeHelper
    {
        /// <summary>
        /// Deutsche Kultur im DMS
        /// </summary>
        public static readonly CultureInfo CultureInfoDe = CultureInfo.CreateSpecificCulture("de-DE");

        /// <summary>
        /// Erstellt eine DateString aus einem Nullable DateTime.
        /// </summary>
        /// <param name="dateTime">Datum aus dem der String erstellt wird.</param>
        /// <returns>DateString, wie er im PEA und im DMS verwendet wird.</returns>
        public static string ToDmsDateString(this DateTime? dateTime)
        {
            // A missing value boxes to null, and Convert.ToDateTime returns DateTime.MinValue for
            // null, so an empty date still yields the short date string of that minimum date
            // rather than an empty string.
            return Convert.ToDateTime(dateTime).ToDmsDateString();
        }

        /// <summary>
        /// Erstellt einen DateString aus einem DateTime.
        /// </summary>
        /// <param name="dateTime">Datum aus dem der String erstellt wird.</param>
        /// <returns>DateString, wie er im PEA und im DMS verwendet wird.</returns>
        public static string ToDmsDateString(this DateTime dateTime)
        {
            // Uses the short date pattern of the current culture; under de-DE this is day, month
            // and year separated by dots.
            return dateTime.ToShortDateString();
        }

        /// <summary>
        /// Erstellt einen TimeString aus einem DateTime.
        /// </summary>
        /// <param name="dateTime">Datum aus dem der String erstellt wird.</param>
        /// <returns>TimeString, wie er im PEA und im DMS verwendet wird.</returns>
        /// <task>1331294 </task>
        public static string ToDmsTimeString(this DateTime dateTime)
        {
            // Long time pattern of the current culture, so seconds are included.
            return dateTime.ToLongTimeString();
        }

        /// <summary>
        /// Erstellt einen RemarkString aus einem DateTime.
        /// </summary>
        /// <param name="dateTime">Datum aus dem der String erstellt wird.</param>
        /// <returns>RemarkString, wie er im PEA und im DMS verwendet wird.</returns>
        /// <task>1331294</task>
        public static string ToDmsRemarkString(this DateTime dateTime)
        {
            // The format provider without a format string gives the general pattern, which is
            // short date plus long time in the current culture.
            return dateTime.ToString(CultureInfo.CurrentCulture);
        }

        /// <summary>
        /// Erstellt einen TextString aus einem Nullable DateTime Datum.
        /// </summary>
        /// <param name="dateTime">Datum aus dem der String erstellt wird.</param>
        /// <returns>TextString, wie er im PEA und im DMS verwendet wird.</returns>
        public static string ToDeString(this DateTime? dateTime)
        {
            // GetValueOrDefault turns null into default(DateTime), which is DateTime.MinValue, so
            // null is printed as that date in de-DE general format instead of failing.
            return dateTime.GetValueOrDefault().ToString(CultureInfoDe);
        }

        /// <summary>
        /// Parst einen String in ein Datum.
        /// </summary>
        /// <param name="value">string terminierter Wert.</param>
        /// <param name="dateTime">Parserergebnis.</param>
        /// <returns>true bei erfolgreich geparstem Wert.</returns>
        /// <task>1303449</task>
        public static bool TryParse(string value, out DateTime dateTime)
        {
            // Parsing is bound to de-DE whatever the user's culture, so the day is read before the
            // month. AssumeLocal marks a result without zone information as local time. On failure
            // the method returns false and dateTime is left at its default.
            return DateTime.TryParse(value, CultureInfoDe, DateTimeStyles.AssumeLocal, out dateTime);
        }
    }
}
