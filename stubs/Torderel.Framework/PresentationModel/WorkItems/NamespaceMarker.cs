// Stand-in for the vendor framework's namespace Torderel.Framework.PresentationModel.WorkItems (the wizards import it).
namespace Torderel.Framework.PresentationModel.WorkItems
{
    internal static class NamespaceMarker
    {
    }
}
