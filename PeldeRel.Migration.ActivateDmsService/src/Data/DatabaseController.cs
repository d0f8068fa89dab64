/*
 * Reads and writes the migration database for the activation service. The first query resolves a
 * connection configuration and registers it with the connection manager under a fixed key. That
 * configuration points at a database file in the migration component's active data folder. Every
 * query then creates a short-lived connection handler from that key, runs one parameterised
 * statement through the command execution service and disposes the handler. Activation rows are
 * keyed by the local machine name, while the migration-finished flag comes from a confirmations
 * table keyed by name.
 */
using System;
using System.Data.SqlClient;
using System.IO;
using PeldeRel.HelperLibrary.Interface.Data;
using PeldeRel.HelperLibrary.Interface.Recorder.Implementation;
using PeldeRel.Migration.ActivateDmsService.Interface.Data;
using PeldeRel.Migration.ServiceContracts.BusinessObjects;
using PeldeRel.OpCodes;
using Torderel.Framework.Data;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.Environment;
using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.PlugInModel;
using Torderel.Framework.ServiceModel;
using Torderel.Framework.WorkItemModel;

namespace PeldeRel.Migration.ActivateDmsService.Data
{
    /// <summary>
    /// Registered as the IDatabaseController service, so consumers obtain it through the WorkItem
    /// rather than constructing it.
    /// </summary>
    [Service(typeof(IDatabaseController))]
    public class DatabaseController : IDatabaseController
    {
        [InjectionConstructor]
        public DatabaseController([ServiceDependency]WorkItem workItem)
        {
            using (DmsRecorder.RecordScope(Reasons.Debug, DatabaseControllerModule.Constructor))
            {
                this._workItem = workItem;
            }
        }

        private readonly WorkItem _workItem;

        private IConnectionManager ConnectionManager
        {
            get { return this._connectionManager ?? (this._connectionManager = this._workItem.Services.Get<IConnectionManager>(true)); }
        }

        private IConnectionHandlerBuilder ConnectionHandlerBuilder
        {
            get { return this._connectionHandlerBuilder ?? (this._connectionHandlerBuilder = this._workItem.Services.Get<IConnectionHandlerBuilder>(true)); }
        }

        protected ICommandExecutionService CommandExecutionService
        {
            get { return this._commandExecutionService ?? (this._commandExecutionService = this._workItem.Services.Get<ICommandExecutionService>(true)); }
        }

        private IEnvironmentManager EnvironmentManager
        {
            get { return this._environmentManager ?? (this._environmentManager = this._workItem.Services.Get<IEnvironmentManager>(true)); }
        }

        /// <summary>
        /// Looked up once through the environment manager by component id; its ActiveDataPathData
        /// is the folder that holds the migration database file.
        /// </summary>
        public IComponent WizardComponent
        {
            get
            {
                return this._migrationComponent ??
                       (this._migrationComponent = this.EnvironmentManager.GetComponent(ComponentIds.Migration));
            }
        }

        /// <summary>
        /// Example: an active data path of D:\Data gives D:\Data\DMS_MIGRATION.mdf; the combined
        /// path is cached after the first read.
        /// </summary>
        private string DbPathWizard
        {
            get
            {
                return this._dbPathMigration ??
                       (this._dbPathMigration = Path.Combine(this.WizardComponent.ActiveDataPathData, DatabaseKeys.DatabaseFilename));
            }
        }

        /// <summary>
        /// The unlocked read returns an already built configuration. The re-check inside the lock
        /// stops a caller that waited on the lock from building and registering it a second time.
        /// </summary>
        private ConnectionConfiguration Connection
        {
            get
            {
                if (this._connection != null)
                    return this._connection;

                lock (this.lockObject)
                {
                    return this._connection ??
                           (this._connection = this.InitializeConnection(DatabaseKeys.ConnectionKeyWizard, DbPathWizard, DatabaseKeys.DatabaseUser));
                }
            }
        }

        private const string GetActivateRequestedStatement =
            @"SELECT [activateRequested] "+
            @"FROM [Torderel].[u_dmsmig_dms_activations] "+
            @"WHERE [machine] = @machine";

