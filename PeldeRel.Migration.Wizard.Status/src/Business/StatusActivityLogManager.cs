/*
 * Supplies the activity-log entry of the status report: a single ActivityLog for the
 * StateOfMigration category, with a localized explanation and the last migration state from the
 * log manager. Both services are looked up from the work item on first use and cached.
 */
using PeldeRel.Migration.Service.Interface.Business;
using PeldeRel.Migration.Service.Interface.BusinessObjects;
using PeldeRel.Migration.Wizard.Status.Interface.Business;
using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.PlugInModel;
using Torderel.Framework.ResourceDataModel;
using Torderel.Framework.ServiceModel;
using Torderel.Framework.WorkItemModel;

namespace PeldeRel.Migration.Wizard.Status.Business
{
    [Service(typeof(IStatusActivityLogManager))]
    public class StatusActivityLogManager : IStatusActivityLogManager
    {
        private readonly WorkItem _workItem;

        [InjectionConstructor]
        public StatusActivityLogManager([ServiceDependency] WorkItem workItem)
        {
            _workItem = workItem;
        }

        private IResourceDataManager ResourceManager => _resourceManager ??
                                                      (_resourceManager = _workItem.Services.Get<IResourceDataManager>(true));

        private IMigrationLogManager MigrationLogManager => _migrationLogManager ??
                                                         (_migrationLogManager = _workItem.Services.Get<IMigrationLogManager>(true));

        private IResourceDataManager _resourceManager;
        private IMigrationLogManager _migrationLogManager;

        /// <summary>
        /// Builds a new entry on each call; Category and Activity hold the ToString() text of the
        /// enum category and of the last state, not the values themselves.
        /// </summary>
        public Interface.BusinessObjects.ActivityLog GetStatusActivityLogs()
        {
            return new Interface.BusinessObjects.ActivityLog
            {
                Category = MigrationLogCategory.StateOfMigration.ToString(),
                DisplayName = ResourceManager.Get<string>("LogsExplanationTextStateOfMigration", "PeldeRel.Migration.Wizard.Status.Resources"),
                Activity = MigrationLogManager.GetLastMigrationState().ToString()
            };
        }
    }
}
