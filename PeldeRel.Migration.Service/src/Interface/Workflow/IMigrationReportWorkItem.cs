/*
 * Keeps the migration context, state and report, and refreshes report parts such as errors,
 * actions, schedule, read-only mode and planned start. It can load the last report from the
 * database, load errors from a file, and write the error report into a stream.
 */
namespace PeldeRel.Migration.Service.Interface.Workflow
{
    using System;
    using System.IO;
    using PeldeRel.Migration.ServiceContracts;
    using PeldeRel.Migration.ServiceContracts.BusinessObjects;

    public interface IMigrationReportWorkItem
    {
        RemoteMigrationContext MigrationContext { get; }

        RemoteMigrationState MigrationState { get; }

        RemoteMigrationReport GetMigrationReport();

        /// <summary>
        /// Writes into a stream that the caller supplies rather than returning data.
        /// </summary>
        void SerializeMigrationErrorReportToStream(Stream stream);

        void UpdateReadOnlyMode();

        void UpdatePlannedStartDate(DateTime plannedStartDate);

        /// <summary>
        /// Sets up the state separately from SetMigrationState, which replaces it with a given
        /// object.
        /// </summary>
        void InitializeMigrationState();

        void LoadLastMigrationReportFromDb(bool updateDataPath);

        void SetMigrationContext(RemoteMigrationContext remoteMigrationContext);

        /// <summary>
        /// writeToLog lets a caller change the state without writing a log entry.
        /// </summary>
        void SetMigrationState(RemoteMigrationState remoteMigrationState, bool writeToLog);

        /// <summary>
        /// sendMessageToClient chooses whether a client is told about the update;
        /// UpdateMigrationReport takes the same flag.
        /// </summary>
        void UpdateMigrationReadyState(bool sendMessageToClient);

        void UpdateMigrationReport(bool sendMessageToClient);

        void UpdateErrors();

        void LoadErrorsFromFile();

        void UpdateActionsInMigrationReport(RemoteMigrationDocumentCollection documents);

        void UpdateSchedule(RemoteSchedule schedule);

        void SetSchedulerState(bool active);

        /// <summary>
        /// Records the current document count as the starting point.
        /// </summary>
        void SetCurrentDocumentCountAsStart();
    }
}
