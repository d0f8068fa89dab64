/*
 * Forwards migration control calls to the remote migration control Windows service through a
 * lazily cached proxy. These cover mode, initialization, document exclusion and inclusion, start,
 * pause, continue, delta migration, action lists, scheduling and reports. Error reports are
 * handled differently: they travel over named pipes instead of as return values. For a download,
 * the broker first creates a server pipe under the pipe id the client supplies. On a background
 * task it then asks the Windows service to publish the report on a second, freshly named pipe and
 * opens that pipe as a client. It reads one RemoteMigrationErrorReport with DataContractSerializer
 * and writes it into the client's pipe.
 */
using System;
using System.Linq;
using Torderel.Framework.RemoteServiceModel;
using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.WorkItemModel;
using PeldeRel.Migration.ServiceContracts;
using PeldeRel.Migration.ServiceContracts.BusinessObjects;
using Torderel.Framework.ServiceModel;
using Torderel.Framework.RemoteServiceModel.Streaming;
using System.Threading.Tasks;
using System.Runtime.Serialization;
using System.IO;

namespace PeldeRel.Migration.MigrationBrokerService.Services
{
    /// <summary>
    /// Defines a broker service to send the migration control service.
    /// </summary>
    [RemoteService(typeof(IMigrationControlBrokerService))]
    public class MigrationControlBrokerService : IMigrationControlBrokerService
    {
        #region Fields

        /// <summary>
        /// Injected container: the remote proxy comes from RemoteServices, and the two streaming
        /// endpoints come from the local Services.
        /// </summary>
        private readonly WorkItem _workItem;

        private IMigrationControlWindowsService _migrationControlWindowsService;
        /// <summary>
        /// Serves the pipe that the desktop client reads the error report from.
        /// </summary>
        private IStreamingServer _streamingServer;
        /// <summary>
        /// Connects to the pipe that the Windows service writes the error report to.
        /// </summary>
        private IStreamingClient _streamingClient;

        /// <summary>
        /// All three accessors resolve on first use and cache the result for the life of this
        /// instance; the constructor resolves nothing.
        /// </summary>
        private IMigrationControlWindowsService MigrationControlWindowsService
        {
            get
            {
                if (_migrationControlWindowsService == null)
                {
                    _migrationControlWindowsService = _workItem.RemoteServices
                        .Get<IMigrationControlWindowsService>(true);
                }
                return _migrationControlWindowsService;
            }
        }

        private IStreamingServer StreamingServer
        {
            get
            {
                // Stays null until the first error report download needs the server pipe.
                if (_streamingServer == null)
                {
                    _streamingServer = _workItem.Services.Get<IStreamingServer>(true);
                }
                return _streamingServer;
            }
        }

        private IStreamingClient StreamingClient
        {
            get
            {
                // Stays null until the first error report download opens the service-side pipe.
                if (_streamingClient == null)
                {
                    _streamingClient = _workItem.Services.Get<IStreamingClient>(true);
                }
                return _streamingClient;
            }
        }
        #endregion Fields

        #region Initialization

        /// <summary>
        /// Initializes the <see cref="MigrationControlBrokerService"/> class.
        /// </summary>
        /// <param name="workItem">The work item.</param>
        [InjectionConstructor]
        public MigrationControlBrokerService([ServiceDependency] WorkItem workItem)
        {
            _workItem = workItem;
        }

        #endregion Initialization

        #region IMigrationControlService Members

        /// <summary>
        /// Sets the mode of the service (normal or suspended).
        /// </summary>
        /// <param name="serviceMode"></param>
        public void SetServiceMode(RemoteServiceMode serviceMode)
        {
            MigrationControlWindowsService.SetServiceMode(serviceMode);
        }

        /// <summary>
        /// Starts the initialization 
        /// </summary>
        /// <param name="readOnly"></param>
        public void StartInitialization(bool readOnly)
        {
            // The readOnly flag is passed through without being interpreted here.
            MigrationControlWindowsService.StartInitialization(readOnly);
        }

        /// <summary>
        /// Excludes the documents for the DMS migration by setting the flag ExcludedFromMigration in the database 
        /// </summary>
        /// <param name="documentsToExclude"></param>
        public void ExcludeDocumentsFromMigration(RemoteMigrationDocumentCollection documentsToExclude)
        {
            // The collection is forwarded as given; the broker neither validates nor deduplicates
            // the documents.
            MigrationControlWindowsService.ExcludeDocumentsFromMigration(documentsToExclude);
        }

