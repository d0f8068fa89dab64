/*
 * Holds the trace category, which is this namespace's name.
 */
namespace PeldeRel.Pea.DocTrayData
{
    internal sealed class Namespace
    {
        public static string TraceCategory = typeof(Namespace).Namespace;
    }
}
