/*
 * Trace category names; Data and Service hold identical strings.
 */
namespace PeldeRel.Migration.Service
{
  public static class TraceCategories
  {
    public const string Data = "PeldeRel.Migration.Service";
    public const string Service = "PeldeRel.Migration.Service";
  }
}
