/*
 * Builds the settings status for the migration wizard from two stored migration settings.
 * GetStatusSettings asks for IsTimeConfigurationActive and WindowsServiceConfigurationTime;
 * CreateSettingObjects reads each through the migration settings service. It turns every non-empty
 * value into a Setting with a localized display name, and CreateSettings adds it to
 * _statusSettings. GetStatusSettings then copies the two values onto a new Setting as strings. The
 * settings service, the resource service and the key-to-text map are all resolved from the work
 * item on first use, so the constructor only stores the work item.
 */
using System.Collections.Generic;
using System.Linq;
using PeldeRel.Migration.Service.Interface.Business;
using PeldeRel.Migration.Wizard.Status.Interface;
using PeldeRel.Migration.Wizard.Status.Interface.Business;
using PeldeRel.Migration.Wizard.Status.Interface.BusinessObjects;
using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.PlugInModel;
using Torderel.Framework.ResourceDataModel;
using Torderel.Framework.ServiceModel;
using Torderel.Framework.WorkItemModel;

namespace PeldeRel.Migration.Wizard.Status.Business
{
    [Service(typeof(IStatusSettingsManager))]
    public class StatusSettingsManager : IStatusSettingsManager
    {
        private readonly WorkItem _workItem;
        /// <summary>
        /// Holds the Setting objects built by CreateSettings. Keys whose stored value was empty are
        /// never added, which is why GetStatusSettings needs its "False" fallback.
        /// </summary>
        private readonly List<Setting> _statusSettings = new List<Setting>();
        private IMigrationSettingsManager _settingsManager;
        private IResourceDataManager _resourceManager;

        /// <summary>
        /// Maps each SettingsKeys constant to its localized explanation text. It is built once, on
        /// first access, by CreateMappingSettingsKeyToExplanationText.
        /// </summary>
        private Dictionary<string, string> _mappingSettingsKeyToExplanation;

        [InjectionConstructor]
        public StatusSettingsManager([ServiceDependency] WorkItem workItem)
        {
            _workItem = workItem;
        }

        private IMigrationSettingsManager SettingsManager
        {
            // Resolved from the work item on first access and cached afterwards.
            get { return _settingsManager ?? (_settingsManager = _workItem.Services.Get<IMigrationSettingsManager>(true)); }
        }

        private IResourceDataManager ResourceManager
        {
            get { return _resourceManager ?? (_resourceManager = _workItem.Services.Get<IResourceDataManager>(true)); }
        }

        private Dictionary<string, string> MappingSettingsKeyToExplanation
        {
            get { return _mappingSettingsKeyToExplanation ?? (_mappingSettingsKeyToExplanation = CreateMappingSettingsKeyToExplanationText()); }
        }

        public Setting GetStatusSettings()
        {
            var settings = new Setting();

            _statusSettings.Clear();
            CreateSettings(SettingsKeys.IsTimeConfigurationActive, dataPathSpecific: false);
            CreateSettings(SettingsKeys.WindowsServiceConfigurationTime, dataPathSpecific: false);

            // A missing entry means the stored value was empty, so the result is "False". The time
            // value can also be "preconfigured by admin" when the force flag is set.
            settings.IsTimeConfigurationActive = _statusSettings?.FirstOrDefault(x => x.Key == SettingsKeys.IsTimeConfigurationActive)?.Value ?? "False";
            // This reads the "True" that CreateWindowsServiceSetting writes, so the result reports
            // only whether a schedule time is stored, never the time itself. Any non-empty stored
            // time gives "True"; an empty one gives "False".
            settings.IsWindowsServiceConfigurationActive = _statusSettings?.FirstOrDefault(x => x.Key == SettingsKeys.WindowsServiceConfigurationTime)?.Value ?? "False";

            return settings;
        }

        private void CreateSettings(string settingsKey, bool dataPathSpecific)
        {
            var createdSetting = CreateSettingObjects(settingsKey, dataPathSpecific);

            // A null result means the stored value was empty, and it is left out of the list.
            if (createdSetting != null)
            {
                _statusSettings.Add(createdSetting);
            }
        }

