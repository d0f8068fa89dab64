// Stand-in for the vendor framework's type catalog: marks a class to be registered in the type catalog under a key
// (a string, or a type's full name) when its plug-in is loaded.
namespace Torderel.Framework.Collections
{
    using System;

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class TypeCatalogEntryAttribute : Attribute
    {
        public TypeCatalogEntryAttribute(string registrationKey)
        {
            this.RegistrationKey = registrationKey;
        }

        public TypeCatalogEntryAttribute(Type registrationType)
        {
            this.RegistrationType = registrationType;
            this.RegistrationKey = registrationType?.FullName;
        }

        public string RegistrationKey { get; }

        public Type RegistrationType { get; }
    }
}
