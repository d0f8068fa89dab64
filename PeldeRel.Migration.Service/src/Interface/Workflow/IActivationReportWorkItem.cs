/*
 * Holds the activation report and updates its parts: activation state, confirmation, activated
 * machines, Ddma results and the check report. It can also rebuild the report from the database.
 */
namespace PeldeRel.Migration.Service.Interface.Workflow
{
    using PeldeRel.Migration.ServiceContracts.BusinessObjects;

    public interface IActivationReportWorkItem
    {
        RemoteActivationReport ActivationReport { get; }

        /// <summary>
        /// Returns a report read from the database, separate from the ActivationReport property.
        /// </summary>
        RemoteActivationReport GetActivationReportFromDb(bool updateDataPath);

        void SetActivationConfirmation();

        void SetActivationState(RemoteActivationState remoteActivationState);

        /// <summary>
        /// The caller passes timerActive in rather than the work item reading it itself.
        /// </summary>
        void UpdateActivatedMachines(bool timerActive);

        void SetDdmaMigrationResults(RemoteDdmaMigrationResultCollection remoteDdmaMigrationResultCollection);

        void SetCheckMigrationReport(RemoteCheckMigrationReport checkMigrationReport);
    }
}
