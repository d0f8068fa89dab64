/*
 * Reports whether the migration database is available by asking the injected database version
 * controller.
 */
using PeldeRel.Migration.Service.Interface.Business;
using PeldeRel.Migration.Service.Interface.Data;
using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.PlugInModel;
using Torderel.Framework.ServiceModel;
using Torderel.Framework.WorkItemModel;
using PlugIn = Torderel.Framework.PlugInModel;

namespace PeldeRel.Migration.Service.Business
{
    [PlugIn::Service(typeof(IMigrationComponentManager))]
    public class MigrationComponentManager : IMigrationComponentManager
    {
        #region Services
        private readonly IDatabaseVersionController _databaseVersionController;
        #endregion

        #region Ctor
        /// <summary>
        /// The controller is injected directly rather than looked up from a work item.
        /// </summary>
        [InjectionConstructor]
        public MigrationComponentManager([ServiceDependency] IDatabaseVersionController databaseVersionController)
        {
            _databaseVersionController = databaseVersionController;
        }
        #endregion

        #region Methods
        /// <summary>
        /// Evaluated on every read with no caching, so each access asks the controller again and
        /// reflects the current database state.
        /// </summary>
        public bool IsDbAvailable => _databaseVersionController.IsDatabaseAvailable();
        #endregion
    }
}
