/*
 * Remote facade for migration control, scheduling and reporting that forwards each call through
 * the execution work item. Start, pause, continue, include and exclude requests are therefore
 * applied strictly one after another on the worker under the caller's migration user. Every queued
 * method blocks the remote caller until its inner call has finished and returns any result
 * produced on the worker. The two error-report download starters bypass the queue and call the
 * inner service directly on the remoting thread.
 */
using PeldeRel.Migration.MigrationService.Interfaces.Workflow;
using PeldeRel.Migration.ServiceContracts;
using PeldeRel.Migration.ServiceContracts.BusinessObjects;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.RemoteServiceModel;
using Torderel.Framework.ServiceModel;
using Torderel.Framework.WorkItemModel;

namespace PeldeRel.Migration.MigrationService.Services
{
    /// <summary>
    /// Singleton Windows service responsible for defering the requests coming over the remoting interface to the MigrationService application.
    /// This defered execution is done so that the whole MigrationService runs synchronously.
    /// </summary>
    [RemoteService(typeof(IMigrationControlWindowsService))]
    public class MigrationControlWindowsService : IMigrationControlWindowsService, IMigrationControlService
    {
        private readonly IMigrationControlService _migrationControlService;
        private readonly IExecutionWorkItem _executionWorkItem;

        [InjectionConstructor]
        public MigrationControlWindowsService([ServiceDependency] WorkItem workItem)
        {
            Guard.ArgumentNotNull(workItem, "workItem");

            // Both dependencies are resolved once; a null workItem is rejected by Guard before
            // either lookup.
            _migrationControlService = workItem.Services.Get<IMigrationControlService>(true);
            _executionWorkItem = workItem.Services.Get<IExecutionWorkItem>(true);
        }

        /// <summary>
        /// Sets the running state of the service.
        /// </summary>
        public void SetServiceMode(RemoteServiceMode serviceMode)
        {
            // A single argument without a result selects the Action<T> overload, so serviceMode is
            // captured and passed on the worker.
            _executionWorkItem.Execute(_migrationControlService.SetServiceMode, serviceMode);
        }

        /// <summary>
        /// Starts the initialization.
        /// </summary>
        public void StartInitialization(bool readOnly)
        {
            // readOnly is forwarded unchanged, and the caller returns only once initialization has
            // run on the worker.
            _executionWorkItem.Execute(_migrationControlService.StartInitialization, readOnly);
        }

        /// <summary>
        /// Excludes a list of documents with the passed ids form the migration.
        /// </summary>
        public void ExcludeDocumentsFromMigration(RemoteMigrationDocumentCollection documentsToExclude)
        {
            // Exclude and include requests are queued in arrival order, so an include sent after
            // an exclude for the same documents reaches the inner service last.
            _executionWorkItem.Execute(_migrationControlService.ExcludeDocumentsFromMigration, documentsToExclude);
        }

        /// <summary>
        /// Includes a list of documents with the passed ids in the migration.
        /// </summary>
        public void IncludeDocumentsInMigration(RemoteMigrationDocumentCollection documentsToInclude)
        {
            _executionWorkItem.Execute(_migrationControlService.IncludeDocumentsInMigration, documentsToInclude);
        }

        /// <summary>
        /// Starts the migration for a list of documents with the passed document ids.
        /// </summary>
        public void StartMigrationForDocumentListWithRequirementsCheck(RemoteMigrationDocumentCollection documentsToMigrate)
        {
            // The closure captures a reference to the document collection, and the inner service
            // reads that collection when the worker runs the entry.
            _executionWorkItem.Execute(_migrationControlService.StartMigrationForDocumentListWithRequirementsCheck, documentsToMigrate);
        }

        /// <summary>
        /// Starts the migration.
        /// </summary>
        public void StartMigrationWithRequirementsCheck()
        {
            // Starting, pausing and continuing share the one queue, so a pause cannot overlap a
            // start call that is still running on the worker.
            _executionWorkItem.Execute(_migrationControlService.StartMigrationWithRequirementsCheck);
        }

        /// <summary>
        /// Pauses the migration.
        /// </summary>
        public void PauseMigration()
        {
            // Returns only after the inner pause has run on the worker under the caller's
            // migration user.
            _executionWorkItem.Execute(_migrationControlService.PauseMigration);
        }

        /// <summary>
        /// Continues the migration.
        /// </summary>
        public void ContinueMigrationWithRequirementsCheck()
        {
            // Continue uses the same queue, so it runs after any pause that was queued before it.
            _executionWorkItem.Execute(_migrationControlService.ContinueMigrationWithRequirementsCheck);
        }

