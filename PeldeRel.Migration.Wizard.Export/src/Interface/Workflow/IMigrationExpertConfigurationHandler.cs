/*
 * Handler for the expert settings dialog: set or reset a MigrationConfiguration, restore log files
 * or settings, and close.
 */
using PeldeRel.Migration.Wizard.Export.Interface.BusinessObjects;

namespace PeldeRel.Migration.Wizard.Export.Interface.Workflow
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
