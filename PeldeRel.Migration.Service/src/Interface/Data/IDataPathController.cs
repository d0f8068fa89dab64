/*
 * Looks up a data path's numeric id, adds a path and returns an int for it, and lists all paths.
 */
using PeldeRel.Migration.ServiceContracts;

namespace PeldeRel.Migration.Service.Interface.Data
{
    public interface IDataPathController
    {
        int GetDataPathId(string dataPath);

        RemoteExtendedDataPathsCollection GetDataPaths();

        int AddDataPath(string dataPath);
    }
}
