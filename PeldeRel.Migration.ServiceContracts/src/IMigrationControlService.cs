/*
 * Declares the WCF operations a client uses to run a migration: choose the service mode,
 * initialize, pick which documents take part, start, pause, continue and schedule. Progress
 * reaches the client by polling the report getters, which read either the live report or the copy
 * kept in the database. Error reports come over a named pipe instead of a return value: the client
 * opens the pipe and passes its id. SetSchedule must come before SetSchedulerState(true), because
 * turning the scheduler on expects the time to be set already.
 */
using System.ServiceModel;
using PeldeRel.Migration.ServiceContracts.BusinessObjects;

namespace PeldeRel.Migration.ServiceContracts
{
    /// <summary>
    /// Interface in the windows service for starting and controling a migration
    /// </summary>
    [ServiceContract(Namespace = "http://schemas.example/Dms/Migration/ServiceContracts/Dms/Migration/v01")]
    public interface IMigrationControlService
    {
        /// <summary>
        /// Set service mode and kind of migration we want to execute
        /// </summary>
        /// <param name="serviceMode">Export = Main Migration, Reset the CaFi Database to clean transfers, add ARP, Backup with Discard</param>
        ///  <param name="serviceMode">Migration = Differntial Migration, update CaFi Database with new data, add ARP, Backup</param>
        [OperationContract]
        void SetServiceMode(RemoteServiceMode serviceMode);

        /// <summary>
        /// Starts the initialization of the migration service.
        /// </summary>
        /// <param name="readOnly">Importing mode flag. If true no data is changed.</param>
        [OperationContract]
        void StartInitialization(bool readOnly);

        /// <summary>
        /// Takes the same collection type as IncludeDocumentsInMigration, so a list the client
        /// builds can go to either call to take those documents out of a run or put them back. No
        /// operation here sets IsOneWay, so WCF uses request-reply for it. The client waits until
        /// the service returns, and a failure in the service comes back as a fault exception.
        /// </summary>
        [OperationContract]
        void ExcludeDocumentsFromMigration(RemoteMigrationDocumentCollection documentsToExclude);

        /// <summary>
        /// The counterpart of ExcludeDocumentsFromMigration. Calling both with the same documents
        /// leaves them in the state of whichever call ran last.
        /// </summary>
        [OperationContract]
        void IncludeDocumentsInMigration(RemoteMigrationDocumentCollection documentsToInclude);

        /// <summary>
        /// The list-scoped form of StartMigrationWithRequirementsCheck: only the documents passed
        /// in are meant to be migrated. It returns void, so the client learns the outcome only from
        /// a fault or from the report operations.
        /// </summary>
        [OperationContract]
        void StartMigrationForDocumentListWithRequirementsCheck(RemoteMigrationDocumentCollection documentsToMigrate);

        /// <summary>
        /// Starts the migration after the requirements check was successfully completed
        /// </summary>
        [OperationContract]
        void StartMigrationWithRequirementsCheck();

        /// <summary>
        /// Pause the migration. The migration will stop as soon as a DMS module finishes its work.
        /// The Client will be informed when the status of the migration changes (IDataExchangeCallback.UpdateMigrationReport).
        /// </summary>
        [OperationContract]
        void PauseMigration();

        /// <summary>
        /// Continue the migration after it was paused
        /// </summary>
        [OperationContract]
        void ContinueMigrationWithRequirementsCheck();

        /// <summary>
        /// Starts the delta migration,
        /// </summary>
        [OperationContract]
        void StartDeltaMigration();

        /// <summary>
        /// Get report of migration.
        /// </summary>
        /// <returns>report for migration.</returns>
        [OperationContract]
        RemoteMigrationReport GetMigrationReport();

        /// <summary>
        /// Get report of migration from database.
        /// </summary>
        /// <returns>report for migration from database.</returns>
        [OperationContract]
        RemoteMigrationReport GetMigrationReportFromDb();

        /// <summary>
        /// Get report of delta migration
        /// </summary>
        /// <returns>Delta report for migration.</returns>
        [OperationContract]
        RemoteDeltaMigrationReport GetDeltaMigrationReport();

        /// <summary>
        /// Requests the download of the data exchange error report.
        /// </summary>
        /// <remarks>The service sends the error report back to the client over a named pipe. The messaging topic <see cref="StreamingPipeKeys.MigrationErrorReport"/> is used for this.
        /// </remarks>
        /// <param name="pipeId">Id of the named pipe.</param>
        [OperationContract]
        void StartDownloadMigrationErrorReport(string pipeId);

        /// <summary>
        /// Requests the download of the data exchange error report from the database.
        /// </summary>
        /// <remarks>The service sends the error report back to the client over a named pipe. The messaging topic <see cref="StreamingPipeKeys.MigrationErrorReport"/> is used for this.
        /// </remarks>
        /// <param name="pipeId">Id of the named pipe.</param>
        [OperationContract]
        void StartDownloadMigrationErrorReportFromDb(string pipeId);

        /// <summary>
        /// Adds a document to the last migration error list. The document is planned to be re-migrated.
        /// </summary>
        /// <param name="remoteMigrationDocumentCollection">The document collection to add.</param>
        [OperationContract]
        void AddDocumentsToMigrationActionList(RemoteMigrationDocumentCollection remoteMigrationDocumentCollection);

        /// <summary>
        /// Removes a document from the last migration error list. The document is not planned to be re-migrated.
        /// </summary>
        /// <param name="remoteMigrationDocumentCollection">The document collection to remove.</param>
        [OperationContract]
        void RemoveDocumentsFromMigrationActionList(RemoteMigrationDocumentCollection remoteMigrationDocumentCollection);

        /// <summary>
        /// Gets the count of the unhandled exceptions which can cause a service crash
        /// </summary>
        /// <returns>The count of unhandled exceptions</returns>
        [OperationContract]
        int GetExceptionCount();

        /// <summary>
        /// Sets the schedule with the date and time.
        /// </summary>
        /// <param name="schedule">The schedule</param>
        [OperationContract]
        void SetSchedule(RemoteSchedule schedule);

        /// <summary>
        /// Turns the windows service scheduler on or off. The schedule with the time should already be set when turning it on.
        /// </summary>
        /// <param name="active">True, if the scheduler should be active; false, if the scheduler should be turned off.</param>
        [OperationContract]
        void SetSchedulerState(bool active);

        /// <summary>
        /// Get report of export result.
        /// </summary>
        /// <returns>Export Resultr Report</returns>
        [OperationContract]
        RemoteExportResultReport GetExportResultReport();
    }
}
