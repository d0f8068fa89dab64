/*
 * WCF service contract of the broker service side of RequirementsWindowsService: the same operations, served by
 * the migration broker (135) and called by the wizards on other machines.
 */
using System.ServiceModel;

// ReSharper disable once CheckNamespace
namespace PeldeRel.Migration.ServiceContracts
{
    [ServiceContract(Namespace = "http://schemas.example/Dms/Migration/ServiceContracts/Dms/RequirementsBroker/v01")]
    public interface IRequirementsBrokerService : IRequirementsWindowsService
    {
    }
}
