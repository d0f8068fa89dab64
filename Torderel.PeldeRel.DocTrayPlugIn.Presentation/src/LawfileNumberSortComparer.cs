/*
 * Orders grid cells whose Value text contains a number made of six digits, a hyphen, four digits,
 * a slash, three digits, a colon and two digits. Cells are compared on the first such match by the
 * numeric value of its parts, in the order third part, fourth part, second part, first part. Empty
 * values sort before all others, and values without a match sort before those with one.
 */
namespace Torderel.PeldeRel.DocTrayPlugIn.Presentation
{
   using System;
   using System.Collections;
   using System.Reflection;
   using System.Text.RegularExpressions;

   /// <summary>
   /// This comparer sorts cell values numeric, not as string
   /// </summary>
   internal sealed class LawfileNumberSortComparer : IComparer
   {
      /// <summary>
      /// Regular expression to detect a lawfilenumber
      /// </summary>
      private static readonly Regex regularExpression = new Regex(@"([0-9]{6})-([0-9]{4})/([0-9]{3}):([0-9]{2})", RegexOptions.IgnoreCase);

      /// <summary>The cell value</summary>
      PropertyInfo cellValue;

      /// <summary>
      /// Compares two objects and returns a value indicating whether one is less than, equal to, or greater than the other.
      /// </summary>
      /// <param name="x">The first object to compare.</param>
      /// <param name="y">The second object to compare.</param>
      /// <returns>
      /// A signed integer that indicates the relative values of <paramref name="x"/> and <paramref name="y"/>, as shown in the following table.Value Meaning Less than zero<paramref name="x"/> is less than <paramref name="y"/>.Zero<paramref name="x"/> equals <paramref name="y"/>.Greater than zero<paramref name="x"/> is greater than <paramref name="y"/>.
      /// </returns>
      public int Compare(object x, object y)
      {
         // Value must hold a string or null; the cast throws for any other type.
         var value1 = (string)this.GetCellValuePropertyInfo(x).GetValue(x, null);
         var value2 = (string)this.GetCellValuePropertyInfo(y).GetValue(y, null);

         if (string.IsNullOrEmpty(value1) && string.IsNullOrEmpty(value2))
         {
            return 0;
         }

         if (string.IsNullOrEmpty(value1))
         {
            return -1;
         }

         if (string.IsNullOrEmpty(value2))
         {
            return 1;
         }

         // simulate logical sorting on the DB server
         var lawFileNumberX = regularExpression.Matches(value1).Count > 0 ? regularExpression.Matches(value1)[0] : null;
         // Only the first match of each value is used, so a value containing several such numbers
         // is ordered by the first one.
         var lawFileNumberY = regularExpression.Matches(value2).Count > 0 ? regularExpression.Matches(value2)[0] : null;

         // Two values without a match compare equal, and a value without a match sorts before one
         // with a match.
         if ((lawFileNumberX == null) && (lawFileNumberY == null))
         {
            return 0;
         }

         if (lawFileNumberX == null)
         {
            return -1;
         }

         if (lawFileNumberY == null)
         {
            return 1;
         }

         // Worked example: 000012-0005/003:07 against 000009-0005/003:09 has equal third parts 3
         // and 3, so the fourth parts 7 and 9 decide and the result is -1, even though the first
         // part 12 is larger than 9. Parts are parsed as int, which holds every 6-digit value, so
         // leading zeros do not affect the order.
         int result = this.CompareNumericParts(Convert.ToInt32(lawFileNumberX.Groups[3].Value), Convert.ToInt32(lawFileNumberY.Groups[3].Value));

         if (result == 0)
         {
            result = this.CompareNumericParts(Convert.ToInt32(lawFileNumberX.Groups[4].Value), Convert.ToInt32(lawFileNumberY.Groups[4].Value));
         }

         if (result == 0)
         {
            result = this.CompareNumericParts(Convert.ToInt32(lawFileNumberX.Groups[2].Value), Convert.ToInt32(lawFileNumberY.Groups[2].Value));
         }

         if (result == 0)
         {
            result = this.CompareNumericParts(Convert.ToInt32(lawFileNumberX.Groups[1].Value), Convert.ToInt32(lawFileNumberY.Groups[1].Value));
         }

         return result;
      }

      /// <summary>
      /// Compares the numeric parts of two values
      /// </summary>
      /// <param name="xValue">The first value</param>
      /// <param name="yValue">The second value</param>
      /// <returns>-1 in case xValue less than yValue; 0 in case xValue equal yValue; 1 in case xValue greather than yValue</returns>
      private int CompareNumericParts(int xValue, int yValue)
      {
         // Returns only -1, 0 or 1, never the difference of the values.
         if (xValue != yValue)
         {
            return xValue <= yValue ? -1 : 1;
         }

         return 0;
      }

      /// <summary>
      /// Gets the PropertyInfo for the property "Value" of the class GridCell
      /// </summary>
      /// <param name="cellObject">The Gridcell object</param>
      /// <returns>The PropertyInfo</returns>
      private PropertyInfo GetCellValuePropertyInfo(object cellObject)
      {
         // The reflection lookup runs once per comparer instance, on the first compared object's
         // type.
         return cellValue ?? (cellValue = cellObject.GetType().GetProperty("Value"));
      }
   }
}
