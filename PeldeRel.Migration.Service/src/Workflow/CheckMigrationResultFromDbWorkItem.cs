/*
 * Builds two migration check reports from the database. The document report pages classic document
 * entries, table by table, into a repository held by the check manager. It can then prune
 * not-migrated entries, reads counts plus the excluded and missing lists from the manager, and
 * assembles them. The revisions report does the same with revision entries from the migration
 * start date onward. On the IsBo platform only the Kammer table is read, on others Archiv and
 * Beleg, and the /CHECKWHILEMIGRATION command-line switch changes both the pruning and how missing
 * documents are filtered.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;

using PeldeRel.Business.Indexing;
using PeldeRel.HelperLibrary.Interface.Recorder.Implementation;
using PeldeRel.Migration.Service.Interface.Business;
using PeldeRel.Migration.Service.Interface.Workflow;
using PeldeRel.Migration.ServiceContracts;
using PeldeRel.Migration.ServiceContracts.BusinessObjects;
using PeldeRel.OpCodes;
using Torderel.Framework.WorkItemModel;

namespace PeldeRel.Migration.Service.Workflow
{
    /// <summary>
    /// Work item exposed through ICheckMigrationResultFromDbWorkItem. Each report method calls
    /// Run() first and then the manager's init method before any fill, and the fill methods only
    /// append entries to what the manager holds.
    /// </summary>
    [WorkItem(typeof(ICheckMigrationResultFromDbWorkItem))]
    public class CheckMigrationResultFromDbWorkItem : Torderel.Framework.WorkItemModel.WorkItem, ICheckMigrationResultFromDbWorkItem
    {
        /// <summary>
        /// Page size for all repository reads. For GUID entries it is the step between document
        /// numbers. For revision entries it is both the row count per call and the offset step, and
        /// a page shorter than this ends the loop.
        /// </summary>
        private const int ChunkSize = 1000;

        /// <summary>
        /// The table selectors 0 to 2 are keys into the method dictionaries below and are also
        /// passed to DeleteNotMidratedDocuments.
        /// </summary>
        private const int TableArchiv = 0;

        private const int TableBeleg = 1;

        private const int TableKammer = 2;

        private PeldeRel.Migration.Service.Interface.Business.ICheckMigrationManager _checkMigrationManager;

        private PeldeRel.Migration.Service.Interface.Business.IConfirmationsManager _confirmationsManager;

        private PeldeRel.Base.Interface.Infrastructure.Environment.IPlatformManager _platformManager;

        /// <summary>
        /// Resolved from Services on first use and then cached in the field; the same pattern backs
        /// the other two manager properties.
        /// </summary>
        [SuppressMessage("Style", "IDE0009:Member access should be qualified.", Justification = "<Pending>")]
        private ICheckMigrationManager CheckMigrationManager =>
            _checkMigrationManager ?? (_checkMigrationManager = Services.Get<ICheckMigrationManager>(true));

        [SuppressMessage("Style", "IDE0009:Member access should be qualified.", Justification = "<Pending>")]
        private IConfirmationsManager ConfirmationsManager =>
            _confirmationsManager ?? (_confirmationsManager = Services.Get<IConfirmationsManager>(true));

        [SuppressMessage("Style", "IDE0009:Member access should be qualified.", Justification = "<Pending>")]
        private PeldeRel.Base.Interface.Infrastructure.Environment.IPlatformManager PlatformManager =>
            _platformManager ?? (_platformManager = Services.Get<PeldeRel.Base.Interface.Infrastructure.Environment.IPlatformManager>(true));

        /// <summary>
        /// Maps each table selector to its paged GUID-entry reader, called as (first document
        /// number, chunk size). Like the dictionaries below, a new instance is built on every
        /// access, and building it resolves CheckMigrationManager.
        /// </summary>
        private Dictionary<short, Func<int, int, IReadOnlyList<RemoteDmsClassicRepositoryEntry>>>
            FillRepositoryMethods => new()
            {
                {
                    TableArchiv, CheckMigrationManager.GetRepositoryEntriesForIArchiv
                },
                {
                    TableBeleg, CheckMigrationManager.GetRepositoryEntriesForIBeleg
                },
                {
                    TableKammer, CheckMigrationManager.GetRepositoryEntriesForIKammer
                }
            };

        /// <summary>
        /// Highest number per table, which bounds the GUID paging loop; the Beleg entry reads a
        /// Beleg number rather than a document number.
        /// </summary>
        private Dictionary<short, Func<int>> MaxDokNrMethods => new()
        {
            { TableArchiv, CheckMigrationManager.GetMaxDokNrFromIArchiv },
            { TableBeleg, CheckMigrationManager.GetMaxBelegNrFromIBeleg },
            { TableKammer, CheckMigrationManager.GetMaxDokNrFromIKammer }
        };

        /// <summary>
        /// Next document id per table, used only for pruning; a null result makes
        /// DeleteNotMigratedDocuments skip the table.
        /// </summary>
        private Dictionary<short, Func<int?>> GetNextDokNrMethods => new()
        {
            { TableArchiv, CheckMigrationManager.GetNextDocumentIdClassicArchive },
            { TableBeleg, CheckMigrationManager.GetNextDocumentIdClassicBeleg },
            { TableKammer, CheckMigrationManager.GetNextDocumentIdClassicKammer }
        };

        /// <summary>
        /// Last delta-migration date per table; a null result also makes pruning skip the table.
        /// </summary>
        private Dictionary<short, Func<DateTime?>> GetDeltaMigrationLastDateMethods => new()
        {
            { TableArchiv, CheckMigrationManager.GetDeltaMigrationLastDokDate },
            { TableBeleg, CheckMigrationManager.GetDeltaMigrationLastBelegDate },
            { TableKammer, CheckMigrationManager.GetDeltaMigrationLastKammerDate }
        };

        /// <summary>
        /// Paged revision readers, called as (migration start date, row offset, chunk size).
        /// </summary>
        private Dictionary<short, Func<DateTime, int, int, IReadOnlyList<RemoteDmsClassicRepositoryRevisionEntry>
        >> FillRevisionRepositoryMethods => new()
        {
            {
                TableArchiv, CheckMigrationManager.GetRepositoryRevisionEntriesForIArchiv
            },
            {
                TableBeleg, CheckMigrationManager.GetRepositoryRevisionEntriesForIBeleg
            },
            {
                TableKammer, CheckMigrationManager.GetRepositoryRevisionEntriesForIKammer
            }
        };

        /// <summary>
        /// Builds the document report. Order matters: the repository is initialised and filled
        /// before counts and lists are read, and the excluded list is narrowed before it is used to
        /// filter the missing documents.
        /// </summary>
        public RemoteCheckMigrationReport RunGetMigrationResultFromDb()
        {
            // Don't remove parameterless initialization (Workflow).
            Run();

            CheckMigrationManager.InitDmsClassicGuidRepository();

            FillDmsClassicGuidRepository();

            var countOfDmsClassicDocuments = CheckMigrationManager.GetCountOfDmsClassicDocuments();

            var countOfMigratedDocumentsInPeldeRel = CheckMigrationManager.GetCountOfMigratedDocumentsInPeldeRel();

            IReadOnlyList<RemoteDmsClassicRepositoryEntry> excludedDocumentList =
                CheckMigrationManager.GetExcludedDocumentList();

            // The narrowed list is both reported and used as the filter in GetMissingDocumentList.
            excludedDocumentList = CheckMigrationManager.GetDocumentsNotInDmsDb(excludedDocumentList);

            var missingDocumentList = GetMissingDocumentList(excludedDocumentList);

            // The timestamp of this confirmation is reported as the activation time; this method
            // does not consult IsChecked.
            var confirmation = ConfirmationsManager.GetConfirmation("IsPeldeRelActivated");

            var remoteCheckMigrationInspection = new RemoteCheckMigrationReport
            {
                DmsActivationTime = confirmation.Timestamp,
                DmsDocumentClassicCount = countOfDmsClassicDocuments,
                DmsDocumentCount = countOfMigratedDocumentsInPeldeRel,
                ExcludedDocumentList = excludedDocumentList,
                NotExistingDocumentList = missingDocumentList
            };

            return remoteCheckMigrationInspection;
        }

        /// <summary>
        /// Builds the revisions report, or returns null when no migration start date is recorded,
        /// so callers must handle a null result.
        /// </summary>
        public RemoteCheckMigrationRevisionsReport RunGetMigrationRevisionsResult()
        {
            // Don't remove parameterless initialization (Workflow).
            Run();

            CheckMigrationManager.InitDmsClassicRevisionsRepository();

            var migrationStartDate = CheckMigrationManager.GetMigrationStartDate();

            // A missing date and DateTime.MinValue are both treated as no start date.
            if (!migrationStartDate.HasValue || migrationStartDate == DateTime.MinValue)
            {
                // Migration of Torderel DocType documents and revisions
                // not active, no revisions to check.
                return null;
            }

            // Stays null unless the activation confirmation exists and is checked, and is then
            // passed to the manager's GetMissingRevisionsList.
            DateTime? finishedDate = null;

            var confirmation = this.ConfirmationsManager.GetConfirmation("IsPeldeRelActivated");

            if (confirmation != null && confirmation.IsChecked)
            {
                finishedDate = confirmation.Timestamp;
            }

            // Filled only after the start-date check, so nothing is read when the method returns
            // null.
            FillDmsClassicRevisionsRepository(migrationStartDate.Value);

            IReadOnlyList<RemoteDmsClassicRepositoryEntry> excludedDocumentList =
                CheckMigrationManager.GetExcludedDocumentList();

            // Here the excluded list is narrowed with GetDocumentRevisionsInDmsDb rather than the
            // document variant used by the document report.
            excludedDocumentList = CheckMigrationManager.GetDocumentRevisionsInDmsDb(excludedDocumentList);

            IReadOnlyList<RemoteDmsClassicRepositoryRevisionEntry> missingRevisionList =
                GetMissingRevisonsList(excludedDocumentList, finishedDate);

            var remoteCheckMigrationRevisionReport = new RemoteCheckMigrationRevisionsReport
                { MissingRevisionsList = missingRevisionList };

            return remoteCheckMigrationRevisionReport;
        }

        /// <summary>
        /// Explicit interface implementation that forwards to the base work item's Terminate.
        /// </summary>
        void ICheckMigrationResultFromDbWorkItem.Terminate()
        {
            base.Terminate();
        }

        /// <summary>
        /// Starts from the manager's missing revisions and removes two kinds of entries by
        /// UniqueDokId: those of excluded documents and those with a change-log entry for a DocType
        /// update. Example: missing ids {1,2,3}, excluded {2} and change log keyed {3} leave {1}.
        /// </summary>
        private IReadOnlyList<RemoteDmsClassicRepositoryRevisionEntry> GetMissingRevisonsList(
            IEnumerable<RemoteDmsClassicRepositoryEntry> excludedDocumentList, DateTime? finishedDate)
        {
            var missingRevisionList = this.CheckMigrationManager.GetMissingRevisionsList(finishedDate);

            // The excluded list is searched linearly for each entry; an empty excluded list keeps
            // every entry.
            missingRevisionList = missingRevisionList.Where(entry =>
                    excludedDocumentList.FirstOrDefault(x => x.UniqueDokId == entry.UniqueDokId) == null)
                .ToList();

            // Keyed by UniqueDokId, which the ContainsKey filter below relies on.
            var noRevisionChangeLogEntries =
                this.CheckMigrationManager.GetChangeLogEntriesForChangeReason(
                    EnumAenderungsNummer.TorderelDokumentenartUpdate);

            missingRevisionList = missingRevisionList
                .Where(entry => !noRevisionChangeLogEntries.ContainsKey(entry.UniqueDokId)).ToList();

            return missingRevisionList;
        }

        /// <summary>
        /// Filters the manager's missing documents by one of two lists. With the
        /// /CHECKWHILEMIGRATION switch, documents in the error log are removed and the excluded
        /// list is ignored; otherwise excluded documents are removed.
        /// </summary>
        private IReadOnlyList<RemoteDmsClassicRepositoryEntry> GetMissingDocumentList(
            IEnumerable<RemoteDmsClassicRepositoryEntry> excludedDocumentList)
        {
            var missingDocumentList = this.CheckMigrationManager.GetMissingDocumentList();

            // The match ignores case because the whole command line is upper-cased, and the switch
            // is found anywhere in the command line.
            if (Environment.CommandLine.ToUpperInvariant().Contains("/CHECKWHILEMIGRATION"))
            {
                var errorDocumentList = this.CheckMigrationManager.GetErrorLogDocumentList();

                missingDocumentList = missingDocumentList.Where(entry =>
                        errorDocumentList.FirstOrDefault(x => x.UniqueDokId == entry.UniqueDokId) == null)
                    .ToList();
            }
            else
            {
                missingDocumentList = missingDocumentList.Where(entry =>
                        excludedDocumentList.FirstOrDefault(x => x.UniqueDokId == entry.UniqueDokId) == null)
                    .ToList();
            }

            return missingDocumentList;
        }

        /// <summary>
        /// On the IsBo platform only the Kammer table is read; otherwise Archiv and then Beleg,
        /// both appending to the same repository.
        /// </summary>
        private void FillDmsClassicGuidRepository()
        {
            if (PlatformManager.IsBo)
            {
                FillDmsClassicGuidRepositoryForTable(TableKammer);
                return;
            }

            FillDmsClassicGuidRepositoryForTable(TableArchiv);
            FillDmsClassicGuidRepositoryForTable(TableBeleg);
        }


        /// <summary>
        /// Same platform split as the GUID fill, applied to revision entries from the migration
        /// start date.
        /// </summary>
        private void FillDmsClassicRevisionsRepository(DateTime migrationStartDate)
        {
            if (PlatformManager.IsBo)
            {
                FillDmsClassicRevisionsRepositoryForTable(TableKammer, migrationStartDate);
                return;
            }

            FillDmsClassicRevisionsRepositoryForTable(TableArchiv, migrationStartDate);
            FillDmsClassicRevisionsRepositoryForTable(TableBeleg, migrationStartDate);
        }

        /// <summary>
        /// Offset paging that stops at the first short page. Example: 2300 rows give calls at
        /// offsets 0, 1000 and 2000, returning 1000, 1000 and 300 rows; exactly 2000 rows need a
        /// third call that returns nothing.
        /// </summary>
        private void FillDmsClassicRevisionsRepositoryForTable(short table, DateTime migrationStartDate)
        {
            var currentEntry = 0;
            var fullQueueRead = false;

            while (!fullQueueRead)
            {
                var repositoryRevisionEntries =
                    FillRevisionRepositoryMethods[table].Invoke(migrationStartDate, currentEntry, ChunkSize);

                // Empty pages are not passed to AddRepositoryEntries.
                if (repositoryRevisionEntries.Count > 0)
                {
                    CheckMigrationManager.AddRepositoryEntries(repositoryRevisionEntries);
                }

                fullQueueRead = repositoryRevisionEntries.Count < ChunkSize;
                currentEntry += ChunkSize;
            }
        }

        /// <summary>
        /// Pages by document number from 1 up to the table's maximum, then prunes. Example: a
        /// maxDokNr of 2500 gives calls starting at 1, 1001 and 2001, and the next start, 3001,
        /// ends the loop. A maximum below 1 makes no reader call but still reaches the pruning
        /// step.
        /// </summary>
        private void FillDmsClassicGuidRepositoryForTable(short table)
        {
            var maxDokNr = MaxDokNrMethods[table].Invoke();

            var currentDokNr = 1;

            while (currentDokNr <= maxDokNr)
            {
                var repositoryEntries = FillRepositoryMethods[table].Invoke(currentDokNr, ChunkSize);

                // The step is fixed, so a short or empty page does not end the loop; only passing
                // maxDokNr does.
                currentDokNr += ChunkSize;

                if (repositoryEntries.Count > 0)
                {
                    CheckMigrationManager.AddRepositoryEntries(repositoryEntries);
                }
            }

            DeleteNotMigratedDocuments(table);
        }

        /// <summary>
        /// Prunes not-migrated documents for one table only under the /CHECKWHILEMIGRATION switch,
        /// and only when both the next document id and the last delta-migration date are known.
        /// </summary>
        private void DeleteNotMigratedDocuments(short table)
        {
            if (!Environment.CommandLine.ToUpperInvariant().Contains("/CHECKWHILEMIGRATION"))
            {
                return;
            }

            var nextDokId = GetNextDokNrMethods[table].Invoke();
            var deltaMigrationLastDate = GetDeltaMigrationLastDateMethods[table].Invoke();

            if (nextDokId == null || deltaMigrationLastDate == null)
            {
                return;
            }

            CheckMigrationManager.DeleteNotMidratedDocuments(table, nextDokId, deltaMigrationLastDate.Value);
        }
    }
}
