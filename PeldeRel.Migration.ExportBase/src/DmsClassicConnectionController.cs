/*
 * Opens the SQL Server connection to the legacy DMS database, registering it with the shared
 * connection manager under the key "DMSDB" the first time it is needed. The database path comes
 * from the ini entry read through ProgramIniReader. When that entry is missing, or the registered
 * connection has no connection string, OpenDmsDbConnection returns null instead of throwing, so
 * callers must check for null. A returned connection is already open, and the caller disposes of
 * it.
 */
using PeldeRel.Migration.Interface;
using Torderel.Framework;
using Torderel.Framework.Data;
using Torderel.Framework.PlugInModel;
using Torderel.Framework.ServiceModel;
using System;
using System.Data.SqlClient;

namespace PeldeRel.Migration.ExportBase
{
	/// <inheritdoc cref="IDmsClassicConnectionController" />
	[Service(typeof(IDmsClassicConnectionController))]
	public class DmsClassicConnectionController : IDmsClassicConnectionController
	{
		/// <summary>
		///     Initializes a new instance of the <see cref="DmsClassicConnectionController" /> class.
		/// </summary>
		/// <param name="connectionManager">The connection manager.</param>
		public DmsClassicConnectionController([ServiceDependency] IConnectionManager connectionManager)
		{
			ConnectionManager = connectionManager;
		}

		/// <summary>
		///     Gets the connection manager.
		/// </summary>
		/// <value>
		///     The connection manager.
		/// </value>
		[ServiceDependency]
		IConnectionManager ConnectionManager { get; }

		/// <summary>
		///     Gets the database path from the DMS Server.
		/// </summary>
		/// <value>
		///     The database path.
		/// </value>
		static string DatabasePath => ProgramIniReader.GetEntry("TORDEREL Database", "Database", string.Empty);

		/// <inheritdoc cref="IDmsClassicConnectionController.OpenDmsDbConnection" />
		public SqlConnection OpenDmsDbConnection()
		{
			// The && short-circuits, so ConfigureConnectionManager runs only while no "DMSDB"
			// entry exists; after one successful registration, later calls reuse that entry.
			if (!this.ConnectionManager.ContainsKey(key: "DMSDB") && !this.ConfigureConnectionManager(connectionManager: this.ConnectionManager))
			{
				//return null if the connectionString is not filled with valid data
				//connectionstring might be not filled if the client is no valid dms client e.g. a web client
				return null;
			}
			SqlConnection connection = this.ConnectionManager.Get(key: "DMSDB").Connection;
			// Checked before Open so that a registered but empty configuration yields null rather
			// than an exception from SqlConnection.Open.
			if (string.IsNullOrEmpty(value: connection.ConnectionString))
			{
				//return null if the connectionString is not filled with valid data
				//connectionstring might be not filled if the client is no valid dms client e.g. a web client
				return null;
			}
			connection.Open();
			return connection;
		}

		/// <summary>
		///     Configures the connection manager.
		/// </summary>
		/// <param name="connectionManager">The connection manager.</param>
		bool ConfigureConnectionManager(IConnectionManager connectionManager)
		{
			ConnectionConfiguration connectionConfiguration = new ConnectionConfiguration()
			{
				Key = "DMSDB",
				DatabasePathName = DatabasePath,
				DatabaseUserName = "D_A_DMSDB",
				CheckDatabaseForDatabaseCheck = false,
				CheckForDatabaseLock = false,
				ConApiVersion = 2,
				MultipleActiveResultSets = true,
				DatabaseIsDefinedBy = DatabaseDefinition.IniFile,
			};
			// An empty path means the ini lookup found nothing in either file. Nothing is
			// registered in that case, so the next call to OpenDmsDbConnection tries the
			// configuration again.
			if (string.IsNullOrEmpty(value: connectionConfiguration.DatabasePathName))
			{
				Console.Error.WriteLine(value: "Could not determine database path from program.ini");
				return false;
			}
			connectionManager.AddNew(connection: connectionConfiguration);
			return true;
		}
	}
}
