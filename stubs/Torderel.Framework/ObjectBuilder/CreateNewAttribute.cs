// Stand-in for the vendor framework's object builder: the parameter or property gets a new object built in the work item.
namespace Torderel.Framework.ObjectBuilder
{
    using System;

    [AttributeUsage(AttributeTargets.Parameter | AttributeTargets.Property | AttributeTargets.Field)]
    public sealed class CreateNewAttribute : Attribute
    {
    }
}
