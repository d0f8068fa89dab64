/*
 * Collects the migration status into one LiveStatus object and serializes it to the given path.
 * StartLiveInformation always fills the activation part. Unless the process command line contains
 * /ACTIVATIONSTATE, it also builds the preparations, migration and post-migration parts. Each part
 * is put together by small getters that forward to status managers. These managers are resolved
 * from the work item's services the first time they are used and cached in the backing fields.
 * Building the preparations part can have side effects: when no inspection results are stored, it
 * creates an import directory under the active data path and runs the inspections first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using PeldeRel.Business;
using Torderel.Framework.ObjectBuilder;
using PeldeRel.Migration.Service.Interface.Business;
using PeldeRel.Migration.Wizard.Status.Interface.Business;
using PeldeRel.Migration.Wizard.Status.Interface.BusinessObjects;
using PeldeRel.Migration.Service.Interface.Workflow;

namespace PeldeRel.Migration.Wizard.Status.Workflow
{
    public class StatusWorkItem : Torderel.Framework.WorkItemModel.WorkItem
    {
        #region Services
        private ISystemManager _systemManager;
        private IStatusDataQualityManager _statusDataQualityManager;
        private IStatusConfirmationsManager _statusConfirmationsManager;
        private IStatusInspectionsManager _statusInspectionsManager;
        private IStatusAccessProtectionManager _statusAccessProtectionManager;
        private IStatusSettingsManager _statusSettingsManager;
        private IStatusMigrationActionsManager _statusActionsManager;
        private IStatusActivityLogManager _statusActivityLogManager;
        private IStatusActivationManager _statusActivationManager;
        private IStatusMigrationStatisticsManager _statusMigrationStatisticsManager;
        private IStatusPostMigrationManager _statusPostMigrationManager;
        private IMigrationSettingsManager _migrationSettingsManager;

        /// <summary>
        /// Each property resolves its manager on first access and stores it in the field above, so
        /// later calls reuse the same instance.
        /// </summary>
        private ISystemManager SystemManager => _systemManager ?? (_systemManager = Services.Get<ISystemManager>(true));
        private IStatusDataQualityManager StatusDataQualityManager => _statusDataQualityManager ?? (_statusDataQualityManager = Services.Get<IStatusDataQualityManager>(true));
        private IStatusConfirmationsManager StatusConfirmationsManager => _statusConfirmationsManager ?? (_statusConfirmationsManager = Services.Get<IStatusConfirmationsManager>(true));
        private IStatusInspectionsManager StatusInspectionsManager => _statusInspectionsManager ?? (_statusInspectionsManager = Services.Get<IStatusInspectionsManager>(true));
        private IStatusAccessProtectionManager StatusAccessProtectionManager => _statusAccessProtectionManager ?? (_statusAccessProtectionManager = Services.Get<IStatusAccessProtectionManager>(true));
        private IStatusSettingsManager StatusSettingsManager => _statusSettingsManager ?? (_statusSettingsManager = Services.Get<IStatusSettingsManager>(true));
        private IStatusMigrationActionsManager StatusActionsManager => _statusActionsManager ?? (_statusActionsManager = Services.Get<IStatusMigrationActionsManager>(true));
        private IStatusActivityLogManager StatusActivityLogManager => _statusActivityLogManager ?? (_statusActivityLogManager = Services.Get<IStatusActivityLogManager>(true));
        private IStatusActivationManager StatusActivationManager => _statusActivationManager ?? (_statusActivationManager = Services.Get<IStatusActivationManager>(true));
        private IStatusMigrationStatisticsManager StatusMigrationStatisticsManager => _statusMigrationStatisticsManager ?? (_statusMigrationStatisticsManager = Services.Get<IStatusMigrationStatisticsManager>(true));
        private IStatusPostMigrationManager StatusPostMigrationManager => _statusPostMigrationManager ?? (_statusPostMigrationManager = Services.Get<IStatusPostMigrationManager>(true));
        private IMigrationSettingsManager MigrationSettingsManager => _migrationSettingsManager ?? (_migrationSettingsManager = Services.Get<IMigrationSettingsManager>(true));

        #endregion            
        /// <summary>
        /// Activation is read first and is the only part filled in activation-only mode; the other
        /// three properties stay null and are then left out of the XML.
        /// </summary>
        public void StartLiveInformation(string exportDataPath)
        {
            var liveInformation = new LiveStatus();
            SetActivationState(liveInformation);
            // The whole process command line, not just the arguments, is uppercased with the
            // invariant culture and searched for the switch. So "/activationstate" matches in any
            // letter case, and it also matches when it appears inside another argument such as the
            // output path.
            if (!Environment.CommandLine.ToUpper(System.Globalization.CultureInfo.InvariantCulture).Contains("/ACTIVATIONSTATE"))
            {
                var preparationsState = GetLiveInformationOfPreparations();
                var migrationState = GetLiveInformationOfMigration();
                var postMigrationStatistics = GetPostMigrationStatistic();
                liveInformation.Preparations = preparationsState;
                liveInformation.Migration = migrationState;
                liveInformation.PostMigrations = postMigrationStatistics;
            }
            // The file is written only after every manager has been queried, so an exception while
            // gathering leaves any existing file untouched.
            XmlHandler.WriteResultInXml(liveInformation, exportDataPath);
        }
        private void SetActivationState(LiveStatus liveStatus)
        {
            var activationState = GetLiveInformationOfActivation();
            liveStatus.Activation = activationState;
        }

        /// <summary>
        /// Stored inspection results are reused when there are any. Otherwise the import directory
        /// is created, the inspections are run, and the results are read again after the run.
        /// </summary>
        private Preparations GetLiveInformationOfPreparations()
        {
            var prepState = new Preparations();
            prepState.DataQualityStatistic = GetDataQualityStatistic();
            // The manager is queried once to test for results and again to take them, so both
            // reads go to the manager.
            if(GetInspectionsStatus().Any())
            {
                prepState.Inspections = GetInspectionsStatus();
            }
            else
            {
                // The import folder is created under the data path reported by SystemManager
                // before the inspections run.
                CreateImportDirectory();
                ExecuteInspections();
                prepState.Inspections = GetInspectionsStatus();
            }
            prepState.AreaMappingConfiguration = GetAreaMappingConfiguration();
            prepState.AccessProtectionStatistics = GetAccessProtectionStatistics();
            prepState.Hints = GetHintsStatus();
            return prepState;
        }

        private void CreateImportDirectory()
        {
            var directoryName = Path.Combine(SystemManager.ActiveDataPath, "import");
            if (!Directory.Exists(directoryName))
            {
                Directory.CreateDirectory(directoryName);
            }

        }

        private Interface.BusinessObjects.Migration GetLiveInformationOfMigration()
        {
            var migrationState = new Interface.BusinessObjects.Migration();
            // Only the Activity text of the activity log is kept; its category and display name
            // are dropped.
            migrationState.MigrationState = GetActivityLogStatus().Activity;
            migrationState.StartInformation = GetWorkingDuringMigrationConfirmation();
            // Settings are fetched separately for each flag, so the two values come from two
            // queries.
            migrationState.IsTimeConfigurationActive = GetSettingsStatus().IsTimeConfigurationActive;
            migrationState.IsWindowsServiceConfigurationActive = GetSettingsStatus().IsWindowsServiceConfigurationActive;
            migrationState.MigrationActions = GetMigrationActionsStatus();
            migrationState.MigrationStatistic = GetMigrationStatistic();
            return migrationState;
        }

        private Activation GetLiveInformationOfActivation()
        {
            var activationState = new Activation();
            activationState.ActivationPeldeRel = GetStatusActivation();
            activationState.MaschineActivations = GetStatusMaschineActivations();
            return activationState;
        }

        private DataQualityStatistic GetDataQualityStatistic()
        {
            return StatusDataQualityManager.GetStatusDataQualityStatistic();
        }

        private List<Confirmation> GetHintsStatus()
        {
            return StatusConfirmationsManager.GetHintsStatus();
        }

        private List<Inspection> GetInspectionsStatus()
        {
            return StatusInspectionsManager.GetStatusInspections();
        }

        private void ExecuteInspections()
        {
            StatusInspectionsManager.ExecuteInspections();
        }

        /// <summary>
        /// Returns the area mapping from the last stored requirements report. The
        /// "LastRequirementsReportV2" setting is preferred and "LastRequirementsReport" is the
        /// fallback. When both are empty or whitespace, the result is null and no mapping appears
        /// in the output.
        /// </summary>
        private ServiceContracts.RemoteAreaMappingConfiguration GetAreaMappingConfiguration()
        {
            var lastRequirementsReportSettingV2 = MigrationSettingsManager.GetSettingDataPathSpecific("LastRequirementsReportV2");
            if (string.IsNullOrWhiteSpace(lastRequirementsReportSettingV2))
            {
                lastRequirementsReportSettingV2 = MigrationSettingsManager.GetSettingDataPathSpecific("LastRequirementsReport");
            }
            
            if (string.IsNullOrWhiteSpace(lastRequirementsReportSettingV2))
            {
                return null;
            }

            // The stored setting text is deserialized into a report, and only its area mapping is
            // kept.
            var lastRequirementsReport = Migration.Service.Interface.Helper.SerializeHelper.Deserialize<ServiceContracts.RemoteRequirementsReport>(lastRequirementsReportSettingV2);
            return lastRequirementsReport.AreaMappingConfiguration;
        }

        private AccessProtection GetAccessProtectionStatistics()
        {
            return StatusAccessProtectionManager.GetAccessProtectionStatistics();
        }

        private Confirmation GetWorkingDuringMigrationConfirmation()
        {
            return StatusConfirmationsManager.GetWorkingDuringMigrationConfirmation();
        }

        private Setting GetSettingsStatus()
        {
            return StatusSettingsManager.GetStatusSettings();
        }

        private List<MigrationAction> GetMigrationActionsStatus()
        {
            return StatusActionsManager.GetStatusActions();
        }

        private ActivityLog GetActivityLogStatus()
        {
            return StatusActivityLogManager.GetStatusActivityLogs();
        }
        
        private Confirmation GetStatusActivation()
        {
            return StatusActivationManager.GetStatusActivation();
        }

        private MaschineActivations GetStatusMaschineActivations()
        {
            // Machine activations come from the same activation manager as the product activation
            // confirmation read in GetStatusActivation.
            return StatusActivationManager.GetStatusMaschineActivations();
        }
        private MigrationStatistic GetMigrationStatistic()
        {
            return StatusMigrationStatisticsManager.GetStatusMigrationStatistics();
        }

        private List<PostMigrationStatistic> GetPostMigrationStatistic()
        {
            return StatusPostMigrationManager.GetPostMigrationStatistic();
        }
    }
}
