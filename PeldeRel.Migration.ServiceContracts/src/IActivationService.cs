/*
 * WCF service contract for activation: fetching the activation report, either directly or from the
 * database, starting activation with or without a delta migration, switching the activation
 * request for one machine, listing active classic users, and restoring log files and migration
 * settings.
 */
using System.ServiceModel;
using PeldeRel.Migration.ServiceContracts.BusinessObjects;

// ReSharper disable once CheckNamespace
namespace PeldeRel.Migration.ServiceContracts
{
    /// <summary>
    /// The Namespace is part of the contract that clients bind to, so changing it breaks existing
    /// clients.
    /// </summary>
    [ServiceContract(Namespace = "http://xml.vendor.example/Dms/Migration/ServiceContracts/ActivationService/v01")]
    public interface IActivationService
    {
        [OperationContract]
        RemoteActivationReport GetActivationReport();

        [OperationContract]
        RemoteActivationReport GetActivationReportFromDb();

        [OperationContract]
        void StartPeldeRelActivation();

        [OperationContract]
        void StartPeldeRelActivationWithDeltaMigration();

        [OperationContract]
        void ChangeActivateRequested(string machineName, bool activateRequested);

        [OperationContract]
        RemoteDmsClassicUserCollection GetActiveDmsClassicUsers();

        [OperationContract]
        void RestoreLogFiles();

        [OperationContract]
        void RestoreMigrationSettings();
    }
}