        /// <summary>
        /// Returns the stored activation state of this machine's row, which IsActivated compares
        /// with RemoteActivationState.Activated.
        /// </summary>
        private const string GetActivatedStatement =
            @"SELECT [activationState] "+
            @"FROM [Torderel].[u_dmsmig_dms_activations] "+
            @"WHERE [machine] = @machine";

        /// <summary>
        /// Upserts one row per machine. An existing row gets only its state and timestamp changed,
        /// leaving activateRequested untouched. A missing row is inserted with all four columns.
        /// UPDLOCK takes update locks on the target while the match is evaluated, so concurrent
        /// merges for the same machine wait for each other rather than both choosing the insert
        /// branch.
        /// </summary>
        private const string SaveDmsActivationStatement = 
            @"MERGE [Torderel].[u_dmsmig_dms_activations] WITH ( UPDLOCK ) AS target "+
            @"USING (SELECT @machine AS [machine]) AS source "+
            @"ON source.[machine] = target.[machine] "+
            @"WHEN MATCHED THEN "+
            @"UPDATE SET target.[activationState] = @activationState, target.[timestamp] = @timestamp "+
            @"WHEN NOT MATCHED THEN "+
            @"INSERT ([machine], [activateRequested], [activationState], [timestamp]) "+
            @"VALUES (@machine, @activateRequested, @activationState, @timestamp); ";

        /// <summary>
        /// Reads a flag from the confirmations table by key; IsMigrationFinished supplies a fixed
        /// key.
        /// </summary>
        private const string GetActivatedClickedStatement =
            @"SELECT [checked] "+
            @"FROM [Torderel].[u_dmsmig_confirmations] "+
            @"WHERE [key] = @key";


        #region IDatabaseController members

        /// <summary>
        /// Returns whether the DMS activation is requested in the DMS database or not.
        /// </summary>
        /// <returns>
        /// True, if the DMS can be activated.
        /// </returns>
        public bool IsActivateRequested()
        {
            using (DmsRecorder.RecordScope(Reasons.Debug, DatabaseControllerModule.IsActivateRequested))
            {
                // Each call opens its own handler from the registered key and disposes it
                // afterwards, and the command joins whatever transaction the handler carries. The
                // first call also builds and registers the connection configuration through the
                // Connection property.
                using (IConnectionHandler handler = this.ConnectionHandlerBuilder.CreateConnectionHandler(this.Connection.Key))
                using (SqlCommand sqlCommand = new SqlCommand(GetActivateRequestedStatement, handler.SqlConnection, handler.SqlTransaction))
                {
                    sqlCommand.Parameters.AddWithValue("machine", Environment.MachineName);
                    // A null scalar casts to a null bool? and yields false, so an absent value
                    // counts as not requested; a value of another type makes the cast throw.
                    return (bool?)this.CommandExecutionService.ExecuteScalar(sqlCommand) ?? false;
                }
            }
        }

        /// <summary>
        /// Returns whether the DMS was activated in the DMS database or not.
        /// </summary>
        /// <returns>
        /// True, the DMS was activated.
        /// </returns>
        public bool IsActivated()
        {
            using (DmsRecorder.RecordScope(Reasons.Debug, DatabaseControllerModule.IsActivated))
            {
                using (IConnectionHandler handler = this.ConnectionHandlerBuilder.CreateConnectionHandler(this.Connection.Key))
                using (SqlCommand sqlCommand = new SqlCommand(GetActivatedStatement, handler.SqlConnection, handler.SqlTransaction))
                {
                    sqlCommand.Parameters.AddWithValue("machine", Environment.MachineName);
                    // The scalar (the state's number) is taken as a RemoteActivationState. Null, or any
                    // state other than Activated, returns false. Example: a stored Failed gives
                    // false, so after a successful switch the manager sees a mismatch and writes
                    // Activated.
                    return this.CommandExecutionService.ExecuteScalar(sqlCommand) is int state && (RemoteActivationState)state == RemoteActivationState.Activated;
                }
            }
        }

