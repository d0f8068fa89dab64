/*
 * Supplies the namespace name used as the trace category for logging.
 */
namespace PeldeRel.Pea.Client.Base.Data
{
    internal sealed class Namespace
    {
        public static string TraceCategory = typeof(Namespace).Namespace;
    }
}
