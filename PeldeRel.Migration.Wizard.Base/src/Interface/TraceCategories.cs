/*
 * Trace category; MigrationServiceManager logs failed password lookups under this same string.
 */
namespace PeldeRel.Migration.Wizard.Base.Interface;
  public static class TraceCategories
  {
    public const string Wizard = "PeldeRel.Migration.Wizard";
  }
