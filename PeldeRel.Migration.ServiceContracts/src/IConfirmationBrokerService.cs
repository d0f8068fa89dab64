/*
 * WCF service contract of the broker service side of ConfirmationWindowsService: the same operations, served by
 * the migration broker (135) and called by the wizards on other machines.
 */
using System.ServiceModel;

// ReSharper disable once CheckNamespace
namespace PeldeRel.Migration.ServiceContracts
{
    [ServiceContract(Namespace = "http://xml.vendor.example/Dms/Migration/ServiceContracts/ConfirmationServiceBroker/v01")]
    public interface IConfirmationBrokerService : IConfirmationWindowsService
    {
    }
}
