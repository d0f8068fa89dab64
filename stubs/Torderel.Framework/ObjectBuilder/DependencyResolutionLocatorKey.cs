// Stand-in for the vendor framework's object builder: the key of a dependency registered in a work item's items.
namespace Torderel.Framework.ObjectBuilder
{
    using System;

    public sealed class DependencyResolutionLocatorKey : IEquatable<DependencyResolutionLocatorKey>
    {
        public DependencyResolutionLocatorKey(Type type, string id)
        {
            this.Type = type;
            this.ID = id;
        }

        public Type Type { get; }

        public string ID { get; }

        public bool Equals(DependencyResolutionLocatorKey other) => other != null && other.Type == this.Type && other.ID == this.ID;

        public override bool Equals(object obj) => this.Equals(obj as DependencyResolutionLocatorKey);

        public override int GetHashCode() => (this.Type?.GetHashCode() ?? 0) ^ (this.ID?.GetHashCode() ?? 0);
    }
}
