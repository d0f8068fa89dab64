/*
 * Keys for the five wizard categories, each value the name plus Category; only three have enabled
 * flags in INavigationStateWorkItem.
 */
namespace PeldeRel.Migration.Wizard.Interface
{
  public static class CategoryKeys
  {
    public const string Overview     = "OverviewCategory";
    public const string Requirements = "RequirementsCategory";
    public const string Migration    = "MigrationCategory";
    public const string PostMigration = "PostMigrationCategory";
    public const string ActivateDms  = "ActivateDmsCategory";
  }
}
