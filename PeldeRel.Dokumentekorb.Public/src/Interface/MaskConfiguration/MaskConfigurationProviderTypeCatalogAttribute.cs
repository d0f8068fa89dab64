// The document tray's public mask-configuration contract (project's own), written from its callers (133).
namespace PeldeRel.Dokumentekorb.Public.Interface.MaskConfiguration
{
    using System;

    /// <summary>Registers a class as a store of mask configurations under the given type-catalog name.</summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
    public sealed class MaskConfigurationProviderTypeCatalogAttribute : Attribute
    {
        public MaskConfigurationProviderTypeCatalogAttribute(string name)
        {
            this.Name = name;
        }

        public string Name { get; }
    }
}
