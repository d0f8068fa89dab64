/*
 * Contract that loads the file system watcher settings as a table and saves them, reporting
 * success.
 */
using System.Data;

namespace PeldeRel.Pea.Diag.Business
{
    public interface IFileSystemWatcherManager
    {
        DataTable LoadSettings();
        bool SaveSettings();
    }
}
