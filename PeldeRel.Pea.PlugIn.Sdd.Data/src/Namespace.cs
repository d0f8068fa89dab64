namespace PeldeRel.Pea.PlugIn.Sdd.Data
{
    /// <summary>
    /// Definiert den Namespace.
    /// </summary>
    internal sealed class Namespace
    {
        /// <summary>
        /// Tracingkonstante
        /// </summary>
        /// <value>Die 
        /// TraceCategory.
        /// </value>
        public static string TraceCategory = typeof(Namespace).Namespace;
    }
}
