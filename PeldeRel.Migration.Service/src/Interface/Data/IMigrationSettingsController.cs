/*
 * Reads and saves string settings per data path id and lists all settings; global settings have no
 * methods here.
 */
using System.Collections.Generic;
using PeldeRel.Migration.Service.Interface.BusinessObjects;

namespace PeldeRel.Migration.Service.Interface.Data
{
    public interface IMigrationSettingsController
    {
        string GetSettingDataPathSpecific(string key, int dataPathId);

        void SaveSettingDataPathSpecific(string key, string value, int dataPathId);

        IList<MigrationSetting> GetAllSettings();
    }
}
