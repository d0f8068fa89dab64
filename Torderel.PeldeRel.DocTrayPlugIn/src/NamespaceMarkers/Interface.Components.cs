// Marks the namespace Torderel.PeldeRel.Interface.Components, which 002's PresentationBase imports and no part fills.
namespace Torderel.PeldeRel.Interface.Components
{
    internal static class NamespaceMarker
    {
    }
}
