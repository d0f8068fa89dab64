/*
 * Exposes one migration work item to remote callers: it starts full, delta and missing-document
 * runs, forwards pause requests, reads progress and estimates from the scheduler settings, and
 * applies area names and mappings. Nearly every member goes through the lazily built
 * MigrationWorkItem, whose SchedulerSettings object is the shared state that the getters read and
 * the setters change. Services are resolved from the injected work item's service collection on
 * first use and then cached. A data-path-changed message terminates the current work item and
 * clears it, so the next access builds a new one. Step-finished events from the scheduler settings
 * are passed on to this adapter's own event.
 */
using PeldeRel.Base.Interface;
using PeldeRel.Base.Interface.Infrastructure.Environment;
using PeldeRel.Business;
using PeldeRel.Business.Indexing;
using PeldeRel.HelperLibrary.Interface.Recorder.Implementation;
using PeldeRel.Intrapreneur3.BusinessObjects;
using PeldeRel.Interface;
using PeldeRel.Migration.Interface;
using PeldeRel.Migration.ServiceContracts;
using PeldeRel.Migration.ServiceContracts.BusinessObjects;
using PeldeRel.Migration.Service.Extensions;
using PeldeRel.Migration.Service.Interface.Business;
using PeldeRel.Migration.Service.Interface.Workflow;
using PeldeRel.Migration.Workflow;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.RemoteServiceModel;
using Torderel.Framework.RemoteServices.Messaging;
using Torderel.Framework.WorkItemModel;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace PeldeRel.Migration.Service.Workflow
{
    /// <summary>
    /// Service adapter for the migration work item that is independent from clients.
    /// </summary>
    public class MigrationWorkItemAdapter : IMigrationWorkItemAdapter, IObserver<ITopicMessage>, IDisposable
    {
        /// <summary>
        /// Inclusive range of area IDs, 61 through 68, that ConfigureAreaNames registers as
        /// Individual when IsMittelstand is true, whatever their enabled, used or standard flags.
        /// </summary>
        private const int IndividualAreaIdFrom = 61;
        private const int IndividualAreaIdTo = 68;
        /// <summary>
        /// OnNext compares incoming topic names against this exact string, so the subscription and
        /// the filter must use the same value.
        /// </summary>
        private const string DatapathChangedTopic = "LAN:/torderel/dms/migration/datapathChanged";
        /// <summary>
        /// Source name passed to DmsRecorder.RecordError when domain configuration or area mapping
        /// fails.
        /// </summary>
        private const string RecorderSource = "PeldeRel.Migration.Service";

        /// <summary>
        /// Container whose Services all the lazy service getters read from; it is also the parent
        /// passed to GetWorkItem when the migration work item is created.
        /// </summary>
        private readonly WorkItem _workItem;

        /// <summary>
        /// Cached work item; OnNext sets it to null, and the MigrationWorkItem getter then rebuilds
        /// it on the next access.
        /// </summary>
        private IMigrationWorkItem _migrationWorkItem;
        private IMigrationLogger _migrationLogger;
        private IWorkItemManager _workItemManager;
        private IMigrationSettingsManager _migrationSettingsManager;
        private IMessagingService _messagingService;
        /// <summary>
        /// Subscription handle for the data-path topic, created in the constructor and released
        /// only in Dispose.
        /// </summary>
        private readonly IDisposable _observable;

        /// <summary>
        /// The first access runs InitializeMigrationWorkItem, which saves the service mode and
        /// creates the item. Later accesses reuse the cached item until OnNext clears it.
        /// </summary>
        protected IMigrationWorkItem MigrationWorkItem => _migrationWorkItem ?? (_migrationWorkItem = InitializeMigrationWorkItem());
        protected IMigrationLogger MigrationLogger => _migrationLogger ??
                                                      (_migrationLogger = _workItem.Services.Get<IMigrationLogger>(true));
        private IWorkItemManager WorkItemManager => _workItemManager ??
                                                    (_workItemManager = _workItem.Services.Get<IWorkItemManager>(true));
        private IMigrationSettingsManager MigrationSettingsManager => _migrationSettingsManager ??
                                                                      (_migrationSettingsManager = _workItem.Services.Get<IMigrationSettingsManager>(true));
        private IMessagingService MessagingService => _messagingService ??
                                                      (_messagingService = _workItem.Services.Get<IMessagingService>(true));
        private IPlatformManager _platformManager;
        private IPlatformManager PlatformManager => _platformManager ?? (_platformManager = _workItem.Services.Get<IPlatformManager>(true));
        /// <summary>
        /// Yields null when MigrationWorkItem is null. Most public members dereference it without a
        /// check, but GetEstimatedTimeForDocumentCount and the configuration methods handle null.
        /// </summary>
        protected ISchedulerSettings SchedulerSettings => MigrationWorkItem?.SchedulerSettings;

        [InjectionConstructor]
        public MigrationWorkItemAdapter(WorkItem workItem)
        {
            // Must be assigned before the next line, because MessagingService resolves its service
            // from _workItem.Services.
            _workItem = workItem;
            // Subscribes this adapter as observer, so OnNext receives every message on the
            // data-path topic until Dispose ends the subscription.
            _observable = MessagingService.CreateObservable(DatapathChangedTopic).Subscribe(this);
        }

        /// <summary>
        /// The migration configuration that is currently set in the scheduler settings.
        /// </summary>
        public RemoteMigrationConfiguration MigrationConfiguration => SchedulerSettings.ConvertToRemoteMigrationConfiguration();

        /// <summary>
        /// This property will only be true, if a migration is currently running and the user has requested a pause. If a migration is running
        /// and this property is false, this means that there is no Pause pending. If no migration is running this property does nothing.
        /// </summary>
        public bool IsPaused { get; set; }

        /// <summary>
        /// The current migration state.
        /// </summary>
        public RemoteMigrationState MigrationState => SchedulerSettings.MigrationState.ConvertToRemoteMigrationState();

        /// <summary>
        /// The current migration progress state
        /// </summary>
        public RemoteMigrationProgressState ProgressState => MigrationWorkItem.EnumMigrationProgressState.ConvertEnum<EnumMigrationProgressState, RemoteMigrationProgressState>();

        /// <summary>
        /// The progress of the migration initiated.
        /// </summary>
        public int Progress => SchedulerSettings.GetProgress();

        /// <summary>
        /// The progress of the current block
        /// </summary>
        public int ProgressCurrentBlocks => SchedulerSettings.GetProgressCurrentPass();

        /// <summary>
        /// The estimated time the migration will take.
        /// </summary>
        public TimeSpan TimeLeft => SchedulerSettings.GetEstimatedTime();

        /// <summary>
        /// The time blocked by the migration.
        /// </summary>
        public TimeSpan TotalTimeElapsed => SchedulerSettings.GetStatistics().AllRuns.Duration;

        /// <summary>
        /// The documents that will be migrated
        /// </summary>
        public int DocumentsToMigrate => SchedulerSettings.GetStatistics().TotalDocumentsToMigrate;

        /// <summary>
        /// The documents that are already migrated.
        /// </summary>
        public int DocumentsMigrated => DocumentsToMigrate - SchedulerSettings.GetStatistics().GetDocumentsLeft();

        /// <summary>
        /// Marker with which number the migration should start.
        /// </summary>
        public int LastBlockNumberStart => SchedulerSettings.LastBlockNumberStart;

        /// <summary>
        /// Indicates whether a delta migration is allowed.
        /// </summary>
        public bool IsDeltaMigrationAllowed => SchedulerSettings.IsDeltaMigrationAllowed;

        /// <summary>
        /// Marker with which number the migration ended.
        /// </summary>
        public int LastBlockNumberEnd => SchedulerSettings.LastBlockNumber;

        /// <summary>
        /// Returnes or sets the property to migrate documents wih blackmarker true or not
        /// </summary>
        public bool MigrateDocumentsWithBlackmarkerEnabled
        {
            // Pass-through to the scheduler settings; MigrateDocumentsWithBlackMarker switches
            // this on only while it migrates the black-marker group, and MigrateMissingDocuments
            // then switches it off.
            get { return SchedulerSettings.MigrateDocumentsWithBlackmarker; }
            set { SchedulerSettings.MigrateDocumentsWithBlackmarker = value; }
        }

        /// <summary>
        /// Returnes or sets the property to migrate documents with mailretrieve or not
        /// </summary>
        public bool MigrateDocumentsWithMailRetrieveEnabled
        {
            // MigrateDocumentsWithoutMailRetrieve sets this to false for its own run and back to
            // true afterwards.
            get { return SchedulerSettings.MigrateDocumentsWithMailRetrieve; }
            set { SchedulerSettings.MigrateDocumentsWithMailRetrieve = value; }
        }

        /// <summary>
        /// Returnes or sets the property to migrate documents only current revision or not
        /// </summary>
        public bool MigrateDocumentsOnlyCurrentRevisionEnabled
        {
            // Reads and writes SchedulerSettings.MigrateRevisions.
            // MigrateDocumentsOnlyCurrentRevision sets it to false while it migrates its group and
            // back to true afterwards.
            get { return SchedulerSettings.MigrateRevisions; }
            set { SchedulerSettings.MigrateRevisions = value; }
        }

        /// <summary>
        /// Returnes or sets the property to ignore errors
        /// </summary>
        public bool IgnoreErrorsEnabled
        {
            // UpdateMigrationConfiguration writes this setting too, but
            // ResetMigrationConfiguration leaves it unchanged.
            get { return SchedulerSettings.IgnoreErrors; }
            set { SchedulerSettings.IgnoreErrors = value; }
        }

        /// <summary>
        /// Raised when a migration step has finished.
        /// </summary>
        public event EventHandler OnMigrationStepFinished;

        /// <summary>
        /// Method to intitialize the MigrationWorkItemAdapter class
        /// </summary>
        public void Init()
        {
            using (DmsRecorder.RecordScope(Reasons.UsageUserInterface, OpCodes.MigrationWorkItemAdapterModule.Init))
            {
                // Builds a new work item even if one is cached already, so the earlier instance is
                // replaced rather than reused.
                _migrationWorkItem = InitializeMigrationWorkItem();
            }
        }

        /// <summary>
        /// Method to add error log entries to the migration log
        /// </summary>
        /// <param name="notExistingDocumentList">List of not existing documents</param>
        public virtual void AddErrorLogEntries(IReadOnlyList<RemoteDmsClassicRepositoryEntry> notExistingDocumentList)
        {
            // The null check runs before the recorder scope opens, so a null list throws without a
            // recorded scope.
            Guard.ArgumentNotNull(notExistingDocumentList, nameof(notExistingDocumentList));

            using (DmsRecorder.RecordScope(Reasons.UsageUserInterface, OpCodes.MigrationWorkItemAdapterModule.AddErrorLogEntries))
            {
                foreach (RemoteDmsClassicRepositoryEntry notExistingDocument in notExistingDocumentList)
                {
                    // Skips documents whose unique ID already has an entry in the logger's error
                    // list. Calling this twice with the same list therefore logs each missing
                    // document once, as long as each insert shows up in DocumentErrorList.
                    if (MigrationLogger.DocumentErrorList.Find(entry => entry.UniqueDocId == notExistingDocument.UniqueDokId) == null)
                    {
                        XmlDocument xmlDocument = new XmlDocument
                        {
                            Uniquedokid = notExistingDocument.UniqueDokId,
                            Externedokid = notExistingDocument.DocumentId,
                            Aenderungsdatum = notExistingDocument.ModifyDate,
                            Beschreibung = notExistingDocument.Description,
                            XmlBereich = new XmlBereich { Bezeichnung = notExistingDocument.Domain },
                            XmlProbject = new XmlProbject(){Bezeichnung = notExistingDocument.ClientId, Bezeichnung2 = notExistingDocument.ClientName}
                        };
                        // Inserts one error log per missing document, unlike
                        // AddAllErrorLogEntriesAtOnce, which collects them and inserts them in a
                        // single call.
                        MigrationLogger.CreateAndInsertNewErrorLog(EnumFehlerNummer.MissingDocumentFound, "Fehlendes Dokument über Guid-Abgleich ermittelt", xmlDocument);
                    }
                }
            }
        }

        /// <summary>
        /// Method to add all error log entries to the migration log at once
        /// </summary>
        /// <param name="notExistingDocumentList">List of not existing documents</param>
        public virtual void AddAllErrorLogEntriesAtOnce(IReadOnlyList<RemoteDmsClassicRepositoryEntry> notExistingDocumentList)
        {
            // Entries are collected into errorlogList and written together at the end, instead of
            // one insert per document.
            Guard.ArgumentNotNull(notExistingDocumentList, nameof(notExistingDocumentList));
            var errorlogList = new List<XmlDocument>();

            using (DmsRecorder.RecordScope(Reasons.UsageUserInterface, OpCodes.MigrationWorkItemAdapterModule.AddErrorLogEntries))
            {
                foreach (RemoteDmsClassicRepositoryEntry notExistingDocument in notExistingDocumentList)
                {
                    // The duplicate check looks only at entries already in the logger's list, not
                    // at items added earlier in this same batch.
                    if (MigrationLogger.DocumentErrorList.Find(entry => entry.UniqueDocId == notExistingDocument.UniqueDokId) == null)
                    {
                        XmlDocument xmlDocument = new XmlDocument
                        {
                            Uniquedokid = notExistingDocument.UniqueDokId,
                            Externedokid = notExistingDocument.DocumentId,
                            Aenderungsdatum = notExistingDocument.ModifyDate,
                            Beschreibung = notExistingDocument.Description,
                            XmlBereich = new XmlBereich { Bezeichnung = notExistingDocument.Domain },
                            XmlProbject = new XmlProbject() { Bezeichnung = notExistingDocument.ClientId, Bezeichnung2 = notExistingDocument.ClientName }
                        };
                        errorlogList.Add(xmlDocument);
                    }
                }
                // Called even when every document was filtered out, in which case the range passed
                // is empty.
                MigrationLogger.CreateAndInsertNewErrorLogRange(EnumFehlerNummer.MissingDocumentFound, "Fehlendes Dokument über Guid - Abgleich ermittelt", errorlogList.AsReadOnly());
            }
        }

        public void Update()
        {
            //nothing to be done
        }

        /// <summary>
        /// Number of Documents that are potentially subject to delta migration
        /// </summary>
        public int GetDeltaDocumentCount()
        {
            // Delegates the count to the work item, which is created first if it does not exist
            // yet.
            using (DmsRecorder.RecordScope(Reasons.UsageUserInterface, OpCodes.MigrationWorkItemAdapterModule.GetDeltaDocumentCount))
            {
                return MigrationWorkItem.GetDeltaDocumentCount();
            }
        }

        /// <summary>
        /// Returns the estimated time for a given document count
        /// </summary>
        /// <param name="documentCount">The document count to query the estimated time.</param>
        /// <returns>The estimated time for this document count.</returns>
        public TimeSpan GetEstimatedTimeForDocumentCount(int documentCount)
        {
            using (DmsRecorder.RecordScope(Reasons.UsageUserInterface, OpCodes.MigrationWorkItemAdapterModule.GetEstimatedTimeForDocumentCount))
            {
                // When no scheduler settings exist, this returns default(TimeSpan), which is zero,
                // instead of throwing.
                return SchedulerSettings?.GetEstimatedTimeForDocumentCount(documentCount) ?? default(TimeSpan);
            }
        }

        /// <summary>
        /// Starts the migration with pausing (@MigrateWholeLoad).
        /// </summary>
        public void Migrate()
        {
            using (DmsRecorder.RecordScope(Reasons.UsageUserInterface, OpCodes.MigrationWorkItemAdapterModule.Migrate))
            {
                // Stores the run type as its integer value in invariant culture, specific to the
                // data path, before the run starts. The stored context therefore names full
                // migration even if Migrate throws.
                MigrationSettingsManager.SaveSettingDataPathSpecific("LastMigrationContext", ((int)EnumLastMigrationContext.FullMigration).ToString(CultureInfo.InvariantCulture));
                MigrationWorkItem.Migrate();
            }
        }

        /// <summary>
        /// Starts the migration with pausing (@MigrateDelta).
        /// </summary>
        public void MigrateDelta()
        {
            using (DmsRecorder.RecordScope(Reasons.UsageUserInterface, OpCodes.MigrationWorkItemAdapterModule.MigrateDelta))
            {
                // Same pattern as Migrate, but stores the delta context value before starting the
                // delta run.
                MigrationSettingsManager.SaveSettingDataPathSpecific("LastMigrationContext", ((int)EnumLastMigrationContext.DeltaMigration).ToString(CultureInfo.InvariantCulture));
                MigrationWorkItem.MigrateDelta();
            }
        }

        /// <summary>
        /// Method to migrate missing documents
        /// </summary>
        public void MigrateMissingDocuments(object remoteMigrationDocumentCollection)
        {
            using (DmsRecorder.RecordScope(Reasons.UsageUserInterface, OpCodes.MigrationWorkItemAdapterModule.MigrateMissingDocuments))
            {
                // Any argument that is not a RemoteMigrationDocumentCollection, null included,
                // returns without saving a context or migrating anything.
                if (!(remoteMigrationDocumentCollection is RemoteMigrationDocumentCollection documentCollection))
                {
                    return;
                }

                // The missing-documents context is saved only after the argument type has been
                // accepted.
                MigrationSettingsManager.SaveSettingDataPathSpecific("LastMigrationContext", ((int)EnumLastMigrationContext.MigrateMissingDocuments).ToString(CultureInfo.InvariantCulture));

                // Groups run in a fixed order: black-marker documents, then documents without mail
                // retrieve, then current-revision-only documents, then everything else. Each group
                // toggles its own setting around its Migrate call.
                MigrateDocumentsWithBlackMarker(documentCollection);

                // Checked after each group, so a pause stops the sequence before the next group
                // starts; groups already migrated are not undone.
                if (IsPaused)
                {
                    return;
                }

                MigrateDocumentsWithoutMailRetrieve(documentCollection);

                if (IsPaused)
                {
                    return;
                }

                MigrateDocumentsOnlyCurrentRevision(documentCollection);

                if (IsPaused)
                {
                    return;
                }

                // Collects every document whose action is none of the three special actions. Only
                // documents that have a matching error log entry become part of the final run.
                List<MigrationLog> migrationLogs = GetEquivalentMigrationLogs(documentCollection.Where(x =>
                    x.Action != RemoteMigrationAction.DocumentWithBlackMarker &&
                    x.Action != RemoteMigrationAction.DocumentWithoutMailRetrieve &&
                    x.Action != RemoteMigrationAction.DocumentOnlyCurrentRevision));

                // MigrateDocumentsWithBlackmarker has been deactivated because the documents were not found in the repository which led
                // to the first error report. By setting the variable SchedulerSettings.MigrateDocumentsWithBlackmarker to false,
                // the Exporter won't search for this black marker document and avoids henceforward an error report.
                SchedulerSettings.MigrateDocumentsWithBlackmarker = false;
                MigrationWorkItem.Migrate(migrationLogs);
            }
        }

        /// <summary>
        /// Requests a pause for the migration.
        /// </summary>
        public void RequestPause()
        {
            using (DmsRecorder.RecordScope(Reasons.UsageUserInterface, OpCodes.MigrationWorkItemAdapterModule.RequestPause))
            {
                MigrationWorkItem.RequestPause();
            }
        }

        /// <summary>
        /// Updates the configuration of a migration run if it is configured.
        /// </summary>
        /// <param name="remoteMigrationConfiguration">Configuration for a migration.</param>
        public void UpdateMigrationConfiguration(RemoteMigrationConfiguration remoteMigrationConfiguration)
        {
            // Reading SchedulerSettings here may create the work item; a null result causes a
            // remote exception instead of a null reference.
            using (DmsRecorder.RecordScope(Reasons.UsageUserInterface, OpCodes.MigrationWorkItemAdapterModule.UpdateMigrationConfiguration))
            {
                Guard.ArgumentNotNull(remoteMigrationConfiguration, nameof(remoteMigrationConfiguration));

                if (SchedulerSettings == null)
                {
                    throw new RemoteServiceException("SchedulerSettings is NULL");
                }

                // Copies the five client-supplied values one to one. Other scheduler settings,
                // such as the black-marker or mail-retrieve flags, are left as they were.
                SchedulerSettings.BlockSize = remoteMigrationConfiguration.BlockSize;
                SchedulerSettings.TimeoutExportProcess = remoteMigrationConfiguration.Timeout;
                SchedulerSettings.MigrateAnnotations = remoteMigrationConfiguration.MigrateAnnotations;
                SchedulerSettings.MigrateRevisions = remoteMigrationConfiguration.MigrateRevisions;
                SchedulerSettings.IgnoreErrors = remoteMigrationConfiguration.IgnoreErrors;
            }
        }

        /// <summary>
        /// Resets the configuration of a migration run if it is configured.
        /// </summary>
        public void ResetMigrationConfiguration()
        {
            using (DmsRecorder.RecordScope(Reasons.UsageUserInterface, OpCodes.MigrationWorkItemAdapterModule.ResetMigrationConfiguration))
            {
                if (SchedulerSettings == null)
                {
                    throw new RemoteServiceException("SchedulerSettings is NULL");
                }

                // Restores fixed values: block size 200, export timeout 5, annotations and
                // revisions both on. IgnoreErrors is not touched here.
                SchedulerSettings.BlockSize = 200;
                SchedulerSettings.TimeoutExportProcess = 5;
                SchedulerSettings.MigrateAnnotations = true;
                SchedulerSettings.MigrateRevisions = true;
            }
        }

        /// <summary>
        /// Executes the data transfer of field mappings.
        /// </summary>
        public void TransferFieldMapping()
        {
            using (DmsRecorder.RecordScope(Reasons.UsageUserInterface, OpCodes.MigrationWorkItemAdapterModule.TransferFieldMapping))
            {
                // Pure delegation to the work item inside a recorder scope.
                MigrationWorkItem.TransferFieldMapping();
            }
        }

        /// <summary>
        /// Sets all migrated area-IDs according to the configuration in the scheduler settings.
        /// </summary>
        /// <param name="areaMappingConfiguration">The current area mappings from DMS classic to DMS relevant for all migrated documents.</param>
        public void SetAreaMappingConfiguration(RemoteAreaMappingConfiguration areaMappingConfiguration)
        {
            using (DmsRecorder.RecordScope(Reasons.UsageUserInterface, OpCodes.MigrationWorkItemAdapterModule.SetAreaMappingConfiguration))
            {
                // Area names are configured before mappings, so the domains that mappings point to
                // are registered first.
                ConfigureAreaNames(areaMappingConfiguration.AreasDms);
                ConfigureAreaMappings(areaMappingConfiguration);
            }
        }

        /// <summary>
        /// data transfer ARP.
        /// </summary>
        public void TransferArp()
        {
            using (DmsRecorder.RecordScope(Reasons.UsageUserInterface, OpCodes.MigrationWorkItemAdapterModule.TransferArp))
            {
                // Throws a remote exception for callers when no work item is available, instead of
                // a null reference.
                if (MigrationWorkItem == null)
                {
                    throw new RemoteServiceException("MigrationWorkItem is NULL");
                }

                // The steps run in order: set the import path, delete the index, export it, then
                // import it twice, first with (false, false) and then with (true, false).
                MigrationWorkItem.SetImportPathForDataPathEnviromentWithProfil();
                MigrationWorkItem.DeleteIndex();
                MigrationWorkItem.ExportIndex();
                MigrationWorkItem.ImportIndex(false, false);
                MigrationWorkItem.ImportIndex(true, false);
            }
        }

        public void UpdateFinalMetaData()
        {
            using (DmsRecorder.RecordScope(Reasons.UsageUserInterface, OpCodes.MigrationWorkItemAdapterModule.UpdateFinalMetaData))
            {
                // Delegates to the work item, which is created first if needed.
                MigrationWorkItem.UpdateFinalMetaData();
            }
        }

        /// <summary>
        /// Generates fulltext DB entries for all documents that are not deleted.
        /// </summary>
        public void GenerateFulltextForAllDocuments()
        {
            using (DmsRecorder.RecordScope(Reasons.UsageUserInterface, OpCodes.MigrationWorkItemAdapterModule.GenerateFulltextForAllDocuments))
            {
                // Delegates to the work item within its own recorder scope.
                MigrationWorkItem.GenerateFulltextForAllDocuments();
            }
        }

        /// <summary>
        /// Marks the documents with an uedokz of 0 with OCR state successful.
        /// </summary>
        public void SetOcrState()
        {
            using (DmsRecorder.RecordScope(Reasons.UsageUserInterface, OpCodes.MigrationWorkItemAdapterModule.SetOcrState))
            {
                // Delegates to the work item within its own recorder scope.
                MigrationWorkItem.SetOcrState();
            }
        }

        /// <summary>
        /// The flag is passed unchanged to the work item's CleanImportPath.
        /// </summary>
        public void CleanImportPath(bool includeSchedulerSettings)
        {
            using (DmsRecorder.RecordScope(Reasons.UsageUserInterface, OpCodes.MigrationWorkItemAdapterModule.CleanImportPath))
            {
                MigrationWorkItem.CleanImportPath(includeSchedulerSettings);
            }
        }

        /// <summary>
        /// Delegates to the work item within its own recorder scope.
        /// </summary>
        public void DeleteImportPathInNotActiveDataPaths()
        {
            using (DmsRecorder.RecordScope(Reasons.UsageUserInterface, OpCodes.MigrationWorkItemAdapterModule.DeleteImportPathInNotActiveDataPaths))
            {
                MigrationWorkItem.DeleteImportPathInNotActiveDataPaths();
            }
        }

        /// <summary>
        /// Delegates to the work item within its own recorder scope.
        /// </summary>
        public void UpdateInPeaKniggeReferences()
        {
            using (DmsRecorder.RecordScope(Reasons.UsageUserInterface, OpCodes.MigrationWorkItemAdapterModule.UpdateInPeaKniggeReferences))
            {
                MigrationWorkItem.UpdateInPeaKniggeReferences();
            }
        }

        /// <summary>
        /// Delegates to the work item within its own recorder scope.
        /// </summary>
        public void RemovePeaServerNameFromDb()
        {
            using (DmsRecorder.RecordScope(Reasons.UsageUserInterface, OpCodes.MigrationWorkItemAdapterModule.RemovePeaServerNameFromDb))
            {
                MigrationWorkItem.RemovePeaServerNameFromDb();
            }
        }

        /// <summary>
        /// The service mode is saved before the work item is fetched, so the export settings
        /// already hold the current mode when the item is created.
        /// </summary>
        private IMigrationWorkItem InitializeMigrationWorkItem()
        {
            using (DmsRecorder.RecordScope(Reasons.UsageUserInterface, OpCodes.MigrationWorkItemAdapterModule.InitializeMigrationWorkItem))
            {
                SaveServiceMode();
                return CreateMigrationWorkItem();
            }
        }

        private IMigrationWorkItem CreateMigrationWorkItem()
        {
            using (DmsRecorder.RecordScope(Reasons.UsageUserInterface, OpCodes.MigrationWorkItemAdapterModule.CreateMigrationWorkItem))
            {

                // Fetches the work item as a child of _workItem and runs it when it is a WorkItem.
                // Scheduler defaults for the environment are applied only if the settings are
                // still in their initial state.
                IMigrationWorkItem item = WorkItemManager.GetWorkItem<IMigrationWorkItem>(_workItem);
                (item as WorkItem)?.Run();
                if (item.SchedulerSettings.IsInitialState())
                {
                    ConfigureSchedulerSettingsForActiveEnvironment(item);
                }

                // The lifted comparison is false when statistics are null. For example, 1500
                // documents to migrate sets block size 10, while 2000 or missing statistics keep
                // the current size.
                if (item.SchedulerSettings.GetStatistics()?.TotalDocumentsToMigrate < 2000)
                {
                    //Setting blocksize for very small unit test / users to very small value so that we still have steps in the progress bar
                    item.SchedulerSettings.BlockSize = 10;
                }

                // Each newly created item gets this handler, so step-finished events keep reaching
                // OnMigrationStepFinished after the item is rebuilt following a data-path change.
                item.SchedulerSettings.MigrationStepFinished += MigrationWorkItemOnMigrationStepFinished;
                return item;
            }
        }

        private void ConfigureSchedulerSettingsForActiveEnvironment(IMigrationWorkItem migrationWorkItem)
        {
            Guard.ArgumentNotNull(migrationWorkItem, nameof(migrationWorkItem));
            Guard.ArgumentNotNull(migrationWorkItem.SchedulerSettings, nameof(migrationWorkItem));

            using (DmsRecorder.RecordScope(Reasons.UsageUserInterface, OpCodes.MigrationWorkItemAdapterModule.ConfigureSchedulerSettingsForActiveEnvironment))
            {
                // Both flags are read once and then decide which import targets are switched on in
                // the branch below the IsMittelstand check.
                bool isEnvironmentBo = PlatformManager.IsBo;
                bool isServiceClientExport = MigrationSettingsManager.GetServiceMode() == RemoteServiceMode.ServiceClientExport;

                // Das work item liest ursprünglich seine konfiguration aus der scheduler tabelle und hat eigentlich alle true als defaults, auch wenn die tabelle noch nicht existiert wie in slowleaks.
                if (IsMittelstand())
                {
                    // The Mittelstand case uses fixed values whatever the platform or service
                    // mode: Kammer and Archive off, Beleg and Unternehmen on.
                    migrationWorkItem.SchedulerSettings.ImportKammer = false;
                    migrationWorkItem.SchedulerSettings.ImportArchive = false;
                    migrationWorkItem.SchedulerSettings.ImportBeleg = true;
                    migrationWorkItem.SchedulerSettings.ImportUnternehmen = true;
                }
                else
                {
                    // Example: with IsBo true and a mode other than ServiceClientExport, only
                    // Kammer is on. With IsBo false, Archive and Beleg are on and Kammer is off.
                    // Unternehmen is always off on this path.
                    migrationWorkItem.SchedulerSettings.ImportKammer = isEnvironmentBo && !isServiceClientExport;
                    migrationWorkItem.SchedulerSettings.ImportArchive = !isEnvironmentBo;
                    migrationWorkItem.SchedulerSettings.ImportBeleg = !isEnvironmentBo;
                    migrationWorkItem.SchedulerSettings.ImportUnternehmen = false;
                }
            }
        }

        private void SaveServiceMode()
        {
            using (IRecorderScope recorderScope = DmsRecorder.RecordScope(Reasons.UsageUserInterface, OpCodes.MigrationWorkItemAdapterModule.SaveServiceMode))
            {
                // Reads the mode through the migration settings manager and writes it through the
                // export settings manager, then records the value in the recorder scope.
                RemoteServiceMode serviceMode = MigrationSettingsManager.GetServiceMode();
                var migrationSettingsManager = _workItem.Services.Get<IExportSettingsManager>(true);

                migrationSettingsManager.SaveServiceMode(serviceMode);
                recorderScope.RecordInformation($"{nameof(RemoteServiceMode)}: {serviceMode}");
            }
        }

        private void MigrationWorkItemOnMigrationStepFinished(object sender, EventArgs e)
        {
            using (DmsRecorder.RecordScope(Reasons.UsageUserInterface, OpCodes.MigrationWorkItemAdapterModule.MigrationWorkItemOnMigrationStepFinished))
            {
                // Passes the event on with this adapter as sender and empty arguments, so
                // subscribers never see the scheduler settings object.
                OnMigrationStepFinished?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Maps client documents to existing error log entries. A document is kept only if an entry
        /// matches both its classic document number and its classic GUID; documents without such an
        /// entry are dropped, and empty input gives an empty list.
        /// </summary>
        protected List<MigrationLog> GetEquivalentMigrationLogs(IEnumerable<RemoteMigrationDocument> remoteMigrationDocumentCollection)
        {
            using (DmsRecorder.RecordScope(Reasons.UsageUserInterface, OpCodes.MigrationWorkItemAdapterModule.GetEquivalentMigrationLogs))
            {
                Guard.ArgumentNotNull(remoteMigrationDocumentCollection, nameof(remoteMigrationDocumentCollection));

                List<MigrationLog> migrationLogs = new List<MigrationLog>();
                foreach (RemoteMigrationDocument remoteMigrationDocument in remoteMigrationDocumentCollection)
                {
                    // Find returns the first matching entry only, so each document contributes at
                    // most one log.
                    MigrationLog migrationLog = MigrationLogger.DocumentErrorList.Find(x => x.DokNr == remoteMigrationDocument.Identifier.DocumentIdClassic && x.UniqueDocId == remoteMigrationDocument.Identifier.DocumentGuidClassic);
                    if (migrationLog != null)
                    {
                        migrationLogs.Add(migrationLog);
                    }
                }

                return migrationLogs;
            }
        }

        private void MigrateDocumentsOnlyCurrentRevision(RemoteMigrationDocumentCollection documentCollection)
        {
            using (DmsRecorder.RecordScope(Reasons.UsageUserInterface, OpCodes.MigrationWorkItemAdapterModule.MigrateDocumentsOnlyCurrentRevision))
            {
                // MigrateRevisions is turned off only for this group's run and then turned back
                // on; the work item is not called when no matching logs exist.
                List<MigrationLog> migrationLogs = GetEquivalentMigrationLogs(documentCollection.Where(x => x.Action == RemoteMigrationAction.DocumentOnlyCurrentRevision));
                if (migrationLogs.Any())
                {
                    MigrateDocumentsOnlyCurrentRevisionEnabled = false;

                    //Trigger migration
                    MigrationWorkItem.Migrate(migrationLogs);
                    MigrateDocumentsOnlyCurrentRevisionEnabled = true;
                }
            }
        }

        private void MigrateDocumentsWithoutMailRetrieve(RemoteMigrationDocumentCollection documentCollection)
        {
            using (DmsRecorder.RecordScope(Reasons.UsageUserInterface, OpCodes.MigrationWorkItemAdapterModule.MigrateDocumentsWithoutMailRetrieve))
            {
                // MigrateDocumentsWithMailRetrieve is false only during this group's run; with no
                // matching logs the setting and the work item are left untouched.
                List<MigrationLog> migrationLogs = GetEquivalentMigrationLogs(documentCollection.Where(x => x.Action == RemoteMigrationAction.DocumentWithoutMailRetrieve));
                if (migrationLogs.Any())
                {
                    MigrateDocumentsWithMailRetrieveEnabled = false;

                    //Trigger migration
                    MigrationWorkItem.Migrate(migrationLogs);
                    MigrateDocumentsWithMailRetrieveEnabled = true;
                }
            }
        }

        private void MigrateDocumentsWithBlackMarker(RemoteMigrationDocumentCollection documentCollection)
        {
            using (DmsRecorder.RecordScope(Reasons.UsageUserInterface, OpCodes.MigrationWorkItemAdapterModule.MigrateDocumentsWithBlackMarker))
            {
                // Unlike the other two groups, this setting is switched on for the run and off
                // afterwards, so its resting value is false.
                List<MigrationLog> migrationLogs = GetEquivalentMigrationLogs(documentCollection.Where(x => x.Action == RemoteMigrationAction.DocumentWithBlackMarker));
                if (migrationLogs.Any())
                {
                    MigrateDocumentsWithBlackmarkerEnabled = true;

                    //Trigger migration
                    MigrationWorkItem.Migrate(migrationLogs);
                    MigrateDocumentsWithBlackmarkerEnabled = false;
                }
            }
        }

        private void ConfigureAreaNames(RemoteAreaDmsCollection areasDms)
        {
            using (DmsRecorder.RecordScope(Reasons.UsageUserInterface, OpCodes.MigrationWorkItemAdapterModule.ConfigureAreaNames))
            {
                // Example: with IsMittelstand true, area 65 is registered as Individual with no
                // error check, while area 70 is handled by the second branch. Standard, disabled
                // or unused areas outside the range are skipped.
                foreach (RemoteAreaDms remoteAreaDms in areasDms)
                {
                    if (IsMittelstand() && remoteAreaDms.Id >= IndividualAreaIdFrom && remoteAreaDms.Id <= IndividualAreaIdTo)
                    {
                        MigrationWorkItem.SetDomainConfiguration((EnumDomains)remoteAreaDms.Id, remoteAreaDms.Name, EnumMasterDataType.Individual);
                    }
                    else if (!remoteAreaDms.IsStandardArea && remoteAreaDms.Enabled && remoteAreaDms.IsUsed)
                    {
                        // The master data type follows the area's Type: Client maps to Client, and
                        // every other type maps to CaseFile.
                        EnumDomainConfigurationError error = MigrationWorkItem.SetDomainConfiguration((EnumDomains)remoteAreaDms.Id, remoteAreaDms.Name,
                          remoteAreaDms.Type == RemoteAreaMappingType.Client ? EnumMasterDataType.Client : EnumMasterDataType.CaseFile);

                        // Configuration errors are recorded and the loop continues with the next
                        // area instead of throwing.
                        if (error != EnumDomainConfigurationError.NoError)
                        {
                            DmsRecorder.RecordError(RecorderSource, $"Error setting domain configuration for area {remoteAreaDms.Name} with ID {remoteAreaDms.Id}: {error.ToString()}");
                        }
                    }
                }
            }
        }

        private void ConfigureAreaMappings(RemoteAreaMappingConfiguration areaMappingConfiguration)
        {
            using (DmsRecorder.RecordScope(Reasons.UsageUserInterface, OpCodes.MigrationWorkItemAdapterModule.ConfigureAreaMappings))
            {
                foreach (RemoteAreaMapping areaMapping in areaMappingConfiguration.AreaMappings)
                {
                    // GetDomain records an error itself when the mapping has no DMS area ID.
                    EnumDomains domain = GetDomain(areaMapping);
                    if (domain == EnumDomains.NoValidDomain)
                    {
                        continue;
                    }

                    MigrationWorkItem.SetDomainMapping(areaMapping.AreaDmsClassicId, domain);
                }

                // The special case-file mapping is applied after the regular mappings, and only
                // when it is present.
                if (areaMappingConfiguration.SpecialCaseFileAreaMapping != null)
                {
                    EnumDomains domain = GetDomain(areaMappingConfiguration.SpecialCaseFileAreaMapping);
                    MigrationWorkItem.SetDomainMapping(areaMappingConfiguration.SpecialCaseFileAreaMapping.AreaDmsClassicId, domain);
                }
            }
        }

        private static EnumDomains GetDomain(RemoteAreaMapping areaMapping)
        {
            using (DmsRecorder.RecordScope(Reasons.UsageUserInterface, OpCodes.MigrationWorkItemAdapterModule.GetDomain))
            {
                // The primary mapping type chooses the source: Client reads the client-related
                // AreaDms, and every other type reads the case-file-related AreaDms. For example,
                // Client with AreaDms 12 returns (EnumDomains)12.
                int? dmsId = areaMapping.PrimaryMapping == RemoteAreaMappingType.Client ? areaMapping.DocumentsClientRelated.AreaDms : areaMapping.DocumentsCaseFileRelated.AreaDms;
                if (dmsId != null)
                {
                    return (EnumDomains)dmsId;
                }

                // A missing ID is reported and returned as NoValidDomain instead of throwing.
                DmsRecorder.RecordError(RecorderSource, $"DMS ID not set for area mapping of DMS classic area with ID {areaMapping.AreaDmsClassicId}");
                return EnumDomains.NoValidDomain;
            }
        }

        /// <summary>
        /// True when either of the two components is installed. The check runs each time it is
        /// called and is not cached.
        /// </summary>
        public bool IsMittelstand()
        {
            //Mittelstand: K-Programm "TORDEREL Unternehmen online classic" oder "TORDEREL Unternehmen online"
            return PlatformManager.IsComponentInstalled("K0005035") || PlatformManager.IsComponentInstalled("AK000207");
        }

        public void OnNext(ITopicMessage value)
        {
            // Messages on other topics, and null messages, are ignored.
            if (value?.TopicName == DatapathChangedTopic)
            {
                ((WorkItem)MigrationWorkItem).Terminate();
                // Clearing the field makes the next MigrationWorkItem access run
                // InitializeMigrationWorkItem again. That saves the service mode, fetches a fresh
                // item and attaches the step-finished handler to it.
                _migrationWorkItem = null;
            }
        }

        /// <summary>
        /// Errors from the message stream are ignored and the subscription stays in place.
        /// </summary>
        public void OnError(Exception error)
        {
            //do nothing
        }

        /// <summary>
        /// Completion of the message stream needs no action here.
        /// </summary>
        public void OnCompleted()
        {
            //do nothing
        }

        public void Dispose()
        {
            // Ends only the topic subscription; the migration work item is not terminated here.
            _observable?.Dispose();
        }
    }
}
