// Stand-in for the vendor framework's data element mark: the data element number a property carries, and its categories.
using System;

namespace Torderel.Framework.Dataelements
{
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = true)]
    public sealed class DataelementAttribute : Attribute
    {
        public DataelementAttribute(long id, params object[] categories)
        {
            this.Id = id;
            this.Categories = categories;
        }

        public long Id { get; }

        public object[] Categories { get; }
    }
}
