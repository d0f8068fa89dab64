/*
 * Formats a value typed into a DMS field into the form the DMS database keeps for that field (TorriRio.CFormatter.FormatValue):
 * MANDANT_ID as nine digits with leading zeros ("4711" -> "000004711"), AUFTRAG_AJ_NR as "<year> - <six-digit number>"
 * ("2020/45" -> "2020 - 000045"), the forms the data-quality repairs bring old values into. Other fields and values that
 * do not fit these forms come back unchanged.
 */
using System;

namespace Torderel.PeldeRel.Shared.Saperion.Presentation.Services
{
    [Torderel.PeldeRel.Shared.Interfaces.DmsService(typeof(IDmsInputFormatterService))]
    public class DmsInputFormatterService : IDmsInputFormatterService
    {
        public string FormatValueByField(string fieldName, string fieldValue)
        {
            if (string.IsNullOrWhiteSpace(fieldValue) || fieldName == null)
            {
                return fieldValue;
            }

            string value = fieldValue.Trim();
            switch (fieldName.Trim().ToUpperInvariant())
            {
                case "MANDANT_ID":
                    return value.Length < 9 && IsDigits(value) ? value.PadLeft(9, '0') : fieldValue;
                case "AUFTRAG_AJ_NR":
                    string[] parts = value.Split(new[] { '/', '-' });
                    if (parts.Length != 2)
                    {
                        return fieldValue;
                    }
                    string year = parts[0].Trim(), number = parts[1].Trim();
                    return IsDigits(year) && IsDigits(number) ? year + " - " + number.PadLeft(6, '0') : fieldValue;
                default:
                    return fieldValue;
            }
        }

        private static bool IsDigits(string value)
        {
            if (value.Length == 0)
            {
                return false;
            }
            foreach (char c in value)
            {
                if (!char.IsDigit(c))
                {
                    return false;
                }
            }
            return true;
        }
    }
}
