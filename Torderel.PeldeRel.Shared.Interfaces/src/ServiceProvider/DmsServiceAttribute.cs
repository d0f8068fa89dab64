/*
 * Registers a class with DmsServiceProvider: the service interface it stands for (its full name is the key) and an
 * optional argument that tells several implementations of one interface apart.
 */
using System;

namespace Torderel.PeldeRel.Shared.Interfaces
{
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = false)]
    public sealed class DmsServiceAttribute : Attribute
    {
        public DmsServiceAttribute(Type serviceInterfaceType)
        {
            ServiceInterfaceType = serviceInterfaceType;
        }

        public Type ServiceInterfaceType { get; private set; }

        public string Key
        {
            get { return ServiceInterfaceType.FullName; }
        }

        public string Argument { get; set; }
    }
}
