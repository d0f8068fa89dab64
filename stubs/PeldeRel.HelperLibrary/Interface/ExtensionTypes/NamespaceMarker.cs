// Stand-in for the helper library's extension types namespace (the wizards import it).
namespace PeldeRel.HelperLibrary.Interface.ExtensionTypes
{
    internal static class NamespaceMarker
    {
    }
}
