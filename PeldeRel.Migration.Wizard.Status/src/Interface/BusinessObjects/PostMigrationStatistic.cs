/*
 * One post-migration category with its display name and the number of documents that fall into it.
 */
namespace PeldeRel.Migration.Wizard.Status.Interface.BusinessObjects
{
    public class PostMigrationStatistic
    {
        public PostMigrationCategory Category { get; set; }

        public string DisplayName { get; set; }

        public int CountOfDocuments { get; set; }
    }
}
