/*
 * Names the wizard's five categories; each value is the field name with Category appended, so
 * Overview becomes OverviewCategory.
 */
namespace PeldeRel.Migration.Wizard.Interface
{
    public static class CategoryKeys
    {
        public const string Overview = "OverviewCategory";

        public const string Requirements = "RequirementsCategory";

        public const string Migration = "MigrationCategory";

        public const string PostMigration = "PostMigrationCategory";

        public const string ActivateDms = "ActivateDmsCategory";
    }
}
