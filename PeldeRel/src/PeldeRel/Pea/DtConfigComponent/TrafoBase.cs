/*
 * Provides static helpers shared by the COM entry point and CheckVersionManager. They locate the
 * database file and the marker file inside a data path. They read the expected version once from
 * DBVersion.ver in the component's config path and keep it for the process. They read the stored
 * version through a connection registered under a fixed key in the given connection manager. The
 * marker's name embeds the expected version, so a new expected version is not satisfied by an
 * older marker.
 */
namespace PeldeRel.Pea.DtConfigComponent
{
  using System;
  using System.Data.SqlClient;
  using System.IO;

  using PeldeRel.Pea.DtConfigComponent.ExceptionHandling;

  using Torderel.ConfigDB;
  using Torderel.Framework.Data;
  using Torderel.ConfigDB.Interfaces;
  using Torderel.Framework.Diagnostics;
  using NotNullAttribute = Torderel.Framework.Diagnostics.NotNullAttribute;

  internal static class TrafoBase
  {
    private const string DatabaseName = "PEA.mdf"; // hier nicht den Datenbanknamen holen, weil der Datenpfad noch nicht geprüft wurde
    private const string ConnectionKey = "PeldeRel.Pea.DtConfigComponent";
    private const string DatabaseUserName = "smartfix";
    /// <summary>
    /// Filled by GetExpectedDbVersion and never reset. It stays null after a failed parse, so the
    /// next call reads the file again.
    /// </summary>
    private static ProductVersion expectedDbVersion;
    public static string BuildConditionString(ProductVersion currentDbVersion, ProductVersion newDbVersion)
    {
      var currentVersion = currentDbVersion.ToString(0);
      var newVersion = newDbVersion.ToString(0);
      return string.Format("{0};{1}", currentVersion, newVersion);
    }

    /// <summary>
    /// On any exception the error is logged and an empty string is returned, which getDPState
    /// reports as state_unknown_error.
    /// </summary>
    public static string GetConfigPath(string componentId)
    {
      var configPath = string.Empty;
      try
      {
        new ConfigDBApplication().Run(
          configDbManager => configPath = configDbManager.ConfigDB.GetComponent(componentId).ConfigPath);
      }
      catch (Exception e)
      {
        Tracer.Error(Namespace.TraceCategory, string.Format("Error while get the config path for componentid '{0}' in 'TrafoBase.GetConfigPath(..)'. Exceptiondetails: {1}", componentId, e));
      }
      return configPath;
    }

    /// <summary>
    /// Starts from 0.0 and keeps the highest version, build included, among rows with the
    /// configured name and final status. With no matching rows the result stays 0.0, so any real
    /// expected version compares greater and a transformation is requested.
    /// </summary>
    public static ProductVersion GetCurrentDbVersion([NotNull]IConnectionManager connectionManager, [NotNull]string dataPath)
    {
      SqlConnection sc = null;
      SqlCommand com = null;
      var result = new ProductVersion();
      try
      {
        sc = GetDbConnection(connectionManager, dataPath);
        sc.Open();
        com = new SqlCommand("SELECT * FROM [TORDEREL].[u_dgp_verwaltung_komponente] WHERE name = @name AND status = @status", sc);
        com.Parameters.Add(new SqlParameter("name", Globals.VerwaltungName));
        com.Parameters.Add(new SqlParameter("status", Globals.FinalStatus));
        com.CommandType = System.Data.CommandType.Text;
        com.CommandTimeout = 120;

        using (var reader = com.ExecuteReader())
        {
          while (reader.Read())
          {
            // A database NULL arrives as DBNull, whose empty text parses to 0.0 and never beats
            // the running result. Unparsable text is skipped the same way.
            if ((reader["version"] != null) &&
                ProductVersion.TryParse(reader["version"].ToString(), out ProductVersion version) &&
                (version > result))
            {
              result = version;
            }
          }
        }
      }
      catch (Exception ex)
      {
        // Failures are logged and rethrown through Tracer. Callers either wrap them or map them to
        // state_unknown_error.
        throw Tracer.ErrorException(Namespace.TraceCategory, ex);
      }
      finally
      {
        if (com != null)
        {
          com.Dispose();
        }
        if (sc != null)
        {
          sc.Close();
          // Clearing the pool also drops idle pooled connections that share this connection
          // string.
          SqlConnection.ClearPool(sc);
          sc.Dispose();
        }
      }

      return result;
    }

