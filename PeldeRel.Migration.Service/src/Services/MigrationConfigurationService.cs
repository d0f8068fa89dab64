/*
 * Serves remote configuration, settings, user validation and client registration calls by passing
 * each one to a lazily resolved collaborator from the injected WorkItem's services. Unlike the
 * control service, none of these calls open a recorder scope or wrap exceptions, so failures from
 * the collaborators reach the caller as thrown. IsUserValid checks database availability and
 * version before asking the requirements work item, and ShutdownService asks the host to close its
 * process.
 */
using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.RemoteServiceModel;
using Torderel.Framework.RemoteServiceModel.Streaming;
using Torderel.Framework.ServiceModel;
using Torderel.Framework.WorkItemModel;
using PeldeRel.ExtensionTypes;
using PeldeRel.HelperLibrary.Interface.Recorder.Implementation;
using PeldeRel.Migration.Service.Interface;
using PeldeRel.Migration.Service.Interface.Business;
using PeldeRel.Migration.Service.Interface.Data;
using PeldeRel.Migration.Service.Interface.Workflow;
using PeldeRel.OpCodes;
using PeldeRel.Migration.Interface;
using PeldeRel.Migration.ServiceContracts;
using PeldeRel.Migration.ServiceContracts.BusinessObjects;

namespace PeldeRel.Migration.Service.Services
{
    [RemoteService(typeof(IMigrationConfigurationService))]
    public class MigrationConfigurationService : IMigrationConfigurationService
    {
        ///<summary>
        /// Initializes a new instance of the <see cref="MigrationConfigurationService"/> class.
        /// This constructor is executed when the service is being called remote.
        ///</summary>
        [InjectionConstructor]
        public MigrationConfigurationService(
          [ServiceDependency]WorkItem workItem)
        {
            _workItem = workItem;
        }
        
        private readonly WorkItem _workItem;

        private IRequirementsWorkItem _requirementsWorkItem;
        /// <summary>
        /// Like the other properties, the service is looked up on first use and then reused from
        /// the backing field for the rest of this instance's life.
        /// </summary>
        private IRequirementsWorkItem RequirementsWorkItem
        {
            get { return _requirementsWorkItem ?? (_requirementsWorkItem = _workItem.Services.Get<IRequirementsWorkItem>(true)); }
        }

        private IClientObserverWorkItem _clientObserverWorkItem;
        private IClientObserverWorkItem ClientObserverWorkItem
        {
            get { return _clientObserverWorkItem ?? (_clientObserverWorkItem = _workItem.Services.Get<IClientObserverWorkItem>(true)); }
        }

        private IDatabaseVersionController _databaseVersionController;
        private IDatabaseVersionController DatabaseVersionController
        {
            get { return _databaseVersionController ?? (_databaseVersionController = _workItem.Services.Get<IDatabaseVersionController>(true)); }
        }

        private IMigrationSettingsManager _migrationSettingsManager;
        private IMigrationSettingsManager MigrationSettingsManager
        {
            get { return _migrationSettingsManager ?? (_migrationSettingsManager = _workItem.Services.Get<IMigrationSettingsManager>(true)); }
        }

        private IMigrationConfigurationWorkItem _migrationConfigurationWorkItem;

        private IMigrationConfigurationWorkItem MigrationConfigurationWorkItem
        {
            get { return _migrationConfigurationWorkItem ?? (_migrationConfigurationWorkItem = _workItem.Services.Get<IMigrationConfigurationWorkItem>(true)); }
        }

        public RemoteMigrationServiceConfiguration GetMigrationConfiguration()
        {
            // Returns the Configuration property of the work item as it stands at the moment of
            // the call.
            return MigrationConfigurationWorkItem.Configuration;
        }

        public void SetMigrationConfiguration(RemoteMigrationServiceConfiguration remoteMigrationServiceConfiguration)
        {
            MigrationConfigurationWorkItem.SetMigrationConfiguration(remoteMigrationServiceConfiguration);
        }

        /// <summary>
        /// Reset, set and get all go through the same configuration work item, so a get after a
        /// reset returns what the reset left there.
        /// </summary>
        public void ResetMigrationConfiguration()
        {
            MigrationConfigurationWorkItem.ResetMigrationConfiguration();
        }

        /// <summary>
        /// Data-path-specific settings use their own manager methods, separate from GetSetting and
        /// WriteSetting below, so a key written one way is read back the same way.
        /// </summary>
        public string GetSettingDataPathSpecific(string key)
        {
            return MigrationSettingsManager.GetSettingDataPathSpecific(key);
        }

        public void WriteSettingDataPathSpecific(string key, string value)
        {
            MigrationSettingsManager.SaveSettingDataPathSpecific(key, value);
        }

        public string GetSetting(string key)
        {
            return MigrationSettingsManager.GetSetting(key);
        }

        public void WriteSetting(string key, string value)
        {
            MigrationSettingsManager.SaveSetting(key, value);
        }

        public PeldeRel.Migration.ServiceContracts.BusinessObjects.UserValidResult IsUserValid()
        {
            // check database availability as first thing
            // otherwise all subsequent methods lead to a sql exception in the DmsAdminCenter
            if (!DatabaseVersionController.IsDatabaseAvailable())
            {
                return PeldeRel.Migration.ServiceContracts.BusinessObjects.UserValidResult.DatabaseUnavailable;
            }

            // The version is checked only once the database is known to be available, and yields
            // DatabaseWrongVersion if it fails.
            if (!DatabaseVersionController.IsDatabaseVersionOk())
            {
                return PeldeRel.Migration.ServiceContracts.BusinessObjects.UserValidResult.DatabaseWrongVersion;
            }

            // Reached only when both database checks pass; the result then comes entirely from the
            // requirements work item.
            return RequirementsWorkItem.IsUserValid();
        }

        public void ShutdownService()
        {
            // Resolved fresh on each call; the null-conditional call does nothing if Get returns
            // null.
            var service = _workItem.Services.Get<IHostApplicationClosingService>(true);
            service?.CloseHostingProcess();
        }

        public RemoteClientRegistrationResult RegisterClient(int processId)
        {
            // The calling client's process id is passed through; registration and unregistration
            // are both kept by the client observer work item.
            return ClientObserverWorkItem.RegisterClient(processId);
        }

        public void UnregisterClient()
        {
            ClientObserverWorkItem.UnregisterClient();
        }

        public bool HasDataPathChanged()
        {
            return RequirementsWorkItem.HasDataPathChanged();
        }
    }
}
