/*
 * Coordinates the archive migration runs from service calls: a requirements check runs as a task,
 * and its continuation either records a failed state or starts a full, partial or delta run.
 * Migration work runs through the adapter obtained from InitializationWorkItem. The report work
 * item holds the shared migration state and context, and every step updates it. All run paths end
 * in OnMigrationFinished, which sets the final state, records telemetry for finished runs, raises
 * MigrationFinished and sends update messages. Other members edit action lists, exclusions,
 * confirmations and settings, and the report is refreshed after each change.
 */
using PeldeRel.ExtensionTypes;
using PeldeRel.HelperLibrary.Interface.Recorder.Implementation;
using PeldeRel.Migration.Interface;
using PeldeRel.Migration.Service.Extensions;
using PeldeRel.Migration.Service.Interface;
using PeldeRel.Migration.Service.Interface.BusinessObjects;
using PeldeRel.Migration.Service.Interface.Business;
using PeldeRel.Migration.Service.Interface.Workflow;
using PeldeRel.Migration.ServiceContracts;
using PeldeRel.Migration.ServiceContracts.BusinessObjects;
using PeldeRel.MessageIds;
using MigrationExceptions = PeldeRel.MessageIds.MigrationExceptions;
using PeldeRel.OpCodes;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.PlugInModel;
using Torderel.Framework.RemoteServiceModel;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Threading.Tasks;

namespace PeldeRel.Migration.Service.Workflow
{
    [Service(typeof (IMigrationExecutionWorkItem))]
    public class MigrationExecutionWorkItem : WorkItemBase, IMigrationExecutionWorkItem
    {
        /// <summary>
        /// Each collaborator below is resolved from Services on first access through its property
        /// and cached in its field, so later calls reuse the same instance.
        /// </summary>
        private IMigrationReportWorkItem _migrationReportWorkItem;

        private IDataPathManager _dataPathManager;

        private IDataPathManager DataPathManager =>
            _dataPathManager ?? ( _dataPathManager = Services.Get<IDataPathManager>(true) );

        private IMigrationReportWorkItem MigrationReportWorkItem =>
            _migrationReportWorkItem ?? ( _migrationReportWorkItem = Services.Get<IMigrationReportWorkItem>(true) );

        /// <summary>
        /// Not cached here: every access reads the adapter from InitializationWorkItem again, so
        /// all members use whatever adapter it currently holds.
        /// </summary>
        private IMigrationWorkItemAdapter MigrationWorkItemAdapter => InitializationWorkItem.MigrationWorkItemAdapter;

        private IMigrationActionsManager _migrationActionsManager;

        private IMigrationActionsManager MigrationActionsManager => _migrationActionsManager ??
                                                                    (_migrationActionsManager =
                                                                        Services.Get<IMigrationActionsManager>(true));

        private IRequirementsWorkItem _requirementsWorkItem;

        private IRequirementsWorkItem RequirementsWorkItem =>
            _requirementsWorkItem ?? ( _requirementsWorkItem = Services.Get<IRequirementsWorkItem>(true) );

        private IRequirementsReportWorkItem _requirementsReportWorkItem;

        private IRequirementsReportWorkItem RequirementsReportWorkItem => _requirementsReportWorkItem ??
                                                                          (_requirementsReportWorkItem =
                                                                              Services.Get<IRequirementsReportWorkItem>(
                                                                                  true));

        private IPostMigrationWorkItem _postMigrationWorkItem;

        private IPostMigrationWorkItem PostMigrationWorkItem => _postMigrationWorkItem ??
                                                                ( _postMigrationWorkItem =
                                                                    Services.Get<IPostMigrationWorkItem>(true) );

        private IUserManager _userManager;

        private IUserManager UserManager => _userManager ??
                                            (_userManager = Services.Get<IUserManager>(true));

        private IMigrationSettingsManager _migrationSettingsManager;

        private IMigrationSettingsManager MigrationSettingsManager => _migrationSettingsManager ??
                                                                      (_migrationSettingsManager =
                                                                          Services.Get<IMigrationSettingsManager>(
                                                                              true));

