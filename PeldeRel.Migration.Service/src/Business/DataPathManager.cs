/*
 * Determines the active data path from an environment component and keeps three cached values: the
 * path as shown in the UI, the path converted for network use, and its id in the data path store.
 * UpdateDataPath refreshes all three together, registers the path when the store does not know it,
 * and pushes the converted path to the optional system manager. The getters refresh on first use,
 * and GetDataPath can force a refresh. GetDataPathId and GetActiveDataPathSize read the
 * environment directly without touching the cache, and size is found by walking the directory tree
 * on disk.
 */
using System.IO;
using PeldeRel.Business;
using PeldeRel.Migration.Service.Interface.Business;
using PeldeRel.Migration.Service.Interface.Data;
using PeldeRel.Migration.ServiceContracts;
using Torderel.Framework.Environment;
using Torderel.Framework.PlugInModel;
using Torderel.Framework.WorkItemModel;
using Torderel.Network;


namespace PeldeRel.Migration.Service.Business
{
  /// <summary>
  /// Implementation of <see cref="IDataPathManager"/>.
  /// Stores information about the active data path in the data path db (only identification by UNC path, no security like encryption).
  /// </summary>
  [Service(typeof(IDataPathManager))]
  public class DataPathManager : IDataPathManager
  {
    readonly WorkItem _workItem;
    IDataPathController _dataPathController;
    IEnvironmentManager _environmentManager;
    ISystemManager _systemManager;
    INetwork _network;
    string _cachedUiDataPath;
    string _cachedDataPath;
    /// <summary>
    /// -1 marks the id as not yet read; GetCachedDataPathId treats any negative value as a reason
    /// to refresh.
    /// </summary>
    int _cachedDataPathId = -1;


    IDataPathController DataPathController
    {
      get { return _dataPathController ?? (_dataPathController = _workItem.Services.Get<IDataPathController>(true)); }
    }

    IEnvironmentManager EnvironmentManager
    {
      get { return _environmentManager ?? (_environmentManager = _workItem.Services.Get<IEnvironmentManager>(true)); }
    }

    // just optional - only used for write access
    public ISystemManager SystemManager
    {
      // Looked up without the flag passed to the other lookups; UpdateDataPath checks for null
      // before writing to it.
      get { return _systemManager ?? (_systemManager = _workItem.Services.Get<ISystemManager>()); }
    }

    INetwork Network
    {
      get { return _network ?? (_network = _workItem.Services.Get<INetwork>(true)); }
    }

    /// <summary>
    /// Fetched from the environment manager anew on every access; it is the source of the active
    /// data path for every method here.
    /// </summary>
    IComponent DokAbComponent
    {
      get { return EnvironmentManager.GetComponent("K0005100"); }
    }

    public DataPathManager(WorkItem workItem)
    {
      _workItem = workItem;
    }

    /// <summary>
    /// Reads the path of the active data (Identifier could be UNC but also a drive letter) from the Base.Environment
    /// </summary>
    /// <returns>The active data path used in the UI</returns>
    public string GetUiDataPath()
    {
      // Only null triggers a refresh, so once read, the UI path stays cached even if the
      // environment changes, until GetDataPath(true) refreshes everything.
      if (_cachedUiDataPath == null)
        UpdateDataPath();

      return _cachedUiDataPath;
    }


    /// <summary>
    /// Reads and converts the path of the active data (identifier => UNC) from the Base.Environment
    /// </summary>
    /// <param name="updateDataPath">flag if values should be reread</param>
    /// <returns>The active data path</returns>
    public string GetDataPath(bool updateDataPath)
    {
      // Passing true rereads the environment and also refreshes the UI path and the id, since
      // UpdateDataPath sets all three.
      if ((_cachedDataPath == null) || updateDataPath)
        UpdateDataPath();

      return _cachedDataPath;
    }

