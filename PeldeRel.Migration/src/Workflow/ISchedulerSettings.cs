/*
 * Keeps the configuration and running state of a scheduled migration in one object: which parts to
 * migrate, how to run them, where the last run stopped and how far the current run has got. The
 * delta properties record the last run's dates, start time and next document IDs per store, so a
 * later delta run can take only what is new or changed since then. Progress, remaining documents
 * and time estimates are read here and mirror the figures of the ISchedulerStatistics that
 * GetStatistics returns. StartExecution begins a full run with a migration logger, and
 * OnExecutionFinished and RaiseMigrationStepFinishedEvent raise the ExecutionFinished and
 * MigrationStepFinished events.
 */
using System;
using PeldeRel.Business.Indexing;

namespace PeldeRel.Migration.Workflow
{
    /// <summary>
    /// Implementations must supply Equals(ISchedulerSettings), so two settings objects can be
    /// compared by value rather than by reference. The delta selection mixes a strict and a
    /// non-strict test: with DeltaMigrationLastRun at 10:00, a document changed at 10:00 is not
    /// taken again, but a document whose dokumentdat equals DeltaMigrationLastDokDate is. For IDs
    /// the rule is id greater than the previous maximum, so after a previous maximum of 5000 the
    /// next delta starts at 5001. LastBlockNumberStart stays one above LastBlockNumber, so after
    /// block 7 was imported the next run begins at block 8.
    /// </summary>
    public interface ISchedulerSettings : IEquatable<ISchedulerSettings>
    {
        // last start of scheduled migration
        DateTime StartTimeMigration { get; set; }

        // last migration date. We use two dates, because in some cases it makes sense only to search for new documents in documenttable,
        // the date of documents in filingtable may have been set for weeks. But export should also export old documents changed e.g. changed in own filingplan.
        /// <summary>
        /// Last migration time of the migration. Delta migration run now only exports and imports documents with change date > <see cref="DeltaMigrationLastRun"/>. <br />
        /// This value will not be set when running migration <br />
        /// </summary>
        DateTime DeltaMigrationLastRun { get; set; }

        /// <summary>
        /// Last Dokumentdat of the migration. Delta migration run now only exports and imports documents with dokumentdat >= <see cref="DeltaMigrationLastDokDate"/>. <br />
        /// This value will not be set when running migration <br />
        /// </summary>
        DateTime DeltaMigrationLastDokDate { get; set; }

        /// <summary>
        /// Last Belegdat of the migration. Delta migration run now only exports and imports documents with belegdat >= <see cref="DeltaMigrationLastBelegDate"/>. <br />
        /// This value will not be set when running migration <br />
        /// </summary>
        DateTime DeltaMigrationLastBelegDate { get; set; }

        // Migration start. ID's are increased continuously, these differntial migration based ischemes do not work anymore.
        // Now: document id > X [X = previous maxId] and dokdat >= last migration date
        /// <summary>
        /// Last start time of the migration.
        /// </summary>
        DateTime DeltaMigrationLastStart { get; set; }

        /// <summary>
        /// Last Dokumentdat of the migration. Delta migration run now only exports and imports documents with dokumentdat >= <see cref="DeltaMigrationLastKammerDate"/>. <br />
        /// This value will not be set when running migration <br />
        /// </summary>
        DateTime DeltaMigrationLastKammerDate { get; set; }


        // is the delta migration allowed = ist ein have been done?
        bool IsDeltaMigrationAllowed { get; set; }

        /// <summary>
        /// Takes the EnumMigrationState values, and OnExecutionFinished receives the state a run
        /// ended in. MigrationErrorCode and MigrationErrorMessage sit beside it, with
        /// EnumMigrationErrorCode.None as the no-error value. IsInitialState is a separate test,
        /// based on StartMigration rather than on this state.
        /// </summary>
        EnumMigrationState MigrationState { get; set; }

        /// <summary>
        /// Gibt den MigrationErrorCode an.
        /// </summary>
        EnumMigrationErrorCode MigrationErrorCode { get; set; }

