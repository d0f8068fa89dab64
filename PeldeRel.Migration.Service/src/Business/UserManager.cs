/*
 * Maps the caller's thread principal to a row id in the users table, adding the row when none
 * exists, and keeps that id as the current user for later calls. Account ids are cached per
 * instance, so after the first lookup, repeat calls for the same account skip the user controller.
 */
using PeldeRel.Migration.Service.Extensions;
using PeldeRel.Migration.Service.Interface.BusinessObjects;
using PeldeRel.Migration.Service.Interface.Business;
using PeldeRel.Migration.Service.Interface.Data;
using PeldeRel.Migration.ServiceContracts;
using Torderel.Framework.PlugInModel;
using Torderel.Framework.ServiceModel;
using Torderel.Framework.WorkItemModel;
using System.Collections.Generic;
using System.Security.Principal;
using System.Threading;

namespace PeldeRel.Migration.Service.Business
{
  [ServiceAttribute(typeof(IUserManager))]
  public class UserManager : IUserManager
  {
    #region Private members, backing fields

    private readonly WorkItem _workItem;
    private IUserController _userController;

    #endregion

    #region Private Properties

    private IUserController UserController
    {
      get { return _userController ?? (_userController = _workItem.Services.Get<IUserController>(true)); }
    }

    #endregion

    // cached user Ids: key=TorderelUserId, value=users table PK
    // the _cachedUserIds is a performance improvement as example for each wizard run, the Activate DMS own entry for write authorizations is updated.
    // each time the own user is updated, there is an update performed against users (authorization string gets updated) and this cache is initialized with user Id.
    private readonly IDictionary<string, int> _cachedUserIds = new Dictionary<string, int>();
    /// <summary>
    /// -1 means not yet resolved; GetUserId resolves it on demand.
    /// </summary>
    private int _currentUserId = -1;

    public UserManager(WorkItem workItem)
    {
      _workItem = workItem;
    }

    public int GetUserId()
    {
      if (_currentUserId < 0)
      {
        // Runs only while unresolved; after that, GetUserId returns the id last set by
        // SetCurrentMigrationUser. If no user can be derived, the id stays -1 and is returned.
        SetCurrentMigrationUser(GetCurrentMigrationUser());
      }

      return _currentUserId;
    }

    public RemoteExtendedMigrationUsersCollection GetMigrationUsers()
    {
      return UserController.GetMigrationUsers();
    }

    public MigrationUser GetMigrationUser(int userId)
    {
      return UserController.GetUser(userId);
    }

    public MigrationUser GetCurrentMigrationUser()
    {
      IPrincipal currentPrincipal = Thread.CurrentPrincipal;

      return currentPrincipal.ConvertToMigrationUser();
    }

    public void SetCurrentMigrationUser(MigrationUser migrationUser)
    {
      if (migrationUser == null)
      {
        return;
      }

      int cachedUserId;
      if (_cachedUserIds.TryGetValue(migrationUser.TorderelUserId, out cachedUserId))
      {
        _currentUserId = cachedUserId;

        return;
      }

      // A negative result means no row exists yet, so the user is added and the new id is kept.
      _currentUserId = UserController.GetUserId(migrationUser);
      if (_currentUserId < 0)
      {
        _currentUserId = UserController.AddUser(migrationUser);
      }

      // Reached only after a cache miss for this key.
      _cachedUserIds.Add(migrationUser.TorderelUserId, _currentUserId);
    }
  }
}
