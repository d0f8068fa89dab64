/*
 * Supplies the trace category for Tracer calls, equal to this namespace's name.
 */
namespace PeldeRel.Pea.DtConfigComponent
{
  /// <summary>для tracer</summary>
  internal sealed class Namespace
  {
    public static string TraceCategory = typeof(Namespace).Namespace;
  }
}
