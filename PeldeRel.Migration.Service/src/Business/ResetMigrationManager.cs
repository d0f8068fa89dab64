/*
 * Resets a migration run through two separate calls, one for the file system and one for the
 * database. Both are carried out by the reset controller, which is fetched lazily from the work
 * item's services. Paths and the service mode come from the export settings manager.
 */
using PeldeRel.Migration.Interface;
using PeldeRel.Migration.Service.Interface.Business;
using PeldeRel.Migration.Service.Interface.Data;
using PeldeRel.Migration.ServiceContracts.BusinessObjects;
using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.PlugInModel;
using Torderel.Framework.ServiceModel;
using Torderel.Framework.WorkItemModel;

namespace PeldeRel.Migration.Service.Business
{
  [Service(typeof (IResetMigrationManager))]
  public class ResetMigrationManager : IResetMigrationManager
  {
    private readonly WorkItem _workItem;
    private IExportSettingsManager _exportSettingsManager;
    private IResetMigrationController _resetMigrationController;

    private IExportSettingsManager ExportSettingsManager
    {
      get { return _exportSettingsManager ?? (_exportSettingsManager = _workItem.Services.Get<IExportSettingsManager>(true)); }
    }

    private IResetMigrationController ResetMigrationController
    {
      get { return _resetMigrationController ?? (_resetMigrationController = _workItem.Services.Get<IResetMigrationController>(true)); }
    }

    [InjectionConstructor]
    public ResetMigrationManager([ServiceDependency] WorkItem workItem)
    {
      _workItem = workItem;
    }

    public void ResetFileSystem()
    {
      // The import directory is always emptied. The export directory is emptied only in export
      // mode and only when an export path is defined; otherwise it is left alone.
      ResetMigrationController.DeleteDirectoryContent(ExportSettingsManager.GetImportPath());
      if ((ExportSettingsManager.GetServiceMode() == RemoteServiceMode.Export) && (ExportSettingsManager.IsExportPathDefined()))
      {
        ResetMigrationController.DeleteDirectoryContent(ExportSettingsManager.GetExportPath());
      }
    }

    public void ResetDatabase()
    {
      // The whole database reset is delegated to the controller and does not touch the file
      // system, so callers needing both must also call ResetFileSystem.
      ResetMigrationController.ResetDatabase();
    }
  }
}
