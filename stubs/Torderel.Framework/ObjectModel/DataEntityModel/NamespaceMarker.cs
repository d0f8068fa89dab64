// Stands in for the framework namespace Torderel.Framework.ObjectModel.DataEntityModel, which 071's association view imports and uses nothing of.
namespace Torderel.Framework.ObjectModel.DataEntityModel
{
    internal static class NamespaceMarker
    {
    }
}