        private IExportSettingsManager _exportSettingsManager;

        private IExportSettingsManager ExportSettingsManager => _exportSettingsManager ??
                                                                (_exportSettingsManager =
                                                                    Services.Get<IExportSettingsManager>(true));

        /// <summary>
        /// Raised once at the end of each start attempt, whether the run finished, was aborted or
        /// failed its requirement check.
        /// </summary>
        public event EventHandler<MigrationFinishedEventArgs> MigrationFinished;

        private void FireMigrationFinished(RemoteMigrationState migrationState)
        {
            using ( DmsRecorder.RecordScope( Reasons.Default, MigrationExecutionWorkItemModule.FireMigrationFinished,
                string.Empty ) )
            {
                // The handler is copied to a local first, so an unsubscribe between the null check
                // and the call cannot make the call hit null.
                EventHandler<MigrationFinishedEventArgs> handler = MigrationFinished;
                if ( handler == null )
                {
                    return;
                }
                handler( this, new MigrationFinishedEventArgs( migrationState ) );
            }
        }

        /// <summary>
        /// Marks every given document as Leave and sets its exclusion flag, stores them in the
        /// action list under the current user's id, then forces a migration report update. A null
        /// collection is rejected by Guard before anything is recorded.
        /// </summary>
        public void SetExcludeFlagOfDocuments(RemoteMigrationDocumentCollection documentsToExclude, bool isExcluded)
        {
            Guard.ArgumentNotNull(documentsToExclude, nameof (documentsToExclude));
            using ( DmsRecorder.RecordScope( Reasons.Default,
                MigrationExecutionWorkItemModule.SetExcludeFlagOfDocuments,
                string.Empty ) )
            {
                foreach (RemoteMigrationDocument remoteMigrationDocument in documentsToExclude)
                {
                    remoteMigrationDocument.Action = RemoteMigrationAction.Leave;
                    remoteMigrationDocument.IsExcluded = isExcluded;
                }
                MigrationActionsManager.AddDocuments(documentsToExclude.ConvertToMigrationActionDocuments(UserManager.GetUserId()));
                MigrationReportWorkItem.UpdateMigrationReport(true);
            }
        }

        public void StartMigrationForDocumentListWithRequirementsCheck(
            RemoteMigrationDocumentCollection documentsToMigrate)
        {
            using (DmsRecorder.RecordScope(Reasons.Default, MigrationExecutionWorkItemModule.StartMigrationForDocumentListWithRequirementsCheck, string.Empty))
            {
                // A non-null list gives PartialFull. Without a list, the context is Delta or Full,
                // depending on the stored first-migration setting.
                var migrationContext = GetRemoteMigrationContext(documentsToMigrate);
                MigrationReportWorkItem.SetMigrationContext(migrationContext);
                // Starting is set before the check runs, so the report already shows the context
                // and a pending start while requirements are evaluated.
                MigrationReportWorkItem.SetMigrationState(RemoteMigrationState.Starting, false);
                RequirementsWorkItem.StartCheckRequirementsTask().ContinueWith(
                    t =>
                    {
                        // A faulted check is handed to the exception handler, and the event
                        // reports whatever state the report holds at that moment; no run is
                        // started.
                        if ( t.Exception != null )
                        {
                            ExceptionsWorkItem.HandleExceptions( t );
                            FireMigrationFinished( MigrationReportWorkItem.MigrationState );
                            return;
                        }
                        if ( !RequirementsReportWorkItem.AreAllRequirementsFulfilled() )
                        {
                            MigrationReportWorkItem.SetMigrationState( RemoteMigrationState.RequirementFailed, false );
                            FireMigrationFinished( MigrationReportWorkItem.MigrationState );
                            return;
                        }
                        // Any exception thrown here, including the wrapped one from
                        // StartMigrationAndUpdateState, faults this continuation, and the outer
                        // ContinueWith passes it to ExceptionsWorkItem.HandleExceptions.
                        StartMigrationAndUpdateState( documentsToMigrate, migrationContext );
                    } ).ContinueWith( ExceptionsWorkItem.HandleExceptions );
            }
        }

