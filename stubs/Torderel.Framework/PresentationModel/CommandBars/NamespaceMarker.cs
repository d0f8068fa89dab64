// Stand-in for the vendor framework's namespace Torderel.Framework.PresentationModel.CommandBars (the wizards import it).
namespace Torderel.Framework.PresentationModel.CommandBars
{
    internal static class NamespaceMarker
    {
    }
}
