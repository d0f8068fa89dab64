/*
 * Gives the active data path, its numeric id, its size, and the list of all data paths; cached and
 * uncached id lookups are separate calls.
 */
using PeldeRel.Migration.ServiceContracts;

namespace PeldeRel.Migration.Service.Interface.Business
{
    public interface IDataPathManager
    {
        string GetUiDataPath();

        string GetDataPath(bool updateDataPath);

        RemoteExtendedDataPathsCollection GetDataPaths();

        int GetCachedDataPathId();

        int GetDataPathId();

        long GetActiveDataPathSize();
    }
}
