/*
 * The service provider's instance cache: one service instance per key.
 */
using System.Collections.Generic;

namespace Torderel.PeldeRel.Shared.Interfaces
{
    public class DmsServiceContainer
    {
        private readonly Dictionary<string, object> _instances = new Dictionary<string, object>();

        public bool ContainsServiceInstance(string key)
        {
            return _instances.ContainsKey(key);
        }

        /// <summary>
        /// Returns null both for a missing key and for a key stored with null;
        /// ContainsServiceInstance tells the two apart.
        /// </summary>
        public object GetServiceInstance(string key)
        {
            object instance;
            return _instances.TryGetValue(key, out instance) ? instance : null;
        }

        /// <summary>
        /// The indexer replaces an instance already stored under the key instead of throwing as Add
        /// would, so the last registration for a key wins.
        /// </summary>
        public void AddServiceInstance(string key, object instance)
        {
            _instances[key] = instance;
        }
    }
}
