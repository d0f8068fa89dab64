/*
 * Finds which excluded documents are missing from the DMS database. The excluded list comes from
 * one of two sources: the document actions XML in the DMS database, or the migration database read
 * through the check migration manager. The check migration manager then compares that list against
 * the DMS database to produce the result. Services are fetched lazily from the work item and
 * cached.
 */
using System.Collections.Generic;
using PeldeRel.Migration.CheckDmsMigrationResult.Interface.Business;
using PeldeRel.Migration.CheckDmsMigrationResult.Interface.Data;
using PeldeRel.Migration.Service.Interface.Business;
using PeldeRel.Migration.ServiceContracts.BusinessObjects;
using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.PlugInModel;
using Torderel.Framework.ServiceModel;
using Torderel.Framework.WorkItemModel;

namespace PeldeRel.Migration.CheckDmsMigrationResult.Business
{
    [Service(typeof(IExcludedDocumentsManager))]

    public class ExcludedDocumentsManager : IExcludedDocumentsManager
    {
        private readonly WorkItem _workItem;

        private IDmsController _dmsController;
        private IMigrationComponentManager _migrationComponentManager;
        private ICheckMigrationManager _checkMigrationManager;

        private IDmsController DmsController => _dmsController ?? (_dmsController = _workItem.Services.Get<IDmsController>(true));

        private IMigrationComponentManager MigrationComponentManager => _migrationComponentManager ?? (_migrationComponentManager = _workItem.Services.Get<IMigrationComponentManager>(true));

        private ICheckMigrationManager CheckMigrationManager => _checkMigrationManager ?? (_checkMigrationManager = _workItem.Services.Get<ICheckMigrationManager>(true));

        [InjectionConstructor]
        public ExcludedDocumentsManager([ServiceDependency] WorkItem workItem)
        {
            _workItem = workItem;
        }

        public IReadOnlyList<RemoteDmsClassicRepositoryEntry> GetExcludedDocumentList()
        {
            // Starts empty, so when neither source is available an empty list is passed on for
            // comparison.
            var excludedDocuments = (IReadOnlyList<RemoteDmsClassicRepositoryEntry>) new List<RemoteDmsClassicRepositoryEntry>();

            if (DmsController.DocumentActionsXmlExist())
            {
                excludedDocuments = DmsController.GetExcludedDocumentList();
            }

            // This check runs after the XML branch and overwrites its result, so the migration
            // database list takes precedence. The XML list is used only when that database is
            // unavailable.
            if (MigrationComponentManager.IsDbAvailable)
            {
                excludedDocuments = CheckMigrationManager.GetExcludedDocumentList();
            }

            return CheckMigrationManager.GetDocumentsNotInDmsDb(excludedDocuments);
        }
    }
}
