/*
 * Log category enum; its only member is 1, so the default value 0 matches none.
 */
namespace PeldeRel.Migration.Service.Interface.BusinessObjects
{
    public enum MigrationLogCategory
    {
        /// <summary>
        /// The migration category.
        /// </summary>
        Migration = 1,

        // The status export (072) names the category so (the same category).
        StateOfMigration = Migration
    }
}
