/*
 * One subject id of the PEA's subject mappings: the classic id and the id of the subject migrated from it.
 */
namespace PeldeRel.Migration.Workflow.Pea
{
    public class MigrationPeaSubjectDmsIdMap
    {
        public string OldId { get; set; }

        public string NewId { get; set; }
    }
}
