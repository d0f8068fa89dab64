/*
 * Compares the classic archive with the target document store during a migration check, and
 * forwards almost every call to one of two controllers resolved lazily from the work item. One
 * controller reads the classic database and the other reads and writes the target database. Counts
 * and single-entry lookups branch on PlatformManager.IsBo: when it is true, only the IKammer
 * source is used; otherwise IArchiv and IBeleg are combined. Scheduler settings and migration logs
 * come from the target controller first, and only a null result falls back to XML files under the
 * active data path's import folder. Excluded documents are built from migration actions and then
 * enriched with index data read back from the classic sources.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Xml.Serialization;
using PeldeRel.Base.Interface.Infrastructure.Environment;
using PeldeRel.Business.Indexing;
using PeldeRel.Migration.Service.Interface.Business;
using PeldeRel.Migration.Service.Interface.Data;
using PeldeRel.Migration.Service.Interface.BusinessObjects;
using PeldeRel.Migration.Workflow;
using PeldeRel.Migration.ServiceContracts.BusinessObjects;
using PeldeRel.Business;
using Torderel.Framework.Collections.Immutable;
using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.PlugInModel;
using Torderel.Framework.ServiceModel;
using Torderel.Framework.WorkItemModel;

namespace PeldeRel.Migration.Service.Business
{
    /// <summary>
    /// Class for testing read access to dmsclassic database
	/// </summary>
	[Torderel.Framework.PlugInModel.Service(typeof(ICheckMigrationManager))]
    public class CheckMigrationManager : ICheckMigrationManager
    {
        /// <summary>
        /// The only injected dependency; every collaborator below is looked up from its Services
        /// when first needed, not in the constructor.
        /// </summary>
        private readonly WorkItem _workItem;
        /// <summary>
        /// These five fields start null and are filled by the matching property on first access; a
        /// non-null lookup result is cached and reused for the life of the instance.
        /// </summary>
        private ICheckMigrationDmsController _checkMigrationDmsController;
        private ICheckMigrationDmsClassicController _checkMigrationDmsClassicController;
        private IMigrationActionsManager _migrationActionsManager;
        private PeldeRel.Data.IDataPathManager _dataPathManager;
        private IPlatformManager _platformManager;

        private ICheckMigrationDmsController CheckMigrationDmsController
        {
            // The null-coalescing assignment returns the cached controller, or stores the lookup
            // result and returns it in the same expression.
            get { return _checkMigrationDmsController ?? (_checkMigrationDmsController = _workItem.Services.Get<ICheckMigrationDmsController>(true)); }
        }

        private ICheckMigrationDmsClassicController CheckMigrationDmsClassicController
        {
            get { return _checkMigrationDmsClassicController ?? (_checkMigrationDmsClassicController = _workItem.Services.Get<ICheckMigrationDmsClassicController>(true)); }
        }

        private IPlatformManager PlatformManager
        {
            get { return _platformManager ?? (_platformManager = _workItem.Services.Get<IPlatformManager>(true)); }
        }

        private IMigrationActionsManager MigrationActionsManager
        {
            get { return _migrationActionsManager ?? (_migrationActionsManager = _workItem.Services.Get<IMigrationActionsManager>(true)); }
        }

        private PeldeRel.Data.IDataPathManager DataPathManager
        {
            get { return _dataPathManager ?? (_dataPathManager = _workItem.Services.Get<PeldeRel.Data.IDataPathManager>(true)); }
        }
        
        /// <summary>
        /// Creates a new instance of the CheckMigrationManager class.
		/// </summary>
		/// <param name="workItem">WorkItem from service inplementation</param>
		[Torderel.Framework.ObjectBuilder.InjectionConstructor]
        public CheckMigrationManager([Torderel.Framework.ServiceModel.ServiceDependency] global::Torderel.Framework.WorkItemModel.WorkItem workItem)
        {
            // No service is resolved here, so construction does not depend on the controllers yet;
            // resolution waits for the first property access.
            this._workItem = workItem;
        }

        #region ICheckMigrationManager Members

        /// <summary>
        /// Gets the dms classic availability.
		/// </summary>
		public bool IsDmsClassicAvailable
        {
            // Read from the classic controller on every access; this class keeps no copy of the
            // flag.
            get { return CheckMigrationDmsClassicController.IsDmsClassicAvailable; }
        }

        /// <summary>
        /// The Path to Migration data.
		/// </summary>
		public string DmsClassicDbPath
        {
            get
            {
                // The path is held by the classic controller, not by this class.
                return CheckMigrationDmsClassicController.DmsClassicDbPath;
            }
            set
            {
                // Stored on the classic controller, so later reads of DmsClassicDbPath return the
                // controller's value.
                CheckMigrationDmsClassicController.DmsClassicDbPath = value;
            }
        }

        /// <summary>
        /// Get the number of users for IALL.
		/// </summary>
		public int GetCountOfDmsClassicActivateUserAccounts()
        {
            return CheckMigrationDmsClassicController.GetCountOfDmsClassicActivateUserAccounts();
        }

        /// <summary>
        /// Gets the guid count from dokguid in the IArchiv plus IBeleg HR.
		/// </summary>
		public int GetCountOfDmsClassicDocuments()
        {
            // IsBo selects the source set: when true only the IKammer count is returned, otherwise
            // the IArchiv and IBeleg counts are added, e.g. 1200 + 300 = 1500.
            if (PlatformManager.IsBo)
            {
                return CheckMigrationDmsClassicController.GetCountOfDmsClassicIKammerDocuments();
            }
            return CheckMigrationDmsClassicController.GetCountOfDmsClassicIArchivDocuments() +
                   CheckMigrationDmsClassicController.GetCountOfDmsClassicIBelegDocuments();
        }

        /// <summary>
        /// Gets the guid count from dokguid in the mss database.
		/// </summary>
		public int GetCountOfMigratedDocumentsInPeldeRel()
        {
            // Counted by the target-database controller, the other side of the comparison with
            // GetCountOfDmsClassicDocuments.
            return CheckMigrationDmsController.GetCountOfMigratedDocumentsInPeldeRel();
        }

        /// <summary>
        /// Create a table for dmsclassic guid datasets.
		/// </summary>
		public void InitDmsClassicGuidRepository()
        {
            // Drop runs before create, so each call ends with a freshly created guid table
            // whatever state the previous run left.
            CheckMigrationDmsController.DropTableForDmsClassicGuids();
            CheckMigrationDmsController.CreateTableForDmsClassicGuids();
        }

        /// <summary>
        /// Create a table for dmsclassic guid datasets.
		/// </summary>
		public void InitDmsClassicRevisionsRepository()
        {
            // Same drop-then-create order as InitDmsClassicGuidRepository, applied to the
            // revisions table.
            CheckMigrationDmsController.DropTableForDmsClassicRevisions();
            CheckMigrationDmsController.CreateTableForDmsClassicRevisions();
        }

        /// <summary>
        /// Delete the table for dmsclassic guid datasets.
		/// </summary>
		public void DeleteDmsClassicGuidRepository()
        {
            // Only drops; unlike InitDmsClassicGuidRepository it does not create the table again.
            CheckMigrationDmsController.DropTableForDmsClassicGuids();
        }

        /// <summary>
        /// Add a list of entries to the DocumentGuid Repository.
		/// </summary>
		/// <param name="dmsClassicRepositoryEntries">List of <see cref="RemoteDmsClassicRepositoryEntry"/>.</param>
		public void AddRepositoryEntries(IReadOnlyList<RemoteDmsClassicRepositoryEntry> dmsClassicRepositoryEntries)
        {
            // The list is handed unchanged to the target-database controller, which does the
            // insert.
            CheckMigrationDmsController.AddRepositoryEntries(dmsClassicRepositoryEntries);
        }

        /// <summary>
        /// Get a list of dataset that are in dmsclassic-guid-tabelle but not in mss-guid-tabelle.
		/// Such records are either:
		/// - the latest version of the document that has not yet been migrated, should be migrated if needed
		/// - versions of the document that are not the latest, those only exist in dmsclassic
		/// </summary>
		/// <returns>A list of records from dmsclassic-guid-tabelle.</returns>
		public IReadOnlyList<RemoteDmsClassicRepositoryEntry> GetMissingDocumentList()
        {
            // The comparison between the classic guid table and the target table is done entirely
            // by the target controller.
            return CheckMigrationDmsController.GetMissingDocumentList();
        }

        /// <summary>
        /// Get a list of revision records that are in dmsclassic-guid-tabelle but not in mss-guid-tabelle.
        /// Such records are modified after DmsClassic migration was finished
		/// - The latest version of the document that has not yet been migrated, should be migrated if needed
		/// - Versions of the document that are not the latest, those only exist in dmsclassic
		/// </summary>
		/// <returns>A list of records from dmsclassic-guid-tabelle.</returns>
		public IReadOnlyList<RemoteDmsClassicRepositoryRevisionEntry> GetMissingRevisionsList(DateTime? finishedDate)
        {
            // finishedDate may be null and is passed through as is; how null is handled is up to
            // the controller.
            return CheckMigrationDmsController.GetMissingRevisionsList(finishedDate);
        }

        /// <summary>
        /// Get the status of a list of documents.
		/// </summary>
		/// <param name="documents">The documents.</param>
		/// <returns>List of modified documents.</returns>
		public IReadOnlyList<RemoteDmsClassicRepositoryEntry> GetDocumentsNotInDmsDb(IReadOnlyList<RemoteDmsClassicRepositoryEntry> documents)
        {
            // Forwarded unchanged; the controller decides which of the given documents are absent
            // from the target database.
            return CheckMigrationDmsController.GetDocumentsNotInDmsDb(documents);
        }

        /// <summary>
        /// Get data about a list of document revisions.
		/// </summary>
		/// <param name="documents">The documents.</param>
		/// <returns>List of document revisions.</returns>
		public IReadOnlyList<RemoteDmsClassicRepositoryEntry> GetDocumentRevisionsInDmsDb(IReadOnlyList<RemoteDmsClassicRepositoryEntry> documents)
        {
            // Forwarded unchanged to the target-database controller.
            return CheckMigrationDmsController.GetDocumentRevisionsInDmsDb(documents);
        }

        /// <summary>
        /// Get a list of excluded Documents.
		/// </summary>
		/// <returns>List of excluded Documents.</returns>
		public IReadOnlyList<RemoteDmsClassicRepositoryEntry> GetExcludedDocumentList()
        {
            // Mutable list so that FillIndexData can later fill in the entries it holds.
            List<RemoteDmsClassicRepositoryEntry> result = new List<RemoteDmsClassicRepositoryEntry>();

            // Current migration actions, keyed by the classic document identifier.
            IDictionary<RemoteDocumentIdentifier, MigrationActionDocument> migrationActions = MigrationActionsManager.GetMigrationActions();

            // The same dictionary is passed in, so any actions read from the import path are
            // present before the filter below runs.
            MigrationActionsManager.ReadMigrationActionsFromImportPath(migrationActions);

            // Only actions flagged IsExcluded are kept; the key supplies both the classic document
            // id and the classic guid.
            foreach (var kvpMigrationAction in migrationActions.Where(x => x.Value.IsExcluded))
            {
                // At this point the entry carries only its id and guid; every other field stays at
                // its default until FillIndexData.
                RemoteDmsClassicRepositoryEntry doc = new RemoteDmsClassicRepositoryEntry { DocumentId = kvpMigrationAction.Key.DocumentIdClassic, UniqueDokId = kvpMigrationAction.Key.DocumentGuidClassic };
                
                result.Add(doc);
            }

            // Enrichment runs after all excluded entries are collected; an entry with no classic
            // match keeps only id and guid.
            FillIndexData(result);

            return result;
        }

        /// <summary>
        /// Updates the given entries in place: each is looked up by the string form of its
        /// UniqueDokId, and seven index fields are copied from the classic entry. When the lookup
        /// returns null, the entry is left as it is.
        /// </summary>
        private void FillIndexData(IReadOnlyList<RemoteDmsClassicRepositoryEntry> excludedDocumentList)
        {
            foreach (RemoteDmsClassicRepositoryEntry doc in excludedDocumentList)
            {
                RemoteDmsClassicRepositoryEntry entry = GetRepositoryEntry(doc.UniqueDokId.ToString());

                if (entry != null)
                {
                    doc.Description = entry.Description;
                    doc.ClientId = entry.ClientId;
                    doc.ClientName = entry.ClientName;
                    doc.Domain = entry.Domain;
                    doc.ModifyDate = entry.ModifyDate;
                    doc.Archive = entry.Archive;
                    doc.ErrorReason = entry.ErrorReason;
                }
            }
        }

        /// <summary>
        /// Resolves one guid against the classic sources. When IsBo is true only IKammer is asked.
        /// Otherwise IArchiv is asked first and IBeleg only if IArchiv returns null, so a guid
        /// found in both yields the IArchiv entry. The result may be null.
        /// </summary>
        private RemoteDmsClassicRepositoryEntry GetRepositoryEntry(string guid)
        {
            if (PlatformManager.IsBo)
            {
                return CheckMigrationDmsClassicController.GetRepositoryEntryForIKammer(guid);
            }
            return CheckMigrationDmsClassicController.GetRepositoryEntryForIArchiv(guid) ??
                   CheckMigrationDmsClassicController.GetRepositoryEntryForIBeleg(guid);
        }

        /// <summary>
        /// Gets the max document id from i archiv.
		/// </summary>
		/// <returns>Document id.</returns>
		public int GetMaxDokNrFromIArchiv()
        {
            // Maximum numbers are read from the classic controller on each call; nothing is cached
            // here.
            return CheckMigrationDmsClassicController.GetMaxDokNrFromIArchiv();
        }

        /// <summary>
        /// Gets the max document id from i beleg.
		/// </summary>
		/// <returns>Document id.</returns>
		public int GetMaxBelegNrFromIBeleg()
        {
            return CheckMigrationDmsClassicController.GetMaxBelegNrFromIBeleg();
        }

        /// <summary>
        /// Gets the max document id from i kammer.
		/// </summary>
		/// <returns>Document id.</returns>
		public int GetMaxDokNrFromIKammer()
        {
            return CheckMigrationDmsClassicController.GetMaxBelegNrFromIKammer();
        }

        /// <summary>
        /// Gets a chunk of dokguids from IARCHIV.
		/// </summary>
		/// <param name="startDocumentId">The start document id.</param>
		/// <param name="chunkSize">Size of the chunk.</param>
		/// <returns>Chunk of dokguids.</returns>
		public IReadOnlyList<RemoteDmsClassicRepositoryEntry> GetRepositoryEntriesForIArchiv(int startDocumentId, int chunkSize)
        {
            // Paging by starting document id and chunk size; both are passed unchanged, and the
            // bounds of a chunk are defined by the controller.
            return CheckMigrationDmsClassicController.GetRepositoryEntriesForIArchiv(startDocumentId, chunkSize);
        }

        /// <summary>
        /// Gets a chunk of dokguids from IBELEG.
		/// </summary>
		/// <param name="startDocumentId">The start document id.</param>
		/// <param name="chunkSize">Size of the chunk.</param>
		/// <returns>Chunk of dokguids.</returns>
		public IReadOnlyList<RemoteDmsClassicRepositoryEntry> GetRepositoryEntriesForIBeleg(int startDocumentId, int chunkSize)
        {
            return CheckMigrationDmsClassicController.GetRepositoryEntriesForIBeleg(startDocumentId, chunkSize);
        }

        /// <summary>
        /// Gets the repository entries for i kammer.
		/// </summary>
		/// <param name="startDocumentId">The start document id.</param>
		/// <param name="chunkSize">Size of the chunk.</param>
		/// <returns>Chunk of dokguids.</returns>
		public IReadOnlyList<RemoteDmsClassicRepositoryEntry> GetRepositoryEntriesForIKammer(int startDocumentId, int chunkSize)
        {
            return CheckMigrationDmsClassicController.GetRepositoryEntriesForIKammer(startDocumentId, chunkSize);
        }

        /// <summary>
        /// Gets the repository entry for unique ID.
		/// </summary>
		/// <param name="guid">The unique ID.</param>
		/// <returns>Repository entry.</returns>
		public RemoteDmsClassicRepositoryEntry GetRepositoryEntryForIArchiv(string guid)
        {
            // Looks in IArchiv only; unlike GetRepositoryEntry there is no fallback to another
            // source.
            return CheckMigrationDmsClassicController.GetRepositoryEntryForIArchiv(guid);
        }

        /// <summary>
        /// Gets the repository entry for unique ID.
		/// </summary>
		/// <param name="guid">The unique ID.</param>
		/// <returns>Repository entry.</returns>
		public RemoteDmsClassicRepositoryEntry GetRepositoryEntryForIBeleg(string guid)
        {
            return CheckMigrationDmsClassicController.GetRepositoryEntryForIBeleg(guid);
        }

        /// <summary>
        /// Gets the repository entry for unique ID.
		/// </summary>
		/// <param name="guid">The unique ID.</param>
		/// <returns>Repository entry.</returns>
		public RemoteDmsClassicRepositoryEntry GetRepositoryEntryForIKammer(string guid)
        {
            return CheckMigrationDmsClassicController.GetRepositoryEntryForIKammer(guid);
        }

        /// <summary>
        /// Gets a chunk of dokguids from IARCHIV starting from migrationStartDate.
		/// </summary>
		/// <param name="migrationStartDate">Start Time of the initial migration.</param>
		/// <param name="offset">Start from.</param>
		/// <param name="chunkSize">Size of the chunk.</param>
		/// <returns>Chunk of dokguids.</returns>
		public IReadOnlyList<RemoteDmsClassicRepositoryRevisionEntry> GetRepositoryRevisionEntriesForIArchiv(DateTime migrationStartDate, int offset, int chunkSize)
        {
            // Revision chunks are paged by offset from the start date, unlike the document chunks
            // above, which page by starting document id.
            return CheckMigrationDmsClassicController.GetRevisionRepositoryEntriesForIArchiv(migrationStartDate, offset, chunkSize);
        }

        /// <summary>
        /// Gets a chunk of dokguids from IBELEG.
		/// </summary>
		/// <param name="migrationStartDate">Start Time of the initial migration.</param>
		/// <param name="offset">Start from.</param>
		/// <param name="chunkSize">Size of the chunk.</param>
		/// <returns>Chunk of dokguids.</returns>
		public IReadOnlyList<RemoteDmsClassicRepositoryRevisionEntry> GetRepositoryRevisionEntriesForIBeleg(DateTime migrationStartDate, int offset, int chunkSize)
        {
            return CheckMigrationDmsClassicController.GetRevisionRepositoryEntriesForIBeleg(migrationStartDate, offset, chunkSize);
        }

        /// <summary>
        /// Gets a chunk of dokguids from IKammer.
		/// </summary>
		/// <param name="migrationStartDate">Start Time of the initial migration.</param>
		/// <param name="offset">Start from.</param>
		/// <param name="chunkSize">Size of the chunk.</param>
		/// <returns>Chunk of dokguids.</returns>
		public IReadOnlyList<RemoteDmsClassicRepositoryRevisionEntry> GetRepositoryRevisionEntriesForIKammer(DateTime migrationStartDate, int offset, int chunkSize)
        {
            return CheckMigrationDmsClassicController.GetRevisionRepositoryEntriesForIKammer(migrationStartDate, offset, chunkSize);
        }

        /// <summary>
        /// Deletes the not midrated documents.
		/// </summary>
		/// <param name="table">The mandant.</param>
		/// <param name="nextDocumentId">The next document id.</param>
		/// <param name="modifyDate">The modify date of the last document that was migrated.</param>
		public void DeleteNotMidratedDocuments(short table, int? nextDocumentId, DateTime? modifyDate)
        {
            // Table number, next id and modify date reach the controller unchanged, including
            // nulls.
            CheckMigrationDmsController.DeleteNotMidratedDocuments(table, nextDocumentId, modifyDate);
        }

        /// <summary>
        /// Gets the start date of the initial migration.
		/// </summary>
		/// <returns>Start date of the initial migration.</returns>
		public DateTime? GetMigrationStartDate()
        {
            // Settings come from the target database first; the XML file is read only when that
            // returns null.
            ISchedulerSettings schedulerSettings = CheckMigrationDmsController.GetSchedulerSettings();

            // Deserializes into the concrete SchedulerSettings, because XmlSerializer cannot
            // create an interface type; the file is
            // <ActiveDataPath>\import\MigrationSettings\SchedulerSettings.xml.
            schedulerSettings = schedulerSettings ?? GetMigrationFileFromImportDirectory<SchedulerSettings>("SchedulerSettings.xml", true);

            // Null when neither source has settings; otherwise the stored start time, which may
            // itself be null.
            return schedulerSettings?.StartTimeMigration;
        }

        /// <summary>
        /// Gets the DeltaMigrationDate that represents the last migration date of a document that was migrated during DeltaMigration.
		/// </summary>
		/// <returns>DeltaMigrationDate.</returns>
		public DateTime? GetDeltaMigrationLastDokDate()
        {
            // Same lookup as GetMigrationStartDate; each call queries again, and reads the file
            // again when the database has no settings.
            ISchedulerSettings schedulerSettings = CheckMigrationDmsController.GetSchedulerSettings();

            schedulerSettings = schedulerSettings ?? GetMigrationFileFromImportDirectory<SchedulerSettings>("SchedulerSettings.xml", true);

            // Only the returned field differs from GetMigrationStartDate.
            return schedulerSettings?.DeltaMigrationLastDokDate;
        }

        /// <summary>
        /// Gets the DeltaMigrationDate that represents the next migration date for a document to start from during DeltaMigration.
		/// </summary>
		/// <returns>Start from IBeleg DeltaMigrationDate.</returns>
		public DateTime? GetDeltaMigrationLastBelegDate()
        {
            ISchedulerSettings schedulerSettings = CheckMigrationDmsController.GetSchedulerSettings();

            schedulerSettings = schedulerSettings ?? GetMigrationFileFromImportDirectory<SchedulerSettings>("SchedulerSettings.xml", true);

            // Same database-then-file fallback; null when neither source yields settings.
            return schedulerSettings?.DeltaMigrationLastBelegDate;
        }

        /// <summary>
        /// Gets the DeltaMigrationDate that represents the next migration date for a document to start from during DeltaMigration.
		/// </summary>
		/// <returns>Start from IKammer DeltaMigrationDate.</returns>
		public DateTime? GetDeltaMigrationLastKammerDate()
        {
            ISchedulerSettings schedulerSettings = CheckMigrationDmsController.GetSchedulerSettings();

            schedulerSettings = schedulerSettings ?? GetMigrationFileFromImportDirectory<SchedulerSettings>("SchedulerSettings.xml", true);

            // Same fallback, returning the IKammer date field.
            return schedulerSettings?.DeltaMigrationLastKammerDate;
        }

        /// <summary>
        /// Gets the next DokId for Migration in IArchiv.
		/// </summary>
		/// <returns>Next DokId for Migration.</returns>
		public int? GetNextDocumentIdClassicArchive()
        {
            ISchedulerSettings schedulerSettings = CheckMigrationDmsController.GetSchedulerSettings();

            schedulerSettings = schedulerSettings ?? GetMigrationFileFromImportDirectory<SchedulerSettings>("SchedulerSettings.xml", true);

            // Same fallback; null means no settings were found or no next id is stored.
            return schedulerSettings?.NextDocumentIdClassicArchive;
        }

        /// <summary>
        /// Gets the next BelegId for Migration in IBeleg.
		/// </summary>
		/// <returns>Next DokId for Migration.</returns>
		public int? GetNextDocumentIdClassicBeleg()
        {
            ISchedulerSettings schedulerSettings = CheckMigrationDmsController.GetSchedulerSettings();

            schedulerSettings = schedulerSettings ?? GetMigrationFileFromImportDirectory<SchedulerSettings>("SchedulerSettings.xml", true);

            // Same fallback, returning the next IBeleg id.
            return schedulerSettings?.NextDocumentIdClassicBeleg;
        }

        /// <summary>
        /// Gets the next DokId for Migration in IKammer.
		/// </summary>
		/// <returns>Next DokId for Migration.</returns>
		public int? GetNextDocumentIdClassicKammer()
        {
            ISchedulerSettings schedulerSettings = CheckMigrationDmsController.GetSchedulerSettings();

            schedulerSettings = schedulerSettings ?? GetMigrationFileFromImportDirectory<SchedulerSettings>("SchedulerSettings.xml", true);

            // Same fallback, returning the next IKammer id.
            return schedulerSettings?.NextDocumentIdClassicKammer;
        }

        /// <summary>
        /// Gets the change log entries for change reason.
		/// </summary>
		/// <param name="changeReasons">The change.</param>
		/// <returns>List of migration log entries.</returns>
		public IReadOnlyDictionary<Guid, PeldeRel.Business.MigrationLog> GetChangeLogEntriesForChangeReason(params EnumAenderungsNummer[] changeReasons)
        {
            // Only a null result from the database falls back to the file, which sits directly in
            // the import folder, not in MigrationSettings; an empty list from the database is used
            // as is.
            IReadOnlyList<PeldeRel.Business.MigrationLog> migrationLog = CheckMigrationDmsController.GetMigrationLogs() ?? GetMigrationFileFromImportDirectory<List<PeldeRel.Business.MigrationLog>>("DocumentChangeLog.xml", false);

            // Keyed by document guid, so at most one log entry per document is returned.
            IDictionary<Guid, PeldeRel.Business.MigrationLog> dict = new Dictionary<Guid, PeldeRel.Business.MigrationLog>();

            if (migrationLog == null)
            {
                // With no log from either source, an empty dictionary is returned rather than
                // null.
                return dict.ToImmutableDictionary();
            }

            // Calling with no change reasons keeps every entry; see HasLogEntryChangeReason.
            foreach (PeldeRel.Business.MigrationLog logEntry in migrationLog.Where(logEntry => HasLogEntryChangeReason(logEntry, changeReasons)))
            {
                Guid guid = logEntry.UniqueDocId;

                // The first matching entry for a guid wins. Example: entries A and B both for guid
                // g, with reasons 1 and 2 and the filter {1, 2}, leave g mapped to A.
                if (!dict.ContainsKey(guid))
                {
                    dict.Add(guid, logEntry);
                }
            }

            return dict.ToImmutableDictionary();
        }

        /// <summary>
        /// Gets the GUIDs of documents that are in errorlog
		/// </summary>
		/// <returns>List of migration log entries.</returns>
		public IReadOnlyList<RemoteDmsClassicRepositoryEntry> GetErrorLogDocumentList()
        {
            // Same database-first order as the change log, with DocumentErrorLog.xml in the import
            // folder as the fallback.
            IReadOnlyList<PeldeRel.Business.MigrationLog> migrationLog = CheckMigrationDmsController.GetMigrationLogs() ?? GetMigrationFileFromImportDirectory<List<PeldeRel.Business.MigrationLog>>("DocumentErrorLog.xml", false);

            // Each log entry becomes a repository entry holding only UniqueDokId; unlike
            // GetChangeLogEntriesForChangeReason, repeated guids are not collapsed.
            return migrationLog?.Select(entry => new RemoteDmsClassicRepositoryEntry { UniqueDokId = entry.UniqueDocId }).ToList() ?? new List<RemoteDmsClassicRepositoryEntry>();
        }

        #endregion

        /// <summary>
        /// Returns true for every entry, even a null one, when no reasons are given, because that
        /// check comes first. With reasons given, a null entry gives false; otherwise the entry
        /// matches if its AenderungsNummer is in the array.
        /// </summary>
        private static bool HasLogEntryChangeReason(PeldeRel.Business.MigrationLog migrationLogEntry, EnumAenderungsNummer[] changeReasons)
        {
            if (changeReasons == null || changeReasons.Length == 0)
            {
                return true;
            }

            if (migrationLogEntry == null)
            {
                return false;
            }

            return changeReasons.Contains(migrationLogEntry.AenderungsNummer);
        }

        /// <summary>
        /// Reads an optional XML file below &lt;ActiveDataPath&gt;\import, inside MigrationSettings
        /// when migrationSettingsFolder is true. A missing file yields default(TMigrationFile),
        /// which is null for the class types used here. Otherwise the whole file is deserialized,
        /// and deserialization exceptions reach the caller.
        /// </summary>
        private TMigrationFile GetMigrationFileFromImportDirectory<TMigrationFile>(string fileName, bool migrationSettingsFolder)
        {
            string schedulerSettingsPath;

            if (migrationSettingsFolder)
            {
                schedulerSettingsPath = Path.Combine(DataPathManager.ActiveDataPath, "import", "MigrationSettings", fileName);
            }
            else
            {
                schedulerSettingsPath = Path.Combine(DataPathManager.ActiveDataPath, "import", fileName);
            }
            

            // File.Exists also returns false when the path is unreadable for the caller, so that
            // case is treated like a missing file.
            if (!File.Exists(schedulerSettingsPath))
            {
                return default(TMigrationFile);
            }

            // The using block closes the reader even when Deserialize throws.
            using (var r = new StreamReader(schedulerSettingsPath))
            {
                // A new serializer is built on every call; TMigrationFile must be a type that
                // XmlSerializer can handle.
                var serializer = new XmlSerializer(typeof(TMigrationFile));

                return (TMigrationFile)serializer.Deserialize(r);
            }
        }
    }
}
