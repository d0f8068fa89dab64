/*
 * The work item that moves documents of an archive into its recycle bin: the given unique ids, or the documents
 * of the mask control's request.
 */
namespace Torderel.PeldeRel.AppComponents.PrivateInterface.DocumentActions
{
    using System.Collections.Generic;
    using Torderel.PeldeRel.AppComponents.PrivateInterface.Workflow.Microparts;

    public interface IDmsDeleteServiceWorkItem : IDmsMicropartWorkItem
    {
        void MoveDocumentsToRecyclebin(IList<string> uniqueDocumentIds, int userId, string archiveName);

        void MoveDocumentsToRecyclebin(MultiIndexRequestData requestData, int userId, string archiveName);
    }
}
