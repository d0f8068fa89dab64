// Stand-in for the Sdd business core's field description on generated data classes (data element id, short hand, style).
using System;

namespace Torderel.Sdd.BusinessCore.Interfaces.DataObjects
{
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Class, AllowMultiple = true)]
    public sealed class SddFieldInfoAttribute : Attribute
    {
        public SddFieldStyleEnum Style { get; set; }

        public string ShortHandExpression { get; set; }

        public string DeId { get; set; }

        public string Description { get; set; }
    }
}
