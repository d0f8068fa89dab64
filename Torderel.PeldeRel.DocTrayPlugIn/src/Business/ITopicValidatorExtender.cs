// The document tray plug-in's contract (project's own), written from its callers (002, 133).
namespace Torderel.PeldeRel.DocTrayPlugIn.Business
{
    /// <summary>Checks the subject (at most 254 characters).</summary>
    public interface ITopicValidatorExtender : ICustomIndexDataValidatorExtender
    {
    }
}
