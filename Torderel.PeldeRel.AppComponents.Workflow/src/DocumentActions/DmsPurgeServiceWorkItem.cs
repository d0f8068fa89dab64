/*
 * Deletes documents of an archive's recycle bin for good: each document in the recycle bin (state above 65000)
 * among the given unique ids, or among the mask request's documents (all of them when clearing the recycle bin),
 * is deleted; one report row per document (deleted, or not found) is left for the purge report.
 */
namespace Torderel.PeldeRel.AppComponents.Workflow.DocumentActions
{
    using System.Collections.Generic;
    using Torderel.Framework.WorkItemModel;
    using Torderel.PeldeRel.AppComponents.PrivateInterface.DocumentActions;
    using Torderel.PeldeRel.Shared.Interfaces.DomainModel;

    [WorkItem(typeof(IDmsPurgeServiceWorkItem))]
    public sealed class DmsPurgeServiceWorkItem : DmsDocumentActionWorkItemBase, IDmsPurgeServiceWorkItem
    {
        public void PurgeDocumentsFromRecyclebin(IList<string> uniqueDocumentIds, int userId, string archiveName)
        {
            var access = DocumentAccess(archiveName);
            var report = NewReport("Ergebnis des endgültigen Löschens");
            foreach (var uniqueDocumentId in uniqueDocumentIds)
            {
                var deleted = access.Delete(d => d.UniqueDocId == uniqueDocumentId && d.SysIndexState > SysIndexState.WfTransformCaseFileToDoc) > 0;
                report.AddColumnTextsForRow(uniqueDocumentId, deleted ? "gelöscht" : "nicht gelöscht", deleted ? string.Empty : "Dokument nicht im Papierkorb");
            }
        }

        public void PurgeDocumentsFromRecyclebin(MultiIndexRequestData requestData, int userId, string archiveName)
        {
            var access = DocumentAccess(archiveName);
            var report = NewReport("Ergebnis des endgültigen Löschens");
            foreach (var document in RequestedDocuments(access, requestData, d => d.SysIndexState > SysIndexState.WfTransformCaseFileToDoc))
            {
                var uniqueDocumentId = document.UniqueDocId;
                var deleted = access.Delete(d => d.UniqueDocId == uniqueDocumentId && d.SysIndexState > SysIndexState.WfTransformCaseFileToDoc) > 0;
                report.AddColumnTextsForRow(uniqueDocumentId, deleted ? "gelöscht" : "nicht gelöscht", string.Empty);
            }
        }
    }
}
