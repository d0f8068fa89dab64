/*
 * Answers yes/no questions about which parts of the installation are present. Each check looks up
 * one fixed component or package identifier and asks whether it was installed successfully. Most
 * checks go through the environment manager. Only IsDmsAllInOne asks the configuration database
 * for a package. Both services are fetched lazily from the injected work item's service collection
 * and kept in fields, so nothing is resolved at construction. Each check repeats its status
 * lookup, and no result is cached.
 */
using Torderel.ConfigDB;
using PeldeRel.Configuration.Interface.Services;
using Torderel.Framework.Environment;
using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.PlugInModel;
using Torderel.Framework.WorkItemModel;

namespace PeldeRel.Configuration.Data.Services
{
    [Service(typeof(IInstalledEnvironmentManager))]
    public sealed class InstalledEnvironmentManager : IInstalledEnvironmentManager
    {
        /// <summary>
        /// Source of both services through its Services collection; set once in the constructor and
        /// never replaced.
        /// </summary>
        private readonly WorkItem workItem;

        /// <summary>
        /// Stays null until EnvironmentManager is first read, then holds the resolved service.
        /// </summary>
        private IEnvironmentManager environmentManager;

        /// <summary>
        /// Stays null until ConfigDbManager is first read; only IsDmsAllInOne causes that read.
        /// </summary>
        private IConfigDBManager configDBManager;

        /// <summary>
        /// Initializes a new instance of the <see cref="InstalledEnvironmentManager"/> class.
        /// </summary>
        /// <param name="workItem">The workItem.</param>
        [InjectionConstructor]
        public InstalledEnvironmentManager([Dependency] WorkItem workItem)
        {
            // Only the work item is stored here, so service resolution is deferred until a
            // property is first read.
            this.workItem = workItem;
        }

        /// <summary>
        /// Gets the environment manager.
        /// </summary>
        /// <value>The environment manager.</value>
        public IEnvironmentManager EnvironmentManager
        {
            get
            {
                // The field is filled only while it is null, so a non-null result from the first
                // Get is reused by every later check.
                if (environmentManager == null)
                {
                    environmentManager = workItem.Services.Get<IEnvironmentManager>();
                }

                return environmentManager;
            }
        }

        /// <summary>
        /// Gets the config DB manager.
        /// </summary>
        /// <value>The config DB manager.</value>
        public IConfigDBManager ConfigDbManager
        {
            get
            {
                // Same lazy pattern as EnvironmentManager, against a separate field, so each
                // service is resolved independently of the other.
                if (configDBManager == null)
                {
                    configDBManager = workItem.Services.Get<IConfigDBManager>();
                }

                return configDBManager;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is public sector.
        /// </summary>
        /// <returns>
        ///     <c>true</c> if this instance is public sector; otherwise, <c>false</c>.
        /// </returns>
        public bool IsPublicSector()
        {
            // The result rests only on IsSuccessfullyInstalled of the component returned for this
            // fixed id; no other state of this class is consulted, and the status is fetched anew
            // on every call.
            return EnvironmentManager.GetComponent("AK000207").IsSuccessfullyInstalled();
        }

        /// <summary>
        /// Gets a value indicating whether this instance is tax office area.
        /// </summary>
        /// <returns>
        /// <c>true</c> if this instance is tax office area; otherwise, <c>false</c>.
        /// </returns>
        public bool IsTaxOfficeArea()
        {
            return EnvironmentManager.GetComponent("K0005034").IsSuccessfullyInstalled();
        }

        /// <summary>
        /// Gets a value indicating whether this instance is corporate market.
        /// (is used for filtering modules that only work for tax or economy)
        /// </summary>
        /// <returns>
        /// <c>true</c> if this instance is corporate market; otherwise, <c>false</c>.
        /// </returns>
        public bool IsCorporateMarket()
        {
            // Same single-component lookup as the other market checks; each check reads its own
            // component, and the class does not relate the results of different checks to each
            // other.
            return EnvironmentManager.GetComponent("K0005035").IsSuccessfullyInstalled();
        }

        /// <summary>
        /// Gets a value indicating whether this instance is professional organization.
        /// (is used for filtering modules that only work for tax)
        /// </summary>
        /// <returns>
        /// <c>true</c> if this instance is professional organization; otherwise, <c>false</c>.
        /// </returns>
        public bool IsProfessionalOrganization()
        {
            return EnvironmentManager.GetComponent("KUV00000").IsSuccessfullyInstalled();
        }

        /// <summary>
        /// Gets a value indicating whether this instance is EMA client installed.
        /// </summary>
        /// <returns>
        ///     <c>true</c> if this instance is EMA client installed; otherwise, <c>false</c>.
        /// </returns>
        public bool IsEmaClientInstalled()
        {
            // The client check and the server check read different component ids, so each can be
            // true without the other.
            return EnvironmentManager.GetComponent("K0008023").IsSuccessfullyInstalled();
        }

        /// <summary>
        /// Gets a value indicating whether this instance is EMA server installed.
        /// </summary>
        /// <returns>
        ///     <c>true</c> if this instance is EMA server installed; otherwise, <c>false</c>.
        /// </returns>
        public bool IsEmaServerInstalled()
        {
            return EnvironmentManager.GetComponent("K0008025").IsSuccessfullyInstalled();
        }

        /// <summary>
        /// Determines whether [is DMS all in one installed].
        /// </summary>
        /// <returns>
        ///   <c>true</c> if [is DMS all in one installed]; otherwise, <c>false</c>.
        /// </returns>
        public bool IsDmsAllInOne()
        {
            // This is the only check that reads a package from the configuration database rather
            // than a component. It depends on the ConfigDbManager service, not on
            // EnvironmentManager.
            return ConfigDbManager.ConfigDB.GetPackage("PAK08535").IsSuccessfullyInstalled();
        }
    }
}
