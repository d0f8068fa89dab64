// Stand-in for the vendor framework's search helper: SubstituteIgnoreCaseCharacters folds a text for a search that
// ignores case and accents (lower case, umlauts and other accented letters to their base letter, ß to ss).
namespace Torderel.Framework.Windows.Controls
{
    using System.Globalization;
    using System.Text;

    public static class GotoStrategyHelper
    {
        public static string SubstituteIgnoreCaseCharacters(string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                return text;
            }

            var builder = new StringBuilder(text.Length);
            foreach (var c in text.ToLowerInvariant().Replace("ß", "ss").Normalize(NormalizationForm.FormD))
            {
                if (CharUnicodeInfo.GetUnicodeCategory(c) != UnicodeCategory.NonSpacingMark)
                {
                    builder.Append(c);
                }
            }

            return builder.ToString().Normalize(NormalizationForm.FormC);
        }
    }
}
