/*
 * Moves documents of an archive into its recycle bin: each active document (state below 65000) among the given
 * unique ids, or among the mask request's documents, gets the recycle-bin state and the user's modification; one
 * report row per document (moved, or not found) is left for the delete report.
 */
namespace Torderel.PeldeRel.AppComponents.Workflow.DocumentActions
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Torderel.Framework.WorkItemModel;
    using Torderel.PeldeRel.AppComponents.PrivateInterface.DocumentActions;
    using Torderel.PeldeRel.Shared.Interfaces.DomainModel;
    using Torderel.PeldeRel.Shared.Interfaces.Services.Data;

    [WorkItem(typeof(IDmsDeleteServiceWorkItem))]
    public sealed class DmsDeleteServiceWorkItem : DmsDocumentActionWorkItemBase, IDmsDeleteServiceWorkItem
    {
        public void MoveDocumentsToRecyclebin(IList<string> uniqueDocumentIds, int userId, string archiveName)
        {
            var access = DocumentAccess(archiveName);
            var report = NewReport("Ergebnis des Verschiebens in den Papierkorb");
            foreach (var uniqueDocumentId in uniqueDocumentIds)
            {
                var document = access.ReadSingle(d => d.UniqueDocId == uniqueDocumentId && d.SysIndexState < SysIndexState.WfTransformCaseFileToDoc);
                if (document == null)
                {
                    report.AddColumnTextsForRow(uniqueDocumentId, "nicht verschoben", "Dokument nicht gefunden");
                    continue;
                }

                Move(access, document, userId);
                report.AddColumnTextsForRow(uniqueDocumentId, "verschoben", string.Empty);
            }
        }

        public void MoveDocumentsToRecyclebin(MultiIndexRequestData requestData, int userId, string archiveName)
        {
            var access = DocumentAccess(archiveName);
            var report = NewReport("Ergebnis des Verschiebens in den Papierkorb");
            foreach (var document in RequestedDocuments(access, requestData, d => d.SysIndexState < SysIndexState.WfTransformCaseFileToDoc))
            {
                Move(access, document, userId);
                report.AddColumnTextsForRow(document.UniqueDocId, "verschoben", string.Empty);
            }
        }

        private static void Move(IDmsDataModelAccess<IDmsDocument> access, IDmsDocument document, int userId)
        {
            document.SysIndexState = RecyclebinIndexState;
            document.SysModifyUser = userId.ToString();
            document.SysTimeStamp = DateTime.Now;
            access.Update(document);
        }
    }
}
