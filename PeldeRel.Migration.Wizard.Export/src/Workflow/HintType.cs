/*
 * Hint kinds for functional changes, migration and post-migration.
 */
namespace PeldeRel.Migration.Wizard.Export.Workflow
{
  public enum HintType
  {
    FunctionalChanges,
    Migration,
    PostMigration
  }
}
