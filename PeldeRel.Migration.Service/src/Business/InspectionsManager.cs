/*
 * Saves, loads and deletes inspection results by key through the inspections controller. Every
 * call is scoped to the cached id of the active data path from the data path manager. If that id
 * was never loaded, the first call here makes the data path manager read it and register the path
 * if it is unknown.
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
  /// Implementation of <see cref="IInspectionsManager"/>.
  /// Calls the corresponding controller methods to store information about the migration inspections.
  /// Attention: <see cref="InspectionsController"/> depends on Base.Oracle and can not be used on a different database backend.
  /// </summary>
  [Service(typeof(IInspectionsManager))]
  public class InspectionsManager : IInspectionsManager
  {
    readonly WorkItem _workItem;
    IInspectionsController _inspectionsController;
    IDataPathManager _dataPathManager;

    IInspectionsController InspectionsController
    {
      get { return _inspectionsController ?? (_inspectionsController = _workItem.Services.Get<IInspectionsController>(true)); }
    }

    IDataPathManager DataPathManager
    {
      get { return _dataPathManager ?? (_dataPathManager = _workItem.Services.Get<IDataPathManager>(true)); }
    }

    [InjectionConstructor]
    public InspectionsManager([ServiceDependency] WorkItem workItem)
    {
      _workItem = workItem;
    }


    /// <summary>
    /// Stores the desired inspection for (later) skipping an inspection.
    /// </summary>
    /// <param name="key">Key to identify the requested action</param>
    /// <param name="inspection">The inspection result to store</param>
    public void SaveInspectionResult(string key, object inspection)
    {
      // The cached data path id is read at each call, so a result is filed under whichever data
      // path is active at that moment.
      InspectionsController.StoreResult(key, inspection, DataPathManager.GetCachedDataPathId());
    }

    /// <summary>
    /// Reads an earlier (!) result of an inspection.
    /// </summary>
    /// <typeparam name="T">The type of the inspection</typeparam>
    /// <param name="key">Key to identify the requested action</param>
    /// <returns>The stored result of the inspection</returns>
    public T LoadInspectionResult<T>(string key) where T : class
    {
      // Key and active data path id together form the lookup, so a result saved under another data
      // path is not found here; T is the type the stored result is read back as.
      return InspectionsController.GetResult<T>(key, DataPathManager.GetCachedDataPathId());
    }

    /// <summary>
    /// Deletes a result of an inspection.
    /// </summary>
    /// <param name="key">Key to identify the requested action</param>
    public void DeleteInspectionResult(string key)
    {
      // Deletes only the entry for this key under the current data path id.
      InspectionsController.DeleteResult(key, DataPathManager.GetCachedDataPathId());
    }
  }
}
