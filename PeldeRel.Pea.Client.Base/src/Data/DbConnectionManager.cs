/*
 * Hands out the SQL connection for the PEA matching database through the framework's connection
 * manager. The first call registers a connection configuration under a fixed key, naming the
 * database file, user, application name and component. Every call then returns the Connection of
 * the entry stored under that key, so all data controllers share one registration.
 */
using System.Data.SqlClient;

using PeldeRel.Pea.Client.Base.InternalInterface.Data;
using Torderel.Framework.Data;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.PlugInModel;
using Torderel.Framework.ServiceModel;

namespace PeldeRel.Pea.Client.Base.Data
{
  [Service(typeof(IDbConnectionController))]
  public class DbConnectionManager : IDbConnectionController
  {
    private readonly IConnectionManager connectionManager;

    private readonly object lockAddConnection = new object();

    [InjectionConstructor]
    public DbConnectionManager([ServiceDependency] IConnectionManager connectionManager)
    {
      this.connectionManager = connectionManager;
    }

    public SqlConnection GetDbConnection()
    {
      using (Tracer.TraceMethod(Level.Verbose, Namespace.TraceCategory, this))
      {
        // The check and AddNew sit under one lock, so two threads arriving first cannot both
        // register the key.
        lock (this.lockAddConnection)
        {
          if (!this.connectionManager.ContainsKey("PeldeRel.Pea.MatchingData.Connection"))
          {
            var connectionConfiguration = new ConnectionConfiguration
            {
              Key = "PeldeRel.Pea.MatchingData.Connection",
              DatabaseUserName = "smartfix",
              ApplicationName = "TORDEREL Dokumentenanalyse (Client)",
              UseConserve = false,
              DatabaseIsDefinedBy = DatabaseDefinition.AppConfig,
              ComponentId = "K0008031",
              DataCategory = "DATA",
              DatabaseFileName = "PEA.mdf"
            };

            this.connectionManager.AddNew(connectionConfiguration);
          }

          // Reads the entry by the same key that was just checked or added, so the lookup finds a
          // registered entry.
          return this.connectionManager.Get("PeldeRel.Pea.MatchingData.Connection").Connection;
        }
      }
    }
  }
}
