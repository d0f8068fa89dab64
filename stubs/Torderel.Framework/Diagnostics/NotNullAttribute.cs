// Stand-in for the vendor framework's code annotation: the parameter, field or return value is never null.
namespace Torderel.Framework.Diagnostics
{
    using System;

    [AttributeUsage(AttributeTargets.Parameter | AttributeTargets.Field | AttributeTargets.Property | AttributeTargets.ReturnValue | AttributeTargets.Method)]
    public sealed class NotNullAttribute : Attribute
    {
    }
}
