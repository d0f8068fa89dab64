/*
 * Yields the data providers' namespace, used as the trace category of their recorded scopes.
 */
namespace Torderel.PeldeRel.Shared.Base.Data.DataProvider
{
    internal sealed class Namespace
    {
        public static string TraceCategory = typeof(Namespace).Namespace;
    }
}
