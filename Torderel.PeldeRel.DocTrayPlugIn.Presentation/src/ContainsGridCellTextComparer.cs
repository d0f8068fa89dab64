/*
 * Matches search text anywhere inside a cell's text, ignoring case and whatever
 * GotoStrategyHelper.SubstituteIgnoreCaseCharacters replaces, except that a search made only of
 * digits must equal the cell text exactly. The GridCell overload converts the cell value to text
 * and delegates to the string overload, scoring a match 0 and a miss decimal.MaxValue.
 */
namespace Torderel.PeldeRel.DocTrayPlugIn.Presentation
{
   using System.Globalization;
   using Torderel.Framework.Windows.Controls;

   /// <summary>
   ///   a class to compare a cell value with a searchtext
   /// </summary>
   internal sealed class ContainsGridCellTextComparer : AbstractGridCellTextComparer
   {
      /// <summary>
      ///   Initializes a new instance of the <see cref="ContainsGridCellTextComparer"/> class.
      /// </summary>
      public ContainsGridCellTextComparer()
      {
         IgnoreHiddenColumn = false;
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
         // Exact equality is checked first because the digit rule below would otherwise reject an
         // all-digit search that equals the cell.
         if (normalizedFormattedValue == normalizedSearchText)
         {
            return true;
         }

         // a search text consisting of digits only matches identical values only
         char[] numbers = ("0123456789").ToCharArray();
         // Trimming the digit set leaves nothing for an all-digit search, so 12 against cell A12
         // returns false, while 12 against 12 has already matched above. An empty search also
         // trims to nothing, so it matches only an empty cell.
         if (normalizedSearchText != null && string.IsNullOrEmpty(normalizedSearchText.TrimStart(numbers)))
         {
            return false;
         }

         if (!string.IsNullOrEmpty(normalizedFormattedValue))
         {
            // Substitution is applied to both sides so that they compare in the same form.
            normalizedFormattedValue = GotoStrategyHelper.SubstituteIgnoreCaseCharacters(normalizedFormattedValue);
         }

         if (!string.IsNullOrEmpty(normalizedSearchText))
         {
            normalizedSearchText = GotoStrategyHelper.SubstituteIgnoreCaseCharacters(normalizedSearchText);
         }

         // Case is folded with current-culture upper-casing; search 1a against cell X1AB matches
         // because the search is not all digits.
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
         // A null cell value and a null search text become empty strings before delegating, and
         // the raw text serves as both value and formatted value.
         string value = gridCell.Value != null ? gridCell.Value.ToString() : string.Empty;
         bool result = this.Compare(value, value, searchText ?? string.Empty);

         return new GridCellTextComparerResult(gridCell, searchText, result ? 0 : decimal.MaxValue);
      }
   }
}
