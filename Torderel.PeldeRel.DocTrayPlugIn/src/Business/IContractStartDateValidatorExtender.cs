// The document tray plug-in's contract (project's own), written from its callers (002, 133).
namespace Torderel.PeldeRel.DocTrayPlugIn.Business
{
    /// <summary>Checks a contract's start date against its end date.</summary>
    public interface IContractStartDateValidatorExtender : ICustomIndexDataValidatorExtender
    {
    }
}
