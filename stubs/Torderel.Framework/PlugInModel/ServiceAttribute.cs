// Stand-in for the vendor framework: registers a class as the service of the given type when its plug-in is loaded.
namespace Torderel.Framework.PlugInModel
{
    using System;

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class ServiceAttribute : Attribute
    {
        public ServiceAttribute(Type registerAs)
        {
            this.RegisterAs = registerAs;
        }

        public Type RegisterAs { get; }

        /// <summary>When false (the default) the service is built as its plug-in is activated where it subscribes to
        /// events; otherwise the first time it is asked for.</summary>
        public bool AddOnDemand { get; set; }
    }
}
