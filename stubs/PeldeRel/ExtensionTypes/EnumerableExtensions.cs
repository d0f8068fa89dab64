// Stand-in for the new DMS's extension types: ForEach over any sequence.
namespace PeldeRel.ExtensionTypes
{
    using System;
    using System.Collections.Generic;

    public static class EnumerableExtensions
    {
        public static void ForEach<T>(this IEnumerable<T> items, Action<T> action)
        {
            foreach (var item in items)
            {
                action(item);
            }
        }
    }
}
