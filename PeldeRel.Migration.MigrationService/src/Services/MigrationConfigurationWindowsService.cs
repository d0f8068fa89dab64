/*
 * Remote facade for migration configuration, settings and client registration. It forwards calls
 * through the execution work item so they run one at a time on the worker under the caller's
 * migration user. Depending on the method, settings are read and written either data-path specific
 * or in the client database. IsUserValid is the exception: it calls the inner service directly on
 * the remoting thread, without queueing and without switching the current migration user.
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
    [RemoteService(typeof(IMigrationConfigurationWindowsService))]
    public class MigrationConfigurationWindowsService : IMigrationConfigurationWindowsService, IMigrationConfigurationService
    {
        private readonly IMigrationConfigurationService _migrationConfigurationService;
        private readonly IExecutionWorkItem _executionWorkItem;

        [InjectionConstructor]
        public MigrationConfigurationWindowsService([ServiceDependency] WorkItem workItem)
        {
            Guard.ArgumentNotNull(workItem, "workItem");

            _migrationConfigurationService =  workItem.Services.Get<IMigrationConfigurationService>(true);
            _executionWorkItem = workItem.Services.Get<IExecutionWorkItem>(true);
        }

        /// <summary>
        /// Gets the current Migration configuration.
        /// </summary>
        /// <returns></returns>
        public RemoteMigrationServiceConfiguration GetMigrationConfiguration()
        {
            return _executionWorkItem.Execute(_migrationConfigurationService.GetMigrationConfiguration);
        }

        /// <summary>
        /// Sets the migrationconfiguration.
        /// </summary>
        /// <param name="remoteMigrationServiceConfiguration">The remote migration service configuration.</param>
        public void SetMigrationConfiguration(RemoteMigrationServiceConfiguration remoteMigrationServiceConfiguration)
        {
            // The whole configuration object is captured and handed to the inner service on the
            // worker, and the caller returns only after that inner call has finished.
            _executionWorkItem.Execute(_migrationConfigurationService.SetMigrationConfiguration, remoteMigrationServiceConfiguration);
        }

        /// <summary>
        /// Resets the Migration configuration with the default values.
        /// </summary>
        public void ResetMigrationConfiguration()
        {
            _executionWorkItem.Execute(_migrationConfigurationService.ResetMigrationConfiguration);
        }

        /// <summary>
        /// Gets the setting with the specified key from the TORDEREL document management organizer database.
        /// </summary>
        public string GetSettingDataPathSpecific(string key)
        {
            // A key argument with a string result selects Func<T1, TResult>, and the value read on
            // the worker is returned after the entry ends.
            return _executionWorkItem.Execute(_migrationConfigurationService.GetSettingDataPathSpecific, key);
        }

        /// <summary>
        /// Writes the setting with the specified key to the TORDEREL document management organizer database.
        /// </summary>
        public void WriteSettingDataPathSpecific(string key, string value)
        {
            // Two string arguments select Action<T1, T2>, so key and value reach the inner write
            // in the same order.
            _executionWorkItem.Execute(_migrationConfigurationService.WriteSettingDataPathSpecific, key, value);
        }

        /// <summary>
        /// Gets the setting with the specified key from the client database.
        /// </summary>
        public string GetSetting(string key)
        {
            return _executionWorkItem.Execute(_migrationConfigurationService.GetSetting, key);
        }

        /// <summary>
        /// Writes the setting with the specified key to the client database.
        /// </summary>
        public void WriteSetting(string key, string value)
        {
            _executionWorkItem.Execute(_migrationConfigurationService.WriteSetting, key, value);
        }

        /// <summary>
        /// Determines whether the user has access to the migration and nuko database.
        /// </summary>
        /// <returns></returns>
        public UserValidResult IsUserValid()
        {
            // This runs synchronously on the caller's thread, so it is not ordered with queued
            // calls and does not wait for a queued call to finish.
            return _migrationConfigurationService.IsUserValid();
        }

        /// <summary>
        /// Shuts down the service.
        /// </summary>
        public void ShutdownService()
        {
            // The shutdown is queued like the other calls, so requests already queued ahead of it
            // run first.
            _executionWorkItem.Execute(_migrationConfigurationService.ShutdownService);
        }

        public RemoteClientRegistrationResult RegisterClient(int processId)
        {
            // processId is captured in the closure, and the registration result produced on the
            // worker is returned.
            return _executionWorkItem.Execute(_migrationConfigurationService.RegisterClient, processId);
        }

        public void UnregisterClient()
        {
            _executionWorkItem.Execute(_migrationConfigurationService.UnregisterClient);
        }

        public bool HasDataPathChanged()
        {
            // The answer is computed on the worker and returned after the entry has ended, so it
            // reflects any setting change queued before it.
            return _executionWorkItem.Execute(_migrationConfigurationService.HasDataPathChanged);
        }
    }
}
