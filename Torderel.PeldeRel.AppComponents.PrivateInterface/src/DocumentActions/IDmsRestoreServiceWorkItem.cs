/*
 * The work item that takes documents of an archive out of its recycle bin (the given unique ids, or the
 * documents of the mask control's request) and writes one report row per document into the report context.
 */
namespace Torderel.PeldeRel.AppComponents.PrivateInterface.DocumentActions
{
    using System.Collections.Generic;
    using Torderel.PeldeRel.AppComponents.PrivateInterface.Workflow.DocumentActions;
    using Torderel.PeldeRel.AppComponents.PrivateInterface.Workflow.Microparts;

    public interface IDmsRestoreServiceWorkItem : IDmsMicropartWorkItem
    {
        void RemoveDocumentsFromRecyclebin(IList<string> uniqueDocumentIds, int userId, string archiveName, ref ReportContextContainer reportContextContainer);

        void RemoveDocumentsFromRecyclebin(MultiIndexRequestData requestData, int userId, string archiveName, ref ReportContextContainer reportContextContainer);
    }
}
