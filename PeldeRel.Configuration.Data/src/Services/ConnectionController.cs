/*
 * Provides the configuration component's document database connection as a service. The
 * ConnectionManager and SystemManager properties fetch their services from the WorkItem's service
 * collection on first access and keep them, so WorkItem must be set before either is read.
 * DocumentsConnection builds its connection on first read through InitializeConnection. That
 * method reads the active database path from the system manager, replaces any connection already
 * registered under the same key, registers a new configuration and returns the registered
 * connection. Later reads reopen the connection if it is closed, and GetSqlTransaction is a plain
 * settable slot this class never reads or writes itself.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using PeldeRel.Configuration.Interface.Services;
using Torderel.Framework.Data;
using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.PlugInModel;
using Torderel.Framework.ServiceModel;
using Torderel.Framework.WorkItemModel;

namespace PeldeRel.Configuration.Data.Services
{
    [Service(typeof(IConnectionController))]
    public sealed class ConnectionController: IConnectionController
    {
        /// <summary>
        /// The connection manager.
        /// </summary>
        private IConnectionManager connectionManager;

        /// <summary>
        /// ISystemManager
        /// </summary>
        private ISystemManager systemManager;

        /// <summary>
        /// Cached connection, null until DocumentsConnection is first read and then reused for the
        /// life of this instance.
        /// </summary>
        private ITorderelSqlConnection documentsConnection;
        #region Construction and Finalization

        /// <summary>
        /// Nur für Tests vorgesehen!
        /// In der Anwendung wird der ConnectionController vom WorkItem erschaffen (Service)
        /// Das WorKItem-Service muss dann gesetzt sein.
        /// </summary>
        [InjectionConstructor]
        public ConnectionController()
        {
        }

        #endregion

        #region Properties

        /// <summary>
        /// Get or sets the work item.
        /// </summary>
        /// <value>The work item.</value>
        [ServiceDependency]
        public WorkItem WorkItem { get; set; }

        /// <summary>
        /// Gets the connection manager.
        /// </summary>
        /// <value>The connection manager.</value>
        public IConnectionManager ConnectionManager
        {
            get
            {
                // A null here means the service has not been fetched yet; reading it before
                // WorkItem is set fails on the WorkItem access.
                if (connectionManager == null)
                {
                    connectionManager = WorkItem.Services.Get<IConnectionManager>();
                }

                return connectionManager;
            }
        }

        /// <summary>
        /// Gets the system manager.
        /// </summary>
        /// <value>The system manager.</value>
        public ISystemManager SystemManager
        {
            get
            {
                if (systemManager == null)
                {
                    systemManager = WorkItem.Services.Get<ISystemManager>();
                }

                return systemManager;
            }
        }

        public SqlTransaction GetSqlTransaction { get; set; }

        public ITorderelSqlConnection DocumentsConnection
        {
            get
            {
                // First read: build and register the connection under a fixed key, then open it
                // straight away.
                if (documentsConnection == null)
                {
                    documentsConnection = InitializeConnection("PeldeRel.Configuration", "dmsdb.mdf");
                    documentsConnection.Connection.Open();
                }

                // Later reads: a connection closed elsewhere is reopened before being handed out,
                // while any other state is returned as it is.
                if (documentsConnection.Connection.State == ConnectionState.Closed)
                {
                    documentsConnection.Connection.Open();
                }

                return documentsConnection;
            }
        }

        #endregion

        #region Methods

        private ITorderelSqlConnection InitializeConnection(string key, string database)
        {
            using (Torderel.Framework.Diagnostics.Tracer.TraceMethod(Torderel.Framework.Diagnostics.Level.Debug, "PeldeRel.Configuration.Data.Services.InitializeConnection(string key, string database)", this, key, database))
            {
                try
                {
                    // The path is read from the system manager on every call, so a rebuilt
                    // connection uses whichever database is active at that moment.
                    string databasePathName = SystemManager.ActiveDatabasePath;

                    Torderel.Framework.Diagnostics.Tracer.Information("PeldeRel.Configuration.Data.Services.InitializeConnection(string key, string database)", "Database path: {0}", databasePathName);

                    // Removing an existing entry first keeps one registration per key, so the new
                    // configuration replaces the old one.
                    if (ConnectionManager.ContainsKey(key))
                    {
                        Torderel.Framework.Diagnostics.Tracer.Information("PeldeRel.Configuration.Data.Services.InitializeConnection(string key, string database)", "ConnectionManager enthielt bereit den key {0}", key);
                        ConnectionManager.Remove(key);
                    }

                    ConnectionConfiguration conConfig = new ConnectionConfiguration();
                    conConfig.Key                 =    key;
                    conConfig.DatabasePathName =   databasePathName;
                    conConfig.DatabaseUserName = "D_A_DMSDB";
                    conConfig.CheckDatabaseForDatabaseCheck = false;
                    conConfig.CheckForDatabaseLock = true;
                    conConfig.ConApiVersion = 2;
                    conConfig.MultipleActiveResultSets = true;
                    conConfig.DatabaseIsDefinedBy = DatabaseDefinition.ConfigurationFile;

                    ConnectionManager.AddNew(conConfig);

                    // The connection is taken back from the manager by key rather than built here.
                    return ConnectionManager.Get(key);
                }
                catch (ArgumentException ex)
                {
                    // Only ArgumentException is caught and traced with its stack trace, after
                    // which it is rethrown to the caller; any other exception propagates to the
                    // caller directly.
                    Torderel.Framework.Diagnostics.Tracer.Error("PeldeRel.Configuration.Data.Services.InitializeConnection(string key, string database)", "StackTrace: {0}", ex.StackTrace);
                    throw;
                }
            }

            return null;
        }
        #endregion

    }
}
