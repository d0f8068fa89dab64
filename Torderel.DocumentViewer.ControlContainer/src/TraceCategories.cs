/*
 * Supplies this namespace's name as the default trace category string.
 */
namespace Torderel.DocumentViewer.ControlContainer
{
    internal class TraceCategories
    {
        public static string Default = typeof(TraceCategories).Namespace;
    }
}
