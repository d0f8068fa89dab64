// The document tray plug-in's public contract (project's own), written from its callers: the tray plug-in (002) and the Fred/PEA clients (122, 039).
namespace Torderel.PeldeRel.DocTrayPlugIn.Public
{
    /// <summary>The automation's mapping of recognised document types to the tray's subjects (Betreff-Knigge).</summary>
    public interface IAutomationSubjectAssignmentManager
    {
        /// <summary>The automation's id of the document type with that description.</summary>
        int GetPeaDocumentTypeIdByName(string documentTypeDescription);

        /// <summary>The subject (Knigge) id mapped to the automation's document type id.</summary>
        string GetPeaAssignmentKniggeId(int peaDocTypId);
    }
}
