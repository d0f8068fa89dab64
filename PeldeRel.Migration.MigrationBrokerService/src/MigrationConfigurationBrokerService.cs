/*
 * Forwards every migration configuration, setting, user check, client registration and data-path
 * query from the client to the remote migration configuration Windows service. Results come back
 * unchanged. The remote proxy is resolved from the work item on first use and then reused for
 * every later call. Shutdown is the only call with extra behavior. After forwarding it, the broker
 * raises a published event, and its own handler subscribes to that same topic. The handler asks
 * the host-closing service to close the process that hosts the broker.
 */
using System;
using System.Linq;
using Torderel.Framework.ServiceModel;
using Torderel.Framework.RemoteServiceModel;
using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.WorkItemModel;
using Torderel.Framework.WorkItemModel.Constants;
using Torderel.Framework.EventModel;
using Torderel.Framework.ApplicationModel;
using PeldeRel.Migration.ServiceContracts;
using PeldeRel.Migration.ServiceContracts.BusinessObjects;
using Torderel.Framework.Diagnostics;

namespace PeldeRel.Migration.MigrationBrokerService.Services
{
    /// <summary>
    /// Defines a broker service to send the remote control for migration configuration service.
    /// </summary>
    [RemoteService(typeof(IMigrationConfigurationBrokerService))]
    public class MigrationConfigurationBrokerService : IMigrationConfigurationBrokerService
    {
        #region Fields

        /// <summary>
        /// Injected container that supplies both the remote proxy, through RemoteServices, and the
        /// local host-closing service, through Services.
        /// </summary>
        private readonly WorkItem _workItem;

        private IMigrationConfigurationWindowsService _migrationConfigurationWindowsService;
        #endregion Fields

        #region Properties

        /// <summary>
        /// The proxy is resolved lazily, because the constructor never touches the remote side; a
        /// failed lookup therefore surfaces on the first forwarded call.
        /// </summary>
        private IMigrationConfigurationWindowsService MigrationConfigurationWindowsService
        {
            get
            {
                // Once set, the cached proxy is returned on every later call and never cleared, so
                // it stays for the lifetime of this broker instance.
                if (_migrationConfigurationWindowsService == null)
                {
                    _migrationConfigurationWindowsService = _workItem.RemoteServices
                        .Get<IMigrationConfigurationWindowsService>(true);
                }
                return _migrationConfigurationWindowsService;
            }
        }
        #endregion Properties

        #region Initialization

        /// <summary>
        /// Initializes the <see cref="MigrationConfigurationBrokerService"/> class.
        /// </summary>
        /// <param name="workItem">The work item.</param>
        [InjectionConstructor]
        public MigrationConfigurationBrokerService([ServiceDependency] WorkItem workItem)
        {
            _workItem = workItem;
        }

        #endregion Initialization

        #region IMigrationConfigurationService Members

        /// <summary>
        /// Gets the migration service configuration.
        /// </summary>
        /// <returns>remote migration service configuration object</returns>
        public RemoteMigrationServiceConfiguration GetMigrationConfiguration()
        {
            // Pure pass-through with no validation or mapping, so whatever the remote service
            // returns, null included, reaches the caller.
            return MigrationConfigurationWindowsService.GetMigrationConfiguration();
        }

        /// <summary>
        /// Sets the migration configuration.
        /// </summary>
        /// <param name="remoteMigrationServiceConfiguration">The migration service configuration.</param>
        public void SetMigrationConfiguration(
            RemoteMigrationServiceConfiguration remoteMigrationServiceConfiguration)
        {
            MigrationConfigurationWindowsService.SetMigrationConfiguration(remoteMigrationServiceConfiguration);
        }

        /// <summary>
        /// resets the migration configuration
        /// </summary>
        public void ResetMigrationConfiguration()
        {
            MigrationConfigurationWindowsService.ResetMigrationConfiguration();
        }

