// Stand-in for the helper library's namespace PeldeRel.HelperLibrary.Interface.Workflow (the export wizard imports it).
namespace PeldeRel.HelperLibrary.Interface.Workflow
{
    internal static class NamespaceMarker
    {
    }
}
