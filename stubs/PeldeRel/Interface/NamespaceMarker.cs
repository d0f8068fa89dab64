// Stand-in for the new DMS's interface namespace PeldeRel.Interface (the wizards import it).
namespace PeldeRel.Interface
{
    internal static class NamespaceMarker
    {
    }
}
