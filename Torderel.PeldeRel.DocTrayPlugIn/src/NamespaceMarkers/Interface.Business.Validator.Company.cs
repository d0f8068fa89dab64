// Marks the namespace Torderel.PeldeRel.DocTrayPlugIn.Interface.Business.Validator.Company, which 133's invoice-number validator imports and no part fills.
namespace Torderel.PeldeRel.DocTrayPlugIn.Interface.Business.Validator.Company
{
    internal static class NamespaceMarker
    {
    }
}
