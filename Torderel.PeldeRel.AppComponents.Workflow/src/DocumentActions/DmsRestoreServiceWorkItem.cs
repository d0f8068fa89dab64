/*
 * Takes documents of an archive out of its recycle bin: each document in the recycle bin (state above 65000) among
 * the given unique ids, or among the mask request's documents, becomes active again (state Dirty, to be
 * reindexed) with the user's modification; each gets a row in the restore report's context (restored, or not
 * found).
 */
namespace Torderel.PeldeRel.AppComponents.Workflow.DocumentActions
{
    using System;
    using System.Collections.Generic;
    using Torderel.Framework.WorkItemModel;
    using Torderel.PeldeRel.AppComponents.PrivateInterface.DocumentActions;
    using Torderel.PeldeRel.AppComponents.PrivateInterface.Workflow.DocumentActions;
    using Torderel.PeldeRel.Shared.Interfaces.DomainModel;
    using Torderel.PeldeRel.Shared.Interfaces.Services.Data;

    [WorkItem(typeof(IDmsRestoreServiceWorkItem))]
    public sealed class DmsRestoreServiceWorkItem : DmsDocumentActionWorkItemBase, IDmsRestoreServiceWorkItem
    {
        public void RemoveDocumentsFromRecyclebin(IList<string> uniqueDocumentIds, int userId, string archiveName, ref ReportContextContainer reportContextContainer)
        {
            var access = DocumentAccess(archiveName);
            reportContextContainer.AddHeaderTextsForColumns("Dokument", "Ergebnis", "Meldung");
            foreach (var uniqueDocumentId in uniqueDocumentIds)
            {
                var document = access.ReadSingle(d => d.UniqueDocId == uniqueDocumentId && d.SysIndexState > SysIndexState.WfTransformCaseFileToDoc);
                if (document == null)
                {
                    reportContextContainer.AddColumnTextsForRow(uniqueDocumentId, "nicht wiederhergestellt", "Dokument nicht im Papierkorb");
                    continue;
                }

                Restore(access, document, userId);
                reportContextContainer.AddColumnTextsForRow(uniqueDocumentId, "wiederhergestellt", string.Empty);
            }
        }

        public void RemoveDocumentsFromRecyclebin(MultiIndexRequestData requestData, int userId, string archiveName, ref ReportContextContainer reportContextContainer)
        {
            var access = DocumentAccess(archiveName);
            reportContextContainer.AddHeaderTextsForColumns("Dokument", "Ergebnis", "Meldung");
            foreach (var document in RequestedDocuments(access, requestData, d => d.SysIndexState > SysIndexState.WfTransformCaseFileToDoc))
            {
                Restore(access, document, userId);
                reportContextContainer.AddColumnTextsForRow(document.UniqueDocId, "wiederhergestellt", string.Empty);
            }
        }

        private static void Restore(IDmsDataModelAccess<IDmsDocument> access, IDmsDocument document, int userId)
        {
            document.SysIndexState = SysIndexState.Dirty;
            document.SysModifyUser = userId.ToString();
            document.SysTimeStamp = DateTime.Now;
            access.Update(document);
        }
    }
}
