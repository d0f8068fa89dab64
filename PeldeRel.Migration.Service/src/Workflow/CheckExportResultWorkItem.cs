/*
 * Compares the old archive's documents with what the export produced and returns a report of
 * counts, excluded documents and documents missing from the export. RunGetExportResult drives the
 * steps: it initialises both GUID repositories, then fills the classic repository chunk by chunk
 * from both archives and the export repository chunk by chunk from the exported GUIDs. It then
 * asks the managers for the excluded and not-exported entries. Missing documents are those not
 * exported and not covered by an exclusion. The classic repository is deleted once the report is
 * built.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PeldeRel.Migration.Service.Interface.Business;
using PeldeRel.Migration.Service.Interface.Workflow;
using PeldeRel.Migration.ServiceContracts.BusinessObjects;
using Torderel.Framework.WorkItemModel;

namespace PeldeRel.Migration.Service.Workflow
{
    [WorkItem(typeof(ICheckExportResultWorkItem))]
    public class CheckExportResultWorkItem : Torderel.Framework.WorkItemModel.WorkItem, ICheckExportResultWorkItem
    {
        /// <summary>
        /// Batch size for both fills: the number-range step for the archives and the GUID batch
        /// size for the export.
        /// </summary>
        private const int ChunkSize = 1000;

        private ICheckMigrationManager _checkMigrationManager;
        private ICheckExportManager _checkExportManager;
        private IConfirmationsManager _confirmationsManager;

        private ICheckMigrationManager CheckMigrationManager
        {
            get { return _checkMigrationManager ??= Services.Get<ICheckMigrationManager>(true); }
        }

        private ICheckExportManager CheckExportManager
        {
            get { return _checkExportManager ??= Services.Get<ICheckExportManager>(true); }
        }

        private IConfirmationsManager ConfirmationsManager
        {
            get { return _confirmationsManager ??= Services.Get<IConfirmationsManager>(true); }
        }

        public RemoteCheckMigrationReport RunGetExportResult()
        {
            // Run() is called before any manager is used, and both repositories are initialised
            // before anything is added to them.
            Run();
            CheckMigrationManager.InitDmsClassicGuidRepository();
            CheckExportManager.InitExportedDmsClassicGuidRepository();

            var exportedDocuments = CheckExportManager.GetExportedDmsClassicGuids();
            // The exported count is the number of GUIDs reported by the export, taken before the
            // repository fill.
            var exportedDocumentsCount = exportedDocuments.Count;
            var dmsClassicDocuments = CheckMigrationManager.GetCountOfDmsClassicDocuments();

            FillDmsClassicGuidRepository();
            FillExportedDmsClassicGuidRepository(exportedDocuments);

            IReadOnlyList<RemoteDmsClassicRepositoryEntry> excludedDocumentList =
                CheckMigrationManager.GetExcludedDocumentList();
            // Excluded entries are fetched first because the missing list is the not-exported list
            // minus those exclusions.
            IReadOnlyList<RemoteDmsClassicRepositoryEntry> missingDocumentList = GetMissingDocumentList(excludedDocumentList);
            var confirmationIsPeldeRelActivated = ConfirmationsManager.GetConfirmation("IsPeldeRelActivated");

            var remoteCheckMigrationReport = new RemoteCheckMigrationReport()
            {
                DmsActivationTime = confirmationIsPeldeRelActivated.Timestamp,
                DmsDocumentClassicCount = dmsClassicDocuments,
                DmsDocumentCount = exportedDocumentsCount,
                ExcludedDocumentList = excludedDocumentList,
                NotExistingDocumentList = missingDocumentList
            };

            CheckMigrationManager.DeleteDmsClassicGuidRepository();
            return remoteCheckMigrationReport;
        }

        private IReadOnlyList<RemoteDmsClassicRepositoryEntry> GetMissingDocumentList(IEnumerable<RemoteDmsClassicRepositoryEntry> excludedDocumentList)
        {
            // Entries are matched on UniqueDokId; for example, not-exported ids {5, 7, 9} with
            // excluded {7} give missing {5, 9}. For each not-exported entry, the excluded list is
            // scanned from its start.
            return CheckExportManager.GetNotExportedDocumentList()
                .Where(notExportedDocument => excludedDocumentList.FirstOrDefault(excludedDocument =>
                    excludedDocument.UniqueDokId == notExportedDocument.UniqueDokId) == null).ToList();
        }

        private void FillDmsClassicGuidRepository()
        {
            // Archive 0 and archive 1 select which number source and entry query
            // FillDmsClassicGuidRepositoryForArchive uses.
            FillDmsClassicGuidRepositoryForArchive(0);
            FillDmsClassicGuidRepositoryForArchive(1);
        }

        private void FillExportedDmsClassicGuidRepository(
            IReadOnlyList<Guid> exportedDocuments)
        {
            // A null or empty GUID list adds nothing.
            if (exportedDocuments is not { Count: > 0 })
            {
                return;
            }

            // Each pass sends the first ChunkSize GUIDs and keeps the rest, so 2500 GUIDs go out
            // as 1000, 1000 and 500.
            for (var exportedDocumentsList = exportedDocuments.ToList(); exportedDocumentsList.Count > 0; exportedDocumentsList = exportedDocumentsList.Skip(ChunkSize).ToList())
            {
                CheckExportManager.AddExportedDmsClassicGuidsToRepository(exportedDocumentsList.Take(ChunkSize).ToList());
            }
        }

        private void FillDmsClassicGuidRepositoryForArchive(int archive)
        {
            // Archive 0 takes its highest number from GetMaxDokNrFromIArchiv, and any other value
            // takes it from GetMaxBelegNrFromIBeleg.
            var maxCount = archive == 0
                ? CheckMigrationManager.GetMaxDokNrFromIArchiv()
                : CheckMigrationManager.GetMaxBelegNrFromIBeleg();
            // Starts at 1 and steps by ChunkSize while not above maxCount; with maxCount 2500, the
            // queries start at 1, 1001 and 2001.
            for (int i = 1; i <= maxCount; i+=ChunkSize)
            {
                var entries = archive == 0
                    ? CheckMigrationManager.GetRepositoryEntriesForIArchiv(i, ChunkSize)
                    : CheckMigrationManager.GetRepositoryEntriesForIBeleg(i, ChunkSize);
                // Chunks that return no entries are not passed to AddRepositoryEntries.
                if (entries.Count > 0)
                {
                    CheckMigrationManager.AddRepositoryEntries(entries);
                }
            }
        }
    }
}
