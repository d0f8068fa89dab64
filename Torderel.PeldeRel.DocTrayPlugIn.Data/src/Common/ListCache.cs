/*
 * The list cache DmsDataAccess keeps for its area, folder and register lists: one list per record type, replaced
 * whole by RefreshCache; TryGetList hands the stored list (or the entries a predicate keeps) or null on a miss.
 * Written from its callers in 117.
 */
namespace Torderel.PeldeRel.DocTrayPlugIn.Data.Common
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    public class ListCache
    {
        private readonly Dictionary<Type, object> lists = new Dictionary<Type, object>();

        public IList<T> TryGetList<T>()
        {
            lock (this.lists)
            {
                return this.lists.TryGetValue(typeof(T), out var list) ? (IList<T>)list : null;
            }
        }

        public IList<T> TryGetList<T>(Func<T, bool> predicate)
        {
            var list = this.TryGetList<T>();
            return list?.Where(predicate).ToList();
        }

        public void RefreshCache<T>(IList<T> list)
        {
            lock (this.lists)
            {
                this.lists[typeof(T)] = list;
            }
        }
    }
}
