// The document tray plug-in's contract (project's own), written from its callers (002, 003, 133).
namespace Torderel.PeldeRel.DocTrayPlugIn.Business
{
    using Torderel.Framework.Extenders;

    /// <summary>An extender that checks one field of a filing mask: the mask's validator hands it the object to check and reads the verdict.</summary>
    public interface ICustomIndexDataValidatorExtender : IExtender
    {
        object ObjectToValidate { get; set; }

        bool ObjectIsValid { get; }
    }
}
