/*
 * Holds the namespace name of the presentation contracts as the category string for trace output.
 */
namespace PeldeRel.Pea.Client.Base.InternalInterface.Presentation
{
  internal sealed class Namespace
  {
    /// <summary>Category used for tracing in the Presentation layer.</summary>
    public static string TraceCategory = typeof(Namespace).Namespace;
  }
}
