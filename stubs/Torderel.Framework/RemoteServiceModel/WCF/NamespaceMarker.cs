// Stand-in for the vendor framework's namespace Torderel.Framework.RemoteServiceModel.WCF (the wizards import it).
namespace Torderel.Framework.RemoteServiceModel.WCF
{
    internal static class NamespaceMarker
    {
    }
}
