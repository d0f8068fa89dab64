/*
 * Workflow calls that load the file system watcher settings and react to their changes.
 */
namespace PeldeRel.Pea.Diag.Workflow
{
    public interface IFileSystemWatcherWorkItem
    {
        void LoadSettings();
        void SettingsChanged();
    }
}
