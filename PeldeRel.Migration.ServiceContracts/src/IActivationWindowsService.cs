/*
 * WCF service contract of the windows service side of ActivationService: the same operations, served by
 * the migration Windows service (100) and called by the broker (135) and the wizards.
 */
using System.ServiceModel;

// ReSharper disable once CheckNamespace
namespace PeldeRel.Migration.ServiceContracts
{
    [ServiceContract(Namespace = "http://xml.vendor.example/Dms/Migration/ServiceContracts/ActivationServiceWindows/v01")]
    public interface IActivationWindowsService : IActivationService
    {
    }
}
