/*
 * Supplies the trace category as this type's own namespace name, resolved once at type
 * initialization.
 */
namespace PeldeRel.Pea.FileSystemWatcher.PlugIn;

internal sealed class Namespace
{
    public static string TraceCategory = typeof(Namespace).Namespace;
}