        /// <summary>
        /// Gets the path specific setting.
        /// </summary>
        /// <param name="key">The key.</param>
        /// <returns></returns>
        public string GetSettingDataPathSpecific(string key)
        {
            // Path-specific keys go to a separate remote method from GetSetting; the broker does
            // not interpret keys or choose a store itself.
            return MigrationConfigurationWindowsService.GetSettingDataPathSpecific(key);
        }

        /// <summary>
        /// Writes the path specific setting.
        /// </summary>
        /// <param name="key">The key.</param>
        /// <param name="value">The value.</param>
        public void WriteSettingDataPathSpecific(string key, string value)
        {
            MigrationConfigurationWindowsService.WriteSettingDataPathSpecific(key, value);
        }

        /// <summary>
        /// Gets the setting.
        /// </summary>
        /// <param name="key">The key.</param>
        /// <returns></returns>
        public string GetSetting(string key)
        {
            return MigrationConfigurationWindowsService.GetSetting(key);
        }

        /// <summary>
        /// Writes the setting.
        /// </summary>
        /// <param name="key">The key.</param>
        /// <param name="value">The value.</param>
        public void WriteSetting(string key, string value)
        {
            MigrationConfigurationWindowsService.WriteSetting(key, value);
        }

        /// <summary>
        /// Check if the user is valid, because the user have to be an admin
        /// </summary>
        /// <returns></returns>
        public UserValidResult IsUserValid()
        {
            // The result object is passed through as is, and the check itself runs in the remote
            // service.
            return MigrationConfigurationWindowsService.IsUserValid();
        }

        /// <summary>
        /// Shutdown the remote service
        /// </summary>
        public void ShutdownService()
        {
            // Remote shutdown is requested first, so if that call throws, the event below is not
            // raised and the broker host keeps running.
            MigrationConfigurationWindowsService.ShutdownService();
            // With no subscriber the null-conditional makes this a no-op; OnShutdownBrokerService
            // listens on the same topic string, and that handler closes the hosting process.
            ShutdownBrokerService?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Register a client to the remote service
        /// </summary>
        /// <param name="processId">Client process id.</param>
        /// <returns>True, if registration was successfull, false otherwise</returns>
        public RemoteClientRegistrationResult RegisterClient(int processId)
        {
            return MigrationConfigurationWindowsService.RegisterClient(CurrentProcessInfo.Id);
        }

        /// <summary>
        /// Unregister a client from the remote service.
        /// </summary>
        public void UnregisterClient()
        {
            MigrationConfigurationWindowsService.UnregisterClient();
        }

        /// <summary>
        /// Determines whether the data path has changed.
        /// </summary>
        /// <returns></returns>
        public bool HasDataPathChanged()
        {
            return MigrationConfigurationWindowsService.HasDataPathChanged();
        }
        #endregion IMigrationConfigurationService Members

        #region Events
        /// <summary>
        /// occurs to publish a shutdown of the broker service
        /// </summary>
        [EventPublication("PeldeRel.Migration.MigrationBrokerService.ShutdownService")]
        public event EventHandler ShutdownBrokerService;

        /// <summary>
        /// handles the shutdown event on the other side and triggers the broker shutdown
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        [EventSubscription("PeldeRel.Migration.MigrationBrokerService.ShutdownService", ThreadOption.Publisher)]
        public void OnShutdownBrokerService(object sender, EventArgs e)
        {
            // ThreadOption.Publisher runs this handler on the thread that raised the event, so the
            // close request happens inside the ShutdownService call path.
            try
            {
                // If the closing service resolves to null, the close is skipped. Exceptions for
                // which IsCatchingAllowed is true are swallowed so the shutdown caller does not
                // fail on the close attempt; other exceptions still propagate.
                _workItem.Services.Get<IHostApplicationClosingService>(true)?.CloseHostingProcess();
            }
            catch (Exception ex) when (ex.IsCatchingAllowed())
            {

            }
        }
        #endregion
    }
}
