// Marks the namespace Torderel.PeldeRel.DocTrayPlugIn.Interface.Filing.DocumentTray, which 071's association view imports and no part fills.
namespace Torderel.PeldeRel.DocTrayPlugIn.Interface.Filing.DocumentTray
{
    internal static class NamespaceMarker
    {
    }
}
