/*
 * Saves migration infos and restores log files and migration settings; two path properties name
 * the restore locations.
 */
namespace PeldeRel.Migration.Service.Interface.Business
{
    public interface IMigrationInfosBackupManager
    {
        string LogRestorePath { get; }

        string MigrationSettingsRestorePath { get; }

        void SaveMigrationInfos();

        void RestoreLogFiles();

        void RestoreMigrationSettings();
    }
}