        /// <summary>
        /// Includes the documents for the DMS migration by deleting the flag ExcludedFromMigration in the database 
        /// </summary>
        /// <param name="documentsToInclude"></param>
        public void IncludeDocumentsInMigration(RemoteMigrationDocumentCollection documentsToInclude)
        {
            MigrationControlWindowsService.IncludeDocumentsInMigration(documentsToInclude);
        }

        /// <summary>
        /// Starts DMS migration for document list if migration can start
        /// </summary>
        /// <param name="documentsToMigrate"></param>
        public void StartMigrationForDocumentListWithRequirementsCheck(RemoteMigrationDocumentCollection documentsToMigrate)
        {
            // The requirements check runs remotely, and the void result gives the client no pass
            // or fail from this call.
            MigrationControlWindowsService.StartMigrationForDocumentListWithRequirementsCheck(documentsToMigrate);
        }

        /// <summary>
        /// Starts the complete DMS migration if migration can start
        /// </summary>
        public void StartMigrationWithRequirementsCheck()
        {
            MigrationControlWindowsService.StartMigrationWithRequirementsCheck();
        }

        /// <summary>
        /// Suspends the current migration
        /// </summary>
        public void PauseMigration()
        {
            MigrationControlWindowsService.PauseMigration();
        }

        /// <summary>
        /// Continues the current migration if migration can start
        /// </summary>
        public void ContinueMigrationWithRequirementsCheck()
        {
            // As with the start methods, whether migration may continue is decided remotely, and
            // nothing is returned here.
            MigrationControlWindowsService.ContinueMigrationWithRequirementsCheck();
        }

        /// <summary>
        /// Starts the Delta DMS-Migration.
        /// </summary>
        public void StartDeltaMigration()
        {
            MigrationControlWindowsService.StartDeltaMigration();
        }

        /// <summary>
        /// Gets the migration report.
        /// </summary>
        /// <returns>
        /// remote migration report object
        /// </returns>
        public RemoteMigrationReport GetMigrationReport()
        {
            return MigrationControlWindowsService.GetMigrationReport();
        }

        /// <summary>
        /// Gets the migration report from database.
        /// </summary>
        /// <returns>
        /// remote migration report object
        /// </returns>
        public RemoteMigrationReport GetMigrationReportFromDb()
        {
            return MigrationControlWindowsService.GetMigrationReportFromDb();
        }

        /// <summary>
        /// Gets the delta migration report from database.
        /// </summary>
        /// <returns>
        /// remote delta migration report object
        /// </returns>
        public RemoteDeltaMigrationReport GetDeltaMigrationReport()
        {
            return MigrationControlWindowsService.GetDeltaMigrationReport();
        }

        /// <summary>
        /// Starts the migration error report.
        /// </summary>
        /// <returns></returns>
        public void StartDownloadMigrationErrorReport(string pipeId)
        {
            // Passing the method group evaluates the proxy property now, so the remote proxy is
            // resolved on the calling thread before the background task starts.
            StartDownloadMigrationErrorReport(pipeId, MigrationControlWindowsService.StartDownloadMigrationErrorReport);            
        }

        /// <summary>
        /// Starts the migration error report from database.
        /// </summary>
        /// <returns></returns>
        public void StartDownloadMigrationErrorReportFromDb(string pipeId)
        {
            // Uses the same pipe flow as the method above; only the remote method that produces
            // the report differs.
            StartDownloadMigrationErrorReport(pipeId, MigrationControlWindowsService.StartDownloadMigrationErrorReportFromDb);
        }

        /// <summary>
        /// Opens the pipe and serializes the report and sends it to the client
        /// </summary>
        /// <param name="pipeId"></param>
        /// <param name="startDownloadMethod"></param>
        private void StartDownloadMigrationErrorReport(string pipeId, Action<string> startDownloadMethod)
        {
            // The server pipe is created synchronously under the client-chosen id, so it already
            // exists when this call returns and the client can connect.
            PipeStream pipeStreamPdf = StreamingServer.CreatePipe(pipeId, PipeConfiguration.Download);

            // The task is not awaited: the call returns at once and the report is written later,
            // and exceptions inside the task are not reported back to this call.
            Task.Factory.StartNew(() => SerializeMigrationErrorReport(pipeStreamPdf, startDownloadMethod));
        }

