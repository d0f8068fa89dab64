/*
 * WCF service contract of the windows service side of PostMigrationService: the same operations, served by
 * the migration Windows service (100) and called by the broker (135) and the wizards.
 */
using System.ServiceModel;

// ReSharper disable once CheckNamespace
namespace PeldeRel.Migration.ServiceContracts
{
    [ServiceContract(Namespace = "http://schemas.example/Dms/Migration/ServiceContracts/PostMigrationServiceWindows/v01")]
    public interface IPostMigrationWindowsService : IPostMigrationService
    {
    }
}
