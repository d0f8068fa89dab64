/*
 * Holds what all connection controllers share. It resolves framework services from the WorkItem
 * when first needed and derives the migration and Dokorg database file paths from two environment
 * components. It also builds connection configurations and registers them with the connection
 * manager. A single static lock object serves every instance and subclass, so lazy initialisation
 * in one subclass also serialises against the others.
 */
using System;
using System.IO;
using Torderel.Framework.Data;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.Environment;
using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.WorkItemModel;

namespace PeldeRel.Migration.Service.Data
{
    /// <summary>
    /// Base class for <see cref="ConnectionController"/> holding the shared
    /// connection methods and properties.
    /// </summary>
    public class ConnectionControllerBase
    {
        #region Fields

        /// <summary>
        /// The lock is static, so one lock guards every instance and every configuration property
        /// in subclasses.
        /// </summary>
        protected static object LockObject { get; } = new object();
        private IConnectionManager _connectionManager;
        private IEnvironmentManager _environmentManager;
        private IComponent _wizardComponent;
        private IComponent _dokorgComponent;
        private string _dbPathWizard;
        private string _dbPathDokorg;

        #endregion

        #region Properties

        protected WorkItem WorkItem { get; }

        /// <summary>
        /// Gets the the connection manager.
        /// </summary>
        /// <value>Connection manager.</value>
        protected IConnectionManager ConnectionManager =>
            _connectionManager ?? (_connectionManager = WorkItem.Services.Get<IConnectionManager>(true));

        private IEnvironmentManager EnvironmentManager =>
            _environmentManager ?? (_environmentManager = WorkItem.Services.Get<IEnvironmentManager>(true));

        private IComponent WizardComponent =>
            _wizardComponent ?? (_wizardComponent = EnvironmentManager.GetComponent("K0000264"));

        private IComponent DokorgComponent =>
            _dokorgComponent ?? (_dokorgComponent = EnvironmentManager.GetComponent("K0005100"));

        /// <summary>
        /// Combines the component's active data path with the database name and appends ".mdf". For
        /// a data path X the result is X\DMS_MIGRATION.mdf. The value is computed once and cached.
        /// </summary>
        protected string DbPathWizard => _dbPathWizard ??
                                         (_dbPathWizard = Path.Combine(WizardComponent.ActiveDataPathData,
                                                              "DMS_MIGRATION") + ".mdf");

        protected string DbPathDokorg => _dbPathDokorg ??
                                         (_dbPathDokorg = Path.Combine(DokorgComponent.ActiveDataPathData, "DOKORG") +
                                                         ".mdf");

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="ConnectionControllerBase"/> class.
        /// </summary>
        /// <param name="workItem">The workitem lifecycle controller will be injected by ObjectBuilder framework.</param>
        protected ConnectionControllerBase(WorkItem workItem)
        {
            WorkItem = workItem;
        }

        #endregion

        #region Protected Methods

        /// <summary>
        /// Builds a configuration that identifies the database by its file path and registers it
        /// under key. The call is traced at full level.
        /// </summary>
        protected ConnectionConfiguration InitializeConnection(string applicationName, string key, string dataPath,
            string user)
        {
            using var t = Tracer.TraceMethod(Level.Full, "PeldeRel.Migration.Service", this, key);
            try
            {
                var config = new ConnectionConfiguration
                {
                    ApplicationName = applicationName,
                    DatabasePathName = dataPath,
                    DatabaseIsDefinedBy = DatabaseDefinition.pathName,
                    UseConserve = true,
                    CheckDatabaseForDatabaseCheck = false,
                    CheckForDatabaseLock = true,
                    DatabaseUserName = user,
                    Key = key
                };

                //Add the connection only if it not exists.
                if (!ConnectionManager.ContainsKey(key))
                {
                    ConnectionManager.AddNew(config);
                }

                return config;
            }
            catch (Exception ex)
            {
                Tracer.Error("PeldeRel.Migration.Service", ex);
                // The failure is traced and then rethrown with its original stack trace, so
                // callers still see the exception.
                throw;
            }
        }

        #endregion
    }
}
