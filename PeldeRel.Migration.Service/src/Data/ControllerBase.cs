/*
 * Base for the data controllers. It keeps the WorkItem and resolves the connection controller and
 * the command execution service from the WorkItem's services on first access, then caches them for
 * the life of the controller. Unlike the connection configurations, these lazy properties take no
 * lock.
 */
using PeldeRel.HelperLibrary.Interface.Data;
using PeldeRel.Migration.Service.Interface.Data;
using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.PlugInModel;
using Torderel.Framework.ServiceModel;
using Torderel.Framework.WorkItemModel;

namespace PeldeRel.Migration.Service.Data
{
    /// <summary>
    /// Base class of all controller.
    /// </summary>
    public class ControllerBase
    {
        #region Fields

        /// <summary>
        /// Reference to worker item.
        /// </summary>
        protected readonly WorkItem WorkItem;
        private IConnectionController _connectionController;
        private ICommandExecutionService _commandExecutionService;

        #endregion

        #region Properties

        /// <summary>
        /// Every derived controller gets its database handlers through this property, so all of
        /// them share whatever connection registrations the connection controller has made.
        /// </summary>
        protected IConnectionController ConnectionController =>
            _connectionController ?? (_connectionController = WorkItem.Services.Get<IConnectionController>(true));

        protected ICommandExecutionService CommandExecutionService =>
            _commandExecutionService ?? (_commandExecutionService = WorkItem.Services.Get<ICommandExecutionService>(true));

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="ControllerBase" /> class.
        /// </summary>
        /// <param name="workItem">The worker item.</param>
        [InjectionConstructor]
        public ControllerBase([ServiceDependency] WorkItem workItem)
        {
            WorkItem = workItem;
        }

        #endregion
    }
}
