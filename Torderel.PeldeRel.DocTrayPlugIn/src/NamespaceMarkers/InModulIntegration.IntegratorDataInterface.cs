// Marks the namespace Torderel.PeldeRel.InModulIntegration.IntegratorDataProvider.IntegratorDataInterface.Interface, which 071's association view imports and no part fills.
namespace Torderel.PeldeRel.InModulIntegration.IntegratorDataProvider.IntegratorDataInterface.Interface
{
    internal static class NamespaceMarker
    {
    }
}
