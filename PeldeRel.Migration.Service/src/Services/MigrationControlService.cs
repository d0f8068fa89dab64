/*
 * Exposes the remote control surface of the migration service by turning each call into a recorded
 * step and a call on a workflow work item. Collaborators are resolved lazily from the injected
 * WorkItem's service container and cached for the life of the instance. Long-running work
 * (initialization, error-report streaming) is started on a Task so the remote call returns at
 * once. Report getters wrap non-system failures in a RemoteServiceException with a fixed exception
 * id, and the export result report is only available while the stored service mode is Export.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.RemoteServiceModel;
using Torderel.Framework.RemoteServiceModel.Streaming;
using Torderel.Framework.ServiceModel;
using Torderel.Framework.WorkItemModel;
using PeldeRel.ExtensionTypes;
using PeldeRel.HelperLibrary.Interface.Recorder.Implementation;
using PeldeRel.MessageIds;
using MigrationExceptions = PeldeRel.MessageIds.MigrationExceptions;
using PeldeRel.Migration.Service.Extensions;
using PeldeRel.Migration.Service.Interface;
using PeldeRel.Migration.Service.Interface.Business;
using PeldeRel.Migration.Service.Interface.Workflow;
using PeldeRel.OpCodes;
using PeldeRel.Migration.Interface;
using PeldeRel.Migration.ServiceContracts;
using PeldeRel.Migration.ServiceContracts.BusinessObjects;

namespace PeldeRel.Migration.Service.Services
{
    /// <summary>
    /// Each public method opens a RecorderScope tagged with its own MigrationControlServiceModule
    /// code, so every remote call is recorded under a distinct entry.
    /// </summary>
    [RemoteService(typeof(IMigrationControlService))]
    public class MigrationControlService : IMigrationControlService
    {
        ///<summary>
        /// Initializes a new instance of the <see cref="MigrationControlService"/> class.
        /// This constructor is executed when the service is being called remote.
        ///</summary>
        [InjectionConstructor]
        public MigrationControlService(
          [ServiceDependency]WorkItem workItem)
        {
            // The assignment runs inside a recorder scope so the construction itself is recorded
            // under the Constructor code.
            using (new RecorderScope(Reasons.Infos, MigrationControlServiceModule.Constructor))
            {
                _workItem = workItem;
            }
        }  

        private readonly WorkItem _workItem;

        private IMigrationSettingsManager _migrationSettingsManager;
        /// <summary>
        /// Each lazy property resolves its service on first access and stores it in the backing
        /// field, so later calls on this instance reuse the same object without another container
        /// lookup.
        /// </summary>
        private IMigrationSettingsManager MigrationSettingsManager
        {
            get { return _migrationSettingsManager ?? (_migrationSettingsManager = _workItem.Services.Get<IMigrationSettingsManager>(true)); }
        }

        private IExportSettingsManager _exportSettingsManager;
        private IExportSettingsManager ExportSettingsManager
        {
            get { return _exportSettingsManager ?? (_exportSettingsManager = _workItem.Services.Get<IExportSettingsManager>(true)); }
        }

        private ISchedulerWorkItem _schedulerWorkItem;
        private ISchedulerWorkItem SchedulerWorkItem
        {
            get { return _schedulerWorkItem ?? (_schedulerWorkItem = _workItem.Services.Get<ISchedulerWorkItem>(true)); }
        }

        private IInitializationWorkItem _initializationWorkItem;
        private IInitializationWorkItem InitializationWorkItem
        {
            get { return _initializationWorkItem ?? (_initializationWorkItem = _workItem.Services.Get<IInitializationWorkItem>(true)); }
        }

        private IMigrationReportWorkItem _migrationReportWorkItem;
        private IMigrationReportWorkItem MigrationReportWorkItem
        {
            get { return _migrationReportWorkItem ?? (_migrationReportWorkItem = _workItem.Services.Get<IMigrationReportWorkItem>(true)); }
        }

        private IMigrationExecutionWorkItem _migrationExecutionWorkItem;
        private IMigrationExecutionWorkItem MigrationExecutionWorkItem
        {
            get { return _migrationExecutionWorkItem ?? (_migrationExecutionWorkItem = _workItem.Services.Get<IMigrationExecutionWorkItem>(true)); }
        }

        private IExceptionsWorkItem _exceptionsWorkItem;
        private IExceptionsWorkItem ExceptionsWorkItem
        {
            get { return _exceptionsWorkItem ?? (_exceptionsWorkItem = _workItem.Services.Get<IExceptionsWorkItem>(true)); }
        }

        private IStreamingServer _streamingServer;
        private IStreamingServer StreamingServer
        {
            get { return _streamingServer ?? (_streamingServer = _workItem.Services.Get<IStreamingServer>(true)); }
        }

        /// <summary>
        /// An instance field, so it orders pipe creation only among calls on this same service
        /// instance.
        /// </summary>
        private readonly object migrationErrorReportLock = new object();

        public void SetServiceMode(RemoteServiceMode serviceMode)
        {
            using (new RecorderScope(Reasons.Infos, MigrationControlServiceModule.SetServiceMode))
            {
                // The mode is written to both settings managers, migration first, so both hold the
                // same value; if the first save throws, the export manager is left unchanged.
                MigrationSettingsManager.SaveServiceMode(serviceMode);
                ExportSettingsManager.SaveServiceMode(serviceMode);
            }
        }
        
        public void StartInitialization(bool readOnly)
        {
            using (new RecorderScope(Reasons.Infos, MigrationControlServiceModule.StartInitialization))
            {
                // Init runs on a pool thread and is not awaited, so the remote call returns before
                // initialization finishes and an exception thrown by Init stays in the task
                // instead of reaching the caller.
                Task.Factory.StartNew(() =>
                {
                    InitializationWorkItem.Init(readOnly);
                });
            }
        }

        public void ExcludeDocumentsFromMigration(RemoteMigrationDocumentCollection documentsToExclude)
        {
            using (new RecorderScope(Reasons.Infos, MigrationControlServiceModule.ExcludeDocumentsFromMigration))
            {
                // Exclude and include share one work-item method; true marks the documents as
                // excluded and IncludeDocumentsInMigration passes false to clear the mark.
                MigrationExecutionWorkItem.SetExcludeFlagOfDocuments(documentsToExclude, true);
            }
        }

        public void IncludeDocumentsInMigration(RemoteMigrationDocumentCollection documentsToInclude)
        {
            using (new RecorderScope(Reasons.Infos, MigrationControlServiceModule.IncludeDocumentsInMigration))
            {
                MigrationExecutionWorkItem.SetExcludeFlagOfDocuments(documentsToInclude, false);
            }
        }

        public void StartMigrationWithRequirementsCheck()
        {
            using (new RecorderScope(Reasons.Infos, MigrationControlServiceModule.StartMigrationWithRequirementsCheck))
            {
                // Pause, start and continue all go through the scheduler work item, so a start is
                // handed to the scheduler rather than run directly here.
                SchedulerWorkItem.Start();
            }
        }

        public void StartMigrationForDocumentListWithRequirementsCheck(RemoteMigrationDocumentCollection documentsToMigrate)
        {
            using (new RecorderScope(Reasons.Infos, MigrationControlServiceModule.StartMigrationForDocumentListWithRequirementsCheck))
            {
                SchedulerWorkItem.Start(documentsToMigrate);
            }
        }

        public void PauseMigration()
        {
            using (new RecorderScope(Reasons.Infos, MigrationControlServiceModule.PauseMigration))
            {
                SchedulerWorkItem.Stop();
            }
        }

        public void ContinueMigrationWithRequirementsCheck()
        {
            using (new RecorderScope(Reasons.Infos, MigrationControlServiceModule.ContinueMigrationWithRequirementsCheck))
            {
                SchedulerWorkItem.Continue();
            }
        }

        public void StartDeltaMigration()
        {
            using (new RecorderScope(Reasons.Infos, MigrationControlServiceModule.StartDeltaMigration))
            {
                // The context is switched to DeltaMigration before Start is called, so it is
                // already in place when the scheduler run begins; with the calls swapped the run
                // would start under the previous context.
                MigrationReportWorkItem.SetMigrationContext(RemoteMigrationContext.DeltaMigration);
                SchedulerWorkItem.Start();
            }
        }

        public RemoteMigrationReport GetMigrationReport()
        {
            using (new RecorderScope(Reasons.Infos, MigrationControlServiceModule.GetMigrationReport))
            {
                // The filter lets exceptions that IsSystemException classifies as system
                // exceptions pass through unchanged; all others are traced and rethrown wrapped
                // with id Dox50001, the original kept as the inner exception.
                try
                {
                    return MigrationReportWorkItem.GetMigrationReport();
                }
                catch (Exception ex) when (!ex.IsSystemException())
                {
                    Torderel.Framework.Diagnostics.Tracer.Error("PeldeRel.Migration.Service", ex);
                    throw new RemoteServiceException(MigrationExceptions.Dox50001.ExceptionId, ex);
                }
            }
        }

        public RemoteMigrationReport GetMigrationReportFromDb()
        {
            using (new RecorderScope(Reasons.Infos, MigrationControlServiceModule.GetMigrationReportFromDb))
            {
                try
                {
                    // The report is first loaded from the database (with false as the argument)
                    // and then read back through GetMigrationReport, so the returned report is
                    // whatever the load has put in place; failures from either call are wrapped
                    // with Dox50014.
                    MigrationReportWorkItem.LoadLastMigrationReportFromDb(false);

                    return MigrationReportWorkItem.GetMigrationReport();
                }
                catch (Exception ex) when (!ex.IsSystemException())
                {
                    Torderel.Framework.Diagnostics.Tracer.Error("PeldeRel.Migration.Service", ex);
                    throw new RemoteServiceException(MigrationExceptions.Dox50014.ExceptionId, ex);
                }
            }
        }

        public RemoteDeltaMigrationReport GetDeltaMigrationReport()
        {
            using (new RecorderScope(Reasons.Infos, MigrationControlServiceModule.GetDeltaMigrationReport))
            {
                // Unlike the other getters this catch has no filter, so every exception, system
                // ones included, is traced and wrapped with Dox50010.
                try
                {
                    return MigrationExecutionWorkItem.GetDeltaMigrationReport();
                }
                catch (Exception ex)
                {
                    Torderel.Framework.Diagnostics.Tracer.Error("PeldeRel.Migration.Service", ex);
                    throw new RemoteServiceException(MigrationExceptions.Dox50010.ExceptionId, ex);
                }
            }
        }

        public void StartDownloadMigrationErrorReport(string pipeId)
        {
            using (new RecorderScope(Reasons.Infos, MigrationControlServiceModule.StartDownloadMigrationErrorReport))
            {
                try
                {
                    // The pipe is created synchronously inside the try, so a failure to create it
                    // reaches the caller wrapped with Dox50009; the lock is released as soon as
                    // the task is queued, so serialization itself runs outside it.
                    lock (migrationErrorReportLock)
                    {
                        // Create PipeStream
                        var pipeStream = StreamingServer.CreatePipe(pipeId, PipeConfiguration.Download);

                        // The stream is handed to the background task, which owns it from here and
                        // disposes it; exceptions raised during serialization stay in the task and
                        // are not wrapped for the caller.
                        Task.Factory.StartNew(() =>
                        {
                            SerializeMigrationErrorReport(pipeStream);
                        });
                    }
                }
                catch (Exception ex) when (!ex.IsSystemException())
                {
                    Torderel.Framework.Diagnostics.Tracer.Error("PeldeRel.Migration.Service", ex);
                    throw new RemoteServiceException(MigrationExceptions.Dox50009.ExceptionId, ex);
                }
            }
        }

        public void StartDownloadMigrationErrorReportFromDb(string pipeId)
        {
            using (new RecorderScope(Reasons.Infos, MigrationControlServiceModule.StartDownloadMigrationErrorReportFromDb))
            {
                // Errors are loaded from file and updated before the download starts, so the
                // streamed report contains them; these two calls sit outside any try, so their
                // exceptions propagate unwrapped.
                MigrationReportWorkItem.LoadErrorsFromFile();
                MigrationReportWorkItem.UpdateErrors();

                StartDownloadMigrationErrorReport(pipeId);
            }
        }

        public void AddDocumentsToMigrationActionList(RemoteMigrationDocumentCollection remoteMigrationDocumentCollection)
        {
            using (new RecorderScope(Reasons.Infos, MigrationControlServiceModule.AddDocumentsToMigrationActionList))
            {
                // The collection is broken up with Split(10) and each part is passed to the work
                // item in its own call, in order; removal below sends the whole collection in a
                // single call.
                var splitDocumentsToAdd = remoteMigrationDocumentCollection.Split(10);

                foreach (var documentsToAdd in splitDocumentsToAdd)
                {
                    MigrationExecutionWorkItem.AddDocumentsToMigrationActionList(documentsToAdd);
                }
            }
        }

        public void RemoveDocumentsFromMigrationActionList(RemoteMigrationDocumentCollection remoteMigrationDocumentCollection)
        {
            using (new RecorderScope(Reasons.Infos, MigrationControlServiceModule.RemoveDocumentsFromMigrationActionList))
            {
                MigrationExecutionWorkItem.RemoveDocumentsFromMigrationActionList(remoteMigrationDocumentCollection);
            }
        }

        public int GetExceptionCount()
        {
            using (new RecorderScope(Reasons.Infos, MigrationControlServiceModule.GetExceptionCount))
            {
                return ExceptionsWorkItem.GetExceptionCount();
            }
        }

        public void SetSchedule(RemoteSchedule schedule)
        {
            using (new RecorderScope(Reasons.Infos, MigrationControlServiceModule.SetSchedule))
            {
                // Schedule and scheduler state are stored through the report work item, not the
                // scheduler work item used to start and stop runs.
                MigrationReportWorkItem.UpdateSchedule(schedule);
            }
        }

        public void SetSchedulerState(bool active)
        {
            using (new RecorderScope(Reasons.Infos, MigrationControlServiceModule.SetSchedulerState))
            {
                MigrationReportWorkItem.SetSchedulerState(active);
            }
        }

        public RemoteExportResultReport GetExportResultReport()
        {
            using (new RecorderScope(Reasons.Infos, MigrationControlServiceModule.GetExportResultReport))
            {
                var currentServiceMode = MigrationSettingsManager.GetServiceMode();

                // The report is only served in Export mode; otherwise the message names the enum
                // and current value, built from nameof(RemoteServiceMode) and currentServiceMode,
                // e.g. "RemoteServiceMode." followed by the mode's name.
                if(currentServiceMode != RemoteServiceMode.Export)
                {
                    throw new NotSupportedException(string.Format("getting export result report is not supported for {0}.{1}",
                        nameof(RemoteServiceMode), currentServiceMode));
                }

                // This work item is resolved on every call instead of being cached like the other
                // collaborators.
                var checkExportResultWorkItem = _workItem.Services.Get<IWorkItemManager>(true).GetWorkItem<ICheckExportResultWorkItem>(_workItem);

                RemoteCheckMigrationReport checkMigrationReport;
                try
                {
                    checkMigrationReport = checkExportResultWorkItem.RunGetExportResult();
                }
                finally
                {
                    // Terminate runs right after the result is fetched, or if the run throws, so
                    // the check work item is finished whether or not documents are missing.
                    checkExportResultWorkItem.Terminate();
                }

                // On any result other than Success the missing documents are written to the error
                // log and the migration report is updated with true, so later report reads include
                // them.
                if (checkMigrationReport.Result != RemoteCheckMigrationResult.Success)
                {
                    InitializationWorkItem.MigrationWorkItemAdapter.AddErrorLogEntries(checkMigrationReport.NotExistingDocumentList);
                    MigrationReportWorkItem.UpdateMigrationReport(true);
                }
                
                // The count is taken from NotExistingDocumentList even when the result is Success.
                return new RemoteExportResultReport { MissingDocumentCount = checkMigrationReport.NotExistingDocumentList.Count };
            }
        }

        /// <summary>
        /// Runs on the task started by StartDownloadMigrationErrorReport; the using block disposes
        /// the pipe when serialization ends or throws, so the stream is always closed.
        /// </summary>
        private void SerializeMigrationErrorReport(Stream pipeStream)
        {
            using (new RecorderScope(Reasons.Infos, MigrationControlServiceModule.SerializeMigrationErrorReport))
            {
                // Create MigrationErrorReport and stream it
                using (pipeStream)
                {
                    MigrationReportWorkItem.SerializeMigrationErrorReportToStream(pipeStream);
                }                
            }
        }
    }
}
