// Marks the namespace Torderel.PeldeRel.Data.ServiceLocator, which 002's PresentationBase imports and no part fills.
namespace Torderel.PeldeRel.Data.ServiceLocator
{
    internal static class NamespaceMarker
    {
    }
}
