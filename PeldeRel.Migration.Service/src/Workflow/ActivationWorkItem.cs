/*
 * Runs the final switch from the classic archive. A public call either starts activation directly
 * or first checks requirements and runs a delta migration; both paths end in the same background
 * activation task. That task checks the migration or export result, then runs an ordered chain of
 * steps: it marks activation, writes the machines to activate, deactivates or write-locks the
 * classic system, saves backups, cleans import paths and records telemetry. Progress is published
 * through the activation report state and LAN topic messages. A one-shot timer and a topic
 * subscription keep the per-machine activation list current, and both share the _timerActive flag.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using PeldeRel.ExtensionTypes;
using PeldeRel.Migration.Service.Interface;
using PeldeRel.Migration.Service.Interface.Business;
using PeldeRel.Migration.Service.Interface.Workflow;
using PeldeRel.Migration.ServiceContracts;
using PeldeRel.Migration.ServiceContracts.BusinessObjects;
using PeldeRel.Migration.ServiceContracts.Interface;
using Torderel.Framework;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.Environment;
using Torderel.Framework.PlugInModel;
using Torderel.Framework.RemoteServices.Messaging;
using Torderel.Framework.UserManagement;
using Torderel.Framework.WorkItemModel;
using PeldeRel.HelperLibrary.Interface.Recorder.Implementation;
using OpCodes = PeldeRel.OpCodes;

namespace PeldeRel.Migration.Service.Workflow
{
    /// <summary>
    /// Exposed as the IActivationWorkItem service. The class also observes topic messages so that
    /// machine activation states are refreshed when a workstation reports success.
    /// </summary>
    [ServiceAttribute(typeof(IActivationWorkItem))]
    public class ActivationWorkItem :
        WorkItemBase,
        IActivationWorkItem,
        IObserver<ITopicMessage>
    {
        /// <summary>
        /// Length of the window after activation starts during which _timerActive stays true. Every
        /// refresh of the activated machines passes that flag on, so the report can tell whether
        /// the window is still open.
        /// </summary>
        private const int ActivationTimeoutInMinutes = 2;

        /// <summary>
        /// Subscriptions made in OnBuiltUp are kept here so that OnDisposed can dispose each one
        /// and stop message delivery to this instance.
        /// </summary>
        private readonly IList<IDisposable> observerMessageEvents = new List<IDisposable>();

        private IActivationReportWorkItem _activationReportWorkItem;
        /// <summary>
        /// Each collaborator property below resolves its service from Services on first access and
        /// caches it in the backing field, so later calls reuse the same instance.
        /// </summary>
        private IActivationReportWorkItem ActivationReportWorkItem =>
            _activationReportWorkItem ?? (_activationReportWorkItem = Services.Get<IActivationReportWorkItem>(true));

        private IActivateDmsManager _activateDmsManager;
        private IActivateDmsManager ActivateDmsManager =>
            _activateDmsManager ?? (_activateDmsManager = Services.Get<IActivateDmsManager>(true));

        /// <summary>
        /// Unlike the other collaborators, this is not cached: it is read from
        /// InitializationWorkItem on every access.
        /// </summary>
        private IMigrationWorkItemAdapter MigrationWorkItemAdapter => InitializationWorkItem.MigrationWorkItemAdapter;

        private IRequirementsWorkItem _requirementsWorkItem;
        private IRequirementsWorkItem RequirementsWorkItem =>
            _requirementsWorkItem ?? (_requirementsWorkItem = Services.Get<IRequirementsWorkItem>(true));

        private IRequirementsReportWorkItem _requirementsReportWorkItem;
        private IRequirementsReportWorkItem RequirementsReportWorkItem =>
            _requirementsReportWorkItem ?? (_requirementsReportWorkItem = Services.Get<IRequirementsReportWorkItem>(true));

        private IMigrationReportWorkItem _migrationReportWorkItem;
        private IMigrationReportWorkItem MigrationReportWorkItem =>
            _migrationReportWorkItem ?? (_migrationReportWorkItem = Services.Get<IMigrationReportWorkItem>(true));

        private IMigrationExecutionWorkItem _migrationExecutionWorkItem;
        private IMigrationExecutionWorkItem MigrationExecutionWorkItem =>
            _migrationExecutionWorkItem ?? (_migrationExecutionWorkItem = Services.Get<IMigrationExecutionWorkItem>(true));

        private Migration.Interface.Workflow.IDeactivateDmsClassicWorkItem _deactivateDmsClassicWorkItem;
        private Migration.Interface.Workflow.IDeactivateDmsClassicWorkItem DeactivateDmsClassicWorkItem =>
            _deactivateDmsClassicWorkItem ?? (_deactivateDmsClassicWorkItem = Services.Get<Migration.Interface.Workflow.IDeactivateDmsClassicWorkItem>(true));

        private IDataPathManager _dataPathManager;
        private IDataPathManager DataPathManager =>
            _dataPathManager ?? (_dataPathManager = Services.Get<IDataPathManager>(true));

        private IMigrationInfosBackupManager _migrationInfosBackupManager;
        private IMigrationInfosBackupManager MigrationInfosBackupManager =>
            _migrationInfosBackupManager ?? (_migrationInfosBackupManager = Services.Get<IMigrationInfosBackupManager>(true));

        private IEnvironmentManager _environmentManager;
        private IEnvironmentManager EnvironmentManager =>
            _environmentManager ?? (_environmentManager = Services.Get<IEnvironmentManager>(true));

        private IMigrationRequirementsService _migrationRequirementsService;
        private IMigrationRequirementsService MigrationRequirementsService =>
            _migrationRequirementsService ?? (_migrationRequirementsService = Services.Get<IMigrationRequirementsService>(true));

        private ICheckMigrationManager _checkMigrationManager;
        private ICheckMigrationManager CheckMigrationManager =>
            _checkMigrationManager ?? (_checkMigrationManager = Services.Get<ICheckMigrationManager>(true));

        private IDdmaMigrationManager _ddmaMigrationManager;
        private IDdmaMigrationManager DdmaMigrationManager =>
            _ddmaMigrationManager ?? (_ddmaMigrationManager = Services.Get<IDdmaMigrationManager>(true));

        private IMigrationConfigurationWorkItem _migrationConfigurationWorkItem;
        private IMigrationConfigurationWorkItem MigrationConfigurationWorkItem =>
            _migrationConfigurationWorkItem ?? (_migrationConfigurationWorkItem = Services.Get<IMigrationConfigurationWorkItem>(true));

        private Migration.Interface.IExportSettingsManager _exportSettingsManager;
        private Migration.Interface.IExportSettingsManager ExportSettingsManager =>
            _exportSettingsManager ?? (_exportSettingsManager = Services.Get<Migration.Interface.IExportSettingsManager>(true));

        /// <summary>
        /// Set only when ActivateDms starts the timer and cleared only when the timer fires. It is
        /// read by every call that refreshes the activated machines.
        /// </summary>
        private bool _timerActive;
        private Timer _timer;

        /// <summary>
        /// Created lazily with only a callback, so the timer does not fire until ActivateDms calls
        /// Change. OnDisposed disposes it and clears the field, and a later access would build a
        /// new idle timer.
        /// </summary>
        private Timer Timer => _timer ?? (_timer = new Timer(OnTimerEnd));

        /// <summary>
        /// After base setup, subscribes this instance to the activation-success topic. From then
        /// on, OnNext refreshes the machine list whenever a workstation reports success.
        /// </summary>
        public override void OnBuiltUp(string id)
        {
            using (DmsRecorder.RecordScope(Reasons.WorkItem, OpCodes.ActivationWorkItemModule.OnBuiltUp))
            {
                // Call base class
                base.OnBuiltUp(id);

                // Register Eventhandlers
                observerMessageEvents.Add(MessagingService.CreateObservable(
                    "LAN:/torderel/dms/migration/activation/activate/success")
                    .Subscribe(this));
            }
        }

        /// <summary>
        /// Releases the timer first so that OnTimerEnd cannot run during teardown, then ends every
        /// topic subscription made in OnBuiltUp.
        /// </summary>
        protected override void OnDisposed()
        {
            using (DmsRecorder.RecordScope(Reasons.WorkItem, OpCodes.ActivationWorkItemModule.OnDisposed))
            {
                base.OnDisposed();

                _timer?.Dispose();
                _timer = null;

                foreach (var observerEvent in observerMessageEvents)
                {
                    observerEvent.Dispose();
                }
            }
        }

        /// <summary>
        /// Fire-and-forget entry point: it returns at once and does the work on a thread-pool task.
        /// Any exception thrown by a step ends the chain at that point and is passed to
        /// ExceptionsWorkItem.HandleExceptions by the continuation. When the result check fails,
        /// the task returns early and no post-migration update message is sent; the report then
        /// already holds CheckFailed.
        /// </summary>
        public void StartPeldeRelActivation()
        {
            Task
                .Factory
                .StartNew(() =>
                {
                    // The mode is read before the check. Export mode runs the export action chain
                    // and any other mode runs the migration chain.
                    var serviceMode = ExportSettingsManager.GetServiceMode();

                    // Prüfung ob alle Dokumente migriert sind
                    if (!CheckResult())
                    {
                        return;
                    }

                    if (serviceMode == RemoteServiceMode.Export)
                    {
                        DoPeldeRelActivationExportActions();
                    }
                    else
                    {
                        DoPeldeRelActivationMigrationActions();
                    }

                    // Sent only after the whole action chain has run without an exception.
                    SendMessage("LAN:/torderel/dms/migration/postMigration/update");
                })
                .ContinueWith(ExceptionsWorkItem.HandleExceptions);
        }

        /// <summary>
        /// Chains three stages. First the requirements check, then the delta migration, which
        /// yields true only if activation may continue, then the activation start, which reads that
        /// bool. Exceptions left over from the last stage go to the general handler.
        /// </summary>
        public void StartPeldeRelActivationWithDeltaMigration()
        {
            CheckRequirementsAsync()
                .ContinueWith(StartDeltaMigrationAndUpdateState)
                .ContinueWith(StartPeldeRelActivation)
                .ContinueWith(ExceptionsWorkItem.HandleExceptions);
        }

        /// <summary>
        /// Sets the state to Running before the check task starts, so the report shows progress
        /// even while the requirements are still being checked.
        /// </summary>
        private Task CheckRequirementsAsync()
        {
            // Start check with running state 
            ActivationReportWorkItem.SetActivationState(RemoteActivationState.Running);

            return RequirementsWorkItem.StartCheckRequirementsTask();
        }

        /// <summary>
        /// Continuation after the requirements check; its bool decides whether activation starts. A
        /// faulted check or unmet requirements set Failed, while an incomplete or erroneous delta
        /// migration sets MigrationFailed. For example, a report in state Completed with
        /// DocumentsError = 3 still returns false, and activation is not started.
        /// </summary>
        private bool StartDeltaMigrationAndUpdateState(Task previousTask)
        {
            if (previousTask.Exception != null)
            {
                ExceptionsWorkItem.HandleExceptions(previousTask);

                ActivationReportWorkItem.SetActivationState(RemoteActivationState.Failed);

                return false;
            }

            if (!RequirementsReportWorkItem.AreAllRequirementsFulfilled())
            {
                ActivationReportWorkItem.SetActivationState(RemoteActivationState.Failed);

                return false;
            }

            ActivationReportWorkItem.SetActivationState(RemoteActivationState.RunningMigration);

            // Runs synchronously on this continuation thread, so the report read next reflects the
            // finished delta run.
            MigrationExecutionWorkItem.StartDeltaMigrationAndUpdateState(true);
            var report = MigrationReportWorkItem.GetMigrationReport();

            if (report.State != RemoteMigrationState.Completed || report.DocumentStatistics.DocumentsError > 0)
            {
                ActivationReportWorkItem.SetActivationState(RemoteActivationState.MigrationFailed);

                return false;
            }

            return true;
        }

        /// <summary>
        /// Gate before any activation step. It sets the CheckResult state, builds the report for
        /// the current service mode, records it to telemetry and to the activation report, and then
        /// decides. A non-Success result blocks activation unless the configuration sets
        /// ActivateWithoutMissingDocumentsCheck. In that case activation goes ahead even though
        /// documents are missing.
        /// </summary>
        private bool CheckResult()
        {
            ActivationReportWorkItem.SetActivationState(RemoteActivationState.CheckResult);

            var report = ExportSettingsManager.GetServiceMode() == RemoteServiceMode.Export
                ? GetExportReport()
                : GetMigrationReport();

            RecordRttForCheckMigrationResultGuidComparison(report);

            ActivationReportWorkItem.SetCheckMigrationReport(report);

            if (report.Result != RemoteCheckMigrationResult.Success
                && !MigrationConfigurationWorkItem.Configuration.ActivateWithoutMissingDocumentsCheck)
            {
                // On a blocking failure, every missing document is written to the error log in one
                // call and the migration report is refreshed, before the state becomes
                // CheckFailed.
                MigrationWorkItemAdapter.AddAllErrorLogEntriesAtOnce(report.NotExistingDocumentList);

                MigrationReportWorkItem.UpdateMigrationReport(true);

                ActivationReportWorkItem.SetActivationState(RemoteActivationState.CheckFailed);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Gets a fresh result work item for this owner, runs the export check and terminates the
        /// work item before returning its report. Terminate also runs if the run throws.
        /// </summary>
        private RemoteCheckMigrationReport GetExportReport()
        {
            var checkExportResultWorkItem = WorkItemManager.GetWorkItem<ICheckExportResultWorkItem>(this);
            try
            {
                return checkExportResultWorkItem.RunGetExportResult();
            }
            finally
            {
                checkExportResultWorkItem.Terminate();
            }
        }

        /// <summary>
        /// Same pattern as GetExportReport, but the migration result is read from the database.
        /// </summary>
        private RemoteCheckMigrationReport GetMigrationReport()
        {
            var checkMigrationResultFromDbWorkItem = WorkItemManager.GetWorkItem<ICheckMigrationResultFromDbWorkItem>(this);
            try
            {
                return checkMigrationResultFromDbWorkItem.RunGetMigrationResultFromDb();
            }
            finally
            {
                checkMigrationResultFromDbWorkItem.Terminate();
            }
        }

        /// <summary>
        /// Records the classic and new document counts with the sizes of the excluded and missing
        /// lists. Exceptions for which IsSystemException is false are logged and swallowed so that
        /// telemetry cannot stop the check; other exceptions propagate.
        /// </summary>
        private static void RecordRttForCheckMigrationResultGuidComparison(RemoteCheckMigrationReport checkMigrationReport)
        {
            try
            {
                DmsRecorder.Record(Reasons.WorkItem, OpCodes.ServiceTelemetryModule.UiInteraction,
                    "ActivateDms.CheckMigrationResultGuidComparison",
                    checkMigrationReport.DmsDocumentClassicCount,
                    checkMigrationReport.DmsDocumentCount,
                    checkMigrationReport.ExcludedDocumentList.Count,
                    checkMigrationReport.NotExistingDocumentList.Count);
            }
            catch (Exception x) when (!x.IsSystemException())
            {
                DmsRecorder.RecordError("PeldeRel.Migration.Service", x);
            }
        }

        /// <summary>
        /// Continuation after the delta migration. A faulted predecessor is reported and marked
        /// MigrationFailed. A false result means the earlier stage has already set a failure state,
        /// so nothing more is done here. Only true starts the normal activation task.
        /// </summary>
        private void StartPeldeRelActivation(Task<bool> task)
        {
            if (task.Exception != null)
            {
                ExceptionsWorkItem.HandleExceptions(task);

                ActivationReportWorkItem.SetActivationState(RemoteActivationState.MigrationFailed);
                return;
            }

            if (!task.Result)
            {
                return;
            }

            StartPeldeRelActivation();
        }

        /// <summary>
        /// Marks activation as confirmed and in progress, notifies listeners, refreshes the
        /// requirements report and read-only mode, then opens the activation window. The flag is
        /// set and the timer started before WriteMachinesToActivateToDb, because that method
        /// refreshes the machine list with _timerActive and must see the window as open.
        /// </summary>
        private void ActivateDms()
        {
            using (DmsRecorder.RecordScope(Reasons.WorkItem, OpCodes.ActivationWorkItemModule.ActivateDms))
            {
                ActivationReportWorkItem.SetActivationConfirmation();

                ActivationReportWorkItem.SetActivationState(RemoteActivationState.Activating);

                SendMessage("LAN:/torderel/dms/migration/postMigration/update");

                RequirementsReportWorkItem.UpdateRequirementsReport(true);
                MigrationReportWorkItem.UpdateReadOnlyMode();
                SendMessage("LAN:/torderel/dms/migration/state/update");

                _timerActive = true;
                // One-shot schedule: fires once after two minutes. A period of -1 ms means no
                // repeat, and calling Change again restarts the window.
                Timer.Change(TimeSpan.FromMinutes(ActivationTimeoutInMinutes), TimeSpan.FromMilliseconds(-1));

                WriteMachinesToActivateToDb();

                RecordRttForActiveDataPathSize();
                RecordRttForFinalMigrationResult();
            }
        }

        /// <summary>
        /// Migration-mode deactivation: sets the OCR state, fully deactivates the classic system,
        /// then removes the classic SendTo shortcut.
        /// </summary>
        private void DeactivateDmsClassic()
        {
            using (DmsRecorder.RecordScope(Reasons.WorkItem, OpCodes.ActivationWorkItemModule.DeactivateDmsClassic))
            {
                MigrationWorkItemAdapter.SetOcrState();

                DeactivateDmsClassicWorkItem.DeactivateDmsClassic();

                DeactivateClassicExplorerExtensions();
            }
        }

        /// <summary>
        /// Export-mode counterpart of DeactivateDmsClassic: the classic system keeps running but
        /// user write permissions are removed. OCR state and shortcut handling are the same.
        /// </summary>
        private void RemoveDmsClassicUserWritePermissions()
        {
            using (DmsRecorder.RecordScope(Reasons.WorkItem, OpCodes.ActivationWorkItemModule.DeactivateDmsClassic))
            {
                MigrationWorkItemAdapter.SetOcrState();

                DeactivateDmsClassicWorkItem.RemoveDmsClassicUserWritePermissions();

                DeactivateClassicExplorerExtensions();
            }
        }

        /// <summary>
        /// Maps each active classic user to a remote DTO: DisplayName becomes UserName, FullName
        /// becomes FullUserName and Machine becomes System. It returns an empty collection when no
        /// user is active.
        /// </summary>
        public RemoteDmsClassicUserCollection GetActiveDmsClassicUsers()
        {
            using (DmsRecorder.RecordScope(Reasons.WorkItem, OpCodes.ActivationWorkItemModule.GetActiveDmsClassicUsers))
            {
                var dmsClassicUsers = new RemoteDmsClassicUserCollection();

                foreach (var activeDmsClassicUser in DeactivateDmsClassicWorkItem.GetActiveDmsClassicUsers())
                {
                    var remoteDmsClassicUser = new RemoteDmsClassicUser
                    {
                        UserName = activeDmsClassicUser.DisplayName,
                        FullUserName = activeDmsClassicUser.FullName,
                        System = activeDmsClassicUser.Machine
                    };

                    dmsClassicUsers.Add(remoteDmsClassicUser);
                }

                return dmsClassicUsers;
            }
        }

        /// <summary>
        /// Runs the Ddma migration plug-ins and stores their results on the activation report.
        /// </summary>
        private void MigrateDddmaSettings()
        {
            using (DmsRecorder.RecordScope(Reasons.WorkItem, OpCodes.ActivationWorkItemModule.MigrateDddmaSettings))
            {
                var remoteDdmaMigrationResults = DdmaMigrationManager.ExecutePlugIns();

                ActivationReportWorkItem.SetDdmaMigrationResults(remoteDdmaMigrationResults);
            }
        }

        /// <summary>
        /// Deletes every file in the SendTo folder of the account running this process whose path
        /// contains the classic shortcut name. The match uses string.Contains, so it is
        /// case-sensitive and ordinal. Subfolders are not searched.
        /// </summary>
        private static void DeactivateClassicExplorerExtensions()
        {
            // Where there is no SendTo folder (Mono gives an empty path) there is no shortcut to delete.
            var sendTo = Environment.GetFolderPath(Environment.SpecialFolder.SendTo);
            var myFiles = sendTo.Length == 0 ? new string[0] : Directory.GetFiles(sendTo);

            foreach (string file in myFiles)
            {
                if (file.Contains("TORDEREL DMS classic.LNK"))
                {
                    File.Delete(file);
                }
            }
        }

        /// <summary>
        /// Cleans the import path of the active data path, then removes import paths from data
        /// paths that are not active. Both callers pass false, so scheduler settings are kept.
        /// </summary>
        private void CleanImportPath(bool includeSchedulerSettings)
        {
            using (DmsRecorder.RecordScope(Reasons.WorkItem, OpCodes.ActivationWorkItemModule.CleanImportPath))
            {
                MigrationExecutionWorkItem.CleanImportPath(includeSchedulerSettings);

                MigrationExecutionWorkItem.DeleteImportPathInNotActiveDataPaths();
            }
        }

        /// <summary>
        /// Runs the cleaner executable from the TMC folder of the component found by id, with that
        /// folder as working directory and no window. It blocks the activation thread until the
        /// process exits and does not read the exit code. Non-system exceptions are traced and
        /// swallowed, so a failing run does not stop the remaining steps.
        /// </summary>
        private void UpdateBsoDocumentTemplateAttributes()
        {
            try
            {
                var component = EnvironmentManager.GetComponent("K0005016");
                string tmcFilePath = Path.Combine(component.ProgPath, "TMC", "Tom.Metadata.Cleaner.Shell.exe");

                // Run BSOTemplateCleanUp
                var startInfo = new ProcessStartInfo { FileName = tmcFilePath, WorkingDirectory = Path.Combine(component.ProgPath, "TMC"), CreateNoWindow = true, UseShellExecute = false};
                var bsoTemplateCleanUpProcess = Process.Start(startInfo);
                // Process.Start can return null without starting a new process, hence the
                // null-conditional wait.
                bsoTemplateCleanUpProcess?.WaitForExit();
            }
            catch (Exception x) when (!x.IsSystemException())
            {
                Tracer.Error("PeldeRel.Migration.Service", x);
            }
        }

        /// <summary>
        /// Persists the machines to activate, broadcasts the activate topic so workstations can
        /// react, then refreshes the machine states with the open window flag. The number of
        /// machines in the refreshed report is recorded as the activation-start telemetry value.
        /// </summary>
        private void WriteMachinesToActivateToDb()
        {
            using (DmsRecorder.RecordScope(Reasons.WorkItem, OpCodes.ActivationWorkItemModule.WriteMachinesToActivateToDb))
            {
                ActivateDmsManager.WriteMachinesToActivateToDb();

                SendMessage("LAN:/torderel/dms/migration/activation/activate");

                ActivationReportWorkItem.UpdateActivatedMachines(_timerActive);

                var machinesCount = ActivationReportWorkItem.ActivationReport.MachineActivationStates.Count;

                DmsRecorder.Record(Reasons.WorkItem, OpCodes.WizardTelemetryModule.UiInteraction,
                    "ActivateDms.ActivationStarted",
                    machinesCount
                );
            }
        }

        /// <summary>
        /// Public toggle for one machine's activation request: it persists the change, rebuilds the
        /// machine list with the current window flag and broadcasts an activation update.
        /// </summary>
        public void ChangeActivateRequested(string machineName, bool activateRequested)
        {
            using (DmsRecorder.RecordScope(Reasons.WorkItem, OpCodes.ActivationWorkItemModule.ChangeActivateRequested))
            {
                ActivateDmsManager.ChangeActivateRequested(machineName, activateRequested);

                ActivationReportWorkItem.UpdateActivatedMachines(_timerActive);

                SendMessage("LAN:/torderel/dms/migration/activation/update");
            }
        }

        /// <summary>
        /// Timer callback on a thread-pool thread: closes the activation window and refreshes the
        /// machine states so that they are evaluated without the window.
        /// </summary>
        private void OnTimerEnd(object o)
        {
            using (DmsRecorder.RecordScope(Reasons.WorkItem, OpCodes.ActivationWorkItemModule.OnTimerEnd))
            {
                _timerActive = false;

                ActivationReportWorkItem.UpdateActivatedMachines(_timerActive);
            }
        }

        // OnNext is called when the MessageTopic "LAN:/torderel/dms/migration/activation/activate/success", as only these are relevant here
        public void OnNext(ITopicMessage value)
        {
            using (DmsRecorder.RecordScope(Reasons.WorkItem, OpCodes.ActivationWorkItemModule.OnNext))
            {
                // A null message is ignored through the null-conditional access. Other topics are
                // also ignored, even though only the success topic is subscribed.
                if (value?.TopicName == "LAN:/torderel/dms/migration/activation/activate/success")
                {
                    ActivationReportWorkItem.UpdateActivatedMachines(_timerActive);
                }
            }
        }

        /// <summary>
        /// Errors from the message stream are only traced; the subscription is not recreated.
        /// </summary>
        public void OnError(Exception error)
        {
            using (DmsRecorder.RecordScope(Reasons.WorkItem, OpCodes.ActivationWorkItemModule.OnError))
            {
                Tracer.Error("PeldeRel.Migration.Service", error);
            }
        }

        public void OnCompleted()
        {
            // Do nothing
        }

        // Record telemetry data, could be used when evaluating the domain size estimation factors
        private void RecordRttForActiveDataPathSize()
        {
            using (DmsRecorder.RecordScope(Reasons.WorkItem, OpCodes.ActivationWorkItemModule.RecordRttForActiveDataPathSize))
            {
                try
                {
                    // Both sizes are converted from bytes to whole megabytes by truncation. For
                    // example, 5,767,168 bytes (5.5 MB) is recorded as 5.
                    var estimatedDataPathSizeInMb = (int)(GetEstimatedDataPathSize() / 1024.0 / 1024.0);
                    var actualDataPathSizeInMb = (int)(DataPathManager.GetActiveDataPathSize() / 1024 / 1024);

                    DmsRecorder.Record(Reasons.WorkItem, OpCodes.WizardTelemetryModule.UiInteraction,
                        "ActivateDms.EstimatedAndActualDataPathSize",
                        estimatedDataPathSizeInMb,
                        actualDataPathSizeInMb
                    );
                }
                catch (Exception x) when (!x.IsSystemException())
                {
                    DmsRecorder.RecordError("PeldeRel.Migration.Service", x);
                }
            }
        }

        /// <summary>
        /// Reads the current migration report and records documents to migrate, migrated, changed
        /// index data and all excluded documents as one telemetry entry. Non-system exceptions are
        /// traced and swallowed.
        /// </summary>
        private void RecordRttForFinalMigrationResult()
        {
            try
            {
                var report = MigrationReportWorkItem.GetMigrationReport();

                var documentsToMigrate = report.DocumentStatistics.DocumentsToMigrate;
                var documentsMigrated = report.DocumentStatistics.DocumentsMigrated;
                var documentsIndexDataChanged = report.DocumentStatistics.DocumentsIndexDataChanged;
                var documentsExcluded = report.DocumentExcludedStatistics.All;

                DmsRecorder.Record(Reasons.WorkItem, OpCodes.WizardTelemetryModule.UiInteraction,
                    "ActivateDms.FinalMigrationResult",
                    documentsToMigrate,
                    documentsMigrated,
                    documentsIndexDataChanged,
                    documentsExcluded
                );
            }
            catch (Exception x) when (!x.IsSystemException())
            {
                Tracer.Error("PeldeRel.Migration.Service", x);
            }
        }

        /// <summary>
        /// Records two validation values: the count of active classic user accounts and the count
        /// of documents still unaccounted for. Any non-system exception skips the rest and is
        /// recorded as an error.
        /// </summary>
        private void RecordRttMigrationValidation()
        {
            using (DmsRecorder.RecordScope(Reasons.WorkItem, OpCodes.ActivationWorkItemModule.RecordRttMigrationValidation))
            {
                try
                {
                    var dmsClassicActiveUserAccountsCount = CheckMigrationManager.GetCountOfDmsClassicActivateUserAccounts();

                    DmsRecorder.Record(Reasons.WorkItem, OpCodes.WizardTelemetryModule.UiInteraction,
                        "ActivateDms.DmsClassicActiveUserAccounts",
                        dmsClassicActiveUserAccountsCount
                    );

                    var documentExcludedCount = MigrationReportWorkItem.GetMigrationReport().DocumentExcludedStatistics.All;
                    var dmsClassicDocumentsCount = CheckMigrationManager.GetCountOfDmsClassicDocuments();
                    var migratedDocumentsCount = CheckMigrationManager.GetCountOfMigratedDocumentsInPeldeRel();
                    // Classic documents minus migrated minus excluded. For example, 1000 - 950 -
                    // 30 = 20. The value goes negative if the new system holds more migrated
                    // documents than the classic count.
                    var missingDocumentsCount = dmsClassicDocumentsCount - migratedDocumentsCount - documentExcludedCount;

                    DmsRecorder.Record(Reasons.WorkItem, OpCodes.WizardTelemetryModule.UiInteraction,
                        "ActivateDms.MigrationDocumentsCountDifference",
                        missingDocumentsCount
                    );
                }
                catch (Exception x) when (!x.IsSystemException())
                {
                    DmsRecorder.RecordError("PeldeRel.Migration.Service", x);
                }
            }
        }

        /// <summary>
        /// Estimate of the disk space required, based on the configured media disk-space factor. It
        /// is used only for comparison with the actual size in telemetry.
        /// </summary>
        private double GetEstimatedDataPathSize()
        {
            using (DmsRecorder.RecordScope(Reasons.WorkItem, OpCodes.ActivationWorkItemModule.GetEstimatedDataPathSize))
            {
                return MigrationRequirementsService.GetRequiredDiskSpace(
                    MigrationConfigurationWorkItem.Configuration.DiskSpaceFactorMedias);
            }
        }

        /// <summary>
        /// Migration-mode chain, run in this order on the activation task. Every step except the
        /// telemetry and cleaner steps lets exceptions escape. An escaping exception skips all
        /// later steps, and the exception is passed to ExceptionsWorkItem.HandleExceptions.
        /// Full-text generation runs last, after the import paths are cleaned.
        /// </summary>
        private void DoPeldeRelActivationMigrationActions()
        {
            using (DmsRecorder.RecordScope(Reasons.WorkItem, OpCodes.ActivationWorkItemModule.DoPeldeRelActivationMigrationActions))
            {
                ActivateDms();
                DeactivateDmsClassic();
                MigrateDddmaSettings();
                MigrationInfosBackupManager.SaveMigrationInfos();
                MigrationExecutionWorkItem.UpdateInPeaKniggeReferences();
                MigrationExecutionWorkItem.RemovePeaServerNameFromDb();
                RecordRttMigrationValidation();
                UpdateBsoDocumentTemplateAttributes();
                CleanImportPath(false);
                MigrationExecutionWorkItem.GenerateFulltextForAllDocuments();
            }
        }

        /// <summary>
        /// Export-mode chain: activation, write-lock of the classic system instead of full
        /// deactivation, backup, final metadata, import-path cleanup, then the deactivated flag.
        /// The success telemetry entry is written only if every earlier step completes without an
        /// exception.
        /// </summary>
        private void DoPeldeRelActivationExportActions()
        {
            using (DmsRecorder.RecordScope(Reasons.WorkItem, OpCodes.ActivationWorkItemModule.DoPeldeRelActivationExportActions))
            {
                ActivateDms();
                RemoveDmsClassicUserWritePermissions();
                MigrationInfosBackupManager.SaveMigrationInfos();
                MigrationWorkItemAdapter.UpdateFinalMetaData();
                CleanImportPath(false);
                MigrationExecutionWorkItem.WriteDmsClassicDeactivatedFlag();

                DmsRecorder.Record(Reasons.WorkItem, OpCodes.ServiceTelemetryModule.UiInteraction, "Export.DeactivationSuccess");
            }
        }

        /// <summary>
        /// Restores log files through the backup manager, which also saves the migration infos
        /// during activation.
        /// </summary>
        public void RestoreLogFiles()
        {
            using (DmsRecorder.RecordScope(Reasons.WorkItem, OpCodes.ActivationWorkItemModule.RestoreLogFiles))
            {
                MigrationInfosBackupManager.RestoreLogFiles();
            }
        }

        /// <summary>
        /// Restores migration settings from the same backup that SaveMigrationInfos writes during
        /// activation.
        /// </summary>
        public void RestoreMigrationSettings()
        {
            using (DmsRecorder.RecordScope(Reasons.WorkItem, OpCodes.ActivationWorkItemModule.RestoreMigrationSettings))
            {
                MigrationInfosBackupManager.RestoreMigrationSettings();
            }
        }
    }
}
