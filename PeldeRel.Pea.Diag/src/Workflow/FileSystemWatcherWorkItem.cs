/*
 * The file system watcher page of the diagnostics tool (written from its contract; the original is not in the
 * repository): the watcher's settings as state FswSettings (a table, one row per setting); when the settings changed,
 * they are saved and FswSettingsSaved says whether that worked. Its view is FileSystemWatcherView (010).
 */
using PeldeRel.Pea.Diag.Business;
using PeldeRel.Pea.Diag.Globals;
using Torderel.Framework.WorkItemModel;

namespace PeldeRel.Pea.Diag.Workflow
{
    [WorkItem(typeof(IFileSystemWatcherWorkItem))]
    public class FileSystemWatcherWorkItem : DiagWorkItemBase, IFileSystemWatcherWorkItem
    {
        public FileSystemWatcherWorkItem()
            : base(typeof(IFileSystemWatcherWorkItem), SmartPartKeys.FileSystemWatcherView)
        {
        }

        private IFileSystemWatcherManager FileSystemWatcherManager => this.Services.Get<IFileSystemWatcherManager>(true);

        protected override void LoadState() => this.LoadSettings();

        public void LoadSettings()
        {
            this.State[StateKeys.FswSettings] = this.FileSystemWatcherManager.LoadSettings();
        }

        public void SettingsChanged()
        {
            this.State[StateKeys.FswSettingsSaved] = this.FileSystemWatcherManager.SaveSettings();
        }
    }
}
