// Stand-in for the vendor framework: registers a class as the remote service of a contract when its plug-in is loaded;
// in the same process RemoteServices.Get hands out this instance (it is a service of the contract as well).
namespace Torderel.Framework.RemoteServiceModel
{
    using System;
    using Torderel.Framework.PlugInModel;

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RemoteServiceAttribute : ServiceAttribute
    {
        public RemoteServiceAttribute(Type contract) : base(contract)
        {
        }
    }
}
