// Stand-in for the vendor framework's namespace Torderel.Framework.PresentationModel.StatusBars (the wizards import it).
namespace Torderel.Framework.PresentationModel.StatusBars
{
    internal static class NamespaceMarker
    {
    }
}
