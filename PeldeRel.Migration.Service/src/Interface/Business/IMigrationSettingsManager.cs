/*
 * Reads and saves string settings, either global or bound to a data path, with bool readers for
 * each. It also lists all settings and stores the service mode.
 */
using System.Collections.Generic;
using PeldeRel.Migration.Service.Interface.BusinessObjects;
using PeldeRel.Migration.ServiceContracts.BusinessObjects;

namespace PeldeRel.Migration.Service.Interface.Business
{
    public interface IMigrationSettingsManager
    {
        string GetSettingDataPathSpecific(string key);

        /// <summary>
        /// Same lookup as the one-argument overload, plus a flag named updateDatapath; the bool
        /// reader offers no such flag.
        /// </summary>
        string GetSettingDataPathSpecific(string key, bool updateDatapath);

        bool GetSettingDataPathSpecificAsBool(string key);

        void SaveSettingDataPathSpecific(string key, string value);

        string GetSetting(string key);

        bool GetSettingAsBool(string key);

        void SaveSetting(string key, string value);

        IList<MigrationSetting> GetAllSettings();

        void SaveServiceMode(RemoteServiceMode serviceMode);

        RemoteServiceMode GetServiceMode();
    }
}
