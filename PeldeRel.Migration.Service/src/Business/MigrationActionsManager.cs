/*
 * Manages the list of missing documents to be migrated at runtime by passing them to the migration
 * actions controller together with the active data path. Adding, removing and reading by data path
 * use the cached data path id. The import path scan uses the converted data path string instead,
 * and one read ignores the data path altogether. Both services are looked up lazily from the work
 * item.
 */
using System.Collections.Generic;
using PeldeRel.Migration.Service.Interface.Business;
using PeldeRel.Migration.Service.Interface.BusinessObjects;
using PeldeRel.Migration.Service.Interface.Data;
using PeldeRel.Migration.ServiceContracts;
using PeldeRel.Migration.ServiceContracts.BusinessObjects;
using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.PlugInModel;
using Torderel.Framework.ServiceModel;
using Torderel.Framework.WorkItemModel;


namespace PeldeRel.Migration.Service.Business
{
  /// <summary>
  /// Implementation of <see cref="IMigrationActionsManager"/>.
  /// Calls the corresponding controller methods to store information about missing file which should be migrated.
  /// </summary>
  [Service(typeof(IMigrationActionsManager))]
  public class MigrationActionsManager : IMigrationActionsManager
  {
    readonly WorkItem _workItem;
    IMigrationActionsController _migrationActionsController;
    IDataPathManager _dataPathManager;

    IMigrationActionsController MigrationActionsController
    {
      get { return _migrationActionsController ?? (_migrationActionsController = _workItem.Services.Get<IMigrationActionsController>(true)); }
    }

    IDataPathManager DataPathManager
    {
      get { return _dataPathManager ?? (_dataPathManager = _workItem.Services.Get<IDataPathManager>(true)); }
    }


    [InjectionConstructor]
    public MigrationActionsManager([ServiceDependency] WorkItem workItem)
    {
      _workItem = workItem;
    }


    /// <summary>
    /// Insert several missing documents.
    /// </summary>
    /// <param name="documents">Collection of missing files for which the migration should be carried out at runtime</param>
    public void AddDocuments(IList<MigrationActionDocument> documents)
    {
      // Documents are tied to the data path id active at the moment of the call; after a data path
      // change, the same list would be stored under the new id.
      MigrationActionsController.AddDocuments(documents, DataPathManager.GetCachedDataPathId());
    }

    /// <summary>
    /// Delete several missing documents.
    /// This could happen if the identified missing file exists at import path or if the user deletes the doc from SA archive.
    /// </summary>
    /// <param name="documents">Collection of missing files for which the migration should not more be carried out at runtime</param>
    public void RemoveDocuments(IList<MigrationActionDocument> documents)
    {
      // Removal passes the same cached id as AddDocuments, so both must run with the same active
      // data path to address the same entries.
      MigrationActionsController.RemoveDocuments(documents, DataPathManager.GetCachedDataPathId());
    }


    /// <summary>
    /// Reads the migration actions collection for SA and JV.
    /// </summary>
    /// <returns>Collection of missing files which should be migrated at runtime</returns>
    public IDictionary<RemoteDocumentIdentifier, MigrationActionDocument> GetMigrationActions()
    {
      // Entries are keyed by document identifier, so each document appears at most once in the
      // result.
      return MigrationActionsController.GetMigrationActions(DataPathManager.GetCachedDataPathId());
    }

    /// <summary>
    /// Corrects the collection for missing files already found at import path. The flag for the corresponding migration action is updated.
    /// </summary>
    /// <param name="liste">Collection to be corrected after scanning import path</param>
    public void ReadMigrationActionsFromImportPath(IDictionary<RemoteDocumentIdentifier, MigrationActionDocument> liste)
    {
      // Uses the path string rather than the id and passes false, so the cached converted path is
      // used and the environment is not reread; the dictionary passed in goes to the controller
      // for correction.
      MigrationActionsController.ReadMigrationActionsFromImportPath(DataPathManager.GetDataPath(false), liste);
    }

    /// <summary>
    /// Get all migration actions, not only those belonging to the actual dataPath.
    /// </summary>
    public RemoteExtendedMigrationActionDocumentsCollection GetMigrationActionsDataPathIndependent()
    {
      // No data path id is passed, unlike GetMigrationActions, and the result is a collection
      // rather than a dictionary keyed by document.
      return MigrationActionsController.GetMigrationActions();
    }
  }
}
