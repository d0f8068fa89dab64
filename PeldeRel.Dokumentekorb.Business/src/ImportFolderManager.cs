/*
 * The document tray's import folders (written for the tray; 101's watcher work item, 035's INDI import and 013's
 * Diva2 read use them): the folders of the current user's tray settings, context
 * "PeldeRel.Dokumentekorb.SettingsContext.CurrentUser", key "PeldeRel.Dokumentekorb.Settings.ImportFolders"; none
 * where the user has none.
 */
namespace PeldeRel.Dokumentekorb.Business
{
    using System.Collections.Generic;
    using PeldeRel.Dokumentekorb.Public;
    using Torderel.Framework.ObjectBuilder;
    using Torderel.Framework.PlugInModel;
    using Torderel.Framework.ServiceModel;
    using Torderel.Framework.SettingsModel;

    [Service(typeof(IImportFolderManager))]
    public sealed class ImportFolderManager : IImportFolderManager
    {
        public const string SettingsContext = "PeldeRel.Dokumentekorb.SettingsContext.CurrentUser";

        public const string SettingsKey = "PeldeRel.Dokumentekorb.Settings.ImportFolders";

        private readonly ISettingsManager settingsManager;

        public ImportFolderManager([ServiceDependency] ISettingsManager settingsManager)
        {
            this.settingsManager = settingsManager;
        }

        public IList<ImportFolderDefinition> ImportFolders =>
            this.settingsManager.ReadSettings<ImportFolderSettings>(SettingsContext, SettingsKey, false, NotPresentBehavior.CreateNew).ImportFolders;

        public bool ContainsValidPath(IList<ImportFolderDefinition> importFolders) =>
            importFolders != null && System.Linq.Enumerable.All(importFolders, f => !string.IsNullOrWhiteSpace(f?.Path) && System.IO.Directory.Exists(f.Path));
    }
}
