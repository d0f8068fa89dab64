/*
 * The work item that deletes documents of an archive's recycle bin for good: the given unique ids, or the
 * documents of the mask control's request.
 */
namespace Torderel.PeldeRel.AppComponents.PrivateInterface.DocumentActions
{
    using System.Collections.Generic;
    using Torderel.PeldeRel.AppComponents.PrivateInterface.Workflow.Microparts;

    public interface IDmsPurgeServiceWorkItem : IDmsMicropartWorkItem
    {
        void PurgeDocumentsFromRecyclebin(IList<string> uniqueDocumentIds, int userId, string archiveName);

        void PurgeDocumentsFromRecyclebin(MultiIndexRequestData requestData, int userId, string archiveName);
    }
}
