/*
 * Matches a cell only when its whole text equals the search text, ignoring case and whatever
 * GotoStrategyHelper.SubstituteIgnoreCaseCharacters replaces. The GridCell overload turns the cell
 * value into text and calls the string overload, scoring a match 0 and a miss decimal.MaxValue.
 */
namespace Torderel.PeldeRel.DocTrayPlugIn.Presentation
{
   using System.Globalization;
   using Torderel.Framework.Windows.Controls;

   /// <summary>
   ///   a class to compare a cell value with a searchtext
   /// </summary>
   internal sealed class IdenticalGridCellTextComparer : AbstractGridCellTextComparer
   {
      /// <summary>
      ///   Initializes a new instance of the <see cref="IdenticalGridCellTextComparer" /> class.
      /// </summary>
      public IdenticalGridCellTextComparer()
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
         // Ordinal equality, including two nulls, returns true before any substitution.
         if (normalizedFormattedValue == normalizedSearchText)
         {
            return true;
         }

         if (!string.IsNullOrEmpty(normalizedFormattedValue))
         {
            // Both sides are substituted alike, so a difference the substitution removes does not
            // prevent a match.
            normalizedFormattedValue = GotoStrategyHelper.SubstituteIgnoreCaseCharacters(normalizedFormattedValue);
         }

         if (!string.IsNullOrEmpty(normalizedSearchText))
         {
            normalizedSearchText = GotoStrategyHelper.SubstituteIgnoreCaseCharacters(normalizedSearchText);
         }

         // Both sides are upper-cased with the current culture before Equals, so abc and ABC match
         // but abc and abcd do not; an empty search matches only an empty cell.
         return normalizedFormattedValue != null && normalizedSearchText != null && normalizedFormattedValue.ToUpper(CultureInfo.CurrentCulture).Equals(normalizedSearchText.ToUpper(CultureInfo.CurrentCulture));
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
         // Nulls become empty strings before the call, so the string overload is not reached with
         // null from here.
         string value = gridCell.Value != null ? gridCell.Value.ToString() : string.Empty;
         bool result = this.Compare(value, value, searchText ?? string.Empty);

         return new GridCellTextComparerResult(gridCell, searchText, result ? 0 : decimal.MaxValue);
      }
   }
}
