/*
 * Holds the trace category string that every tracing call here passes.
 */
using Torderel.Framework.Diagnostics;

namespace Torderel.PeldeRel.DiagPro.PlugIn;

internal sealed class Namespace
{
    public static string TraceCategory = typeof(Namespace).Namespace;
}
