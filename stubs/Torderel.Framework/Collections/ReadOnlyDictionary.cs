// Stand-in for the vendor framework's read-only dictionary: a read-only view of a dictionary, or of a copy of it.
namespace Torderel.Framework.Collections
{
    using System.Collections.Generic;

    public class ReadOnlyDictionary<TKey, TValue> : System.Collections.ObjectModel.ReadOnlyDictionary<TKey, TValue>
    {
        public ReadOnlyDictionary(IDictionary<TKey, TValue> dictionary)
            : base(dictionary)
        {
        }

        /// <param name="copy">Whether the view holds a copy (later changes of the dictionary do not show).</param>
        public ReadOnlyDictionary(IDictionary<TKey, TValue> dictionary, bool copy)
            : base(copy ? new Dictionary<TKey, TValue>(dictionary) : dictionary)
        {
        }
    }
}
