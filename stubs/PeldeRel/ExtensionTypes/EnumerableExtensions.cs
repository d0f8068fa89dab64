// Stand-in for the new DMS's extension types: ForEach over any sequence, a copy as a new list, a dictionary value or
// the default.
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

        public static List<T> CopyToList<T>(this IEnumerable<T> items) => new List<T>(items);

        public static TValue GetValueSafe<TKey, TValue>(this IDictionary<TKey, TValue> dictionary, TKey key)
        {
            return dictionary.TryGetValue(key, out var value) ? value : default(TValue);
        }
    }
}
