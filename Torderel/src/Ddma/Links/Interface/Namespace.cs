/*
 * Trace category used by every trace call, equal to this namespace's name.
 */
namespace Torderel.Ddma.Links.Interface
{
    internal static class Namespace
    {
        public static readonly string TraceCategory = typeof(Namespace).Namespace;
    }
}
