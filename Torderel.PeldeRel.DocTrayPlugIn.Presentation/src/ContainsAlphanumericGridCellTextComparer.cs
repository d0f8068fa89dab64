/*
 * Matches typed search text anywhere inside a grid cell's text, ignoring case and whatever
 * GotoStrategyHelper.SubstituteIgnoreCaseCharacters replaces, with no special rule for digits. The
 * grid-facing GridCell overload turns the cell value into text and delegates to the string
 * overload, scoring a match 0 and a miss decimal.MaxValue.
 */
namespace Torderel.PeldeRel.DocTrayPlugIn.Presentation
{
   using System.Globalization;
   using Torderel.Framework.Windows.Controls;

   /// <summary>
   ///   a class to compare a cell value with a searchtext
   /// </summary>
   internal sealed class ContainsAlphanumericGridCellTextComparer : AbstractGridCellTextComparer
   {
      /// <summary>
      ///   Initializes a new instance of the <see cref="ContainsAlphanumericGridCellTextComparer"/> class.
      /// </summary>
      public ContainsAlphanumericGridCellTextComparer()
      {
         this.IgnoreHiddenColumn = false;
      }

      /// <summary>
      ///   Gets whether a searchText is contained in a value
      /// </summary>
      /// <param name="normalizedValue">The normalized value.</param>
      /// <param name="normalizedFormattedValue">The normalized formatted value.</param>
      /// <param name="normalizedSearchText">The normalized search text.</param>
      /// <returns>
      ///   <c>true</c> when match <c>false</c> otherwise
      /// </returns>
      public override bool Compare(string normalizedValue, string normalizedFormattedValue, string normalizedSearchText)
      {
         // Identical strings, including two nulls, match at once without any substitution.
         if (normalizedFormattedValue == normalizedSearchText)
         {
            return true;
         }

         if (!string.IsNullOrEmpty(normalizedFormattedValue))
         {
            // Both sides go through the same substitution before the case-insensitive test, so
            // they are compared in the same form; empty strings are passed over unchanged.
            normalizedFormattedValue = GotoStrategyHelper.SubstituteIgnoreCaseCharacters(normalizedFormattedValue);
         }

         if (!string.IsNullOrEmpty(normalizedSearchText))
         {
            normalizedSearchText = GotoStrategyHelper.SubstituteIgnoreCaseCharacters(normalizedSearchText);
         }

         // Upper-casing uses the current culture. An empty search text matches every non-null
         // value, because every string contains the empty string.
         return normalizedSearchText != null && normalizedFormattedValue != null && normalizedFormattedValue.ToUpper(CultureInfo.CurrentCulture).Contains(normalizedSearchText.ToUpper(CultureInfo.CurrentCulture));
      }

      /// <summary>
      ///   Gets whether a searchText is contained in a gridCell
      /// </summary>
      /// <param name="gridCell">The gridcell.</param>
      /// <param name="searchText">The search text.</param>
      /// <returns>
      ///   <see cref="GridCellTextComparerResult" />
      /// </returns>
      public override GridCellTextComparerResult Compare(GridCell gridCell, string searchText)
      {
         // A null cell value and a null search text both become empty strings, so the string
         // overload never sees null from here; the raw value serves as both value and formatted
         // value.
         string value = gridCell.Value != null ? gridCell.Value.ToString() : string.Empty;
         bool result = this.Compare(value, value, searchText ?? string.Empty);

         return new GridCellTextComparerResult(gridCell, searchText, result ? 0 : decimal.MaxValue);
      }
   }
}
