/*
 * Gives this namespace's name as the trace category string.
 */
namespace PeldeRel.Pea.Client.Base.Workflow
{
    internal sealed class Namespace
    {
        /// <summary>
        /// The trace category.
        /// </summary>
        public static string TraceCategory = typeof(Namespace).Namespace;
    }
}
