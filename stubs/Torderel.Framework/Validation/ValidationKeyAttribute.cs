// Stand-in for the vendor framework's validation keys of a class or property.
using System;

namespace Torderel.Framework.Validation
{
    [AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
    public sealed class ValidationKeyAttribute : Attribute
    {
        public ValidationKeyAttribute(params object[] keys)
        {
            this.Keys = keys;
        }

        public object[] Keys { get; }
    }
}
