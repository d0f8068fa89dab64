/*
 * Matches a cell whose text begins with the search text, ignoring case and whatever
 * GotoStrategyHelper.SubstituteIgnoreCaseCharacters replaces. A cell made only of digits can also
 * be matched by the same number typed with leading zeros. The GridCell overload turns the cell
 * value into text and delegates to the string overload, scoring a match 0 and a miss
 * decimal.MaxValue.
 */
namespace Torderel.PeldeRel.DocTrayPlugIn.Presentation
{
   using System;
   using System.Globalization;
   using Torderel.Framework.Windows.Controls;

   /// <summary>
   ///   a class to compare a cell value with a search text
   /// </summary>
   internal sealed class StartsWithGridCellTextComparer : AbstractGridCellTextComparer
   {
      /// <summary>
      ///   Initializes a new instance of the <see cref="StartsWithGridCellTextComparer" /> class.
      /// </summary>
      public StartsWithGridCellTextComparer()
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
         if (normalizedFormattedValue == normalizedSearchText)
         {
            return true;
         }

         char[] numbers = ("0123456789").ToCharArray();
         // The numeric step runs only when the cell text is all digits; an empty cell text also
         // passes this test, because trimming leaves it empty.
         if (normalizedFormattedValue != null && string.IsNullOrEmpty(normalizedFormattedValue.TrimStart(numbers)))
         {
            // we expect integers only from here on
            long parsedInt;
            // long.TryParse drops leading zeros and surrounding white space, and the reformatted
            // number replaces the search text for the rest of the method; a search that does not
            // parse keeps its text. Example: cell 12345 with search 0123 turns the search into
            // 123, which is not equal but then matches as a prefix below.
            if (long.TryParse(normalizedSearchText, out parsedInt))
            {
               normalizedSearchText = parsedInt.ToString(CultureInfo.CurrentCulture);
            }

            // check for equality after reformatting the search number
            if (normalizedFormattedValue == normalizedSearchText)
            {
               // Cell 7 with search 007 matches here, once the search has become 7.
               return true;
            }
         }

         if (!string.IsNullOrEmpty(normalizedFormattedValue))
         {
            // Both sides are substituted alike before the prefix test.
            normalizedFormattedValue = GotoStrategyHelper.SubstituteIgnoreCaseCharacters(normalizedFormattedValue);
         }

         if (!string.IsNullOrEmpty(normalizedSearchText))
         {
            normalizedSearchText = GotoStrategyHelper.SubstituteIgnoreCaseCharacters(normalizedSearchText);
         }

         // The prefix test is ordinal and ignores case; an empty search text is a prefix of every
         // non-null cell text and so matches all of them.
         return normalizedFormattedValue != null && normalizedSearchText != null && normalizedFormattedValue.StartsWith(normalizedSearchText, StringComparison.OrdinalIgnoreCase);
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
         // A null cell value and a null search text become empty strings before delegating.
         string value = gridCell.Value != null ? gridCell.Value.ToString() : string.Empty;
         bool result = this.Compare(value, value, searchText ?? string.Empty);

         return new GridCellTextComparerResult(gridCell, searchText, result ? 0 : decimal.MaxValue);
      }
   }
}
