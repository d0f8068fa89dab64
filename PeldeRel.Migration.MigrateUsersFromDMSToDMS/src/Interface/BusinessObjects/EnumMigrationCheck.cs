/*
 * Result codes of the pre-migration checks: Success or one failure reason.
 */
namespace PeldeRel.Migration.MigrateUsersFromDMSToDMS.Interface.BusinessObjects
{
    public enum EnumMigrationCheck
    {
        Success,
        PeldeRelIsNotAvailable,
        NotMultipleDmsDatapathsAvailable,
        SqlError,
    }
}