        /// <summary>
        /// If a run is already paused, the pause is only relabelled as manual. Otherwise the
        /// request goes through the automatic path. Example: a Running migration becomes
        /// PauseRequested, not PauseManual, and a later manual call after it reaches Paused turns
        /// it into PauseManual.
        /// </summary>
        public void PauseMigrationManual()
        {
            using ( DmsRecorder.RecordScope( Reasons.Default, MigrationExecutionWorkItemModule.PauseMigrationManual,
                string.Empty ) )
            {
                if ( MigrationReportWorkItem.MigrationState == RemoteMigrationState.Paused ||
                     MigrationReportWorkItem.MigrationState == RemoteMigrationState.PauseAutomatic )
                {
                    MigrationReportWorkItem.SetMigrationState( RemoteMigrationState.PauseManual, true );
                }
                else
                {
                    PauseMigrationAutomatic();
                }
            }
        }

        public void PauseMigrationAutomatic()
        {
            using ( DmsRecorder.RecordScope( Reasons.Default, MigrationExecutionWorkItemModule.PauseMigration,
                string.Empty ) )
            {
                // Nothing happens unless the current state counts as running, so pausing an idle
                // or finished migration is a no-op.
                if ( !MigrationReportWorkItem.MigrationState.IsRunning() )
                {
                    return;
                }
                // The adapter is asked to pause before the state changes, so the report shows
                // PauseRequested only once the request has been passed on.
                MigrationWorkItemAdapter.RequestPause();
                MigrationReportWorkItem.SetMigrationState( RemoteMigrationState.PauseRequested, true );
            }
        }

        public void StartDeltaMigration()
        {
            using ( DmsRecorder.RecordScope( Reasons.Default, MigrationExecutionWorkItemModule.StartDeltaMigration,
                string.Empty ) )
            {
                // The continuation receives false as its state object, so this entry point
                // performs a single delta pass and does not repeat while new documents keep
                // arriving.
                RequirementsWorkItem.StartCheckRequirementsTask()
                    .ContinueWith( StartDeltaMigrationAndUpdateStateContinuation, false )
                    .ContinueWith( ExceptionsWorkItem.HandleExceptions );
            }
        }

        public RemoteDeltaMigrationReport GetDeltaMigrationReport()
        {
            using ( DmsRecorder.RecordScope( Reasons.Default, MigrationExecutionWorkItemModule.GetDeltaMigrationReport,
                string.Empty ) )
            {
                // The adapter is updated first, so the delta count and the time estimate derived
                // from it reflect current data rather than an earlier snapshot.
                MigrationWorkItemAdapter.Update();
                var remoteDeltaMigrationReport = new RemoteDeltaMigrationReport
                {
                    DocumentCount = MigrationWorkItemAdapter.GetDeltaDocumentCount()
                };
                remoteDeltaMigrationReport.EstimatedMigrationTime =
                    MigrationWorkItemAdapter.GetEstimatedTimeForDocumentCount(remoteDeltaMigrationReport.DocumentCount);
                return remoteDeltaMigrationReport;
            }
        }

        /// <summary>
        /// Runs synchronously on the calling thread. It sets the Delta context and OCR state,
        /// stores the current document count as the starting point for progress, marks the run as
        /// Running and then performs the delta run to its end.
        /// </summary>
        public void StartDeltaMigrationAndUpdateState(bool repeatUntilNoNewDocumentsAvailable)
        {
            using ( DmsRecorder.RecordScope( Reasons.Default, MigrationExecutionWorkItemModule.StartDeltaMigrationAndUpdateState, string.Empty ) )
            {
                MigrationReportWorkItem.SetMigrationContext(RemoteMigrationContext.Delta);
                MigrationWorkItemAdapter.SetOcrState();
                MigrationReportWorkItem.SetCurrentDocumentCountAsStart();
                MigrationReportWorkItem.SetMigrationState( RemoteMigrationState.Running, true );
                ExecuteDeltaMigration( repeatUntilNoNewDocumentsAvailable );
            }
        }

