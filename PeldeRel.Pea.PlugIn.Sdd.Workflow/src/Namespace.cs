/*
 * Supplies the namespace name as the trace category that SddWorkItem passes to every Tracer call.
 */
namespace PeldeRel.Pea.PlugIn.Sdd.Workflow
{
    internal sealed class Namespace
    {
        public Namespace()
        {
        }

        #region Fields

        public static string TraceCategory = typeof(Namespace).Namespace;

        #endregion
    }
}
