/*
 * A keyed cache of read objects (PhantasyDataAccess keeps case files by their GUID): TryGetElement answers the stored
 * object or default, AddElement stores or replaces it. Written from its callers in 117.
 */
namespace Torderel.PeldeRel.DocTrayPlugIn.Data.Common
{
    using System.Collections.Generic;

    public class ObjectCache<TKey, TValue>
    {
        private readonly Dictionary<TKey, TValue> elements = new Dictionary<TKey, TValue>();

        public TValue TryGetElement(TKey key)
        {
            lock (this.elements)
            {
                return this.elements.TryGetValue(key, out var value) ? value : default(TValue);
            }
        }

        public void AddElement(TKey key, TValue value)
        {
            lock (this.elements)
            {
                this.elements[key] = value;
            }
        }
    }
}
