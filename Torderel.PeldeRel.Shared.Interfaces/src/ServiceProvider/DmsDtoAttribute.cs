/*
 * Registers a class as the data transfer object DmsServiceProvider.GetDto creates for a DTO interface, optionally
 * for one context only.
 */
using System;

namespace Torderel.PeldeRel.Shared.Interfaces
{
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = false)]
    public sealed class DmsDtoAttribute : Attribute
    {
        public DmsDtoAttribute(Type dtoInterfaceType)
        {
            DtoInterfaceType = dtoInterfaceType;
        }

        public Type DtoInterfaceType { get; private set; }

        public string Context { get; set; }
    }
}
