/*
 * Holds one dedicated SQL Server connection per application name, whose server session id callers
 * can later check for. OpenLockConnection gets or creates that connection, reopens it from a
 * cleared pool and returns its session id. CloseLockConnection clears the pool, disposes the
 * connection and forgets it. IsLockConnectionExisting asks master..sysprocesses, over a separate
 * ordinary connection, whether a session with that id and program name still exists in the current
 * database. Configurations and connections are cached in two dictionaries keyed by application
 * name and filled on first use.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using PeldeRel.HelperLibrary.Interface.Data;
using PeldeRel.HelperLibrary.Interface.ExtensionTypes;
using System.Collections.Generic;
using PeldeRel.Migration.Service.Interface.Data;
using Torderel.Framework.Data;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.PlugInModel;
using Torderel.Framework.ServiceModel;
using Torderel.Framework.WorkItemModel;

namespace PeldeRel.Migration.Service.Data
{
  /// <summary>
  /// Controller of connections
  /// </summary>
  [Service(typeof(IMigrationLockController))]
  public class MigrationLockController : ConnectionControllerBase, IMigrationLockController
  {
    /// <summary>
    /// CloseLockConnection removes only the connection entry; the configuration entry for a name
    /// stays cached for the lifetime of this instance.
    /// </summary>
    private readonly IDictionary<string, ConnectionConfiguration> _connectionConfigurations = new Dictionary<string, ConnectionConfiguration>();
    private readonly IDictionary<string, ITorderelSqlConnection> _sqlConnections = new Dictionary<string, ITorderelSqlConnection>();
    private PeldeRel.HelperLibrary.Interface.Data.ICommandExecutionService _commandExecutionService;
    private PeldeRel.Migration.Service.Interface.Data.IConnectionController _connectionController;
    
    #region Statements
    
    /// <summary>
    /// db_id() without an argument is the current database, so only sessions connected to the same
    /// database as the checking connection count.
    /// </summary>
    private const string GetSqlSessionForUserStatement =
      @"SELECT spid FROM master..sysprocesses WHERE dbid = db_id () "
      + "AND spid = @spid AND program_name = @programName";
    
    #endregion 

    [InjectionConstructor]
    public MigrationLockController([ServiceDependency]
                                   WorkItem workItem)
			: base(workItem)
    {
    }
    
    #region Services

    /// <summary>
    /// Creates and opens a SqlConnection.
    /// </summary>
    /// <returns>Session id of this SqlConnection</returns>
    public int OpenLockConnection(string applicationName)
    {
      // Calling this again for the same name closes and reopens the cached connection, so the
      // returned session id can differ from the previous one.
      var databaseSqlConnection = CreateConnection(applicationName);
      return GetSqlSessionId(databaseSqlConnection);
    }

    /// <summary>
    /// Closes an existing SqlConnection.
    /// </summary>
    public void CloseLockConnection(string applicationName)
    {
      var foundConnection = GetSqlConnection(applicationName);
      // GetSqlConnection creates and caches a connection for a name it has not seen, so this early
      // return happens only when the connection manager hands back null.
      if (foundConnection == null)
      {
        return;
      }

      // ClearPool runs before Dispose so the physical connection is discarded instead of kept for
      // reuse. Its server session therefore ends, and IsLockConnectionExisting then reports false
      // for its id.
      SqlConnection.ClearPool(foundConnection.Connection);
      foundConnection.Dispose();
      _sqlConnections.Remove(applicationName);
    }

    /// <summary>
    /// Checks for an existing SqlConnection by checking the system database.
    /// </summary>
    /// <returns>True, if SqlConnection exists.</returns>
    public bool IsLockConnectionExisting(int sqlSessionId, string applicationName)
    {
      using (IConnectionHandler handler = ConnectionController.CreateConnection())
      {
        using(
          SqlCommand command = new SqlCommand(GetSqlSessionForUserStatement, handler.SqlConnection,
            handler.SqlTransaction))
        {
          command.Parameters.AddWithValue("spid", sqlSessionId);
          command.Parameters.AddWithValue("programName", applicationName);
          var result = CommandExecutionService.ExecuteScalar(command);
          // Example: a matching session row yields its spid, say 57, giving true. No row yields
          // null, which maps to -1 and false.
          var foundUserConnections = result != null ? Convert.ToInt32(result, CultureInfo.InvariantCulture) : -1;
          return foundUserConnections > 0;
        }
      }
    }

    #endregion

    #region Helper

    private ITorderelSqlConnection CreateConnection(string applicationName)
    {
      var torderelSqlConnection = GetSqlConnection(applicationName);
      // Closing first lets the Open below start over; the connection object stays the one cached
      // under this name.
      if (torderelSqlConnection.Connection.State == ConnectionState.Open)
      {
        torderelSqlConnection.Connection.Close();
      }
      // Clearing the pool makes Open get a new physical connection rather than a pooled one, so
      // the session id read afterwards belongs to a fresh session.
      SqlConnection.ClearPool(torderelSqlConnection.Connection);
      torderelSqlConnection.Connection.Open();
      return torderelSqlConnection;
    }

    private int GetSqlSessionId(ITorderelSqlConnection torderelSqlConnection)
    {
      // @@SPID returns the session id of this very connection; the command runs on the lock
      // connection without a transaction.
      using (var spIdCommand = new SqlCommand("Select @@SPID", torderelSqlConnection.Connection))
      {
        return Convert.ToInt32(CommandExecutionService.ExecuteScalar(spIdCommand), CultureInfo.InvariantCulture);
      }
    }

    private string GetConnectionKey(string applicationName)
    {
      // The first call for a name builds its configuration through InitializeConnection with a
      // name-specific key string; later calls return the cached Key.
      if (_connectionConfigurations.ContainsKey(applicationName))
      {
        return _connectionConfigurations[applicationName].Key;
      }

      ConnectionConfiguration connectionConfiguration;
      lock (LockObject)
      {
        connectionConfiguration = InitializeConnection(applicationName, $"PeldeRel.Migration.Wizard.ConnectionKeyLock.{applicationName}", DbPathWizard, "D_DMS_MIGRATION");
      }
      _connectionConfigurations[applicationName] = connectionConfiguration;
      return connectionConfiguration.Key;
    }

    private ITorderelSqlConnection GetSqlConnection(string applicationName)
    {
      if (_sqlConnections.ContainsKey(applicationName))
      {
        return _sqlConnections[applicationName];
      }
      string connectionKey = GetConnectionKey(applicationName);
      // The connection is taken from ConnectionManager by the configuration's key and cached, so
      // later calls for the same name reuse the same object.
      ITorderelSqlConnection torderelSqlConnection = ConnectionManager.Get(connectionKey);
      _sqlConnections[applicationName] = torderelSqlConnection;
      return torderelSqlConnection;
    }

    #endregion

    /// <summary>
    /// Serves only the sysprocesses check; the lock connections themselves come from
    /// ConnectionManager.
    /// </summary>
    protected PeldeRel.Migration.Service.Interface.Data.IConnectionController ConnectionController
    {
      get
      {
        return _connectionController ??
               (_connectionController = WorkItem.Services.Get<PeldeRel.Migration.Service.Interface.Data.IConnectionController>(true));
      }
    }

    private PeldeRel.HelperLibrary.Interface.Data.ICommandExecutionService CommandExecutionService
    {
      get { return _commandExecutionService ?? (_commandExecutionService = WorkItem.Services.Get<PeldeRel.HelperLibrary.Interface.Data.ICommandExecutionService>(true)); }
    }
  }
}
