/*
 * Normalizes selected field values before export. A fixed map from field name to check replaces
 * values that fail a type check with a per-field default. Dates, integers, Saperion boolean words
 * and GUIDs are checked. Some defaults come from the current clock or from the identifiers in
 * GlobalProperties.XmlDocument. Fields not in the map pass through unchanged.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Torderel.Framework.Diagnostics.RealTimeTracing;

namespace PeldeRel.Migration.ExportDocuments
{
    public static class PropertyValueTypeValidator
    {
        private const string SaperionDateFormat = "dd-MM-yyyy";
        private const string SaperionDateTimeFormat = "dd-MM-yyyy hh:mm:ss.fff";
        private const string SaperionTimeFormat = "HH:mm:ss";

        /// <summary>
        /// The lookup uses the dictionary's default ordinal, case-sensitive comparer, so
        /// "erstell_datum" goes through unchecked.
        /// </summary>
        public static string GetValidatedValue(string ddcField, string fieldValue)
        {
            if (!ValidationStrategies.ContainsKey(ddcField))
            {
                return fieldValue;
            }

            return ValidationStrategies[ddcField](fieldValue);
        }

        private static IReadOnlyDictionary<string, Func<string, string>> ValidationStrategies { get; } = new Dictionary<string, Func<string, string>>
        {
            { "ERSTELL_DATUM", ValidateCreationDate },
            { "DOKU_DATUM", ValidateVoucherDate },
            { "PE_DATUM", ValidatePeDate },
            { "PA_DATUM", ValidatePaDate },
            { "HANDAKTE_CHECK", ValidateHandakte },
            { "READONLY_CHECK", ValidateReadOnly },
            { "SHOW_BEMERKUNG", ValidateShowBemerkung },
            { "DOKU_NR", ValidateDokuNr },
            { "ARP_BEREICH_ID", ValidateBereichId },
            { "ARP_ORDNER_ID", ValidateOrdnerId },
            { "ARP_REGISTER_ID", ValidateRegisterId },
            { "UNIQUE_DOK_ID", ValidateUniqueDokId },
            { "SYSTIMESTAMP", ValidateSysTimeStamp },
            { "ERSTELL_ZEIT", ValidateErstellZeit },
        };

        private static string ValidateErstellZeit(string fieldValue)
        {
            // Time-only values are kept whenever they parse, whatever their length. Otherwise the
            // current time, formatted with SaperionTimeFormat, is used.
            return ValidateDate(fieldValue, DateTime.Now.ToString(SaperionTimeFormat, CultureInfo.CurrentCulture), timeOnlyValue: true);
        }

        private static string ValidateSysTimeStamp(string fieldValue)
        {
            // The fallback is 1 January 1980 formatted with SaperionDateTimeFormat.
            return ValidateDate(fieldValue, new DateTime(1980, 1, 1).ToString(SaperionDateTimeFormat, CultureInfo.CurrentCulture));
        }

        private static string ValidateUniqueDokId(string fieldValue)
        {
            // A value that is not a valid GUID is replaced by the current document's Uniquedokid.
            if (!Guid.TryParse(fieldValue, out Guid guidValue))
            {
                guidValue = GlobalProperties.XmlDocument.Uniquedokid;
                return guidValue.ToString();
            }

            return fieldValue;
        }

        private static string ValidateRegisterId(string fieldValue)
        {
            // Non-integer ids become empty text rather than a default number.
            return ValidateInteger(fieldValue, string.Empty);
        }

        private static string ValidateOrdnerId(string fieldValue)
        {
            return ValidateInteger(fieldValue, string.Empty);
        }

        private static string ValidateBereichId(string fieldValue)
        {
            return ValidateInteger(fieldValue, string.Empty);
        }

        private static string ValidateDokuNr(string fieldValue)
        {
            // A non-integer document number falls back to the current document's Externedokid.
            return ValidateInteger(fieldValue, GlobalProperties.XmlDocument.Externedokid.ToString());
        }

        private static string ValidateShowBemerkung(string fieldValue)
        {
            return ValidateBoolean(fieldValue, "Ja");
        }

        private static string ValidateReadOnly(string fieldValue)
        {
            return ValidateBoolean(fieldValue, "Nein");
        }

        private static string ValidateHandakte(string fieldValue)
        {
            return ValidateBoolean(fieldValue, "Ja");
        }

        private static string ValidatePaDate(string fieldValue)
        {
            // default(DateTime) formats as "01-01-0001" under SaperionDateFormat.
            return ValidateDate(fieldValue, default(DateTime).ToString(SaperionDateFormat, CultureInfo.CurrentCulture));
        }

        private static string ValidatePeDate(string fieldValue)
        {
            return ValidateDate(fieldValue, default(DateTime).ToString(SaperionDateFormat, CultureInfo.CurrentCulture));
        }

        private static string ValidateCreationDate(string fieldValue)
        {
            // Unlike the other dates, an invalid creation date falls back to today's date.
            return ValidateDate(fieldValue, DateTime.Now.ToString(SaperionDateFormat, CultureInfo.CurrentCulture));
        }

        private static string ValidateVoucherDate(string fieldValue)
        {
            return ValidateDate(fieldValue, default(DateTime).ToString(SaperionDateFormat, CultureInfo.CurrentCulture));
        }

        private static string ValidateBoolean(string fieldValue, string defaultValue)
        {
            // Blank values and accepted values pass through. Anything else becomes the default, so
            // "true" becomes "Ja" for HANDAKTE_CHECK.
            return string.IsNullOrWhiteSpace(fieldValue) || IsCorrectSaperionBooleanValue(fieldValue) ? fieldValue : defaultValue;
        }

        private static string ValidateDate(string fieldValue, string defaultValue, bool timeOnlyValue = false)
        {
            // Blank input gives empty text, not the default.
            if (string.IsNullOrWhiteSpace(fieldValue))
            {
                return string.Empty;
            }

            if (DateTime.TryParse(fieldValue, out DateTime _))
            {
                if (timeOnlyValue)
                {
                    return fieldValue;
                }

                // Parsed values need at least 10 characters. "01.02.2020" is kept, but "1.2.20"
                // parses and still gets the default.
                if (fieldValue.Length >= 10)
                {
                    return fieldValue;
                }
            }

            return defaultValue;
        }

        private static string ValidateInteger(string fieldValue, string defaultValue)
        {
            // Parsing follows current-culture integer rules, so "12a" or "" returns the default.
            bool value = int.TryParse(fieldValue, out int _);

            return value ? fieldValue : defaultValue;
        }

        private static bool IsCorrectSaperionBooleanValue(string fieldValue)
        {
            // Numeric text counts as a boolean only for 0 or 1, so "2" is rejected.
            if (int.TryParse(fieldValue, out int intValue))
            {
                return intValue == 0 || intValue == 1;
            }

            // Only the listed spellings match, so "JA" or "YES" is rejected.
            switch (fieldValue)
            {
                case "Yes":
                case "yes":
                case "No":
                case "no":
                case "Ja":
                case "ja":
                case "Nein":
                case "nein":
                    return true;
                default:
                    return false;
            }
        }
    }
}
