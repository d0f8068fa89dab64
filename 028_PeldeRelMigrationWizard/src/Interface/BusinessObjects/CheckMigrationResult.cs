/*
 * Outcome of a migration check: success, too many documents in the DMS, or missing documents in
 * the DMS.
 */
namespace PeldeRel.Migration.Wizard.Interface.BusinessObjects
{
    public enum CheckMigrationResult
    {
        Success,
        TooManyDocumentsInDms,
        MissingDocumentsInDms
    }
}
