/*
 * Keeps the service configuration (RemoteMigrationServiceConfiguration) as the global migration
 * setting "MigrationServiceConfiguration" (XML). Its run settings live in the scheduler settings of
 * the migration adapter: reading takes them from there, setting and resetting hand them to the
 * adapter where one is initialised. Resetting restores the standard configuration; resetting the
 * disk space factor restores only the factor.
 */
using PeldeRel.Migration.Service.Interface.Business;
using PeldeRel.Migration.Service.Interface.Helper;
using PeldeRel.Migration.Service.Interface.Workflow;
using PeldeRel.Migration.ServiceContracts;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.PlugInModel;

namespace PeldeRel.Migration.Service.Workflow
{
    [Service(typeof(IMigrationConfigurationWorkItem))]
    public class MigrationConfigurationWorkItem : WorkItemBase, IMigrationConfigurationWorkItem
    {
        private const string SettingKey = "MigrationServiceConfiguration";

        /// <summary>Media take as much room in the new DMS as in the classic archive.</summary>
        private const double StandardDiskSpaceFactorMedias = 1.0;

        /// <summary>
        /// Serialises each read-modify-write of the stored setting within this instance, so a
        /// ResetDiskSpaceFactor running at the same time as SetMigrationConfiguration cannot save
        /// over the other's change.
        /// </summary>
        private readonly object _lock = new object();

        private IMigrationSettingsManager _migrationSettingsManager;

        /// <summary>
        /// Resolved on first use and cached; Get with true is the required lookup.
        /// </summary>
        private IMigrationSettingsManager MigrationSettingsManager =>
            _migrationSettingsManager ?? (_migrationSettingsManager = Services.Get<IMigrationSettingsManager>(true));

        /// <summary>
        /// Looked up anew on each access and null when no initialisation work item or adapter is
        /// available, so every caller checks it before use.
        /// </summary>
        private IMigrationWorkItemAdapter Adapter => Services.Get<IInitializationWorkItem>()?.MigrationWorkItemAdapter;

        public RemoteMigrationServiceConfiguration Configuration
        {
            get
            {
                lock (_lock)
                {
                    // The adapter's live MigrationConfiguration replaces the stored one, so the
                    // stored copy is returned only while no adapter is available.
                    var configuration = Read();
                    var adapter = Adapter;
                    if (adapter != null)
                    {
                        configuration.MigrationConfiguration = adapter.MigrationConfiguration;
                    }

                    return configuration;
                }
            }
        }

        public void ResetDiskSpaceFactor()
        {
            lock (_lock)
            {
                // Only DiskSpaceFactorMedias changes; every other stored value is read and saved
                // back unchanged.
                var configuration = Read();
                configuration.DiskSpaceFactorMedias = StandardDiskSpaceFactorMedias;
                Save(configuration);
            }
        }

        public void SetMigrationConfiguration(RemoteMigrationServiceConfiguration remoteMigrationServiceConfiguration)
        {
            // Throws on a null argument before the lock is taken.
            Guard.ArgumentNotNull(remoteMigrationServiceConfiguration, nameof(remoteMigrationServiceConfiguration));
            lock (_lock)
            {
                // A null MigrationConfiguration leaves the adapter as it is, but the object is
                // still saved with that null in it.
                if (remoteMigrationServiceConfiguration.MigrationConfiguration != null)
                {
                    Adapter?.UpdateMigrationConfiguration(remoteMigrationServiceConfiguration.MigrationConfiguration);
                }

                Save(remoteMigrationServiceConfiguration);
            }
        }

        public void ResetMigrationConfiguration()
        {
            lock (_lock)
            {
                // The adapter is reset first, and the stored setting is then overwritten
                // regardless of whether an adapter exists.
                Adapter?.ResetMigrationConfiguration();
                Save(CreateStandardConfiguration());
            }
        }

        private static RemoteMigrationServiceConfiguration CreateStandardConfiguration() =>
            new RemoteMigrationServiceConfiguration
            {
                MigrationConfiguration = new RemoteMigrationConfiguration(),
                DiskSpaceFactorMedias = StandardDiskSpaceFactorMedias,
            };

        /// <summary>
        /// A setting that deserialises to null yields the standard configuration, which is not
        /// saved until a later Save.
        /// </summary>
        private RemoteMigrationServiceConfiguration Read() =>
            MigrationSettingsManager.GetSetting(SettingKey).Deserialize<RemoteMigrationServiceConfiguration>() ?? CreateStandardConfiguration();

        private void Save(RemoteMigrationServiceConfiguration configuration)
        {
            // Overwrites the whole setting with the serialised object, so every field is replaced.
            MigrationSettingsManager.SaveSetting(SettingKey, configuration.Serialize());
        }
    }
}