        public void TransferArp()
        {
            using ( DmsRecorder.RecordScope( Reasons.Default, MigrationExecutionWorkItemModule.TransferArp,
                string.Empty ) )
            {
                // Field mapping is transferred first, then the area mapping from the requirements
                // report is handed to the adapter, and only then is the transfer itself run.
                MigrationWorkItemAdapter.TransferFieldMapping();
                MigrationWorkItemAdapter.SetAreaMappingConfiguration(RequirementsReportWorkItem.GetRequirementsReport().AreaMappingConfiguration);
                MigrationWorkItemAdapter.TransferArp();
            }
        }

        public void SaveConfirmation(string key, bool isChecked)
        {
            using ( DmsRecorder.RecordScope( Reasons.Default, MigrationExecutionWorkItemModule.SaveConfirmation,
                string.Empty ) )
            {
                // After the confirmation is stored, the requirements report and the ready state
                // are rebuilt, so both read the new value immediately.
                ConfirmationsManager.SaveConfirmation( key, isChecked );
                RequirementsReportWorkItem.UpdateRequirementsReport(true);
                MigrationReportWorkItem.UpdateMigrationReadyState(true);
            }
        }

        public void SaveSetting(string key, string value)
        {
            using ( DmsRecorder.RecordScope( Reasons.Default, MigrationExecutionWorkItemModule.SaveSetting,
                string.Empty ) )
            {
                MigrationSettingsManager.SaveSetting( key, value );
            }
        }

        public void AddDocumentsToMigrationActionList(RemoteMigrationDocumentCollection remoteMigrationDocumentCollection)
        {
            using ( DmsRecorder.RecordScope( Reasons.Default, MigrationExecutionWorkItemModule.AddDocumentsToMigrationActionList,
                string.Empty ) )
            {
                // The documents are converted with the current user's id before they are stored,
                // and only the action entries of the given documents are refreshed in the report
                // rather than the whole report.
                MigrationActionsManager.AddDocuments(remoteMigrationDocumentCollection
                    .ConvertToMigrationActionDocuments(UserManager.GetUserId()));
                MigrationReportWorkItem.UpdateActionsInMigrationReport(remoteMigrationDocumentCollection);
            }
        }

        public void RemoveDocumentsFromMigrationActionList(RemoteMigrationDocumentCollection remoteMigrationDocumentCollection)
        {
            using ( DmsRecorder.RecordScope( Reasons.Default, MigrationExecutionWorkItemModule.RemoveDocumentsFromMigrationActionList,
                string.Empty ) )
            {
                // Mirrors the add path: the same conversion with the current user id, then the
                // same partial report refresh.
                MigrationActionsManager.RemoveDocuments(remoteMigrationDocumentCollection
                    .ConvertToMigrationActionDocuments(UserManager.GetUserId()));
                MigrationReportWorkItem.UpdateActionsInMigrationReport(remoteMigrationDocumentCollection);
            }
        }

        public void GenerateFulltextForAllDocuments()
        {
            using ( DmsRecorder.RecordScope( Reasons.Default, MigrationExecutionWorkItemModule.GenerateFulltextForAllDocuments,
                string.Empty ) )
            {
                MigrationWorkItemAdapter.GenerateFulltextForAllDocuments();
            }
        }

        public void UpdateInPeaKniggeReferences()
        {
            using ( DmsRecorder.RecordScope( Reasons.Default, MigrationExecutionWorkItemModule.UpdateInPeaKniggeReferences,
                null ) )
            {
                MigrationWorkItemAdapter.UpdateInPeaKniggeReferences();
            }
        }

        public void RemovePeaServerNameFromDb()
        {
            using ( DmsRecorder.RecordScope( Reasons.Default, MigrationExecutionWorkItemModule.RemovePeaServerNameFromDb,
                null ) )
            {
                MigrationWorkItemAdapter.RemovePeaServerNameFromDb();
            }
        }

