/*
 * The tray's settings of the current user (written for the tray; the PEA clients 101, 003, 039 read them for the
 * import): context "PeldeRel.Dokumentekorb.SettingsContext.CurrentUser" (as the import folders), key
 * "PeldeRel.Dokumentekorb.Settings.UserSettings"; the defaults where the user has none.
 */
namespace PeldeRel.Dokumentekorb.Business
{
    using PeldeRel.Dokumentekorb.Public;
    using PeldeRel.Dokumentekorb.Public.InfoModel;
    using Torderel.Framework.ObjectBuilder;
    using Torderel.Framework.PlugInModel;
    using Torderel.Framework.ServiceModel;
    using Torderel.Framework.SettingsModel;

    [Service(typeof(IDocTraySettingsManager))]
    public sealed class DocTraySettingsManager : IDocTraySettingsManager
    {
        public const string SettingsKey = "PeldeRel.Dokumentekorb.Settings.UserSettings";

        private readonly ISettingsManager settingsManager;

        public DocTraySettingsManager([ServiceDependency] ISettingsManager settingsManager)
        {
            this.settingsManager = settingsManager;
        }

        public DocTrayUserSettings UserSettings =>
            this.settingsManager.ReadSettings<DocTrayUserSettings>(ImportFolderManager.SettingsContext, SettingsKey, false, NotPresentBehavior.CreateNew);
    }
}
