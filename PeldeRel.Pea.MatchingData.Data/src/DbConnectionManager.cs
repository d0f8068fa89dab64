/*
 * Registers one named SQL Server connection with the shared connection manager the first time it
 * is needed, and hands the same connection to every caller. It also offers two helpers that run a
 * prepared SqlCommand. One fills a DataTable and rethrows on failure. The other returns a scalar
 * as an int and turns every failure into -1. Callers build their commands on the connection from
 * GetDbConnection before passing them in.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Torderel.Framework.Data;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.PlugInModel;
using Torderel.Framework.ServiceModel;

namespace PeldeRel.Pea.MatchingData.Data
{
	[Service(typeof(IDbConnectionController))]
	public class DbConnectionManager : IDbConnectionController
	{
		private readonly IConnectionManager connectionManager;
		/// <summary>
		/// Guards the check-then-add in GetDbConnection, so two threads cannot both register the
		/// same key.
		/// </summary>
		private readonly object lockAddConnection = new object();

		[InjectionConstructor]
		public DbConnectionManager([ServiceDependency] IConnectionManager connectionManager)
		{
			this.connectionManager = connectionManager;
		}

		public SqlConnection GetDbConnection()
		{
			using (Tracer.TraceMethod(Level.Debug, Namespace.TraceCategory, this))
			{
				lock (lockAddConnection)
				{
					if (!this.connectionManager.ContainsKey("PeldeRel.Pea.MatchingData.Connection"))
					{
						ConnectionConfiguration configuration = new ConnectionConfiguration
						{
							Key = "PeldeRel.Pea.MatchingData.Connection",
							DatabaseUserName = "smartfix",
							ApplicationName = "TORDEREL Dokumentenanalyse (MatchingData)",
							UseConserve = false,
							DatabaseIsDefinedBy = DatabaseDefinition.ConnectionString,
							ComponentId = "K0008031",
							DataCategory = "DATA",
							DatabaseFileName = "PEA.mdf",
						};
						this.connectionManager.AddNew(configuration);
					}

					// Every call asks for the same key, so all callers share whatever connection
					// the manager keeps under it.
					return this.connectionManager.Get("PeldeRel.Pea.MatchingData.Connection").Connection;
				}
			}
		}

		public DataTable ExecuteDataTable(SqlCommand sqlCommand)
		{
			Guard.ArgumentNotNull(sqlCommand, nameof(sqlCommand));

			DataTable dataTable = new DataTable();

			try
			{
				using (SqlDataAdapter dataAdapter = new SqlDataAdapter(sqlCommand))
				{
					// Fill opens a closed connection itself and closes it again afterwards, so no
					// explicit open is needed here.
					dataAdapter.Fill(dataTable);
				}
			}
			catch (Exception)
			{
				// A partly filled table is disposed before rethrowing, so the caller gets either a
				// complete table or the exception.
				dataTable.Dispose();
				throw;
			}

			return dataTable;
		}

		public int ExecuteQuery(SqlCommand sqlCommand)
		{
			Guard.ArgumentNotNull(sqlCommand, nameof(sqlCommand));

			//
			// Ausführung des Queries
			//
			try
			{
				// The command is only run when it has a connection; an already open connection is
				// used as it is.
				if (!this.OpenConnection(sqlCommand))
				{
					return -1;
				}

				object queryResult = sqlCommand.ExecuteScalar();

				//
				// Connection schließen und evt. aufgetretene Exceptions ausgeben
				//
				sqlCommand.Connection.Close();

				// ExecuteScalar yields null when the command returns no result set or no rows, and
				// that is reported as -1.
				if (queryResult == null || queryResult == DBNull.Value)
				{
					return -1;
				}

				return Convert.ToInt32(queryResult);
			}
			catch (SqlException sqlDb)
			{
				// SQL errors are traced and reported as -1, the same value as "no result", so
				// callers cannot tell the two apart.
				Tracer.Error(Namespace.TraceCategory, sqlDb);
				sqlCommand.Connection?.Close();
				return -1;
			}
		}

		/// <summary>
		/// Returns false only for a missing command or connection; otherwise it leaves the
		/// connection open for the caller.
		/// </summary>
		private bool OpenConnection(SqlCommand sqlCommand)
		{
			if (sqlCommand == null || sqlCommand.Connection == null)
			{
				return false;
			}

			if (sqlCommand.Connection.State != ConnectionState.Open)
			{
				sqlCommand.Connection.Open();
			}

			return true;
		}
	}
}
