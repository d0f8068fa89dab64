// Stand-in for the Sdd business core's method description on generated collection classes (the key a lookup uses).
using System;

namespace Torderel.Sdd.BusinessCore.Interfaces.DataObjects
{
    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Property, AllowMultiple = true)]
    public sealed class SddMethodInfoAttribute : Attribute
    {
        public SddMethodStyleEnum Style { get; set; }

        public string PrimaryKey { get; set; }
    }
}
