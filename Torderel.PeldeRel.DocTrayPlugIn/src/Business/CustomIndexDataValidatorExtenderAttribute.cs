// The document tray plug-in's contract (project's own), written from its callers (002, 003, 133).
namespace Torderel.PeldeRel.DocTrayPlugIn.Business
{
    using System;

    /// <summary>Registers a class as a field validator of the filing masks under the validator interface it implements.</summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
    public sealed class CustomIndexDataValidatorExtenderAttribute : Attribute
    {
        public CustomIndexDataValidatorExtenderAttribute(Type extenderType)
        {
            this.ExtenderType = extenderType;
        }

        public Type ExtenderType { get; }
    }
}
