// Stand-in for the vendor framework's immutable collections: a read-only copy of a dictionary.
namespace Torderel.Framework.Collections.Immutable
{
    using System.Collections.Generic;
    using System.Collections.ObjectModel;

    public static class ImmutableDictionaryExtensions
    {
        public static IReadOnlyDictionary<TKey, TValue> ToImmutableDictionary<TKey, TValue>(this IDictionary<TKey, TValue> dictionary) =>
            new ReadOnlyDictionary<TKey, TValue>(new Dictionary<TKey, TValue>(dictionary));
    }
}
