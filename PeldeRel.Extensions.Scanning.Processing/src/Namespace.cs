/*
 * Holds this namespace's name, read once by reflection, as the category for every Tracer call.
 */
namespace PeldeRel.Extensions.Scanning.Processing
{
    /// <summary>
    /// Provides call-based namespace information for the tracing API.
    /// </summary>
    internal sealed class Namespace
    {
        public static readonly string TraceCategory = typeof(Namespace).Namespace;
    }
}