        public void CleanImportPath(bool includeSchedulerSettings)
        {
            using ( DmsRecorder.RecordScope( Reasons.Default, MigrationExecutionWorkItemModule.CleanImportPath,
                null ) )
            {
                MigrationWorkItemAdapter.CleanImportPath( includeSchedulerSettings );
            }
        }

        public void DeleteImportPathInNotActiveDataPaths()
        {
            using ( DmsRecorder.RecordScope( Reasons.Default, MigrationExecutionWorkItemModule.DeleteImportPathInNotActiveDataPaths,
                null ) )
            {
                MigrationWorkItemAdapter.DeleteImportPathInNotActiveDataPaths();
            }
        }

        public void UpdateMailRetrieveMode(bool mailRetrieveEnabled)
        {
            using ( DmsRecorder.RecordScope( Reasons.Default, MigrationExecutionWorkItemModule.UpdateMailRetrieveMode,
                null ) )
            {
                // Only stores the flag on the adapter; no run is started or changed by this call.
                MigrationWorkItemAdapter.MigrateDocumentsWithMailRetrieveEnabled = mailRetrieveEnabled;
            }
        }

        public void WriteDmsClassicDeactivatedFlag()
        {
            using ( DmsRecorder.RecordScope( Reasons.Default,
                MigrationExecutionWorkItemModule.WriteDmsClassicDeactivatedFlag, string.Empty ) )
            {
                // The deactivation marker is always written, and the second marker is added only
                // when export settings report that export. This gives one file or two.
                var flagFileNames = new List<string>
                {
                    "dmsclassic.deactivated"
                };
                if ( ExportSettingsManager.IsEloExport() )
                {
                    flagFileNames.Add( "elo.activated" );
                }
                // Markers are placed in the parent directory of the data path, not inside it.
                var dataPathInfo = new DirectoryInfo( DataPathManager.GetDataPath(false) );
                FileStream fileStream = null;
                try
                {
                    foreach ( string flagFileName in flagFileNames )
                    {
                        // File.Create makes an empty file or truncates an existing one, and the
                        // stream is closed at once, because only the file's presence matters.
                        fileStream = File.Create( Path.Combine( dataPathInfo.Parent.FullName, flagFileName ) );
                        fileStream.Dispose();
                    }
                }
                catch ( Exception ex ) when ( !ex.IsSystemException() )
                {
                    Tracer.Error( "PeldeRel.Migration.Service", ex.Message );
                }
                finally
                {
                    // Disposing a FileStream that is already disposed has no further effect, so
                    // this only matters if an exception interrupted the loop after a stream was
                    // created.
                    fileStream?.Dispose();
                }
            }
        }

        private void StartMigrationAndUpdateState(RemoteMigrationDocumentCollection remoteMigrationDocumentCollection, RemoteMigrationContext remoteMigrationContext)
        {
            using ( DmsRecorder.RecordScope( Reasons.Default, MigrationExecutionWorkItemModule.StartMigrationAndUpdateState,
                string.Empty ) )
            {
                try
                {
                    // Preparing is set before the run is started, and the start path then moves
                    // the state on to Running.
                    MigrationReportWorkItem.SetMigrationState( RemoteMigrationState.Preparing, true );
                    StartMigrationWithDocumentListTask( remoteMigrationDocumentCollection, remoteMigrationContext );
                }
                catch ( Exception ex ) when ( !ex.IsSystemException() )
                {
                    // Non-system failures are traced and rethrown as a RemoteServiceException
                    // carrying the migration exception id, with the original as inner exception.
                    Tracer.Error( "PeldeRel.Migration.Service", ex );
                    throw new RemoteServiceException( MigrationExceptions.Dox50000.ExceptionId, ex );
                }
            }
        }

