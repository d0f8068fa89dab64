// Stand-in for the new DMS (namespace 031's migration work item imports).
namespace PeldeRel.View.UI.Extensions
{
    public static class ExtensionsNamespace
    {
    }
}
