/*
 * Contract for recording machines to activate, restoring log files and settings into a target
 * directory, and reading or changing each machine's activation request.
 */
using PeldeRel.Migration.ServiceContracts.BusinessObjects;

namespace PeldeRel.Migration.Service.Interface.Business
{
  public interface IActivateDmsManager
  {
    void WriteMachinesToActivateToDb();
    void InsertIntoMigrationInfos(string fileName, string content);
    void RestoreLogFiles(string targetDirectory);
    void RestoreMigrationSettings(string targetDirectory);

    RemoteMachineActivationStateCollection GetMachineActivationStates(bool timerActive);
    void ChangeActivateRequested(string machineName, bool activateRequested);
  }
}
