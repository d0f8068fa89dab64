/*
 * Resets a migration by clearing a folder's contents and emptying a fixed set of migration tables.
 * Each table is cleared through its own connection from ConnectionController, running one DELETE
 * built from the table-name template. The tables are emptied one after another, and the folder
 * clean-up is a separate, independent call.
 */
using System.Globalization;
using System.IO;
using PeldeRel.Migration.Service.Interface.Data;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.PlugInModel;
using Torderel.Framework.WorkItemModel;
using PeldeRel.HelperLibrary.Interface.Data;
using System.Data.SqlClient;
namespace PeldeRel.Migration.Service.Data
{
    [Service(typeof(IResetMigrationController))]
    public class ResetMigrationController: ControllerBase, IResetMigrationController
    {
        #region Constants

        /// <summary>
        /// {0} receives a table name from the fixed list in ResetDatabase.
        /// </summary>
        private const string DeleteTableStatement = "DELETE [Torderel].[{0}]";

        #endregion

        #region Constructors

        public ResetMigrationController(WorkItem workItem)
            : base(workItem)
        { }

        #endregion

        #region IResetMigrationController Members

        /// <summary>
        /// A missing directory is a no-op. Otherwise every file is deleted first, then every
        /// subdirectory with its full contents, while the directory itself is kept.
        /// </summary>
        public void DeleteDirectoryContent(string directoryPath)
        {
            if (!Directory.Exists(directoryPath))
            {
                return;
            }

            var directoryInfo = new DirectoryInfo(directoryPath);

            foreach (var file in directoryInfo.GetFiles())
            {
                file.Delete();
            }

            foreach (var directory in directoryInfo.GetDirectories())
            {
                directory.Delete(true);
            }
        }

        #pragma warning disable S1066 // "if" statements that can be merged should be merged
        public void ResetDatabase()
        {
            // These tables are emptied in the listed order. If a delete throws, the tables after
            // it are not reached and keep their rows.
            var tables = new[]
                             {
                                 "u_dmsmig_confirmations",
                                 "u_dmsmig_datapath",
                                 "u_dmsmig_dms_activations",
                                 "u_dmsmig_document_actions",
                                 "u_dmsmig_inspections",
                                 "u_dmsmig_log",
                                 "u_dmsmig_schedule",
                                 "u_dmsmig_settings",
                                 "u_dmsmig_users",
                             };
            foreach (var table in tables)
            {
                DeleteTableContent(table);
            }
        }

        /// <summary>
        /// Opens a new connection for each table and runs the DELETE with that connection's
        /// transaction.
        /// </summary>
        private void DeleteTableContent(string tableName)
        {
            Guard.ArgumentNotNull(tableName, "tableName");

            using (IConnectionHandler connectionHandler = ConnectionController.CreateConnection())
            {
                string statement = string.Format(CultureInfo.InvariantCulture, DeleteTableStatement, tableName);

                using (SqlCommand cmd = new SqlCommand(statement, connectionHandler.SqlConnection, connectionHandler.SqlTransaction))
                {
                    CommandExecutionService.ExecuteNonQuery(cmd);
                }
            }
        }

        #endregion
    }
    #pragma warning restore S1066 // "if" statements that can be merged should be merged
}
