/*
 * Reads and writes migration settings through the settings controller, either for the current data
 * path or globally. Global settings are the ones stored under data path id 0. The data-path
 * methods pass the id that the data path manager holds in its cache. The boolean readers turn
 * anything Boolean.TryParse rejects into false, and the service mode is stored as its enum name
 * under the global key ServiceMode.
 */
using PeldeRel.Migration.Service.Interface.BusinessObjects;
using PeldeRel.Migration.Service.Interface.Business;
using PeldeRel.Migration.Service.Interface.Data;
using PeldeRel.Migration.ServiceContracts.BusinessObjects;
using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.PlugInModel;
using Torderel.Framework.ServiceModel;
using Torderel.Framework.WorkItemModel;
using System;
using System.Collections.Generic;

namespace PeldeRel.Migration.Service.Business
{
  [ServiceAttribute(typeof(IMigrationSettingsManager))]
  public class MigrationSettingsManager : IMigrationSettingsManager
  {
    #region Private members, backing fields

    private readonly WorkItem _workItem;
    private IMigrationSettingsController _migrationSettingsController;
    private IDataPathManager _dataPathManager;

    #endregion

    #region Constructor

    [InjectionConstructor]
    public MigrationSettingsManager([ServiceDependency] WorkItem workItem)
    {
      _workItem = workItem;
    }

    #endregion

    #region Private Properties

    private IMigrationSettingsController MigrationSettingsController
    {
      get { return _migrationSettingsController ?? (_migrationSettingsController = _workItem.Services.Get<IMigrationSettingsController>(true)); }
    }

    private IDataPathManager DataPathManager
    {
      get { return _dataPathManager ?? (_dataPathManager = _workItem.Services.Get<IDataPathManager>(true)); }
    }

    #endregion

    #region Public member methods

    public string GetSettingDataPathSpecific(string key)
    {
      return GetSettingDataPathSpecific(key, false);
    }

    public string GetSettingDataPathSpecific(string key, bool updateDatapath)
    {
      // Only updateDatapath set to true uses GetDataPathId; the parameterless overload and the
      // other data-path methods always use the cached id.
      var currentDataPathId = updateDatapath ? DataPathManager.GetDataPathId() : DataPathManager.GetCachedDataPathId();
      return MigrationSettingsController.GetSettingDataPathSpecific(key, currentDataPathId);
    }

    public Boolean GetSettingDataPathSpecificAsBool(string key)
    {
      var settingInDb = MigrationSettingsController.GetSettingDataPathSpecific(key, DataPathManager.GetCachedDataPathId());
      Boolean result;
      // TryParse ignores case and surrounding spaces, so " True " counts as true; null, empty or
      // other text gives false.
      return Boolean.TryParse(settingInDb, out result) && result;
    }

    public void SaveSettingDataPathSpecific(string key, string value)
    {
      MigrationSettingsController.SaveSettingDataPathSpecific(key, value, DataPathManager.GetCachedDataPathId());
    }

    public string GetSetting(string key)
    {
      // Id 0 is used by every global read and write in this class.
      return MigrationSettingsController.GetSettingDataPathSpecific(key, 0);
    }

    public Boolean GetSettingAsBool(string key)
    {
      var settingInDb = MigrationSettingsController.GetSettingDataPathSpecific(key, 0);
      Boolean result;
      return Boolean.TryParse(settingInDb, out result) && result;
    }

    public void SaveSetting(string key, string value)
    {
      MigrationSettingsController.SaveSettingDataPathSpecific(key, value, 0);
    }

    public IList<MigrationSetting> GetAllSettings()
    {
      return MigrationSettingsController.GetAllSettings();
    }

    public void SaveServiceMode(RemoteServiceMode serviceMode)
    {
      SaveSetting("ServiceMode", serviceMode.ToString());
    }

    public RemoteServiceMode GetServiceMode()
    {
      var serviceModeAsString = GetSetting("ServiceMode");
      RemoteServiceMode serviceMode;
      // The parse ignores case and also accepts numeric text; a missing or unknown value falls
      // back to PreMigration.
      if (!Enum.TryParse(serviceModeAsString, true, out serviceMode))
      {
        serviceMode = RemoteServiceMode.PreMigration;
      }

      return serviceMode;
    }

    #endregion
  }
}