        private void StartMigrationTask(RemoteMigrationContext remoteMigrationContext)
        {
            using ( DmsRecorder.RecordScope( Reasons.Default, MigrationExecutionWorkItemModule.StartMigrationTask,
                string.Empty ) )
            {
                // Both run paths reset this adapter flag before migrating, so runs started here
                // never migrate with it enabled.
                MigrationWorkItemAdapter.MigrateDocumentsWithBlackmarkerEnabled = false;
                Action action = null;
                // Only Delta and Full map to an adapter action. PartialFull reaches this method
                // only if no list was given, and GetRemoteMigrationContext never produces that
                // combination.
                if (remoteMigrationContext == RemoteMigrationContext.Delta)
                {
                    action = MigrationWorkItemAdapter.MigrateDelta;
                }
                if (remoteMigrationContext == RemoteMigrationContext.Full)
                {
                    action = MigrationWorkItemAdapter.Migrate;
                }
                if (action == null)
                {
                    throw new InvalidOperationException("RemoteMigrationContext isn't supported by this function.");
                }
                // The run executes on a pool task. OnMigrationFinished is attached as a plain
                // continuation, so it runs after both success and fault and inspects the task
                // itself.
                Task.Factory.StartNew( action ).ContinueWith( OnMigrationFinished );
            }
        }

        private void StartMigrationWithDocumentListTask(RemoteMigrationDocumentCollection remoteMigrationDocumentCollection, RemoteMigrationContext remoteMigrationContext)
        {
            using ( DmsRecorder.RecordScope( Reasons.Default,
                MigrationExecutionWorkItemModule.StartMigrationWithDocumentListTask, string.Empty ) )
            {
                // The starting count and the Running state are set before the task is started, so a
                // quick run's final state is not overwritten.
                MigrationReportWorkItem.SetCurrentDocumentCountAsStart();
                MigrationReportWorkItem.SetMigrationState( RemoteMigrationState.Running, true );
                // Without a list, the run is chosen by context. With a list, the adapter's
                // MigrateMissingDocuments receives the collection as the task's state object.
                if (remoteMigrationDocumentCollection == null)
                {
                    StartMigrationTask(remoteMigrationContext);
                    return;
                }
                Task.Factory.StartNew( MigrationWorkItemAdapter.MigrateMissingDocuments,
                    remoteMigrationDocumentCollection ).ContinueWith( OnMigrationFinished );
            }
        }

        private void StartDeltaMigrationAndUpdateStateContinuation(Task previousTask, object repeatUntilNoNewDocumentsAvailable)
        {
            using ( DmsRecorder.RecordScope( Reasons.Default,
                MigrationExecutionWorkItemModule.StartDeltaMigrationAndUpdateStateContinuation, string.Empty ) )
            {
                // The same outcome rules as the list-based start apply: a faulted check is handled
                // and reported through the event with the current state.
                if ( previousTask.Exception != null )
                {
                    ExceptionsWorkItem.HandleExceptions( previousTask );
                    FireMigrationFinished( MigrationReportWorkItem.MigrationState );
                    return;
                }
                if ( !RequirementsReportWorkItem.AreAllRequirementsFulfilled() )
                {
                    // A requirement failure sets RequirementFailed and returns without starting
                    // the delta run.
                    MigrationReportWorkItem.SetMigrationState( RemoteMigrationState.RequirementFailed, false );
                    FireMigrationFinished( MigrationReportWorkItem.MigrationState );
                    return;
                }
                // The state object supplied by StartDeltaMigration is unboxed back to the repeat
                // flag.
                StartDeltaMigrationAndUpdateState( (bool) repeatUntilNoNewDocumentsAvailable );
            }
        }

        private void ExecuteDeltaMigration(bool repeatUntilNoNewDocumentsAvailable)
        {
            using ( DmsRecorder.RecordScope( Reasons.Default, MigrationExecutionWorkItemModule.ExecuteDeltaMigration,
                string.Empty ) )
            {
                // The do-while always runs at least one pass. With repeat set, it loops while the
                // adapter still counts delta documents. Example: if three new documents arrived
                // during a pass, another pass runs, and it stops once the count is zero.
                MigrationWorkItemAdapter.MigrateDocumentsWithBlackmarkerEnabled = false;
                do
                {
                    MigrationWorkItemAdapter.MigrateDelta();
                } while ( repeatUntilNoNewDocumentsAvailable && MigrationWorkItemAdapter.GetDeltaDocumentCount() > 0 );
                // Passing null tells OnMigrationFinished there is no task to inspect, so the final
                // state is taken from the adapter.
                OnMigrationFinished( null );
            }
        }

