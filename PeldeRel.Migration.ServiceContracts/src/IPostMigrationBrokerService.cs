/*
 * WCF service contract of the broker service side of PostMigrationWindowsService: the same operations, served by
 * the migration broker (135) and called by the wizards on other machines.
 */
using System.ServiceModel;

// ReSharper disable once CheckNamespace
namespace PeldeRel.Migration.ServiceContracts
{
    [ServiceContract(Namespace = "http://schemas.example/Dms/Migration/ServiceContracts/PostMigrationServiceBroker/v01")]
    public interface IPostMigrationBrokerService : IPostMigrationWindowsService
    {
    }
}
