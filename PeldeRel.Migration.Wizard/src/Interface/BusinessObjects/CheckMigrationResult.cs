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
        MissingDocumentsInDms,
        // The migration service's names of the same values (its enum holds them as aliases, and its ToString may give any of them).
        Successful = Success,
        WarningDmsBigger = TooManyDocumentsInDms
    }
}
