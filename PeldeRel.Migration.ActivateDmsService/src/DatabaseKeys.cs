/*
 * Holds the connection key, database user and file name from which the database controller builds
 * its connection to the migration database.
 */
namespace PeldeRel.Migration.ActivateDmsService
{
    public static class DatabaseKeys
    {
        #region const

        public const string ConnectionKeyWizard = @"PeldeRel.Migration.ActivateDmsService.Connection";

        public const string DatabaseUser = "D_DMS_MIGRATION";
        public const string DatabaseFilename = "DMS_MIGRATION.mdf";

        #endregion
    }
}
