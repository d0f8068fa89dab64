// Stand-in for the vendor framework: the parameter or property gets the service of its type (or Type), looked up in
// the building work item's services and up its parent chain.
namespace Torderel.Framework.ServiceModel
{
    using System;

    [AttributeUsage(AttributeTargets.Parameter | AttributeTargets.Property | AttributeTargets.Field)]
    public sealed class ServiceDependencyAttribute : Attribute
    {
        public Type Type { get; set; }

        /// <summary>When true (the default) a missing service throws ServiceMissingException.</summary>
        public bool Required { get; set; } = true;
    }
}
