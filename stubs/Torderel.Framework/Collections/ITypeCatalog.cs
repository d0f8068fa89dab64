// Stand-in for the vendor framework's type catalog: the types of the loaded plug-ins, by key or name.
namespace Torderel.Framework.Collections
{
    using System;
    using System.Collections.Generic;

    public interface ITypeCatalog
    {
        /// <summary>The type registered under the key (or a type's full name); null where none is.</summary>
        Type GetRegisteredType(string key);

        Type GetRegisteredType(Type key);

        /// <summary>Every type registered so far.</summary>
        IEnumerable<Type> GetRegisteredTypes();

        void Register(string key, Type type);

        /// <summary>The registered types the predicate (key, type) accepts, in the order they were registered.</summary>
        System.Collections.ObjectModel.ReadOnlyCollection<Type> FindAll(Func<string, Type, bool> predicate);
    }
}
