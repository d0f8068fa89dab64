// Stand-in for the framework: registers a class as the remote service of the given type when its plug-in is loaded;
// in the process that loads it, it is also a service of the work items (RemoteServices.Get finds it there).
namespace Torderel.Framework.RemoteServiceModel
{
    using System;
    using Torderel.Framework.PlugInModel;

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RemoteServiceAttribute : ServiceAttribute
    {
        public RemoteServiceAttribute(Type registerAs) : base(registerAs)
        {
        }
    }
}
