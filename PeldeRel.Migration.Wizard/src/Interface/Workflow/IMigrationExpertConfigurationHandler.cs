/*
 * Expert settings: set or reset a MigrationConfiguration, restore log files and migration
 * settings, and close the dialog.
 */
using PeldeRel.Migration.Wizard.Interface.BusinessObjects;


namespace PeldeRel.Migration.Wizard.Interface.Workflow
{
    public interface IMigrationExpertConfigurationHandler
    {
        void SetMigrationConfiguration(MigrationConfiguration migrationConfiguration);
        void ResetMigrationConfiguration();
        void CloseDialog();
        void RestoreLogFiles();
        void RestoreMigrationSettings();
    }
}