        /// <summary>
        /// Gibt die MigrationErrorcode an.
        /// </summary>
        string MigrationErrorMessage { get; set; }

        /// <summary>
        /// Get statistics of migration
        /// </summary>
        /// <returns></returns>
        ISchedulerStatistics GetStatistics();

        /// <summary>
        /// Do not delete media files of DMS
        /// </summary>
        bool DontDeleteMediaFiles { get; set; }

        /// <summary>
        /// Delete only last media files
        /// </summary>
        bool DeleteLastMediaFiles { get; set; }

        /// <summary>
        /// Clear delete table in DMS
        /// </summary>
        bool ClearDeleteTable { get; set; }

        /// <summary>
        /// Delete the complete filing plan in DMS
        /// </summary>
        bool DeleteFilingPlan { get; set; }

        /// <summary>
        /// Export documents
        /// </summary>
        bool ExportDocuments { get; set; }

        /// <summary>
        /// Export the file contents
        /// </summary>
        bool ExportFiles { get; set; }

        /// <summary>
        /// Import document revisions
        /// </summary>
        bool ImportRevisions { get; set; }

        /// <summary>
        /// The Nachtrafo step also appears as EnumMigrationProgressState.StarteNachtrafo.
        /// TimeoutExportNachtrafoProcess, which has only a getter, gives its limit in minutes since
        /// the last Nachtrafo result, apart from the settable TimeoutExportProcess.
        /// </summary>
        bool Nachtrafo { get; set; }

        /// <summary>
        /// Has the Meta Data Migration already been done?
        /// </summary>
        bool MetaDataMigrationDone { get; set; }

        /// <summary>
        /// Has the Meta Data Datenqualität Migration already been done?
        /// </summary>
        bool MetaDataDatenqualitaetMigrationDone { get; set; }

        /// <summary>
        /// Gets the progress of the migration in percent
        /// </summary>
        int GetProgress();

        /// <summary>
        /// Gets the progress of the current migration step in percent
        /// </summary>
        int GetProgressCurrentPass();

        /// <summary>
        /// Gets the number of documents left to migrate
        /// </summary>
        int GetDocumentsLeft();

        /// <summary>
        /// Start the execution of a the complete migration
        /// </summary>
        void StartExecution(PeldeRel.Business.Indexing.IMigrationLogger migLog);

        /// <summary>
        /// Sets setting "MigrationLogger" in the configuration file
        /// </summary>
        /// <param name="migrationLogger">Migration logger type</param>
        void SetMigrationLogger(IMigrationLogger migrationLogger);

        /// <summary>
        /// Archive next document ID for delta migration in DMS
        /// </summary>
        int NextDocumentIdClassicArchive { get; set; }

        /// <summary>
        /// Beleg next document ID for delta migration in DMS
        /// </summary>
        int NextDocumentIdClassicBeleg { get; set; }

        /// <summary>
        /// Kammer next document ID for delta migration in DMS
        /// </summary>
        int NextDocumentIdClassicKammer { get; set; }

        /// <summary>
        /// Last imported next document ID
        /// </summary>
        int LastImportedDocumentIdNew { get; set; }

        /// <summary>
        /// The document count for which optimizing the datapath was made the last time
        /// </summary>
        int LastOptimizeDataPathDocumentCount { get; set; }

        /// <summary>
        /// Blocksize to export at once
        /// </summary>
        int BlockSize { get; set; }

        /// <summary>
        /// Number of import threads to run at once
        /// </summary>
        int ThreadCount { get; set; }

        /// <summary>
        /// Import archive directory
        /// </summary>
        bool ImportArchive { get; set; }

        /// <summary>
        /// Import beleg directory
        /// </summary>
        bool ImportBeleg { get; set; }

        /// <summary>
        /// Import kammer directory
        /// </summary>
        bool ImportKammer { get; set; }
        
