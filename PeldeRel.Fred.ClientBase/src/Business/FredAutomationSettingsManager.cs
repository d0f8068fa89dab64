/*
 * The user's Fred automation settings (written from its callers; the original is not in the repository), kept as the
 * PEA clients keep theirs (039's and 003's settings managers): through the framework's settings manager, in the Fred
 * client's context "PeldeRel.Fred.ClientBase" under the key "FredAutomationSettings". They are read on first use (new
 * settings where none are kept: not active on start-up, ask before overwriting index data), written when the tray
 * shuts down (FredAutomationExtender.OnApplicationShutDown) and removed on a reset.
 */
using PeldeRel.Fred.ClientBase.Interface;
using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.PlugInModel;
using Torderel.Framework.ServiceModel;
using Torderel.Framework.SettingsModel;
using Torderel.Framework.WorkItemModel;

namespace PeldeRel.Fred.ClientBase.Business
{
    [Service(typeof(IFredAutomationSettingsManager))]
    public class FredAutomationSettingsManager : IFredAutomationSettingsManager
    {
        private const string SettingsKey = "FredAutomationSettings";

        private readonly WorkItem workItem;

        private FredAutomationSettingsWrapper userSettings;

        [InjectionConstructor]
        public FredAutomationSettingsManager([ServiceDependency] WorkItem workItem)
        {
            this.workItem = workItem;
        }

        private ISettingsManager SettingsManager => this.workItem.Services.Get<ISettingsManager>(true);

        public FredAutomationSettingsWrapper UserSettings =>
            this.userSettings ?? (this.userSettings = this.SettingsManager.ReadSettings<FredAutomationSettingsWrapper>(ConfigurationContexts.FredClientBase, SettingsKey));

        public void WriteUserSettings()
        {
            this.SettingsManager.WriteSettings(ConfigurationContexts.FredClientBase, this.UserSettings, SettingsKey);
        }

        public void ResetUserSettings()
        {
            this.SettingsManager.RemoveSettings(ConfigurationContexts.FredClientBase, SettingsKey, typeof(FredAutomationSettingsWrapper), true);
            this.userSettings = null;
        }
    }
}
