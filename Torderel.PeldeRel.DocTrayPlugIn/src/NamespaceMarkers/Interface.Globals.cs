// Marks the namespace Torderel.PeldeRel.Interface.Globals, which 002's PresentationBase imports and no part fills.
namespace Torderel.PeldeRel.Interface.Globals
{
    internal static class NamespaceMarker
    {
    }
}
