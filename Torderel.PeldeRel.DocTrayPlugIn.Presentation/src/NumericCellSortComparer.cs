/*
 * Orders grid cells by the text in their Value property using natural ordering, so numbers inside
 * the text compare by magnitude rather than character by character. Empty or null values sort
 * first, and all other values go to StringLogicalComparer.NumericStringCompare.
 */
namespace Torderel.PeldeRel.DocTrayPlugIn.Presentation
{
   using System.Collections;
   using System.Reflection;

   /// <summary>
   /// This comparer sorts cell values numeric, not as string
   /// </summary>
   internal sealed class NumericCellSortComparer : IComparer
   {
      /// <summary>
      /// PropertyInfo for Value, taken from the type of the first object compared and reused for
      /// every later one, so all compared objects are expected to be of that type.
      /// </summary>
      PropertyInfo _cellValue;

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

         // An empty value sorts before any non-empty one, so empty against 5 gives -1 and two
         // empty values give 0.
         if (string.IsNullOrEmpty(value1))
         {
            return -1;
         }

         if (string.IsNullOrEmpty(value2))
         {
            return 1;
         }

         // simulate logical sorting on the DB server
         return StringLogicalComparer.NumericStringCompare(value1, value2);
      }

      /// <summary>
      /// Gets the PropertyInfo for the property "Value" of the class GridCell
      /// </summary>
      /// <param name="cellObject">The Gridcell object</param>
      /// <returns>The PropertyInfo</returns>
      PropertyInfo GetCellValuePropertyInfo(object cellObject)
      {
         // The reflection lookup runs once per comparer instance.
         return _cellValue ?? (_cellValue = cellObject.GetType().GetProperty("Value"));
      }
   }
}
