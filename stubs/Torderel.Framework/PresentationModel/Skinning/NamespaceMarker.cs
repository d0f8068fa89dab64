// Stand-in for the vendor framework's namespace Torderel.Framework.PresentationModel.Skinning (the wizards import it).
namespace Torderel.Framework.PresentationModel.Skinning
{
    internal static class NamespaceMarker
    {
    }
}
