/*
 * Creates connection handlers for the DMS database and sets up the named connection entry on the
 * first request. It reads the database path from configuration and replaces any entry with the
 * same key. It marks the connection as initialised only after the new entry is added. Failures are
 * recorded and come out of GetConnectionHandler wrapped in a DmsDataAccessException.
 */
using Torderel.PeldeRel.Shared.Base.Data.DataManager;
using Torderel.PeldeRel.Shared.Interfaces;
using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;
using Torderel.PeldeRel.Shared.Interfaces.Services.Data;
using Torderel.PeldeRel.Shared.Saperion.Data;
using Torderel.Framework.Data;
using Torderel.Framework.ServiceModel;
using Torderel.PeldeRel.Shared.Base.Data.OpCodes;
using System;

namespace Torderel.PeldeRel.Shared.Base.Data.DataAccess
{
  [global::Torderel.Framework.PlugInModel.Service(typeof(IDmsDataModelConnectionManager))]
  public sealed class DmsDataModelConnectionManager : IDmsDataModelConnectionManager
  {
    public DmsDataModelConnectionManager([ServiceDependency] IConnectionManager connectionManager)
    {
      this.ConnectionManager = connectionManager;
    }

    /// <summary>
    /// Each call returns a new handler on the same connection key; the caller owns it and disposes
    /// it, as the composite services do with using.
    /// </summary>
    public IConnectionHandler GetConnectionHandler()
    {
      try
      {
        // The flag is set only after a successful setup, so a failed setup is retried on the next
        // call.
        if (!IsConnectionInitialized)
        {
          InitializeDatabaseConnection("Torderel.PeldeRel.DmsDb", "DMSDB.mdf");
        }

        // The key must equal the one passed to InitializeDatabaseConnection, or the handler would
        // point at an entry that was never added.
        return new ConnectionHandler(this.ConnectionManager, "Torderel.PeldeRel.DmsDb");
      }
      catch (Exception ex)
      {
        DmsRecorder.RecordError(DataModelConnectionManagerModule.GetConnectionHandler, ex);
        throw new DmsDataAccessException("Error while getting ConnectionHandler.", ex);
      }
    }

    IConnectionManager ConnectionManager { get; set; }
    /// <summary>
    /// Instance state with no locking: two first calls made together can both run the setup, and
    /// the second then removes and re-adds the entry.
    /// </summary>
    bool IsConnectionInitialized { get; set; }

    /// <summary>
    /// Initialize the connection to the DMS database.
    /// </summary>
    void InitializeDatabaseConnection(String connectionKey, String databaseName)
    {
      if (String.IsNullOrEmpty(connectionKey))
      {
        throw new ArgumentNullException("connectionKey", "connectionKey is <null> or empty!");
      }

      if (String.IsNullOrEmpty(databaseName))
      {
        throw new ArgumentNullException("databaseName", "databaseName is <null> or empty!");
      }

      using (IRecorderScope scopeRecorder = DmsRecorder.RecordScope(Reasons.Information, DataModelConnectionManagerModule.InitializeDatabaseConnection, "{0} | {1}", connectionKey, databaseName))
      {
        try
        {
          String databasePath = GetDatabasePath();

          // An existing entry under the key is removed first, so the new configuration with the
          // current path replaces it rather than clashing with it.
          if (ConnectionManager.ContainsKey(connectionKey))
          {
            ConnectionManager.Remove(connectionKey);
            scopeRecorder.RecordInformation("OLD connection removed!");
          }

          ConnectionManager.AddNew(new ConnectionConfiguration
          {
            Key = connectionKey,
            DatabasePathName = databasePath,
            DatabaseUserName = "D_DMSDB",
            CheckDatabaseForDatabaseCheck = false,
            CheckForDatabaseLock = true,
            ConApiVersion = 2,
            MultipleActiveResultSets = true,
            DatabaseIsDefinedBy = DatabaseDefinition.PathName,
          });
          scopeRecorder.RecordInformation("connection successfully ADDED");

          // Set last, so an exception from reading the path or adding the entry leaves it false.
          IsConnectionInitialized = true;
        }
        catch (Exception ex)
        {
          DmsRecorder.RecordError(DataModelConnectionManagerModule.InitializeDatabaseConnection, ex);
          throw;
        }
      }
    }

    /// <summary>
    /// Reads the database path from configuration and throws DmsDataAccessException when the value
    /// is null, empty or only white space.
    /// </summary>
    String GetDatabasePath()
    {
      String databasePath;

      using (IRecorderScope scopeRecorder = DmsRecorder.RecordScope(Reasons.Information, DataModelConnectionManagerModule.GetDatabasePath))
      {
        try
        {
          databasePath = DmsServiceProvider.GetService<IDmsConfigurationHandler>().GetConfigurationValue("TORDEREL Database", "Database");
          if (String.IsNullOrWhiteSpace(databasePath))
          {
            throw new DmsDataAccessException("databasePath is null or empty!");
          }
        }
        catch (DmsDataAccessException)
        {
          // The error for a blank path is passed on without being recorded here;
          // GetConnectionHandler records it once and wraps it.
          throw;
        }
        catch (Exception ex)
        {
          // Other errors, such as a failing configuration handler, are recorded here and again by
          // GetConnectionHandler before they are wrapped.
          DmsRecorder.RecordError(DataModelConnectionManagerModule.GetDatabasePath, ex);
          throw;
        }

        scopeRecorder.SetScopeReturnValue(databasePath);
      }

      return databasePath;
    }
  }
}
