/*
 * Names for the DOKORG connection: application name, connection manager key, database user, and
 * the file name combined with the data path.
 */
namespace PeldeRel.Migration.CheckDmsMigrationResult.Interface
{
    public static class DatabaseKeys
    {
        public const string ApplicationName = "CheckDmsMigrationResult";
        public const string ConnectionKeyDokorg = "PeldeRel.Migration.CheckDmsMigrationResult.ConnectionDokorg";
        public const string DatabaseUserDokorg = "D_A_DOKORG";
        public const string DatabaseDokorgFileName = "DOKORG.mdf";
    }
}
