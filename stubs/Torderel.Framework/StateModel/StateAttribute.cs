// Stand-in for the vendor framework's state model: the property gets the work item's State value of the key when the
// object is built.
namespace Torderel.Framework.StateModel
{
    using System;

    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Parameter | AttributeTargets.Field)]
    public sealed class StateAttribute : Attribute
    {
        public StateAttribute()
        {
        }

        public StateAttribute(string key)
        {
            this.Key = key;
        }

        public string Key { get; }
    }
}
