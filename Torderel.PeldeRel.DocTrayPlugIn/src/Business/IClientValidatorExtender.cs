// The document tray plug-in's contract (project's own), written from its callers (002, 003, 133).
namespace Torderel.PeldeRel.DocTrayPlugIn.Business
{
    /// <summary>Checks the client (Mandant) field of the tax-office filing mask.</summary>
    public interface IClientValidatorExtender : ICustomIndexDataValidatorExtender
    {
    }
}
