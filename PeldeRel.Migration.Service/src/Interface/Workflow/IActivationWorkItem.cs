/*
 * Starts activation of the new system with or without a delta migration. It also toggles
 * activation per machine, lists active old-archive users, and restores logs and settings.
 */
namespace PeldeRel.Migration.Service.Interface.Workflow
{
    using PeldeRel.Migration.ServiceContracts.BusinessObjects;

    public interface IActivationWorkItem
    {
        void StartPeldeRelActivation();

        void StartPeldeRelActivationWithDeltaMigration();

        void ChangeActivateRequested(string machineName, bool activateRequested);

        RemoteDmsClassicUserCollection GetActiveDmsClassicUsers();

        void RestoreLogFiles();

        void RestoreMigrationSettings();
    }
}
