// Stands in for the framework namespace Torderel.Framework.PresentationModel.Interface, which 071's association view imports and uses nothing of.
namespace Torderel.Framework.PresentationModel.Interface
{
    internal static class NamespaceMarker
    {
    }
}
