// The document tray plug-in's contract (project's own), written from its callers (002, 133).
namespace Torderel.PeldeRel.DocTrayPlugIn.Business
{
    /// <summary>Rejects dates before today.</summary>
    public interface IPastDateNotValidExtender : ICustomIndexDataValidatorExtender
    {
    }
}
