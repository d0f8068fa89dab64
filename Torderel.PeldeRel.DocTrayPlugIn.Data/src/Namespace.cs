/*
 * Supplies the tracing category of the plug-in's data layer: the namespace name of the Namespace class. Written like
 * the other parts' Namespace classes (069, 071, 133) for 117, whose own one is missing.
 */
namespace Torderel.PeldeRel.DocTrayPlugIn.Data
{
    internal sealed class Namespace
    {
        public static string TraceCategory = typeof(Namespace).Namespace;
    }
}
