/*
 * Supplies the four database connection handlers the controllers use: the migration database, the
 * old archive database, and Dokorg with a normal and an admin user. Each handler is built from a
 * ConnectionConfiguration that is created once, on first use, under a lock shared by all
 * instances. The configuration is registered with the connection manager under a fixed key.
 * Creating a handler only passes that key to the handler builder, so the configuration must be
 * registered before the builder is asked. The archive database path can be changed from outside,
 * and doing so removes the registration under its key.
 */
using PeldeRel.Interface;
using PeldeRel.Migration.Service.Interface.Data;
using Torderel.Framework.WorkItemModel;
using Torderel.Framework.Data;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.PlugInModel;
using Torderel.Framework.ServiceModel;
using PeldeRel.HelperLibrary.Interface.Data;

namespace PeldeRel.Migration.Service.Data;

    /// <summary>
    /// Connection controller
    /// </summary>
    [Service(typeof(IConnectionController))]
    public class ConnectionController : ConnectionControllerBase, IConnectionController
    {
        #region Constants

        /// <summary>
        /// These keys name the registrations in the shared connection manager. Each configuration
        /// property registers under its own key, and the Create methods look handlers up by the
        /// same key.
        /// </summary>
        private const string WizardConnectionKey = "PeldeRel.Migration.Wizard.ConnectionWizard";
        private const string DmsClassicConnectionKey = "PeldeRel.Migration.Wizard.ConnectionDmsClassic";
        private const string DokorgConnectionKey = "PeldeRel.Migration.Wizard.ConnectionDokorg";
        private const string DokorgAdminConnectionKey = "PeldeRel.Migration.Wizard.ConnectionDokorgAdmin";

        #endregion

        #region member

        /// <summary>
        /// Each configuration field caches the result of InitializeConnection, so the database path
        /// and user are read only on the first access.
        /// </summary>
        private string _dbPathDmsClassic;
        private ConnectionConfiguration _connection;
        private ConnectionConfiguration _connectionDmsClassic;
        private ConnectionConfiguration _connectionDokorg;
        private ConnectionConfiguration _connectionDokorgAdmin;
        private IConnectionHandlerBuilder _connectionHandlerBuilder;
        private SaperionAccess _saperionAccess;

        #endregion

        #region Properties

        /// <summary>
        /// Gets the connection configuration of the DMS_MIGRATION-database.
        /// </summary>
        private ConnectionConfiguration Connection
        {
            get
            {
                // The fast path returns the cached configuration without taking the lock. The
                // lock, together with the second ?? check inside it, makes concurrent first
                // callers build and register the configuration only once.
                if (_connection != null)
                {
                    return _connection;
                }

                lock (LockObject)
                {
                    return _connection ??
                           (_connection =
                               InitializeConnection("MigrationWizard",
                                   WizardConnectionKey,
                                   DbPathWizard, "D_DMS_MIGRATION"));
                }
            }
        }

        /// <summary>
        /// Gets the connection configuration of the DmsClassic database.
        /// </summary>
        private ConnectionConfiguration ConnectionDmsClassic
        {
            get
            {
                if (_connectionDmsClassic != null)
                {
                    return _connectionDmsClassic;
                }

                lock (LockObject)
                {
                    // The archive configuration reads DbPathDmsClassic at the moment it is first
                    // built. A later change to that path clears this cached field and the
                    // connection manager registration.
                    return _connectionDmsClassic ??
                           (_connectionDmsClassic =
                               InitializeConnection("MigrationWizard",
                                   DmsClassicConnectionKey,
                                   DbPathDmsClassic, "D_DMSDB"));
                }
            }
        }

        /// <summary>
        /// Gets the connection configuration of the Dokorg database.
        /// </summary>
        private ConnectionConfiguration ConnectionDokorg
        {
            get
            {
                if (_connectionDokorg != null)
                {
                    return _connectionDokorg;
                }

                lock (LockObject)
                {
                    return _connectionDokorg ??
                           (_connectionDokorg =
                               InitializeConnection("MigrationWizard",
                                   DokorgConnectionKey,
                                   DbPathDokorg, "Dokorg_s"));
                }
            }
        }

        /// <summary>
        /// Gets the admin connection configuration of the Dokorg database.
        /// </summary>
        private ConnectionConfiguration ConnectionDokorgAdmin
        {
            get
            {
                if (_connectionDokorgAdmin != null)
                {
                    return _connectionDokorgAdmin;
                }

                lock (LockObject)
                {
                    // Uses the same database file as ConnectionDokorg, but a different key and the
                    // user D_A_DOKORG. Both configurations can therefore be registered side by
                    // side.
                    return _connectionDokorgAdmin ??
                           (_connectionDokorgAdmin =
                               InitializeConnection("MigrationWizard",
                                   DokorgAdminConnectionKey,
                                   DbPathDokorg, "D_A_DOKORG"));
                }
            }
        }

        /// <summary>
        /// Gets the connection handler builder.
        /// </summary>
        /// <value>The connection handler builder.</value>
        private IConnectionHandlerBuilder ConnectionHandlerBuilder =>
            _connectionHandlerBuilder ?? (_connectionHandlerBuilder = WorkItem.Services.Get<IConnectionHandlerBuilder>(true));

        /// <summary>
        /// The access helper is created on first use with this controller's WorkItem and then
        /// reused.
        /// </summary>
        private SaperionAccess SaperionAccess => _saperionAccess ?? (_saperionAccess = new SaperionAccess(WorkItem));

        #endregion

        /// <summary>
        /// Initialize an instance of the <see cref="ConnectionController"/> class.
        /// </summary>
        /// <param name="workItem">Current work item.</param>
        [InjectionConstructor]
        public ConnectionController([ServiceDependency] WorkItem workItem) : base(workItem)
        {
        }

        /// <summary>
        /// Gets or sets the DmsClassic database path.
        /// </summary>
        /// <value>The DmsClassic database path.</value>
        public string DbPathDmsClassic
        {
            get
            {
                // A null, empty or whitespace-only path counts as unset. Any of these makes the
                // next read ask the access helper for the path again.
                if (string.IsNullOrWhiteSpace(_dbPathDmsClassic))
                {
                    _dbPathDmsClassic = SaperionAccess.GetDatabasePathDmsClassic();
                }

                return _dbPathDmsClassic;
            }

            set
            {
                _dbPathDmsClassic = value;
                _connectionDmsClassic = null;

                // Removing the registration under the archive key leaves no entry in the
                // connection manager for it. A later InitializeConnection with that key can then
                // register anew instead of keeping the entry built for the old path.
                if (ConnectionManager.ContainsKey(DmsClassicConnectionKey))
                {
                    ConnectionManager.Remove(DmsClassicConnectionKey);
                }
            }
        }

        public IConnectionHandler CreateConnection()
        {
            // Reading Connection forces the configuration to be built and registered first. The
            // builder then resolves the handler by key alone.
            return ConnectionHandlerBuilder.CreateConnectionHandler(Connection.Key);
        }

        /// <summary>
        /// Creates the database connection to the DmsClassic database.
        /// </summary>
        /// <returns>The database connection to the DmsClassic database.</returns>
        public IConnectionHandler CreateDmsClassicConnection()
        {
            return ConnectionHandlerBuilder.CreateConnectionHandler(ConnectionDmsClassic.Key);
        }

        /// <summary>
        /// Creates the database connection to the Dokorg database.
        /// </summary>
        /// <returns>The database connection to the Dokorg database.</returns>
        public IConnectionHandler CreateDokorgConnection()
        {
            return ConnectionHandlerBuilder.CreateConnectionHandler(ConnectionDokorg.Key);
        }

        /// <summary>
        /// Creates the database connection to the Dokorg-Admin database.
        /// </summary>
        /// <returns>The Dokorg-Admin database connection.</returns>
        public IConnectionHandler CreateDokorgAdminConnection()
        {
            // Every call returns a new handler. Callers here hold it in a using statement, so it
            // is disposed after one command.
            return ConnectionHandlerBuilder.CreateConnectionHandler(ConnectionDokorgAdmin.Key);
        }

    }