        /// <summary>
        /// Saves the result of the activation in the DMS database.
        /// </summary>
        /// <param name="activationState">State of the activation.</param>
        public void SaveResult(RemoteActivationState activationState)
        {
            using (DmsRecorder.RecordScope(Reasons.Debug, DatabaseControllerModule.SaveResult))
            {
                using (IConnectionHandler handler = this.ConnectionHandlerBuilder.CreateConnectionHandler(this.Connection.Key))
                using (SqlCommand sqlCommand = new SqlCommand(SaveDmsActivationStatement, handler.SqlConnection, handler.SqlTransaction))
                {
                    sqlCommand.Parameters.AddWithValue("machine", Environment.MachineName);
                    // Only the insert branch of the MERGE uses this value, so a row created here
                    // is always marked as requested.
                    sqlCommand.Parameters.AddWithValue("activateRequested", true);
                    sqlCommand.Parameters.AddWithValue("activationState", activationState);
                    // Local time, not UTC, is stored.
                    sqlCommand.Parameters.AddWithValue("timestamp", DateTime.Now);
                    this.CommandExecutionService.ExecuteNonQuery(sqlCommand);
                }
            }
        }

        /// <summary>
        /// Gets whether the migration is finished or not.
        /// </summary>
        /// <returns>True=finished, False=not finished.</returns>
        public bool IsMigrationFinished()
        {
            using (DmsRecorder.RecordScope(Reasons.Debug, DatabaseControllerModule.IsMigrationFinished))
            {
                using (IConnectionHandler handler = this.ConnectionHandlerBuilder.CreateConnectionHandler(this.Connection.Key))
                using (SqlCommand sqlCommand = new SqlCommand(GetActivatedClickedStatement, handler.SqlConnection, handler.SqlTransaction))
                {
                    // A missing or null flag returns false, so the migration reads as unfinished.
                    sqlCommand.Parameters.AddWithValue("key", "IsPeldeRelActivated");
                    return (bool?)this.CommandExecutionService.ExecuteScalar(sqlCommand) ?? false;
                }
            }
        }

        #endregion

        /// <summary>
        /// Builds the description of the migration database file and registers it under the key, so
        /// handlers can later be created from the key alone. Any failure is traced and rethrown.
        /// Because the caller's assignment never happens, _connection stays null and the next
        /// access tries again.
        /// </summary>
        private ConnectionConfiguration InitializeConnection(string key, string dataPath, string user)
        {
            using (DmsRecorder.RecordScope(Reasons.Debug, DatabaseControllerModule.InitializeConnection))
            using (Tracer.TraceMethod(Level.Method, TraceCategories.ActivateDmsService, this, key))
            {
                try
                {
                    ConnectionConfiguration connectionConfiguration = new ConnectionConfiguration
                    {
                        ApplicationName = "MigrationActivateDmsService",
                        DatabasePathName = dataPath,
                        DatabaseIsDefinedBy = DatabaseDefinition.PathName,
                        UseConserve = true,
                        CheckDatabaseForDatabaseCheck = false,
                        CheckForDatabaseLock = true,
                        DatabaseUserName = user,
                        Key = key
                    };

                    // A key registered earlier is kept as it is; in that case the configuration
                    // returned here is the new object, not the one the manager holds.
                    if (!this.ConnectionManager.ContainsKey(key))
                        this.ConnectionManager.AddNew(connectionConfiguration);

                    return connectionConfiguration;
                }
                catch (Exception e)
                {
                    Tracer.Error(TraceCategories.ActivateDmsService, e);
                    throw;
                }
            }
        }

        private readonly object lockObject = new object();
        private IConnectionManager _connectionManager;
        private IConnectionHandlerBuilder _connectionHandlerBuilder;
        private ICommandExecutionService _commandExecutionService;
        private IEnvironmentManager _environmentManager;
        private IComponent _migrationComponent;
        private string _dbPathMigration;
        private ConnectionConfiguration _connection;
    }
}
