/*
 * Stores, reads and deletes serialized inspection results, each identified by a string key
 * together with a data path id. StoreResult serializes the object through SerializeHelper and
 * hands the text to a private overload, which upserts it with a MERGE. GetResult reads the text
 * back and deserializes it to the requested type. Because the key and the data path id together
 * identify one result, the same key may hold different results for different data paths. Each call
 * opens its own connection and runs a single statement.
 */
using System;
using System.Data.SqlClient;
using PeldeRel.Migration.Service.Interface.Data;
using Torderel.Framework.PlugInModel;
using Torderel.Framework.WorkItemModel;
using PeldeRel.Migration.Service.Interface.Helper;
using Torderel.Framework.Diagnostics;

namespace PeldeRel.Migration.Service.Data
{
    /// <summary>
    /// Controller zum Zugriff auf Daten des Inspections service.
    /// </summary>
    [Service(typeof (IInspectionsController))]
    public class InspectionsController : ControllerBase, IInspectionsController
    {
        /// <summary>
        /// Matches on both the key and the data path id, the same pair that the MERGE and the
        /// DELETE use.
        /// </summary>
        private const string GetInspectionResultStatement =
            @"SELECT [result] FROM [TORDEREL].[u_dmsmig_inspections] WHERE [key] = @key AND [datapathId] = @datapathID";

        /// <summary>
        /// The MERGE updates the row for this key and data path id, or inserts one if none exists,
        /// so storing twice overwrites rather than duplicates. UPDLOCK holds update locks on the
        /// target rows it examines while the statement decides between update and insert.
        /// </summary>
        private const string StoreInspectionResultStatement =
            @"MERGE [Torderel].[u_dmsmig_inspections] WITH ( UPDLOCK ) AS target USING (SELECT @key AS [key]) AS source " +
            @"ON source.[key] = target.[key] AND @datapathId = target.[datapathId] " +
            @"WHEN MATCHED THEN UPDATE SET target.[result] = @result, target.[datapathId] = @datapathId, target.[timestamp] = @timestamp " +
            @"WHEN NOT MATCHED THEN INSERT ([key], [result], [datapathId], [timestamp]) VALUES (@key, @result, @datapathId, @timestamp); ";

        private const string DeleteInspectionResultStatement =
            @"DELETE FROM [TORDEREL].[u_dmsmig_inspections] WHERE [key] = @key AND [datapathId] = @datapathId";

        /// <summary>
        /// Initializes a new instance of the <see cref="InspectionsController"/> class.
        /// </summary>
        /// <param name="workItem">WorkItem des Service.</param>
        public InspectionsController(WorkItem workItem) : base(workItem)
        {
        }

        /// <summary>
        /// Holt das Ergebnis (<see cref="Type"/>) für einen Ergebnis-<paramref name="key"/>. 
        /// </summary>
        /// <typeparam name="T">Typ des Ergebniswertes.</typeparam>
        /// <param name="key">Key/ID des Ergebnis.</param>
        /// <param name="dataPathId">Id des Datenbestand für welches das Ergebnis geholt werden soll.</param>
        /// <returns>Das von <paramref name="key"/> geforderte Ergebnis oder null wenn das Ergebnis nicht existiert oder gelöscht wurde.</returns>
        public T GetResult<T>(string key, int dataPathId)
            where T : class
        {
            // Blank keys are rejected before any database access.
            Guard.ArgumentNotNullOrWhiteSpace(key, "key");

            using (var connectionHandler = ConnectionController.CreateConnection())
            using (
                var command = new SqlCommand(GetInspectionResultStatement, connectionHandler.SqlConnection,
                    connectionHandler.SqlTransaction))
            {
                command.Parameters.AddWithValue("key", key);
                command.Parameters.AddWithValue("datapathId", dataPathId);

                // A missing row gives null from the as-cast, and that null is passed on to
                // Deserialize. The stored text must have been written for a type that can be cast
                // to T.
                return (T) SerializeHelper.Deserialize<T>(CommandExecutionService.ExecuteScalar(command) as string);
            }
        }

        /// <summary>
        /// Speichert das Ergebnis (<paramref name="inspection"/>).
        /// </summary>
        /// <param name="key">Der Key/ID für das Ergebnis.</param>
        /// <param name="inspection">Das zu speichernde Ergebnis.</param>
        /// <param name="dataPathId">Id des Datenbestand für welches das Ergebnis gespeichert werden soll.</param>
        public void StoreResult(string key, object inspection, int dataPathId)
        {
            // A null inspection is rejected before serializing.
            Guard.ArgumentNotNull(inspection, "inspection");

            // This serialized text is what GetResult later deserializes, so both sides must go
            // through SerializeHelper.
            var serializedInspection = SerializeHelper.Serialize(inspection);

            StoreResult(key, serializedInspection, dataPathId);
        }

        /// <summary>
        /// Löscht das Ergebnis für den <paramref name="key"/>.
        /// </summary>
        /// <param name="key">Der Key/ID für das Ergebnis.</param>
        /// <param name="dataPathId">Id des Datenbestand für welches das Ergebnis gelöscht werden soll.</param>
        public void DeleteResult(string key, int dataPathId)
        {
            Guard.ArgumentNotNullOrWhiteSpace(key, "key");

            using (var connectionHandler = ConnectionController.CreateConnection())
            using (
                var command = new SqlCommand(DeleteInspectionResultStatement, connectionHandler.SqlConnection,
                    connectionHandler.SqlTransaction))
            {
                command.Parameters.AddWithValue("key", key);
                command.Parameters.AddWithValue("datapathId", dataPathId);
                // Deleting a key and data path pair that has no row affects no rows in the table.
                CommandExecutionService.ExecuteNonQuery(command);
            }
        }

        /// <summary>
        /// Upserts text that is already serialized; its only caller is the public StoreResult
        /// overload.
        /// </summary>
        private void StoreResult(string key, string serializedResult, int dataPathId)
        {
            using (var connectionHandler = ConnectionController.CreateConnection())
            using (
                var command = new SqlCommand(StoreInspectionResultStatement, connectionHandler.SqlConnection,
                    connectionHandler.SqlTransaction))
            {
                command.Parameters.AddWithValue("key", key);
                command.Parameters.AddWithValue("result", serializedResult);
                command.Parameters.AddWithValue("datapathId", dataPathId);
                // Local server time is written on every store, so the timestamp reflects the
                // latest update, not the first insert.
                command.Parameters.AddWithValue("timestamp", DateTime.Now);
                CommandExecutionService.ExecuteNonQuery(command);
            }
        }
    }
}
