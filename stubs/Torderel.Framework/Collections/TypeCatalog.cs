// Stand-in for the vendor framework's type catalog: filled by the plug-in manager as plug-ins load.
namespace Torderel.Framework.Collections
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    internal sealed class TypeCatalog : ITypeCatalog
    {
        private readonly Dictionary<string, Type> types = new Dictionary<string, Type>(StringComparer.Ordinal);
        private readonly List<Type> all = new List<Type>();

        public Type GetRegisteredType(string key)
        {
            if (key == null)
            {
                return null;
            }

            lock (this.types)
            {
                return this.types.TryGetValue(key, out var type) ? type : null;
            }
        }

        public Type GetRegisteredType(Type key) => key == null ? null : this.GetRegisteredType(key.FullName);

        public IEnumerable<Type> GetRegisteredTypes()
        {
            lock (this.types)
            {
                return this.all.ToList();
            }
        }

        public System.Collections.ObjectModel.ReadOnlyCollection<Type> FindAll(Func<string, Type, bool> predicate)
        {
            lock (this.types)
            {
                var keys = this.types.ToLookup(entry => entry.Value, entry => entry.Key);
                return this.all.Where(type => keys[type].DefaultIfEmpty(type.FullName).Any(key => predicate(key, type))).ToList().AsReadOnly();
            }
        }

        public void Register(string key, Type type)
        {
            lock (this.types)
            {
                this.types[key] = type;
                if (!this.all.Contains(type))
                {
                    this.all.Add(type);
                }
            }
        }
    }
}
