/*
 * Keeps one activation report in memory and copies it to the data-path-specific setting
 * "LastActivationReport" after every change. Each setter replaces one part of the report, saves
 * the whole serialized report and then posts the activation update message. OnBuiltUp reloads the
 * last saved report and refreshes machine states at once, so a newly built instance starts from
 * stored data. The overall state is derived by GetActivationState from the activation confirmation
 * and the per-machine states.
 */
using System.Linq;
using PeldeRel.HelperLibrary.Interface.Recorder.Implementation;
using PeldeRel.Migration.Service.Interface.Business;
using PeldeRel.Migration.Service.Interface.Helper;
using PeldeRel.Migration.Service.Interface.Workflow;
using PeldeRel.Migration.ServiceContracts;
using PeldeRel.Migration.ServiceContracts.BusinessObjects;
using PeldeRel.OpCodes;
using Torderel.Framework.PlugInModel;

namespace PeldeRel.Migration.Service.Workflow
{
    [Service(typeof(IActivationReportWorkItem))]
    public class ActivationReportWorkItem : WorkItemBase, IActivationReportWorkItem
    {
        /// <summary>
        /// Backing field for ActivationReport. GetActivationReportFromDb replaces it as a whole,
        /// while the setters change it in place.
        /// </summary>
        private RemoteActivationReport _remoteActivationReport;
        private IActivateDmsManager _activateDmsManager;
        private IMigrationSettingsManager _migrationSettingsManager;

        private IActivateDmsManager ActivateDmsManager
        {
            get { return _activateDmsManager ??= Services.Get<IActivateDmsManager>(true); }
        }

        private IMigrationSettingsManager MigrationSettingsManager
        {
            get { return _migrationSettingsManager ??= Services.Get<IMigrationSettingsManager>(true); }
        }

        public RemoteActivationReport ActivationReport
        {
            // Lazily creates an empty report, so the setters have a report to write into before
            // one has been loaded.
            get { return _remoteActivationReport ??= new RemoteActivationReport(); }
            private set { _remoteActivationReport = value; }
        }

        public RemoteActivationReport GetActivationReportFromDb(bool updateDataPath)
        {
            using (DmsRecorder.RecordScope(ActivationReportWorkItemModule.GetActivationReportFromDb))
            {
                string remoteActivationReportString =
                    MigrationSettingsManager.GetSettingDataPathSpecific(
                        "LastActivationReport", updateDataPath);
                // Replaces the cached report with the stored one. The updateDataPath flag is
                // passed unchanged to the settings lookup.
                ActivationReport = remoteActivationReportString.Deserialize<RemoteActivationReport>();

                return ActivationReport;
            }
        }

        public void SetActivationConfirmation()
        {
            using (DmsRecorder.RecordScope(ActivationReportWorkItemModule.SetActivationConfirmation))
            {
                // The confirmation is saved first and then read back, so DmsActivation holds the
                // record as ConfirmationsManager returns it rather than one built locally.
                ConfirmationsManager.SaveConfirmation("IsPeldeRelActivated", true);
                ActivationReport.DmsActivation = ConfirmationsManager.GetConfirmation("IsPeldeRelActivated");
                SaveActivationReportToDb();
            }
        }

        public void SetActivationState(RemoteActivationState remoteActivationState)
        {
            using (DmsRecorder.RecordScope(ActivationReportWorkItemModule.SetActivationState))
            {
                ActivationReport.ActivationState = remoteActivationState;
                // The report is saved before the update message goes out, so the message follows a
                // persisted change.
                SaveActivationReportToDb();
                SendMessage("LAN:/torderel/dms/migration/activation/update");
            }
        }

        public void UpdateActivatedMachines(bool timerActive)
        {
            using (DmsRecorder.RecordScope(ActivationReportWorkItemModule.UpdateActivatedMachines))
            {
                // Machine states must be refreshed before GetActivationState runs, because the
                // overall state is computed from them.
                ActivationReport.MachineActivationStates = ActivateDmsManager.GetMachineActivationStates(timerActive);
                ActivationReport.ActivationState = GetActivationState();
                SaveActivationReportToDb();
                SendMessage("LAN:/torderel/dms/migration/activation/update");
            }
        }

        public void SetDdmaMigrationResults(
            RemoteDdmaMigrationResultCollection remoteDdmaMigrationResultCollection)
        {
            using (DmsRecorder.RecordScope(ActivationReportWorkItemModule.SetDdmaMigrationResults))
            {
                ActivationReport.DdmaMigrationResults = remoteDdmaMigrationResultCollection;
                SaveActivationReportToDb();
                SendMessage("LAN:/torderel/dms/migration/activation/update");
            }
        }

        public void SetCheckMigrationReport(RemoteCheckMigrationReport checkMigrationReport)
        {
            using (DmsRecorder.RecordScope(ActivationReportWorkItemModule.SetCheckMigrationReport))
            {
                ActivationReport.CheckMigrationReport = checkMigrationReport;
                SaveActivationReportToDb();
                SendMessage("LAN:/torderel/dms/migration/activation/update");
            }
        }

        public override void OnBuiltUp(string id)
        {
            base.OnBuiltUp(id);
            // Loads with updateDataPath false, then refreshes the machines. That refresh also
            // saves the report and sends an update message during build-up.
            ActivationReport = GetActivationReportFromDb(false);
            UpdateActivatedMachines(false);
        }

        private RemoteActivationState GetActivationState()
        {
            using (DmsRecorder.RecordScope(ActivationReportWorkItemModule.GetActivationState))
            {
                // Without the activation confirmation, or with no machines reported, the state is
                // NotStarted whatever the machine states are.
                if (!ConfirmationsManager.GetConfirmation("IsPeldeRelActivated").IsChecked ||
                    !ActivationReport.MachineActivationStates.Any())
                {
                    return RemoteActivationState.NotStarted;
                }

                // Error requires every machine to be in Error or FinishedWithErrors; for example
                // [Error, FinishedWithErrors] gives Error.
                if (ActivationReport.MachineActivationStates.All(x =>
                    x.State == RemoteActivationState.Error || x.State == RemoteActivationState.FinishedWithErrors))
                {
                    return RemoteActivationState.Error;
                }

                // Reached only when at least one machine is outside Error and FinishedWithErrors.
                // If each machine is in one of those two states or Cancelled, as in [Error,
                // Cancelled], the result is Cancelled.
                if (ActivationReport.MachineActivationStates.All(x =>
                    x.State == RemoteActivationState.Error || x.State == RemoteActivationState.Cancelled ||
                    x.State == RemoteActivationState.FinishedWithErrors))
                {
                    return RemoteActivationState.Cancelled;
                }

                // Any running machine makes the whole activation Running, and anything else is
                // Finished. For example [Running, Error] gives Running and [Finished, Error] gives
                // Finished.
                return ActivationReport.MachineActivationStates.Any(x => x.State == RemoteActivationState.Running)
                    ? RemoteActivationState.Running
                    : RemoteActivationState.Finished;
            }
        }

        private void SaveActivationReportToDb()
        {
            using (DmsRecorder.RecordScope(ActivationReportWorkItemModule.SaveActivationReportToDb))
            {
                // The whole report is serialized into one setting, overwriting the copy that
                // GetActivationReportFromDb reads.
                MigrationSettingsManager.SaveSettingDataPathSpecific(
                    "LastActivationReport", ActivationReport.Serialize());
            }
        }
    }
}
