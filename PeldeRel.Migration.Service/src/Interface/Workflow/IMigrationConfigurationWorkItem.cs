/*
 * Holds the service configuration, which callers can replace, reset completely, or reset in its
 * disk space factor only.
 */
namespace PeldeRel.Migration.Service.Interface.Workflow
{
    using PeldeRel.Migration.ServiceContracts;

    public interface IMigrationConfigurationWorkItem
    {
        RemoteMigrationServiceConfiguration Configuration { get; }

        void ResetDiskSpaceFactor();

        void SetMigrationConfiguration(RemoteMigrationServiceConfiguration remoteMigrationServiceConfiguration);

        void ResetMigrationConfiguration();
    }
}