    /// <summary>
    /// Used for the Query in the Resultform for selecting other datapaths than active.
    /// </summary>
    /// <returns>All known datapaths</returns>
    public RemoteExtendedDataPathsCollection GetDataPaths()
    {
      return DataPathController.GetDataPaths();
    }

    /// <summary>
    /// Reads and returns the cached datapath id
    /// </summary>
    /// <returns>The id of the active data path</returns>
    public int GetCachedDataPathId()
    {
      if (_cachedDataPathId < 0)
        UpdateDataPath();

      return _cachedDataPathId;
    }

    /// <summary>
    /// Reads the id of the active data path from the database
    /// </summary>
    /// <returns>The id of the active data path</returns>
    public int GetDataPathId()
    {
      //Achtung. Es wird in GetCachedDataPathId() UpdateDataPath() genutzt, dieses ruft
      //DataPathController.GetDataPathId(_cachedDataPath) auf welches nicht mit dem Pfad mit
      //Benutzernamen funktionert. Hier wird es also auf DNC umgestellt
      var pathToFind = Network.IsNetPath(DokAbComponent.ActiveDataPathData) ? Network.ConvertToDnc(DokAbComponent.ActiveDataPathData,true) : DokAbComponent.ActiveDataPathData;
      // Not cached, so every call queries the controller; unlike UpdateDataPath, it never
      // registers an unknown path, and it returns whatever the controller gives for one.
      return DataPathController.GetDataPathId(pathToFind);
    }

    /// <summary>
    /// Reads the size of the active data 
    /// </summary>
    /// <returns>The size of the active data</returns>
    public long GetActiveDataPathSize()
    {
      // Im Gegensatz zur Prozessdateninspection wird hier die Größe nicht in der DB geholt, damit
      // diese Operation erst durch eine explizite Benutzeraktion angestossen wird.
      return GetDirectorySize(DokAbComponent.ActiveDataPathData);
    }

    /// <summary>
    /// Compares the cached datapath to the actual one (stored in Base.Environment) and adjusts the cached data,
    /// if they differ.
    /// </summary>
    void UpdateDataPath()
    {
      // All three cached fields are set in one pass, so they always describe the same path.
      _cachedUiDataPath = DokAbComponent.ActiveDataPathData;

      // Network paths are converted with ConvertToDnc; other paths such as drive letters are kept
      // as they are, so the UI value and the converted value are equal for them.
      _cachedDataPath = Network.IsNetPath(_cachedUiDataPath) ? Network.ConvertToDnc(_cachedUiDataPath,
        true) : _cachedUiDataPath;
      if (SystemManager != null)
        SystemManager.ActiveDataPath = _cachedDataPath;

      _cachedDataPathId = DataPathController.GetDataPathId(_cachedDataPath);
      // A negative id means the path is not registered yet; it is added, and the id returned by
      // AddDataPath is cached instead.
      if (_cachedDataPathId < 0)
        _cachedDataPathId = DataPathController.AddDataPath(_cachedDataPath);
    }

    /// <summary>
    /// Iterates through all directories and files to calculate the size.
    /// These methods must not be in the controller, since DataPaths are also accessible for a remote controller (HTTP/REST service)
    /// und this access must be done on the side of the remote service and not on the client side.
    /// </summary>
    /// <param name="path">Directory to calculate size</param>
    /// <returns>Size in Bytes</returns>
    static long GetDirectorySize(string path)
    {
      long size = 0;
      // Subfolders are summed recursively before the files of the current folder. For example,
      // files of 10 and 20 bytes plus a subfolder holding a 5 byte file give 35. IO errors from
      // Directory or FileInfo are not caught here and reach the caller.
      foreach (string directory in Directory.GetDirectories(path))
      {
        size += GetDirectorySize(directory);
      }
      foreach (string file in Directory.GetFiles(path))
      {
        FileInfo info = new FileInfo(file);
        size += info.Length;
      }
      return size;
    }
  }
}
