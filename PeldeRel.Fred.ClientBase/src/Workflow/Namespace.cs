/*
 * Holds the namespace name, read once when the type loads, as the category string for trace
 * output.
 */
namespace PeldeRel.Fred.ClientBase.Workflow
{
  internal sealed class Namespace
  {
    /// <summary>Category used for tracing in the Workflow layer.</summary>
    public static string TraceCategory = typeof(Namespace).Namespace;
  }
}
