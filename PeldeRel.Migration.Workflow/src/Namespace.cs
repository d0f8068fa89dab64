/*
 * Holds the trace category string shared by this migration workflow assembly.
 */
namespace PeldeRel.Migration.Workflow
{
  internal sealed class Namespace
  {
    public const string TraceCategory = "PeldeRel.Migration";
  }
}
