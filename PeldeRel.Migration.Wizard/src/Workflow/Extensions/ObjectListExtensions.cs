/*
 * Copies an untyped object list into a new typed list, keeping the order.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace PeldeRel.Migration.Wizard.Workflow.Extensions
{
  [ExcludeFromCodeCoverage]
  public static class ObjectListExtensions
  {
    public static IList<T> ConvertToList<T>(this IList<object> objectList)
    {
      IList<T> result = new List<T>();

      // The explicit type of the foreach variable casts each element, so an element that is not a
      // T throws InvalidCastException.
      foreach (T o in objectList)
      {
        result.Add(o);
      }

      return result;
    }
  }
}