        /// <summary>
        /// Starts the delta migration.
        /// </summary>
        public void StartDeltaMigration()
        {
            // A parameterless void call queued through the Action overload; the caller waits until
            // the delta migration call on the worker returns.
            _executionWorkItem.Execute(_migrationControlService.StartDeltaMigration);
        }

        /// <summary>
        /// Gets the migration report.
        /// </summary>
        /// <returns></returns>
        public RemoteMigrationReport GetMigrationReport()
        {
            // Report reads go through the queue too, so a report requested while another call runs
            // is produced only after that call has ended.
            return _executionWorkItem.Execute(_migrationControlService.GetMigrationReport);
        }

        /// <summary>
        /// Gets the migration report from the database.
        /// </summary>
        /// <returns></returns>
        public RemoteMigrationReport GetMigrationReportFromDb()
        {
            return _executionWorkItem.Execute(_migrationControlService.GetMigrationReportFromDb);
        }

        /// <summary>
        /// Gets the delta migration report.
        /// </summary>
        /// <returns></returns>
        public RemoteDeltaMigrationReport GetDeltaMigrationReport()
        {
            // The delta report is produced on the worker and returned through the result captured
            // by the Func overload.
            return _executionWorkItem.Execute(_migrationControlService.GetDeltaMigrationReport);
        }

        /// <summary>
        /// Starts the download of the migration error report.
        /// </summary>
        public void StartDownloadMigrationErrorReport(string pipeId)
        {
            // This method should not invoke the _executionWorkItem because it starts an asynchrous process 
            // and should not block the execution engine.
            _migrationControlService.StartDownloadMigrationErrorReport(pipeId);
        }
        
        /// <summary>
        /// Starts the download of the migration error report from the database.
        /// </summary>
        public void StartDownloadMigrationErrorReportFromDb(string pipeId)
        {
            // This method should not invoke the _executionWorkItem because it starts an asynchrous process 
            // and should not block the execution engine.
            _migrationControlService.StartDownloadMigrationErrorReportFromDb(pipeId);
        }

        /// <summary>
        /// Adds a collection of MigrationDocuments to the action list.
        /// Documents will be handled and migrated from this list.
        /// </summary>
        /// <param name="remoteMigrationDocumentCollection">The remote migration document collection.</param>
        public void AddDocumentsToMigrationActionList(RemoteMigrationDocumentCollection remoteMigrationDocumentCollection)
        { 
            // The collection is handed to the inner service on the worker, and the caller waits
            // until the inner add has returned.
            _executionWorkItem.Execute(_migrationControlService.AddDocumentsToMigrationActionList, remoteMigrationDocumentCollection);
        }

        /// <summary>
        /// Removes a collection of MigrationDocuments from the action list.
        /// Documents will not be handled and migrated from this list.
        /// </summary>
        /// <param name="remoteMigrationDocumentCollection">The remote migration document collection.</param>
        public void RemoveDocumentsFromMigrationActionList(RemoteMigrationDocumentCollection remoteMigrationDocumentCollection)
        {
            // This is queued like additions, so add and remove requests reach the inner service in
            // the order they were sent.
            _executionWorkItem.Execute(_migrationControlService.RemoveDocumentsFromMigrationActionList, remoteMigrationDocumentCollection);
        }

        /// <summary>
        /// Gets the count of documents in the MigrationExceptions table.
        /// </summary>
        public int GetExceptionCount()
        {
            // The count is computed on the worker and returned once the entry has ended.
            return _executionWorkItem.Execute(_migrationControlService.GetExceptionCount);
        }

        /// <summary>
        /// Sets the schedule.
        /// </summary>
        public void SetSchedule(RemoteSchedule schedule)
        {
            // The schedule object is captured and passed to the inner service on the worker.
            _executionWorkItem.Execute(_migrationControlService.SetSchedule, schedule);
        }

        /// <summary>
        /// Sets the state of the scheduler.
        /// </summary>
        /// <param name="active">if set to <c>true</c> enable the scheduler, otherwise <c>false</c>.</param>
        public void SetSchedulerState(bool active)
        {
            // active is forwarded unchanged through the Action<T> overload.
            _executionWorkItem.Execute(_migrationControlService.SetSchedulerState, active);
        }

        /// <summary>
        /// Gets the documents flag counters for export stats
        /// </summary>
        public RemoteExportResultReport GetExportResultReport()
        {
            // The export report is read on the worker, so it waits for any call already queued
            // ahead of it.
            return _executionWorkItem.Execute(_migrationControlService.GetExportResultReport);
        }
    }
}
