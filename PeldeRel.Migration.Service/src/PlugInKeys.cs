/*
 * A single constant key that identifies the migration plug-in.
 */
namespace PeldeRel.Migration.Service
{
  public static class PlugInKeys
  {
    public const string MigrationPlugIn = "PeldeRel.Migration.PlugIn";
  }
}
