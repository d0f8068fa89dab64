/*
 * Fixed names for the program and its DOKORG database: the application name, a configuration key
 * for the connection string, a database user and a data file name.
 */
namespace PeldeRel.Migration.MigrateUsersFromDMSToDMS.Interface
{
    /// <summary>
    /// Collection of constant values used within the program.
    /// </summary>
    public static class DatabaseKeys
    {
        /// <summary>
        /// Name of the Programm.
        /// </summary>
        public const string ApplicationName = "MigrateUsersFromDMSToDMS";

        /// <summary>
        /// Connectionkey for the ConnectionString of the DOKORG-database.
        /// </summary>
        public const string ConnectionKeyDokorg = "PeldeRel.Migration.MigrateUsersFromDMSToDMS.ConnectionDokorg";

        public const string DatabaseUserDokorg = "DOKORG_S";

        /// <summary>
        /// The data file name, held as a plain constant.
        /// </summary>
        public const string DatabaseDokorgFileName = "DOKORG.mdf";
    }
}
