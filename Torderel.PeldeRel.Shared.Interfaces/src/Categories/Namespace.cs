/*
 * The shared layer's categories (trace categories of the DMS parts).
 */
namespace Torderel.PeldeRel.Shared.Interfaces.Categories
{
    internal sealed class Namespace
    {
        public static string TraceCategory = typeof(Namespace).Namespace;
    }
}
