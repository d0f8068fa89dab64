/*
 * Copies a list of object into a new typed List<T> by casting each element in order, leaving the
 * input list unchanged.
 */
using System.Collections.Generic;

namespace PeldeRel.Migration.Wizard.Export.Workflow.Extensions
{
    /// <summary>
    /// Extensions for the List &lt;Object&gt; type, focusing on conversions of derived types.
    /// </summary>
    public static class ObjectListExtensions
    {
        /// <summary>
        /// Konvertiert eine Liste von <see cref="object"/> in eine typisierte Liste.
        /// </summary>
        /// <typeparam name="T">Wert-Typ.</typeparam>
        /// <param name="objectList">Liste.</param>
        /// <returns></returns>
        public static IList<T> ConvertToList<T>(this IList<object> objectList)
        {
            IList<T> result = new List<T>();
            foreach (var obj in objectList)
            {
                // This is a plain unboxing or reference cast, so a boxed int cannot become a long,
                // and an element of the wrong type throws InvalidCastException.
                result.Add((T)obj);
            }

            return result;
        }
    }
}
