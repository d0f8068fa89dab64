// Stand-in for the UMarkt ASM service's namespace Torderel.DMS.UMarkt.ASMService.Interface.DataModel (002's company mask imports it, using no type of it).
namespace Torderel.DMS.UMarkt.ASMService.Interface.DataModel
{
    internal static class NamespaceMarker
    {
    }
}
