/*
 * Business-layer facade that forwards each migration validation query to
 * IMigrationValidationController and returns its result unchanged. The controller is looked up
 * from the work item's services on first use and then cached. The constructor only stores the work
 * item, so no lookup happens until a query is made.
 */
using PeldeRel.Migration.Service.Interface.Business;
using PeldeRel.Migration.Service.Interface.Data;
using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.PlugInModel;
using Torderel.Framework.ServiceModel;
using Torderel.Framework.WorkItemModel;

namespace PeldeRel.Migration.Service.Business
{
    /// <summary>
    /// Klasse für allgemeine Funktionen
    /// </summary>
    [ServiceAttribute(typeof(IMigrationValidationManager))]
    public class MigrationValidationManager : IMigrationValidationManager
    {
        private readonly WorkItem _workItem;
        private IMigrationValidationController _migrationValidationController;
        /// <summary>
        /// Resolved once through _workItem.Services and reused from the field on later calls.
        /// </summary>
        private IMigrationValidationController MigrationValidationController => _migrationValidationController ?? (_migrationValidationController = _workItem.Services.Get<IMigrationValidationController>(true));

        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="workItem">Workitem</param>
        [InjectionConstructor]
        public MigrationValidationManager([ServiceDependency] WorkItem workItem)
        {
            // Every query depends on this work item for the controller lookup.
            _workItem = workItem;
        }

        /// <inheritdoc />
        public int GetCountOfDmsClassicActivatedSystems()
        {
            // Results are not cached: each call runs the controller's query again, including its
            // encoding check.
            return MigrationValidationController.GetCountOfDmsClassicActivatedSystems();
        }

        /// <inheritdoc />
        public int GetCountOfDmsClassicIArchivDocuments()
        {
            return MigrationValidationController.GetCountOfDmsClassicIArchivDocuments();
        }

        /// <inheritdoc />
        public int GetCountOfDmsClassicIBelegDocuments()
        {
            return MigrationValidationController.GetCountOfDmsClassicIBelegDocuments();
        }

        /// <inheritdoc />
        public int GetCountOfPeldeRelDocuments()
        {
            return MigrationValidationController.GetCountOfPeldeRelDocuments();
        }

        /// <inheritdoc />
        public int GetDatenbestandsIdFromDmsClassic()
        {
            return MigrationValidationController.GetDatenbestandsIdFromDmsClassic();
        }
    }
}
