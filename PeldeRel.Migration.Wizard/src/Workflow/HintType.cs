/*
 * Four hint kinds: requirements, functional changes, migration and post-migration.
 */
namespace PeldeRel.Migration.Wizard.Workflow
{
    public enum HintType
    {
        Requirements,
        FunctionalChanges,
        Migration,
        PostMigration
    }
}