    private static SqlConnection GetDbConnection(
                                                 [NotNull] IConnectionManager connectionManager,
                                                 [NotNull] string dataPath)
    {
      // Null, empty and whitespace-only paths all throw ArgumentNullException after logging.
      if (string.IsNullOrWhiteSpace(dataPath))
      {
        Tracer.Error(Namespace.TraceCategory, " Error in GetDbConnection while required paramenter dataPath is null");
        throw new ArgumentNullException(nameof(dataPath));
      }

      // Reuses a connection already registered under ConnectionKey. Only when none exists is a new
      // one registered for the path's database file.
      SqlConnection sqlConnection = GetSqlConnectionFromConnectionManager(connectionManager);
      if (sqlConnection != null)
      {
        return sqlConnection;
      }

      return GetNewSqlConnection(connectionManager, dataPath);
    }

    private static SqlConnection GetNewSqlConnection(IConnectionManager connectionManager, string dataPath)
    {
      try
      {
        var config = new ConnectionConfiguration
        {
          Key = ConnectionKey,
          DatabaseUserName = DatabaseUserName,
          UseConserve = true,
          DatabaseIsDefinedBy = DatabaseDefinition.mdffile,
          DatabasePathName = GetDatabaseFileName(dataPath),
          ApplicationName = "TORDEREL Dokumentenanalyse (DtConfigComponent)"
        };
        connectionManager.AddNew(config);
        return connectionManager.Get(ConnectionKey).Connection;
      }
      catch (Exception e)
      {
        Tracer.Error(Namespace.TraceCategory, string.Format("Error while creating db connection in 'GetDbConnection(..)'. Exceptiondetails: {0}", e));
        throw;
      }
    }

    private static SqlConnection GetSqlConnectionFromConnectionManager(IConnectionManager connectionManager)
    {
      try
      {
        // Returns null only when the key is absent. Lookup errors are logged and rethrown.
        if (connectionManager.ContainsKey(ConnectionKey))
        {
          return connectionManager.Get(ConnectionKey).Connection;
        }

        return null;
      }
      catch (Exception ex)
      {
        Tracer.Error(Namespace.TraceCategory, string.Format("Already existing connection could not be found. Exceptiondetails: {0}", ex));
        throw;
      }
    }

    public static string GetDatabaseFileName(string dataPath)
    {
      return Path.Combine(dataPath, DatabaseName);
    }

    public static bool TransformationAlreadyExecuted(string dataPath)
    {
      return File.Exists(BuildDbVersionFileName(dataPath));
    }

    /// <summary>
    /// trf-Datei erzeugen, die signalisiert, daß Transformation bereits durchgeführt wurde
    /// </summary>
    /// <param name="dataPath">dataPath path</param>
    public static void WriteTransformationExecuted(string dataPath)
    {
      var filename = BuildDbVersionFileName(dataPath);
      if (File.Exists(filename) == false)
      {
        // The using block disposes the stream from File.Create at once, leaving an empty file
        // behind.
        using (File.Create(filename))
        {
        }
      }
    }

    private static string BuildDbVersionFileName(string dataPath)
    {
      // For example, an expected version of 12.3B build 456 gives "DBVersion 12.3B (456).trf"
      // inside the data path.
      return Path.Combine(dataPath, "DBVersion " + GetExpectedDbVersion(Globals.ComponentId).ToString(1) + ".trf");
    }

    /// <summary>
    ///   Gets the expected db version.
    /// </summary>
    /// <param name="componentId">Component name</param>
    /// <returns>Expected db version.</returns>
    public static ProductVersion GetExpectedDbVersion(string componentId)
    {
      // prüfen ob wir es schon wissen
      if (expectedDbVersion != null)
      {
        return expectedDbVersion;
      }

      var file = "DBVersion.ver";
      // Versionsfile im ConfigPath suchen
      try
      {
        var configPath = GetConfigPath(componentId);
        if (string.IsNullOrEmpty(configPath))
        {
          throw new DirectoryNotFoundException(string.Format("Config path for componentid '{0}' could not be determined.", componentId));
        }
        file = Path.Combine(configPath, file);
        // TryParse writes straight into the cache field. A read failure, such as a missing file,
        // throws ComponentApplicationException naming the file. The cache ignores componentId, so
        // once it is set every caller gets the same value.
        if (ProductVersion.TryParse(File.ReadAllText(file), out expectedDbVersion))
        {
          return expectedDbVersion;
        }
      }
      catch (Exception ex)
      {
        throw new ComponentApplicationException(string.Format("Error reading file: '{0}' in ConfigPath.", file), ex);
      }

      return expectedDbVersion;
    }
  }
}