        /// <summary>
        /// Import unternehmen directory
        /// </summary>
        bool ImportUnternehmen { get; set; }

        /// <summary>
        /// MigrateDocumentsWithBlackmarker
        /// </summary>
        bool MigrateDocumentsWithBlackmarker { get; set; }

        /// <summary>
        /// MigrateDocumentsWithMailRetrieve
        /// </summary>
        bool MigrateDocumentsWithMailRetrieve { get; set; }

        /// <summary>
        /// Last imported Number of block + 1
        /// </summary>
        int LastBlockNumberStart { get; set; }

        /// <summary>
        /// Last imported Number of block
        /// </summary>
        int LastBlockNumber { get; set; }

        /// <summary>
        /// set a flag to stop the migration
        /// </summary>
        bool BreakRequested { get; set; }

        /// <summary>
        /// Migrate Datenqualität and Logbook
        /// </summary>
        bool DatenqualitaetAndLogbook { get; set; }

        /// <summary>
        /// Raises finishing migration process event
        /// </summary>
        /// <param name="migrationState">Migration state</param>
        void OnExecutionFinished(EnumMigrationState migrationState);

        /// <summary>
        /// Export process timeout in minutes
        /// </summary>
        int TimeoutExportProcess { get; set; }

        /// <summary>
        /// Timeout in minutes since last Nachtrafo result
        /// </summary>
        int TimeoutExportNachtrafoProcess { get; }

        /// <summary>
        /// Should Collaboration annotations be migrated?
        /// </summary>
        bool MigrateAnnotations { get; set; }

        /// <summary>
        /// Should migration process errors be ignored and migration continued instead of breaking?
        /// </summary>
        bool IgnoreErrors { get; set; }

        /// <summary>
        /// Should revisions of documents be migrated as own documents?
        /// </summary>
        bool MigrateRevisions { get; set; }

        /// <summary>
        /// Reset to standard settings
        /// </summary>
        void ResetToStandardSettings();

        /// <summary>
        /// Get estimated time for migration till end
        /// </summary>
        TimeSpan GetEstimatedTime();

        /// <summary>
        /// Get estimated time for migration of documentCount from current state
        /// </summary>
        TimeSpan GetEstimatedTimeForDocumentCount(int documentCount);

        /// <summary>
        /// Fires when a migration step has finished
        /// </summary>
        event EventHandler MigrationStepFinished;

        /// <summary>
        /// Event that fires, when the service has done it's job
        /// </summary>
        event EventHandler ExecutionFinished;

        /// <summary>
        /// Raises finished migration step process event
        /// </summary>
        void RaiseMigrationStepFinishedEvent();

        /// <summary>
        /// Setzt den aktuellen Fortschritt, z.B. der ausgeführten Importe
        /// </summary>
        /// <param name="allDocs">Anzahl alle Dokumente z.B. für den Import</param>
        /// <param name="currentDoc">Anzahl aktuelles Dokument</param>
        void SetCurrentProgressForList(int allDocs, int currentDoc);

        /// <summary>
        /// Should delta migration run?
        /// </summary>
        bool DeltaMigrationRunning { get; set; }

        /// <summary>
        /// Should delta migration create tasks after migration was finished?
        /// </summary>
        bool CreateTasks { get; set; }

        /// <summary>
        /// A count recorded for the last delta run, kept beside DeltaMigrationLastRun and
        /// DeltaMigrationLastStart.
        /// </summary>
        int DeltaMigrationLastRunIdsCount { get; set; }

        /// <summary>
        /// Error log count recorded for the last delta run;
        /// ISchedulerStatistics.DocumentCountErrorLog holds the current number of error log
        /// entries.
        /// </summary>
        int DeltaMigrationLastErrorLogCount { get; set; }

        /// <summary>
        /// Is the scheduler in its Dms Classic init state (<see cref="StartMigration"/> is false)?
        /// </summary>
        /// <returns>true: Initial migration has not begun; false: scheduler started the migration.</returns>
        bool IsInitialState();
    }
}
