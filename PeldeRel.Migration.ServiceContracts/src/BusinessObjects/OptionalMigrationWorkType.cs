/*
 * Carries only a description of an optional migration work type.
 */
namespace PeldeRel.Migration.ServiceContracts.BusinessObjects
{
    public class OptionalMigrationWorkType
    {
        public string Description { get; set; }
    }
}