        /// <summary>
        /// Gets the error report out of the stream and serializes it back on the other pipe
        /// </summary>
        /// <param name="pipeStreamUpload"></param>
        /// <returns></returns>
        private void SerializeMigrationErrorReport(Stream pipeStreamUpload, Action<string> startDownloadMethod)
        {
            // Both pipes are disposed when this method leaves, whether on success, on the early
            // return or on an exception, which ends the stream the client is reading.
            using (pipeStreamUpload)
            {
                using (PipeStream responsePipeStream = OpenStreamingPipe(startDownloadMethod))
                {
                    // A single serializer for RemoteMigrationErrorReport both reads from the
                    // service pipe and writes to the client pipe, so both sides use the same
                    // contract.
                    var xmlSerializer = new DataContractSerializer(typeof(RemoteMigrationErrorReport));
                    // A null or differently typed object fails the pattern match; in that case
                    // nothing is written and the client pipe is closed empty.
                    if (!(xmlSerializer.ReadObject(responsePipeStream) is RemoteMigrationErrorReport remoteMigrationErrorReport))
                    {
                        return;
                    }
                    xmlSerializer.WriteObject(pipeStreamUpload, remoteMigrationErrorReport);
                }
            }
        }

        /// <summary>
        /// Opens the streaming pipe.
        /// </summary>
        /// <param name="startDownloadMethod"></param>
        /// <returns></returns>
        private PipeStream OpenStreamingPipe(Action<string> startDownloadMethod)
        {
            StreamingEndpointConfiguration endpointConfiguration =
                new StreamingEndpointConfiguration("PeldeRel.Migration.MigrationService");

            // A new Guid per call is appended to the MigrationErrorReportPipe prefix, so
            // concurrent downloads do not share a pipe name.
            string fileDownloadPipeId = $"MigrationErrorReportPipe{Guid.NewGuid()}";

            // The Windows service is given the name before the open below, and the open then
            // connects to that same name.
            startDownloadMethod.Invoke(fileDownloadPipeId);

            // The returned stream belongs to the caller, and SerializeMigrationErrorReport
            // disposes it through its using block.
            PipeStream requestPipeStream =
              StreamingClient.OpenPipe(endpointConfiguration, fileDownloadPipeId, 10000);

            return requestPipeStream;
        }

        /// <summary>
        /// Adds the documents to migration action list.
        /// </summary>
        /// <param name="remoteMigrationDocumentCollection">The remote migration document collection.</param>
        public void AddDocumentsToMigrationActionList(RemoteMigrationDocumentCollection remoteMigrationDocumentCollection)
        {
            // The collection is forwarded unchanged; adding and removing go to separate remote
            // methods.
            MigrationControlWindowsService.AddDocumentsToMigrationActionList(remoteMigrationDocumentCollection);
        }

        /// <summary>
        ///  Removes the documents to migration action list.
        /// </summary>
        /// <param name="remoteMigrationDocumentCollection">The remote migration document collection.</param>
        public void RemoveDocumentsFromMigrationActionList(RemoteMigrationDocumentCollection remoteMigrationDocumentCollection)
        {
            MigrationControlWindowsService.RemoveDocumentsFromMigrationActionList(remoteMigrationDocumentCollection);
        }

        /// <summary>
        /// Gets the amount of exceptions.
        /// </summary>
        /// <returns>
        /// amount of exceptions
        /// </returns>
        public int GetExceptionCount()
        {
            // The count is computed remotely, and the broker adds nothing to it.
            return MigrationControlWindowsService.GetExceptionCount();
        }

        /// <summary>
        /// Sets the schedule.
        /// </summary>
        /// <param name="schedule">The schedule.</param>
        public void SetSchedule(RemoteSchedule schedule)
        {
            // The schedule object is forwarded as is; the broker keeps no scheduler state of its
            // own.
            MigrationControlWindowsService.SetSchedule(schedule);
        }

        /// <summary>
        /// Sets the scheduler state.
        /// </summary>
        /// <param name="active">if set to <c>true</c> [active].</param>
        public void SetSchedulerState(bool active)
        {
            // The active flag is forwarded separately from SetSchedule, so enabling or disabling
            // does not resend the schedule.
            MigrationControlWindowsService.SetSchedulerState(active);
        }

        /// <summary>
        /// Get RemoteExportResultReport.
        /// </summary>
        /// <returns></returns>
        public RemoteExportResultReport GetExportResultReport()
        {
            // The report is returned directly from the remote service with no local caching.
            return MigrationControlWindowsService.GetExportResultReport();
        }

        #endregion IMigrationControlService Members
    }
}
