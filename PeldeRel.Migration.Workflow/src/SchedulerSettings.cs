/*
 * The settings and running state of the migration, kept as SchedulerSettings.xml (XmlSerializer)
 * under the import path: which sources and parts to migrate, block size, threads and timeouts, the
 * next document ids per source, the delta cut-offs and the statistics. ReadSchedulerSettings gives
 * null where no readable file exists; WriteSchedulerSettings writes the file anew.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using PeldeRel.Business.Indexing;
using PeldeRel.Migration.ServiceContracts.BusinessObjects;

namespace PeldeRel.Migration.Workflow
{
    /// <summary>
    /// XmlSerializer writes every public property with a setter. TimeoutExportNachtrafoProcess, the
    /// events and the private logger field are not written.
    /// </summary>
    public class SchedulerSettings : ISchedulerSettings
    {
        /// <summary>
        /// Standard values that ResetToStandardSettings puts back. The timeout is in minutes, like
        /// TimeoutExportProcess.
        /// </summary>
        private const int StandardBlockSize = 200;
        private const int StandardThreadCount = 2;
        private const int StandardTimeoutExportProcess = 5;

        /// <summary>
        /// Set by StartExecution or SetMigrationLogger. Being a private field it is not saved, so
        /// after ReadSchedulerSettings it stays null until one of them runs.
        /// </summary>
        private IMigrationLogger _migrationLogger;

        /// <summary>
        /// XmlSerializer uses this constructor, so a value missing from a settings file keeps its
        /// standard value from ResetToStandardSettings.
        /// </summary>
        public SchedulerSettings()
        {
            ResetToStandardSettings();
        }

        /// <summary>Standard settings for a run in the given service mode.</summary>
        public SchedulerSettings(RemoteServiceMode serviceMode) : this()
        {
            // ResetToStandardSettings does not touch ServiceMode, so a later reset keeps the mode
            // given here.
            ServiceMode = serviceMode;
        }

        /// <summary>The service mode the settings were made for.</summary>
        public RemoteServiceMode ServiceMode { get; set; }

        /// <summary>
        /// Raised by RaiseMigrationStepFinishedEvent, which SetCurrentProgressForList also calls
        /// after changing the pass figures.
        /// </summary>
        public event EventHandler MigrationStepFinished;

        /// <summary>
        /// Raised at the end of OnExecutionFinished, after the run was committed to the statistics.
        /// </summary>
        public event EventHandler ExecutionFinished;

        /// <summary>
        /// ResetToStandardSettings replaces this with a new instance, so code still holding the old
        /// one sees no later counts.
        /// </summary>
        public SchedulerStatistics Statistics { get; set; } = new SchedulerStatistics();

        public DateTime StartTimeMigration { get; set; }

        /// <summary>
        /// The delta dates start at DateTime.MinValue and a reset puts them back. This class only
        /// stores them.
        /// </summary>
        public DateTime DeltaMigrationLastRun { get; set; }

        public DateTime DeltaMigrationLastDokDate { get; set; }

        public DateTime DeltaMigrationLastBelegDate { get; set; }

        public DateTime DeltaMigrationLastStart { get; set; }

        public DateTime DeltaMigrationLastKammerDate { get; set; }

        /// <summary>
        /// Set true only by OnExecutionFinished with Completed, and back to false only by
        /// ResetToStandardSettings.
        /// </summary>
        public bool IsDeltaMigrationAllowed { get; set; }

        public EnumMigrationState MigrationState { get; set; }

        public EnumMigrationErrorCode MigrationErrorCode { get; set; }

        public string MigrationErrorMessage { get; set; }

        public bool DontDeleteMediaFiles { get; set; }

        public bool DeleteLastMediaFiles { get; set; }

        public bool ClearDeleteTable { get; set; }

        public bool DeleteFilingPlan { get; set; }

        public bool ExportDocuments { get; set; }

        public bool ExportFiles { get; set; }

        public bool ImportRevisions { get; set; }

        public bool Nachtrafo { get; set; }

        public bool MetaDataMigrationDone { get; set; }

        public bool MetaDataDatenqualitaetMigrationDone { get; set; }

        /// <summary>
        /// The three NextDocumentId values are 0 after a reset and take part in Equals. The archive
        /// one is also part of GetHashCode.
        /// </summary>
        public int NextDocumentIdClassicArchive { get; set; }

        public int NextDocumentIdClassicBeleg { get; set; }

        public int NextDocumentIdClassicKammer { get; set; }

        public int LastImportedDocumentIdNew { get; set; }

        public int LastOptimizeDataPathDocumentCount { get; set; }

        public int BlockSize { get; set; }

        public int ThreadCount { get; set; }

        public bool ImportArchive { get; set; }

        public bool ImportBeleg { get; set; }

        public bool ImportKammer { get; set; }

        public bool ImportUnternehmen { get; set; }

        public bool MigrateDocumentsWithBlackmarker { get; set; }

        public bool MigrateDocumentsWithMailRetrieve { get; set; }

        public int LastBlockNumberStart { get; set; }

        public int LastBlockNumber { get; set; }

        /// <summary>
        /// Cleared by StartExecution and by ResetToStandardSettings, so a stop request never
        /// carries over into a new run.
        /// </summary>
        public bool BreakRequested { get; set; }

        public bool DatenqualitaetAndLogbook { get; set; }

        /// <summary>Minutes an export process may run.</summary>
        public int TimeoutExportProcess { get; set; }

        /// <summary>A single document of a repair run may take twice the normal export time.</summary>
        [XmlIgnore]
        public int TimeoutExportNachtrafoProcess => TimeoutExportProcess * 2;

        public bool MigrateAnnotations { get; set; }

        public bool IgnoreErrors { get; set; }

        public bool MigrateRevisions { get; set; }

        public bool DeltaMigrationRunning { get; set; }

        public bool CreateTasks { get; set; }

        public int DeltaMigrationLastRunIdsCount { get; set; }

        public int DeltaMigrationLastErrorLogCount { get; set; }

        public static ISchedulerSettings ReadSchedulerSettings(string fileName)
        {
            // A null, empty or missing path gives null instead of an exception. The caller can
            // then treat null as having no saved settings.
            if (string.IsNullOrEmpty(fileName) || !File.Exists(fileName))
            {
                return null;
            }

            try
            {
                using (var stream = File.OpenRead(fileName))
                {
                    // XmlSerializer reports malformed or unexpected XML as
                    // InvalidOperationException, which is caught below. Other errors, such as a
                    // file that cannot be opened, reach the caller.
                    return (SchedulerSettings)new XmlSerializer(typeof(SchedulerSettings)).Deserialize(stream);
                }
            }
            catch (InvalidOperationException)
            {
                // not a settings file (or a damaged one): as if there were none
                return null;
            }
        }

        public static void WriteSchedulerSettings(string fileName, ISchedulerSettings schedulerSettings)
        {
            // For a bare file name the directory is empty. The file then goes to the current
            // directory and no directory is created.
            var directory = Path.GetDirectoryName(fileName);
            if (!string.IsNullOrEmpty(directory))
            {
                Directory.CreateDirectory(directory);
            }

            // File.Create replaces an existing file. Because of the cast, only a SchedulerSettings
            // can be written; another ISchedulerSettings implementation throws
            // InvalidCastException.
            using (var stream = File.Create(fileName))
            {
                new XmlSerializer(typeof(SchedulerSettings)).Serialize(stream, (SchedulerSettings)schedulerSettings);
            }
        }

        public ISchedulerStatistics GetStatistics() => Statistics;

        public int GetProgress() => Statistics.GetProgress();

        public int GetProgressCurrentPass() => Statistics.CurrentPassPercent;

        public int GetDocumentsLeft() => Statistics.GetDocumentsLeft();

        /// <summary>Begins a run: state Running, no error, the statistics' current run started; the first run also sets the DMS's count the migration starts from.</summary>
        public void StartExecution(IMigrationLogger migLog)
        {
            SetMigrationLogger(migLog);
            BreakRequested = false;
            MigrationState = EnumMigrationState.Running;
            MigrationErrorCode = EnumMigrationErrorCode.None;
            MigrationErrorMessage = null;
            // A StartTimeMigration still at DateTime.MinValue marks the first run since
            // construction or reset. Later runs keep the first start time.
            if (StartTimeMigration == DateTime.MinValue)
            {
                StartTimeMigration = DateTime.Now;
                // later runs (repair, delta) count on from here; an export counts from 0: the DMS keeps what an export that was reset took in, and the new export takes it in again
                Statistics.StartDocumentCountDms = ServiceMode == RemoteServiceMode.Export ? 0 : Statistics.CurrentDocumentCountDms;
            }

            // Runs after StartDocumentCountDms is fixed. It passes the current DMS count to the
            // new current run, and CommitCurrentRun later measures that run's rate from it.
            Statistics.Start();
        }

        public void SetMigrationLogger(IMigrationLogger migrationLogger)
        {
            _migrationLogger = migrationLogger;
        }

        public void OnExecutionFinished(EnumMigrationState migrationState)
        {
            MigrationState = migrationState;
            // a completed run is the one a delta run can follow
            if (migrationState == EnumMigrationState.Completed)
                IsDeltaMigrationAllowed = true;
            // Committing before raising ExecutionFinished means the handlers read totals that
            // already include this run.
            Statistics.CommitCurrentRun();
            ExecutionFinished?.Invoke(this, EventArgs.Empty);
        }

        public void ResetToStandardSettings()
        {
            // Everything except ServiceMode goes back to its standard value, the statistics
            // included, so the next StartExecution counts as a first run again.
            StartTimeMigration = DateTime.MinValue;
            DeltaMigrationLastRun = DateTime.MinValue;
            DeltaMigrationLastDokDate = DateTime.MinValue;
            DeltaMigrationLastBelegDate = DateTime.MinValue;
            DeltaMigrationLastStart = DateTime.MinValue;
            DeltaMigrationLastKammerDate = DateTime.MinValue;
            IsDeltaMigrationAllowed = false;
            MigrationState = EnumMigrationState.Ready;
            MigrationErrorCode = EnumMigrationErrorCode.None;
            MigrationErrorMessage = null;
            DontDeleteMediaFiles = false;
            DeleteLastMediaFiles = true;
            ClearDeleteTable = true;
            DeleteFilingPlan = true;
            ExportDocuments = true;
            ExportFiles = true;
            ImportRevisions = true;
            Nachtrafo = true;
            MetaDataMigrationDone = false;
            MetaDataDatenqualitaetMigrationDone = false;
            NextDocumentIdClassicArchive = 0;
            NextDocumentIdClassicBeleg = 0;
            NextDocumentIdClassicKammer = 0;
            LastImportedDocumentIdNew = 0;
            LastOptimizeDataPathDocumentCount = 0;
            BlockSize = StandardBlockSize;
            ThreadCount = StandardThreadCount;
            ImportArchive = true;
            ImportBeleg = true;
            ImportKammer = true;
            ImportUnternehmen = true;
            MigrateDocumentsWithBlackmarker = true;
            MigrateDocumentsWithMailRetrieve = true;
            LastBlockNumberStart = 0;
            LastBlockNumber = 0;
            BreakRequested = false;
            DatenqualitaetAndLogbook = true;
            TimeoutExportProcess = StandardTimeoutExportProcess;
            MigrateAnnotations = true;
            IgnoreErrors = false;
            MigrateRevisions = true;
            DeltaMigrationRunning = false;
            CreateTasks = false;
            DeltaMigrationLastRunIdsCount = 0;
            DeltaMigrationLastErrorLogCount = 0;
            Statistics = new SchedulerStatistics();
        }

        /// <summary>The time left for the documents still to migrate, at the speed measured so far.</summary>
        public TimeSpan GetEstimatedTime() => GetEstimatedTimeForDocumentCount(GetDocumentsLeft());

        public TimeSpan GetEstimatedTimeForDocumentCount(int documentCount)
        {
            var perHour = Statistics.DocumentsPerHour;
            // The count is divided by a double rate, so fractions are kept: 1000 documents at 250
            // per hour give 4 hours. With no measured speed or nothing left, the result is
            // TimeSpan.Zero instead of a division by zero.
            return perHour <= 0 || documentCount <= 0 ? TimeSpan.Zero : TimeSpan.FromHours(documentCount / perHour);
        }

        public void RaiseMigrationStepFinishedEvent()
        {
            MigrationStepFinished?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Only the pass figures change. The event lets listeners show CurrentPassPercent, so 100
        /// of 400 shows as 25.
        /// </summary>
        public void SetCurrentProgressForList(int allDocs, int currentDoc)
        {
            Statistics.CurrentPassTotalCount = allDocs;
            Statistics.CurrentPassCurrentCount = currentDoc;
            RaiseMigrationStepFinishedEvent();
        }

        /// <summary>True while nothing of a migration has happened (no start, no metadata, no block), whatever the DMS holds already.</summary>
        public bool IsInitialState() =>
            StartTimeMigration == DateTime.MinValue && !MetaDataMigrationDone && LastBlockNumber == 0
            && MigrationState == EnumMigrationState.Ready;

        /// <summary>
        /// Only these nine values are compared. Two settings that differ only in statistics, flags
        /// or delta dates count as equal.
        /// </summary>
        public bool Equals(ISchedulerSettings other) =>
            other != null && StartTimeMigration == other.StartTimeMigration && MigrationState == other.MigrationState
            && LastBlockNumber == other.LastBlockNumber && NextDocumentIdClassicArchive == other.NextDocumentIdClassicArchive
            && NextDocumentIdClassicBeleg == other.NextDocumentIdClassicBeleg && NextDocumentIdClassicKammer == other.NextDocumentIdClassicKammer
            && BlockSize == other.BlockSize && ThreadCount == other.ThreadCount && IsDeltaMigrationAllowed == other.IsDeltaMigrationAllowed;

        public override bool Equals(object obj) => Equals(obj as ISchedulerSettings);

        /// <summary>
        /// Built from three of the values Equals compares, so equal settings always hash alike.
        /// </summary>
        public override int GetHashCode() => StartTimeMigration.GetHashCode() ^ LastBlockNumber ^ NextDocumentIdClassicArchive;
    }
}
