// Stand-in for the framework's service marker: a plug-in registers the class as a service of the given type.
using System;

namespace Torderel.Framework.PlugInModel
{
    [AttributeUsage(AttributeTargets.Class)]
    public class ServiceAttribute : Attribute
    {
        public ServiceAttribute(Type registerAs)
        {
            RegisterAs = registerAs;
        }

        public Type RegisterAs { get; }
    }
}
