/*
 * Builds the connection configuration for the DokAb component's DOKORG database, registers it, and
 * hands out connection handlers for it. Every dependency and derived value is resolved lazily from
 * the work item's services on first use and then cached, so the component's active data path is
 * read once per instance. The first call to CreateDokAbDbConnection sets off the chain: the
 * configuration is created, registered with the connection manager under its key, and the handler
 * builder then creates a handler for that key.
 */
using System.IO;
using PeldeRel.Migration.CheckDmsMigrationResult.Interface.Data;
using PeldeRel.HelperLibrary.Interface.Data;
using PeldeRel.Migration.CheckDmsMigrationResult.Interface;
using Torderel.Framework.Data;
using Torderel.Framework.Environment;
using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.PlugInModel;
using Torderel.Framework.ServiceModel;
using Torderel.Framework.WorkItemModel;

namespace PeldeRel.Migration.CheckDmsMigrationResult.Data
{
    [Service(typeof(IDmsConnectionController))]
    public class DmsConnectionController : IDmsConnectionController
    {
        private readonly WorkItem _workItem;

        private IConnectionManager _connectionManager;
        private IConnectionHandlerBuilder _connectionHandlerBuilder;
        private IEnvironmentManager _environmentManager;
        private IComponent _dokAbComponent;
        private string _dbDokAb;

        private ConnectionConfiguration _connectionDokAb;

        /// <summary>
        /// Represents the connection manager provided by the system
        /// </summary>
        protected IConnectionManager ConnectionManager => _connectionManager ?? (_connectionManager = _workItem.Services.Get<IConnectionManager>(true));

        private IConnectionHandlerBuilder ConnectionHandlerBuilder => _connectionHandlerBuilder ?? (_connectionHandlerBuilder = _workItem.Services.Get<IConnectionHandlerBuilder>(true));

        private IEnvironmentManager EnvironmentManager => _environmentManager ?? (_environmentManager = _workItem.Services.Get<IEnvironmentManager>(true));

        private IComponent DokAbComponent => _dokAbComponent ?? (_dokAbComponent = EnvironmentManager.GetComponent(ComponentKeys.DokAb));

        /// <summary>
        /// Example: an active data path of D:\Data gives D:\Data\DOKORG.mdf. The value is cached,
        /// so a later change of the component's data path is not seen by this instance.
        /// </summary>
        public string DbDokAb => _dbDokAb ?? (_dbDokAb = Path.Combine(DokAbComponent.ActiveDataPathData, DatabaseKeys.DatabaseDokorgFileName));

        /// <summary>
        /// The configuration is built once and cached. Because InitializeConnection registers it as
        /// a side effect, reading this property ensures the key is registered before
        /// CreateDokAbDbConnection passes it to the handler builder.
        /// </summary>
        private ConnectionConfiguration ConnectionDokAb => _connectionDokAb ?? (_connectionDokAb = InitializeConnection(
                                                               DatabaseKeys.ApplicationName,
                                                               DatabaseKeys.ConnectionKeyDokorg,
                                                               DbDokAb,
                                                               DatabaseKeys.DatabaseUserDokorg));

        [InjectionConstructor]
        public DmsConnectionController([ServiceDependency] WorkItem workItem)
        {
            _workItem = workItem;
        }

        public IConnectionHandler CreateDokAbDbConnection()
        {
            // The handler is disposable, and the callers in DmsController dispose it after each
            // query.
            return ConnectionHandlerBuilder.CreateConnectionHandler(ConnectionDokAb.Key);
        }

        /// <summary>
        /// Creates a new <see cref="Torderel.Framework.Data.ConnectionConfiguration"/> with the given parameters
        /// </summary>
        /// <param name="applicationName">
        /// The name of the application
        /// </param>
        /// <param name="key">
        /// The key of the configuration
        /// </param>
        /// <param name="dataPath">
        /// The path to the database
        /// </param>
        /// <param name="user">
        /// The user to be authenticated
        /// </param>
        /// <returns>
        /// The <see cref="Torderel.Framework.Data.ConnectionConfiguration"/> with the given parameters
        /// </returns>
        protected ConnectionConfiguration InitializeConnection(string applicationName, string key, string dataPath, string user)
        {
            var connectionConfiguration = new ConnectionConfiguration
            {
                ApplicationName = applicationName,
                DatabasePathName = dataPath,
                DatabaseIsDefinedBy = DatabaseDefinition.Path,
                UseConserve = true,
                CheckDatabaseForDatabaseCheck = false,
                CheckForDatabaseLock = true,
                DatabaseUserName = user,
                Key = key
            };

            // Registration is skipped when the key already exists, so a configuration registered
            // earlier under this key stays in effect. The new object is still returned, and only
            // its Key is used afterwards.
            if (!ConnectionManager.ContainsKey(key))
            {
                ConnectionManager.AddNew(connectionConfiguration);
            }

            return connectionConfiguration;
        }

        public string GetDbPathDokAb()
        {
            // Returns the component's data directory itself, not the database file path that
            // DbDokAb builds from it.
            return DokAbComponent.ActiveDataPathData;
        }
    }
}
