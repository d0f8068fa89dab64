// Stand-in for the helper library's file access namespace (074 imports it).
namespace PeldeRel.HelperLibrary.Interface.FileAccess
{
    internal static class NamespaceMarker
    {
    }
}
