// Stand-in for the UMarkt ASM integration's namespace Torderel.DmsUMarktIntegration.Asm.ServiceInterface.ServiceInterface (002's company mask imports it, using no type of it).
namespace Torderel.DmsUMarktIntegration.Asm.ServiceInterface.ServiceInterface
{
    internal static class NamespaceMarker
    {
    }
}
