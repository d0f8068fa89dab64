// Stand-in for the vendor framework: a service asked for with ensureExists is not registered.
namespace Torderel.Framework.ServiceModel
{
    using System;

    [Serializable]
    public class ServiceMissingException : Exception
    {
        public ServiceMissingException(Type serviceType) : base("The service " + serviceType + " is not registered.")
        {
            this.ServiceType = serviceType;
        }

        public Type ServiceType { get; }
    }
}
