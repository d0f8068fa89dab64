// Stands in for the framework namespace Torderel.Framework.Windows.Controls.Interface.PresentationModel, which 071's association view imports and uses nothing of.
namespace Torderel.Framework.Windows.Controls.Interface.PresentationModel
{
    internal static class NamespaceMarker
    {
    }
}
