// The document tray plug-in's contract (project's own), written from its callers (002, 133).
namespace Torderel.PeldeRel.DocTrayPlugIn.Business
{
    /// <summary>Checks the list of assessment years (four digits each, at most 2080).</summary>
    public interface IYearOfAssessmentListValidatorExtender : ICustomIndexDataValidatorExtender
    {
    }
}
