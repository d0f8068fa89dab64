// Stand-in for the framework's dependency marker: the builder fills the parameter or property from the services.
using System;

namespace Torderel.Framework.ServiceModel
{
    [AttributeUsage(AttributeTargets.Parameter | AttributeTargets.Property)]
    public class ServiceDependencyAttribute : Attribute
    {
    }
}
