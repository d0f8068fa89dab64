// Stand-in for the vendor framework's object builder: marks the constructor a work item builds an object with.
namespace Torderel.Framework.ObjectBuilder
{
    using System;

    [AttributeUsage(AttributeTargets.Constructor)]
    public sealed class InjectionConstructorAttribute : Attribute
    {
    }
}