        private Setting CreateSettingObjects(string settingsKey, bool dataPathSpecific)
        {
            // Both calls in GetStatusSettings pass false, so the plain GetSetting lookup is the
            // one in use.
            var value = dataPathSpecific
                ? SettingsManager.GetSettingDataPathSpecific(settingsKey)
                : SettingsManager.GetSetting(settingsKey);


            if (string.IsNullOrEmpty(value))
            {
                return null;
            }

            switch (settingsKey)
            {
                case SettingsKeys.IsTimeConfigurationActive:
                    return CreateTimeConfigurationActiveSetting(settingsKey, value);
                case SettingsKeys.WindowsServiceConfigurationTime:
                    return CreateWindowsServiceSetting(settingsKey);
                default:
                    // The indexer throws KeyNotFoundException for a key that is not in the
                    // explanation map. Every SettingsKeys constant has an entry there.
                    var genericSetting = new Setting
                    {
                        Key = settingsKey,
                        DisplayName = MappingSettingsKeyToExplanation[settingsKey],
                        Value = value
                    };
                    return genericSetting;
            }
        }

        private Setting CreateTimeConfigurationActiveSetting(string settingsKey, string isTimeConfigurationActiveValue)
        {
            if (string.IsNullOrEmpty(isTimeConfigurationActiveValue))
            {
                return null;
            }

            // The comparison is ordinal and case-sensitive, so only the exact string "True"
            // overrides the stored value. "true" or "TRUE" leaves it unchanged.
            var forceUseTimeConfiguration = SettingsManager.GetSetting(SettingsKeys.ForceUseTimeConfiguration);

            var isTimeConfigurationSettings = new Setting();
            if (forceUseTimeConfiguration == "True")
            {
                isTimeConfigurationSettings.Key = settingsKey;
                isTimeConfigurationSettings.DisplayName = MappingSettingsKeyToExplanation[settingsKey];
                // This replaces the stored True/False with display text, so readers of
                // IsTimeConfigurationActive must accept a third value.
                isTimeConfigurationSettings.Value = "preconfigured by admin";
                return isTimeConfigurationSettings;
            }

            isTimeConfigurationSettings.Key = settingsKey;
            isTimeConfigurationSettings.DisplayName = MappingSettingsKeyToExplanation[settingsKey];
            isTimeConfigurationSettings.Value = isTimeConfigurationActiveValue;

            return isTimeConfigurationSettings;
        }

        /// <summary>
        /// The stored schedule time is not passed in. The caller has already checked that it is
        /// non-empty, so the setting only records that a time exists.
        /// </summary>
        private Setting CreateWindowsServiceSetting(string settingsKey)
        {
            var windowsServiceSetting = new Setting
            {
                Key = settingsKey,
                DisplayName = MappingSettingsKeyToExplanation[settingsKey],
                Value = "True"
            };
            return windowsServiceSetting;
        }

        private Dictionary<string, string> CreateMappingSettingsKeyToExplanationText()
        {
            // Each of the eight keys is read from the Status resource set under its
            // SettingsExplanationText key. The keys are all distinct, so the collection
            // initializer does not throw on a duplicate.
            return new Dictionary<string, string>
            {
                {
                    SettingsKeys.ConnectedUser,
                    ResourceManager.Get<string>(ResourceKeys.SettingsExplanationText.ConnectedUser,
                        ResourceDataHandlerKeys.Status)
                },
                {
                    SettingsKeys.RunningMigration,
                    ResourceManager.Get<string>(ResourceKeys.SettingsExplanationText.RunningMigration,
                        ResourceDataHandlerKeys.Status)
                },
                {
                    SettingsKeys.IsTimeConfigurationActive,
                    ResourceManager.Get<string>(ResourceKeys.SettingsExplanationText.IsTimeConfigurationActive,
                        ResourceDataHandlerKeys.Status)
                },
                {
                    SettingsKeys.IsSchedulerRunning,
                    ResourceManager.Get<string>(ResourceKeys.SettingsExplanationText.IsSchedulerRunning,
                        ResourceDataHandlerKeys.Status)
                },
                {
                    SettingsKeys.WindowsServiceConfigurationTime,
                    ResourceManager.Get<string>(ResourceKeys.SettingsExplanationText.WindowsServiceConfigurationTime,
                        ResourceDataHandlerKeys.Status)
                },
                {
                    SettingsKeys.WindowsServiceWhiteListUser,
                    ResourceManager.Get<string>(ResourceKeys.SettingsExplanationText.WindowsServiceWhiteListUser,
                        ResourceDataHandlerKeys.Status)
                },
                {
                    SettingsKeys.ForceUseTimeConfiguration,
                    ResourceManager.Get<string>(ResourceKeys.SettingsExplanationText.ForceUseTimeConfiguration,
                        ResourceDataHandlerKeys.Status)
                },
                {
                    SettingsKeys.IsFirstMigrationFinished,
                    ResourceManager.Get<string>(ResourceKeys.SettingsExplanationText.IsFirstMigrationFinished,
                        ResourceDataHandlerKeys.Status)
                }
            };
        }
    }
}