        /// <summary>
        /// Common end of every run. A faulted task means Aborted, and otherwise the adapter's state
        /// is copied to the report. Telemetry is recorded only for a Finished report. The event is
        /// raised with the report's state, or with Aborted if building the report threw a
        /// non-system exception.
        /// </summary>
        private void OnMigrationFinished(Task task)
        {
            using ( DmsRecorder.RecordScope( Reasons.Default, MigrationExecutionWorkItemModule.OnMigrationFinished,
                string.Empty ) )
            {
                try
                {
                    if ( task != null && ( task.IsFaulted || task.Exception != null ) )
                    {
                        MigrationReportWorkItem.SetMigrationState( RemoteMigrationState.Aborted, true );
                    }
                    else
                    {
                        MigrationReportWorkItem.SetMigrationState( MigrationWorkItemAdapter.MigrationState, true );
                    }
                    var migrationReport = MigrationReportWorkItem.GetMigrationReport();
                    if ( migrationReport.State == RemoteMigrationState.Finished )
                    {
                        RecordRtt( migrationReport );
                    }
                    FireMigrationFinished( migrationReport.State );
                }
                catch ( Exception ex ) when ( !ex.IsSystemException() )
                {
                    Tracer.Error( "PeldeRel.Migration.Service", ex );
                    FireMigrationFinished( RemoteMigrationState.Aborted );
                }
                // Both update messages are sent after the try block, so listeners are notified for
                // successful, aborted and caught-failure outcomes alike.
                SendMessage( "LAN:/torderel/dms/migration/state/update" );
                SendMessage( "LAN:/torderel/dms/migration/postMigration/update" );
            }
        }

        /// <summary>
        /// Records one summary entry with documents to migrate, errors and elapsed minutes, then
        /// one entry per error reason with its count, and finally triggers post-migration
        /// telemetry.
        /// </summary>
        private void RecordRtt(RemoteMigrationReport migrationReport)
        {
            using ( DmsRecorder.RecordScope( Reasons.Default, MigrationExecutionWorkItemModule.RecordRtt,
                string.Empty ) )
            {
                int documentsToMigrate = migrationReport.DocumentStatistics.DocumentsToMigrate;
                int documentsError = migrationReport.DocumentStatistics.DocumentsError;
                // The cast truncates, so 95.9 elapsed minutes are recorded as 95.
                int totalMinutes = (int) migrationReport.TotalTimeElapsed.TotalMinutes;
                DmsRecorder.Record( Reasons.Default, ServiceTelemetryModule.UiInteraction, "Migration.Finished",
                    new[] { documentsToMigrate, documentsError, totalMinutes } );
                foreach ( RemoteDocumentErrorStatistic detail in migrationReport.DocumentErrorStatistics.Details )
                {
                    DmsRecorder.Record( Reasons.Default,
                        ServiceTelemetryModule.UiInteraction, "Migration.MigrationError." + detail.ErrorType.ErrorReason,
                        new[] { detail.All } );
                }
                PostMigrationWorkItem.SendRttOfPostMigrationInformation();
            }
        }

        /// <summary>
        /// Picks the run kind from the input and stored settings. A non-null list, even an empty
        /// one, gives PartialFull. Without a list, a true data-path setting for a finished first
        /// migration gives Delta, and false gives Full.
        /// </summary>
        private RemoteMigrationContext GetRemoteMigrationContext(
            RemoteMigrationDocumentCollection documentsToMigrate)
        {
            if (documentsToMigrate != null)
            {
                return RemoteMigrationContext.PartialFull;
            }
            return MigrationSettingsManager.GetSettingDataPathSpecificAsBool("IsFirstMigrationFinished") ? RemoteMigrationContext.Delta : RemoteMigrationContext.Full;
        }
    }
}
