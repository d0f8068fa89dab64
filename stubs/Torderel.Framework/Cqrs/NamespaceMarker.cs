// Stands in for the framework namespace Torderel.Framework.Cqrs, which 002's PresentationBase imports and uses nothing of.
namespace Torderel.Framework.Cqrs
{
    internal static class NamespaceMarker
    {
    }
}
