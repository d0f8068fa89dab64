/*
 * Checks the prerequisites for the move and answers the data-path and export-path questions of the
 * requirements page and the main view. The check runs as a thread-pool task. It marks the report
 * as running, switches back to the data path an earlier archive transfer stored, and creates the
 * import folder if the data path changed. It then runs all inspections, marks the report finished
 * and broadcasts update messages. TransferArp saves the confirmation and data path id that
 * GetMigrationDataPathId later reads, so each later check returns to that data path. Collaborators
 * are resolved from Services on first use and cached per instance.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Torderel.ConfigDB;
using PeldeRel.HelperLibrary.Interface.Recorder.Implementation;
using PeldeRel.Interface;
using PeldeRel.Migration.Base.Data;
using PeldeRel.Migration.Interface;
using PeldeRel.Migration.Service.Interface;
using PeldeRel.Migration.Service.Interface.Business;
using PeldeRel.Migration.Service.Interface.Workflow;
using PeldeRel.Migration.Service.Workflow.Inspections;
using PeldeRel.Migration.ServiceContracts;
using PeldeRel.Migration.ServiceContracts.BusinessObjects;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.Managers;
using Torderel.Framework.PlugInModel;
using Torderel.Framework.WorkItemModel;

namespace PeldeRel.Migration.Service.Workflow
{
    [Service(typeof(IRequirementsWorkItem))]
    public class RequirementsWorkItem : WorkItemBase, IRequirementsWorkItem
    {
        #region Properties

        private IMigrationExecutionWorkItem _migrationExecutionWorkItem;
        private IMigrationExecutionWorkItem MigrationExecutionWorkItem { get { return _migrationExecutionWorkItem ?? (_migrationExecutionWorkItem = Services.Get<IMigrationExecutionWorkItem>(true)); } }

        private IMigrationRequirementsService _migrationRequirementsService;
        private IMigrationRequirementsService MigrationRequirementsService { get { return _migrationRequirementsService ?? (_migrationRequirementsService = Services.Get<IMigrationRequirementsService>(true)); } }

        private IDataPathManager _dataPathManager;
        private IDataPathManager DataPathManager { get { return _dataPathManager ?? (_dataPathManager = Services.Get<IDataPathManager>(true)); } }

        private IRequirementsReportWorkItem _requirementsReportWorkItem;
        private IRequirementsReportWorkItem RequirementsReportWorkItem { get { return _requirementsReportWorkItem ?? (_requirementsReportWorkItem = Services.Get<IRequirementsReportWorkItem>(true)); } }

        private IMigrationReportWorkItem _migrationReportWorkItem;
        private IMigrationReportWorkItem MigrationReportWorkItem { get { return _migrationReportWorkItem ?? (_migrationReportWorkItem = Services.Get<IMigrationReportWorkItem>(true)); } }

        private IMigrationSettingsManager _migrationSettingsManager;
        private IMigrationSettingsManager MigrationSettingsManager { get { return _migrationSettingsManager ?? (_migrationSettingsManager = Services.Get<IMigrationSettingsManager>(true)); } }

        private IExportSettingsManager _exportSettingsManager;
        private IExportSettingsManager ExportSettingsManager { get { return _exportSettingsManager ?? (_exportSettingsManager = Services.Get<IExportSettingsManager>(true)); } }

        private IConfigDBManager _configDbManager;
        private IConfigDBManager ConfigDbManager { get { return _configDbManager ?? (_configDbManager = Services.Get<IConfigDBManager>(true)); } }

        private IActivationReportWorkItem _activationReportWorkItem;
        private IActivationReportWorkItem ActivationReportWorkItem { get { return _activationReportWorkItem ?? (_activationReportWorkItem = Services.Get<IActivationReportWorkItem>(true)); } }

        /// <summary>
        /// This property is not cached, so every access asks Services again. It is a different
        /// IDataPathManager type from the one above and is used only to reset the component's
        /// active data path.
        /// </summary>
        private PeldeRel.Data.IDataPathManager DataPathManagerDokorg { get { return this.Services.Get<PeldeRel.Data.IDataPathManager>(true); } }

        #endregion

        #region Functions

        #region RequirementsPageViewModel

        public string GetActiveDataPath()
        {
            return DataPathManager.GetUiDataPath();
        }

        public void CheckRequirements()
        {
            // The task is not awaited, so the caller returns at once. Any exception from the check
            // reaches ExceptionsWorkItem.HandleExceptions through the continuation.
            StartCheckRequirementsTask().ContinueWith(ExceptionsWorkItem.HandleExceptions);
        }

        public Task StartCheckRequirementsTask()
        {
            return Task.Run(() =>
            {
                using (DmsRecorder.RecordScope(Reasons.UICommand, OpCodes.RequirementsWorkItemModule.StartCheckRequirementsTask))
                {
                    // Progress is set to zero and the state to running before any real work, so
                    // the page shows the check as started even if a later step throws.
                    RequirementsReportWorkItem.SetProgress(0);
                    RequirementsReportWorkItem.SetState(RemoteRequirementsState.Running);
                    MigrationReportWorkItem.UpdateMigrationReadyState(true);

                    // This runs first, so that the data-path comparison and the inspections below
                    // see the data path stored by an earlier archive transfer when one was
                    // activated.
                    SwitchToMigrationDataPath();

                    if (HasDataPathChanged())
                    {
                        RequirementsReportWorkItem.SetState(RemoteRequirementsState.Relocating);
                        DataPathManagerDokorg.ResetComponentActiveDataPath();
                        // The import folder is created under the newly reported data path. Outside
                        // Ela mode, GetExportPath returns this same folder.
                        CreateImportFolder(DataPathManager.GetDataPath(false));
                        SendMessage("LAN:/torderel/dms/migration/datapathChanged");
                    }

                    // Only Ela mode is saved here. Any other mode leaves the stored service mode
                    // as it is.
                    if (MigrationSettingsManager.GetServiceMode() == RemoteServiceMode.Ela)
                    {
                        MigrationRequirementsService.SaveServiceMode(RemoteServiceMode.Ela);
                    }

                    RequirementsReportWorkItem.ExecuteInspectionsAndUpdateRequirementsReport();
                    // The mail retrieval mode comes from the inspection results, so it can only be
                    // set after the inspections above have run.
                    MigrationExecutionWorkItem.UpdateMailRetrieveMode(RequirementsReportWorkItem.ShouldMailsBeRetrieved());
                    RequirementsReportWorkItem.SetState(RemoteRequirementsState.Finished);

                    MigrationReportWorkItem.UpdateMigrationReadyState(true);

                    SendMessage("LAN:/torderel/dms/migration/postMigration/update");
                    SendMessage("LAN:/torderel/dms/migration/activation/update");
                }
            });
        }

        /// <summary>
        /// refreshes the data quality report
        /// </summary>
        public void UpdateDataQualityReport()
        {
            this.RequirementsReportWorkItem.UpdateDataQualityReport();
            this.MigrationReportWorkItem.UpdateMigrationReadyState(true);
        }

        public void TransferArp()
        {
            // The task is started but not returned. The first continuation passes any exception to
            // HandleTransferArpException. The second runs after the first whatever the outcome, so
            // the state goes back to Finished after both a successful and a failed transfer.
            Task.Run(() =>
            {
                RequirementsReportWorkItem.SetState(RemoteRequirementsState.TransferArp);

                MigrationExecutionWorkItem.TransferArp();
                // The confirmation and the cached data path id saved here are the two values
                // GetMigrationDataPathId reads, so later requirement checks switch back to this
                // data path.
                MigrationExecutionWorkItem.SaveConfirmation("ArpImported", true);
                MigrationExecutionWorkItem.SaveSetting("MigrationDataPath", DataPathManager.GetCachedDataPathId().ToString(CultureInfo.CurrentCulture));

                // After the transfer only the ACL rights inspection runs again, not the full set.
                RequirementsReportWorkItem.ExecuteInspection<CheckAclRightsInspectionExecuter>();
                
            })
            .ContinueWith(ExceptionsWorkItem.HandleTransferArpException)
            .ContinueWith(t => RequirementsReportWorkItem.SetState(RemoteRequirementsState.Finished));
        }

        /// <returns>The information which user group the user misses, if any.</returns>
        public UserValidResult IsUserValid()
        {
            UserValidResult result = UserValidResult.Valid;

            // The checks run in order and stop at the first failure. A user who is neither
            // synchronized nor an admin gets UserNotSynchronized, because the admin inspection
            // runs only for a synchronized user.
            if (!RequirementsReportWorkItem.ExecuteInspection<UserSynchronizedInspectionExecuter>())
            {
                result = UserValidResult.UserNotSynchronized;
            }
            else if (!RequirementsReportWorkItem.ExecuteInspection<UserHasAdminRightsInspectionExecuter>())
            {
                result = UserValidResult.UserNotAdmin;
            }

            return result;
        }
        #endregion

        #region MainViewModel
        
        public bool IsExportPathDefined()
        {
            return ExportSettingsManager.IsExportPathDefined();
        }

        public string GetExportPath()
        {
            // In Ela mode the configured export path is used. Otherwise the folder named import
            // under the active UI data path is used, so a data path X gives X\import.
            return MigrationSettingsManager.GetServiceMode() == RemoteServiceMode.Ela
                       ? ExportSettingsManager.GetExportPath()
                       : Path.Combine(GetActiveDataPath(), "import");
        }

        public bool IsEloExport()
        {
            // The export setting is read only in Ela mode, because the && stops at the first false
            // operand.
            return MigrationSettingsManager.GetServiceMode() == RemoteServiceMode.Ela && ExportSettingsManager.IsEloExport();
        }
        #endregion

        #region Business

        /// <summary>
        /// returns true when an DataPath changed was detected else false
        /// </summary>
        public bool HasDataPathChanged()
        {
            // The result is true when the two values GetDataPath returns for false and for true
            // differ.
            return DataPathManager.GetDataPath(false) != DataPathManager.GetDataPath(true);
        }

        private void SwitchToMigrationDataPath()
        {
            var migrationDataPathId = GetMigrationDataPathId();

            // A stored id of 0 means nothing was stored, so no switch happens. The switch is also
            // skipped when the current data path already has the stored id.
            if (migrationDataPathId > 0 && DataPathManager.GetDataPathId() != migrationDataPathId)
            {
                var dataPath = DataPathManager.GetDataPaths().FirstOrDefault(path => path.DataPathId == migrationDataPathId);

                // If no known data path has the stored id, or its path is null, nothing is
                // activated and the reports are left as they are.
                if (dataPath?.DataPath != null)
                {
                    // Activation comes before the report reloads below, so the requirements report
                    // is reset and the migration and activation reports are reloaded against the
                    // newly activated data path.
                    ConfigDbManager.ConfigDB.GetAvailableDirectory(dataPath.DataPath, "K0005100", "DATA").Activate();

                    RequirementsReportWorkItem.Reset();
                    MigrationReportWorkItem.LoadLastMigrationReportFromDb(true);
                    ActivationReportWorkItem.GetActivationReportFromDb(true);
                }
            }
        }
        private static void CreateImportFolder(string dataPath)
        {
            // The guard rejects a null or empty data path before any folder is built from it.
            Guard.ArgumentNotNullOrEmpty(dataPath, "dataPath");

            var path = Path.Combine(dataPath, "import");

            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }
        }

        /// <summary>
        /// returns the migration data path id or 0 when no migration data path has been stored
        /// </summary>
        private int GetMigrationDataPathId()
        {
            // A stored id is used only outside Ela mode and only after the ArpImported
            // confirmation is checked; every other case returns 0.
            if (this.MigrationSettingsManager.GetServiceMode() != RemoteServiceMode.Ela)
            {
                var arpConfirmation = ConfirmationsManager.GetConfirmation("ArpImported");
                if (arpConfirmation != null && arpConfirmation.IsChecked)
                {
                    var txtMigrationDataPathId = this.MigrationSettingsManager.GetSetting("MigrationDataPath");
                    if (!string.IsNullOrEmpty(txtMigrationDataPathId))
                    {
                        // The value is the id TransferArp saved. int.Parse throws on text that is
                        // not a number, and that exception ends the running check.
                        return int.Parse(txtMigrationDataPathId, CultureInfo.InvariantCulture);
                    }
                }
            }

            return 0;
        }
        #endregion

        #endregion
    }
}
