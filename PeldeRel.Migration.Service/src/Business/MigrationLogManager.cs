/*
 * Writes migration log entries and reads the last migration state, tagging both with the cached id
 * of the active data path; writes also carry the current user id. The controller, data path
 * manager and user manager are each looked up lazily from the work item on first use.
 */
using PeldeRel.Migration.Service.Interface.Business;
using PeldeRel.Migration.Service.Interface.BusinessObjects;
using PeldeRel.Migration.Service.Interface.Data;
using PeldeRel.Migration.ServiceContracts;
using Torderel.Framework.PlugInModel;
using Torderel.Framework.WorkItemModel;


namespace PeldeRel.Migration.Service.Business
{
  /// <summary>
  /// Implementation of <see cref="IMigrationLogManager"/>.
  /// Calls the corresponding controller methods to store information about the script run.
  /// This information is the version number of the script run and the active data path.
  /// </summary>
  [Service(typeof(IMigrationLogManager))]
  public class MigrationLogManager : IMigrationLogManager
  {
    readonly WorkItem _workItem;
    IMigrationLogController _migrationLogController;
    IDataPathManager _dataPathManager;
    IUserManager _userManager;

    IMigrationLogController MigrationLogController
    {
      get { return _migrationLogController ?? (_migrationLogController = _workItem.Services.Get<IMigrationLogController>(true)); }
    }

    IDataPathManager DataPathManager
    {
      get { return _dataPathManager ?? (_dataPathManager = _workItem.Services.Get<IDataPathManager>(true)); }
    }

    IUserManager UserManager
    {
      get { return _userManager ?? (_userManager = _workItem.Services.Get<IUserManager>(true)); }
    }

    public MigrationLogManager(WorkItem workItem)
    {
      _workItem = workItem;
    }


    /// <summary>
    /// Write a migration log message.
    /// </summary>
    /// <param name="logEntry">The log message</param>
    public void WriteLog(MigrationLogEntry logEntry)
    {
      // User and data path id are taken at write time, so each entry records the user and data
      // path current when it was written.
      MigrationLogController.WriteLog(logEntry, UserManager.GetUserId(), DataPathManager.GetCachedDataPathId());
    }

    /// <summary>
    /// Read the last migration state.
    /// </summary>
    /// <returns>The migration state</returns>
    public RemoteMigrationState GetLastMigrationState()
    {
      // The state is read for the active data path only, so after a change of data path this
      // returns the state last logged for the new path.
      return MigrationLogController.GetLastMigrationState(DataPathManager.GetCachedDataPathId());
    }
  }
}
