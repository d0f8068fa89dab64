// Stand-in for the vendor framework's namespace Torderel.Framework.PresentationModel.Services (099's DFL host imports
// it and uses none of its types).
namespace Torderel.Framework.PresentationModel.Services
{
    internal static class NamespaceMarker
    {
    }
}
