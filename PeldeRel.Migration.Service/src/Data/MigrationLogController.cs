/*
 * Writes migration progress entries to a log table and reads back the newest migration state for a
 * data path. WriteLog stores the entry's category as its enum name, together with the user, the
 * data path and the local time. GetLastMigrationState selects the newest activity in the Migration
 * category for the data path and parses it as a RemoteMigrationState. The read therefore only sees
 * entries whose activity text is a state name written under that category.
 */
using System;
using PeldeRel.Migration.Service.Interface.BusinessObjects;
using PeldeRel.Migration.Service.Interface.Data;
using PeldeRel.Migration.ServiceContracts;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.PlugInModel;
using Torderel.Framework.WorkItemModel;
using System.Data.SqlClient;
using PeldeRel.ExtensionTypes;

namespace PeldeRel.Migration.Service.Data
{
    /// <summary>
    /// Controller für die Darstellung des Migrationsfortschrittes.
    /// </summary>
    [Service(typeof (IMigrationLogController))]
    public class MigrationLogController : ControllerBase, IMigrationLogController
    {
        /// <summary>
        /// Every column except category and activity is filled from the other arguments or from the
        /// clock.
        /// </summary>
        private const string WriteLogStatement =
            "INSERT INTO [TORDEREL].[u_dmsmig_log] ([category], [activity], [userId], [datapathId], [timestamp]) " +
            @"VALUES (@category, @activity, @userId, @datapathId, @timestamp)";

        /// <summary>
        /// TOP 1 with a descending timestamp picks the most recently written entry; when timestamps
        /// are equal, the server chooses between them.
        /// </summary>
        private const string GetLastMigrationStateStatement =
            "SELECT TOP 1 [activity] FROM [TORDEREL].[u_dmsmig_log] WHERE [category] = @category AND [datapathId] = @datapathId ORDER BY [timestamp] DESC";

        /// <summary>
        /// Initializes a new instance of the <see cref="MigrationLogController"/> class.
        /// </summary>
        /// <param name="workItem">WorkItem des Service.</param>
        public MigrationLogController(WorkItem workItem) : base(workItem)
        {
        }

        /// <summary>
        /// Schreib im Eintrag in die Datenbank.
        /// </summary>
        /// <param name="logEntry">Der <see cref="MigrationLogEntry"/>-Eintrag.</param>
        /// <param name="userId">Die Id des Benutzers, welcher Aktiv ist.</param>
        /// <param name="dataPathId">Id des Datenbestands.</param>
        public void WriteLog(MigrationLogEntry logEntry, int userId, int dataPathId)
        {
            // Failures are traced and swallowed, so the caller goes on even when its log entry is
            // lost. Exceptions that IsSystemException reports as system exceptions still
            // propagate.
            try
            {
                using (var connectionHandler = ConnectionController.CreateConnection())
                using (
                    var command = new SqlCommand(WriteLogStatement, connectionHandler.SqlConnection,
                        connectionHandler.SqlTransaction))
                {
                    // The category is stored by its enum name, which is the form
                    // GetLastMigrationState compares against.
                    command.Parameters.AddWithValue("category", logEntry.Category.ToString());
                    command.Parameters.AddWithValue("activity", logEntry.Activity);
                    command.Parameters.AddWithValue("userId", userId);
                    command.Parameters.AddWithValue("datapathId", dataPathId);
                    command.Parameters.AddWithValue("timestamp", DateTime.Now);
                    CommandExecutionService.ExecuteNonQuery(command);
                }
            }
            catch (Exception e) when (!e.IsSystemException())
            {
                Tracer.Error("PeldeRel.Migration.Service", e);
            }
        }

        /// <summary>
        /// Liesst den letzten Status aus DB.
        /// </summary>
        /// <param name="dataPathId">Id des Datenbestands.</param>
        /// <returns>Der letzte Status aus DB.</returns>
        public RemoteMigrationState GetLastMigrationState(int dataPathId)
        {
            using (var connectionHandler = ConnectionController.CreateConnection())
            using (var command = new SqlCommand(GetLastMigrationStateStatement, connectionHandler.SqlConnection, connectionHandler.SqlTransaction))
            {
                command.Parameters.AddWithValue("category", MigrationLogCategory.Migration.ToString());
                command.Parameters.AddWithValue("datapathId", dataPathId);

                RemoteMigrationState mode;
                // No row gives null, and text that is not a state name fails to parse; both cases
                // report NotStarted. Enum.TryParse here is case-sensitive and also accepts numeric
                // text.
                return Enum.TryParse(CommandExecutionService.ExecuteScalar(command) as string, out mode)
                    ? mode
                    : RemoteMigrationState.NotStarted;
            }
        }
    }
}
