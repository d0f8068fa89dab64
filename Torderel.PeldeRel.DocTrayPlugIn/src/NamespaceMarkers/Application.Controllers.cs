// Marks the namespace Torderel.PeldeRel.DocTrayPlugIn.Application.Controllers, which 071's association view imports and no part fills.
namespace Torderel.PeldeRel.DocTrayPlugIn.Application.Controllers
{
    internal static class NamespaceMarker
    {
    }
}
