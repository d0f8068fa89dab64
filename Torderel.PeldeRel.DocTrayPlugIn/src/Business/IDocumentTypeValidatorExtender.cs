// The document tray plug-in's contract (project's own), written from its callers (002, 003, 133).
namespace Torderel.PeldeRel.DocTrayPlugIn.Business
{
    /// <summary>Checks the analysed document type and gives the subject rule and document type name the analysis found.</summary>
    public interface IDocumentTypeValidatorExtender : ICustomIndexDataValidatorExtender
    {
        string AnalysedTopicRule { get; }

        string AnalysedDocumentTypeName { get; }
    }
}
