/*
 * WCF service contract of the broker service side of ResetMigrationWindowsService: the same operations, served by
 * the migration broker (135) and called by the wizards on other machines.
 */
using System.ServiceModel;

// ReSharper disable once CheckNamespace
namespace PeldeRel.Migration.ServiceContracts
{
    [ServiceContract(Namespace = "http://schemas.example/Dms/Migration/ServiceContracts/Dms/ResetMigrationServiceBroker/v01")]
    public interface IResetMigrationBrokerService : IResetMigrationWindowsService
    {
    }
}
