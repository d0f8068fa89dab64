/*
 * Stores the workstations to activate and reads back their activation states. It also writes named
 * file content into migration infos and restores logs and settings into a target directory.
 */
using PeldeRel.Migration.ServiceContracts.BusinessObjects;

namespace PeldeRel.Migration.Service.Interface.Data
{
    public interface IActivateDmsController
    {
        void WriteMachinesToActivateToDb(RemoteMachineActivationStateCollection clientsToActivate);

        void InsertIntoMigrationInfos(string fileName, string content);

        void RestoreLogFiles(string targetDirectory);

        void RestoreMigrationSettings(string targetDirectory);

        RemoteMachineActivationStateCollection GetMachineActivationStates();

        /// <summary>
        /// Sets the activation request flag for one machine, found by name.
        /// </summary>
        void ChangeActivateRequested(string machineName, bool activateRequested);
    }
}
