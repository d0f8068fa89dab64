/*
 * Stores and reads confirmation flags in the migration database, either per key or per key and
 * user. Each method opens a handler for the migration database and binds the values as named
 * parameters. Commands are enlisted in the handler's transaction and run through the command
 * execution service. Reads turn the resulting DataTable into confirmation objects. When no row is
 * found, a single-item lookup returns an unchecked confirmation rather than null.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using PeldeRel.HelperLibrary.Interface.ExtensionTypes;
using PeldeRel.Migration.Service.Interface.Data;
using PeldeRel.Migration.ServiceContracts;
using Torderel.Framework.WorkItemModel;
using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.PlugInModel;
using Torderel.Framework.ServiceModel;

namespace PeldeRel.Migration.Service.Data
{
    /// <summary>
    /// ConfirmationsController
    /// </summary>
    [Service(typeof(IConfirmationsController))]
    public class ConfirmationsController : ControllerBase, IConfirmationsController
    {
        #region Constants

        /// <summary>
        /// The save confirmation statement
        /// </summary>
        private const string SaveConfirmationStatement =
            "MERGE [Torderel].[u_dmsmig_confirmations] WITH ( UPDLOCK, HOLDLOCK ) AS target " +
            "USING (SELECT @key AS [key]) AS source " +
            "ON source.[key] = target.[key] " +
            "WHEN MATCHED THEN " +
            "UPDATE SET target.[checked] = @checked, " +
            "target.[userId] = @userId, " +
            "target.[timestamp] = @timestamp " +
            "WHEN NOT MATCHED THEN " +
            "INSERT ([key], [checked], [userId], [timestamp]) " +
            "VALUES (@key, @checked, @userId, @timestamp); ";

        /// <summary>
        /// The get confirmations statement
        /// </summary>
        private const string GetConfirmationsStatement =
            "SELECT [key], [checked], [userId], [timestamp] " +
            "from [Torderel].[u_dmsmig_confirmations]";

        /// <summary>
        /// The get single confirmation statement
        /// </summary>
        private const string GetSingleConfirmationStatement =
            "SELECT [key], [checked], [userId], [timestamp] " +
            "FROM [Torderel].[u_dmsmig_confirmations] " +
            "WHERE [key] = @key";

        /// <summary>
        /// The save confirmation user specific statement
        /// </summary>
        private const string SaveConfirmationUserSpecificStatement =
            "MERGE [Torderel].[u_dmsmig_confirmations] WITH ( UPDLOCK, HOLDLOCK ) AS target " +
            "USING (SELECT @key AS [key]) AS source " +
            "ON source.[key] = target.[key] AND [userId] = @userId " +
            "WHEN MATCHED THEN " +
            "UPDATE SET target.[checked] = @checked, " +
            "target.[timestamp] = @timestamp " +
            "WHEN NOT MATCHED THEN " +
            "INSERT ([key], [checked], [userId], [timestamp]) " +
            "VALUES (@key, @checked, @userId, @timestamp); ";

        /// <summary>
        /// The get confirmation user specific statement
        /// </summary>
        private const string GetConfirmationUserSpecificStatement =
            "SELECT [key], [checked], [userId], [timestamp] " +
            "FROM [Torderel].[u_dmsmig_confirmations] " +
            "WHERE [key] = @key AND [userId] = @userId";

        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="ConfirmationsController" /> class.
        /// </summary>
        /// <param name="workItem">The worker item.</param>
        [InjectionConstructor]
        public ConfirmationsController([ServiceDependency] WorkItem workItem) : base(workItem)
        {
        }

        /// <summary>
        /// Saves the confirmation.
        /// </summary>
        /// <param name="key">The key.</param>
        /// <param name="isChecked">indicates, whether the confirmation was confirmed.</param>
        /// <param name="userId">The user identifier.</param>
        public void SaveConfirmation(string key, bool isChecked, int userId)
        {
            // The MERGE matches on key alone. A save therefore updates every row with that key,
            // and the saving user and current local time overwrite the stored userId and
            // timestamp. When no row has the key, one is inserted.
            using var connectionHandler = ConnectionController.CreateConnection();
            // The command is enlisted in the handler's transaction, so it runs inside whatever
            // transaction the handler opened.
            using var command = new SqlCommand(SaveConfirmationStatement, connectionHandler.SqlConnection, connectionHandler.SqlTransaction);
            command.Parameters.AddWithValue("key", key);
            command.Parameters.AddWithValue("checked", isChecked);
            command.Parameters.AddWithValue("userId", userId);
            // DateTime.Now records local server time, not UTC.
            command.Parameters.AddWithValue("timestamp", DateTime.Now);
            // UPDLOCK with HOLDLOCK on the MERGE target makes concurrent saves of the same key wait
            // for each other, so they cannot both insert a row.
            CommandExecutionService.ExecuteNonQuery(command);
        }

        /// <summary>
        /// Get a confirmation by the specified key.
        /// </summary>
        /// <param name="key">The key.</param>
        /// <returns>RemoteExtendedConfirmation.</returns>
        public RemoteExtendedConfirmation GetConfirmation(string key)
        {
            using var connectionHandler = ConnectionController.CreateConnection();
            using var command = new SqlCommand(GetSingleConfirmationStatement, connectionHandler.SqlConnection, connectionHandler.SqlTransaction);
            command.Parameters.AddWithValue("key", key);
            var dataTable = CommandExecutionService.ExecuteDataTable(command);
            // Reads by key only, so rows saved per user for this key are also candidates. The
            // first row returned wins.
            var result = CreateRemoteConfirmationsCollection(dataTable).FirstOrDefault();
            if (result == null)
            {
                // A missing row is reported as an unchecked confirmation carrying the requested
                // key. Callers therefore never receive null.
                result = new RemoteExtendedConfirmation
                {
                    Key = key,
                    IsChecked = false
                };
            }

            return result;
        }

        /// <summary>
        /// Saves the confirmation user specific. In this case isChecked is a user specific state.
        /// </summary>
        /// <param name="key">The key.</param>
        /// <param name="isChecked">if set to <c>true</c> [is checked].</param>
        /// <param name="userId">The user identifier.</param>
        public void SaveConfirmationUserSpecific(string key, bool isChecked, int userId)
        {
            // This MERGE matches on key and userId together, so each user gets a separate row for
            // the same key. A save by one user leaves the other users' rows unchanged.
            using var connectionHandler = ConnectionController.CreateConnection();
            using var command = new SqlCommand(SaveConfirmationUserSpecificStatement,
                connectionHandler.SqlConnection,
                connectionHandler.SqlTransaction);
            command.Parameters.AddWithValue("key", key);
            command.Parameters.AddWithValue("checked", isChecked);
            command.Parameters.AddWithValue("userId", userId);
            command.Parameters.AddWithValue("timestamp", DateTime.Now);
            CommandExecutionService.ExecuteNonQuery(command);
        }

        /// <summary>
        /// Gets the confirmation user specific. In this case isChecked is a user specific state.
        /// </summary>
        /// <param name="key">The key.</param>
        /// <param name="userId">The user identifier.</param>
        /// <returns>RemoteExtendedConfirmation.</returns>
        public RemoteExtendedConfirmation GetConfirmationUserSpecific(string key, int userId)
        {
            using var connectionHandler = ConnectionController.CreateConnection();
            using var command = new SqlCommand(GetConfirmationUserSpecificStatement,
                connectionHandler.SqlConnection,
                connectionHandler.SqlTransaction);
            // Parameters are bound by name, so adding userId before key has no effect on the
            // query.
            command.Parameters.AddWithValue("userId", userId);
            command.Parameters.AddWithValue("key", key);
            var dataTable = CommandExecutionService.ExecuteDataTable(command);
            // The filter on key and user yields at most the row written by
            // SaveConfirmationUserSpecific for that pair. If it is missing, the default below
            // applies, just as in GetConfirmation.
            var result = CreateRemoteConfirmationsCollection(dataTable).FirstOrDefault();
            if (result == null)
            {
                result = new RemoteExtendedConfirmation
                {
                    Key = key,
                    IsChecked = false
                };
            }

            return result;
        }

        /// <summary>
        /// Gets the confirmations.
        /// </summary>
        /// <returns>RemoteExtendedConfirmationsCollection.</returns>
        public RemoteExtendedConfirmationsCollection GetConfirmations()
        {
            using var connectionHandler = ConnectionController.CreateConnection();
            using var command = new SqlCommand(GetConfirmationsStatement, connectionHandler.SqlConnection, connectionHandler.SqlTransaction);
            var dataTable = CommandExecutionService.ExecuteDataTable(command);
            // Returns all rows of every key and user. An empty table yields an empty collection.
            return CreateRemoteConfirmationsCollection(dataTable);
        }

        private RemoteExtendedConfirmationsCollection CreateRemoteConfirmationsCollection(DataTable dataTable)
        {
            var resultCollection = new RemoteExtendedConfirmationsCollection();

            // Columns are read by name, so this mapping does not depend on column order in the
            // SELECT statements. All three queries that use it must keep returning key, checked,
            // userId and timestamp.
            foreach (DataRow row in dataTable.Rows)
            {
                var userId = row["userId"].ConvertTo<int>();
                var item = new RemoteExtendedConfirmation
                {
                    Key = row["key"].ConvertTo<string>(),
                    IsChecked = row["checked"].ConvertTo<bool>(),
                    UserId = userId,
                    Timestamp = row["timestamp"].ConvertTo<DateTime>()
                };

                resultCollection.Add(item);
            }

            return resultCollection;
        }
    }
}
