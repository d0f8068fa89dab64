// Stands in for the framework namespace Torderel.Framework.ResourceDataModel.Strings, which 071's association view imports and uses nothing of.
namespace Torderel.Framework.ResourceDataModel.Strings
{
    internal static class NamespaceMarker
    {
    }
}
