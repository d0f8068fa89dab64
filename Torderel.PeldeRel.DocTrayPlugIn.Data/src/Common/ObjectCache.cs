// The document tray plug-in's data layer (117's own, not in the repository), written from its callers in 117.
namespace Torderel.PeldeRel.DocTrayPlugIn.Data.Common
{
    using System.Collections.Generic;

    /// <summary>Objects read once, kept by key (thread-safe).</summary>
    public class ObjectCache<TKey, TValue>
    {
        private readonly Dictionary<TKey, TValue> elements = new Dictionary<TKey, TValue>();

        /// <summary>Keeps the object under the key (replacing an earlier one).</summary>
        public void AddElement(TKey key, TValue value)
        {
            lock (this.elements)
            {
                this.elements[key] = value;
            }
        }

        /// <summary>The object kept under the key, or the default (null) when there is none.</summary>
        public TValue TryGetElement(TKey key)
        {
            lock (this.elements)
            {
                return this.elements.TryGetValue(key, out var value) ? value : default(TValue);
            }
        }
    }
}
