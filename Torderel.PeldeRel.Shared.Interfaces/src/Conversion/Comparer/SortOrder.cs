/*
 * Sort keys: OrderByNumbering orders numbers as numbers ("9" before "10"), texts after them in ordinal order.
 */
namespace Torderel.PeldeRel.Shared.Interfaces.Conversion.Comparer
{
    using System.Linq;

    public static class SortOrder
    {
        public static string OrderByNumbering(string number)
        {
            var text = (number ?? string.Empty).Trim();
            return text.Length > 0 && text.All(char.IsDigit) ? "0" + text.TrimStart('0').PadLeft(30, '0') : "1" + text;
        }
    }
}
