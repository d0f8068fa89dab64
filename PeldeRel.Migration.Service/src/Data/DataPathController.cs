/*
 * Keeps the list of registered data paths in the migration database and maps each path to its
 * numeric id. Adding a path inserts it and then looks its id up by a separate query on a new
 * connection. Reads return either one id or the full list as a collection.
 */
using PeldeRel.HelperLibrary.Interface.ExtensionTypes;
using PeldeRel.Migration.Service.Interface.Data;
using PeldeRel.Migration.ServiceContracts;
using System.Data;
using System.Data.SqlClient;
using Torderel.Framework.WorkItemModel;
using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.PlugInModel;
namespace PeldeRel.Migration.Service.Data
{
    /// <summary>
    /// <see cref="IDataPathController"/> for all dataPath validations
    /// </summary>
    [Service(typeof(IDataPathController))]
    public class DataPathController : ControllerBase, IDataPathController
    {
        #region Statements

        /// <summary>
        /// Looks a path up by exact text equality in SQL, so the outcome depends on the column's
        /// collation.
        /// </summary>
        private const string GetDataPathIdStatement = "SELECT [id] FROM [Torderel].[u_dmsmig_datapath] WHERE [datapath] = @datapath";

        private const string GetMigrationDataPathsStatement = "SELECT [id], [datapath] FROM [Torderel].[u_dmsmig_datapath]";

        private const string AddDataPathStatement = "INSERT INTO [TORDEREL].[u_dmsmig_datapath] ([datapath]) VALUES (@datapath)";

        #endregion
        
        public DataPathController(WorkItem workItem) : base(workItem)
        {
        }

        /// <inheritdoc />
        public int GetDataPathId(string dataPath)
        {
            using var connectionHandler = ConnectionController.CreateConnection();
            using var command = new SqlCommand(GetDataPathIdStatement, connectionHandler.SqlConnection,
                connectionHandler.SqlTransaction);
            command.Parameters.AddWithValue("datapath", dataPath);
            // ExecuteScalar returns the id of the first matching row, or null when none matches.
            // Null becomes -1. The unboxing cast expects a boxed int or null.
            return (int?)CommandExecutionService.ExecuteScalar(command) ?? -1;
        }

        /// <inheritdoc />
        public RemoteExtendedDataPathsCollection GetDataPaths()
        {
            using var connectionHandler = ConnectionController.CreateConnection();
            using var command = new SqlCommand(GetMigrationDataPathsStatement, connectionHandler.SqlConnection,
                connectionHandler.SqlTransaction);
            var dataTable = CommandExecutionService.ExecuteDataTable(command);
            return CreateMigrationDataPathCollection(dataTable);
        }

        /// <inheritdoc />
        public int AddDataPath(string dataPath)
        {
            using (var connectionHandler = ConnectionController.CreateConnection())
            using (var command = new SqlCommand(AddDataPathStatement, connectionHandler.SqlConnection,
                connectionHandler.SqlTransaction))
            {
                command.Parameters.AddWithValue("datapath", dataPath);
                // The INSERT yields no result set, so the scalar return value is ignored. The call
                // only executes the statement.
                CommandExecutionService.ExecuteScalar(command);
            }

            // The id is read back by path after the insert connection has been disposed. If a path
            // is added twice, the id returned is that of the first matching row.
            return GetDataPathId(dataPath);
        }

        private RemoteExtendedDataPathsCollection CreateMigrationDataPathCollection(DataTable dataTable)
        {
            var resultCollection = new RemoteExtendedDataPathsCollection();

            // Columns are read by name, so this mapping relies on the SELECT returning id and
            // datapath. An empty table yields an empty collection.
            foreach (DataRow row in dataTable.Rows)
            {
                var migrationDataPath = new RemoteExtendedMigrationDataPath
                {
                    DataPath = row["datapath"].ConvertTo<string>(),
                    DataPathId = row["id"].ConvertTo<int>()
                };

                resultCollection.Add(migrationDataPath);
            }

            return resultCollection;
        }
    }
}
