/*
 * Keeps two kinds of migration lock, one for an open wizard and one for a running migration. Each
 * is stored as a string under its own settings key and is backed by an open SQL connection tagged
 * with its own application name. Creating a lock opens that connection first, then saves the
 * machine, process, user and SQL session id. Reading a lock parses the setting and accepts it only
 * while a connection with that session id and application name still exists. Removing re-reads the
 * current lock and closes the connection and clears the setting only when all four fields match
 * the caller's lock.
 */
using System;
using PeldeRel.Migration.Service.Interface.Business;
using PeldeRel.Migration.Service.Interface.BusinessObjects;
using PeldeRel.Migration.Service.Interface.Data;
using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.PlugInModel;
using Torderel.Framework.ServiceModel;
using Torderel.Framework.WorkItemModel;


namespace PeldeRel.Migration.Service.Business
{
  /// <summary>
  /// Implementation of <see cref="IMigrationLockManager"/>.
  /// This class stores information about running migrations in the settings db.
  /// At least this information is used to check whether a migration is running or not to decide whether the migration wizard can be started.
  /// </summary>
  [Service(typeof(IMigrationLockManager))]
  public class MigrationLockManager : IMigrationLockManager
  {
    /// <summary>
    /// Container whose services supply the lock controller, user manager and settings manager on
    /// first access.
    /// </summary>
    readonly WorkItem _workItem;
    IMigrationLockController _migrationLockController;
    IUserManager _userManager;
    IMigrationSettingsManager _migrationSettingsManager;

    /// <summary>
    /// Resolved from the work item once, on first use, and kept in the backing field; the two
    /// properties below follow the same pattern.
    /// </summary>
    IMigrationLockController MigrationLockController
    {
      get { return _migrationLockController ?? (_migrationLockController = _workItem.Services.Get<IMigrationLockController>(true)); }
    }

    IUserManager UserManager
    {
      get { return _userManager ?? (_userManager = _workItem.Services.Get<IUserManager>(true)); }
    }

    IMigrationSettingsManager MigrationSettingsManager
    {
      get { return _migrationSettingsManager ?? (_migrationSettingsManager = _workItem.Services.Get<IMigrationSettingsManager>(true)); }
    }


    [InjectionConstructor]
    public MigrationLockManager([ServiceDependency] WorkItem workItem)
    {
      _workItem = workItem;
    }

    /// <summary>
    /// Creates a lock indicating that the migration wizard is in use.
    /// This lock is stored in the settings db.
    /// </summary>
    /// <param name="processId">Id of the process which tries to create the lock</param>
    /// <returns>The created lock</returns>
    public MigrationLock CreateGuiLock(int processId)
    {
      // Both lock kinds run through the same private helpers and differ only in the settings key
      // and connection application name. These pairs must stay identical in create, get and
      // remove, or a lock would be written under one name and looked up under another.
      return CreateLock(processId, "ConnectedUser", "MigrationWizardGuiLock");
    }

    /// <summary>
    /// Creates a lock indicating that a migration is running.
    /// This lock is stored in the settings db.
    /// </summary>
    /// <param name="processId">Id of the process which tries to create the lock</param>
    /// <returns>The created lock</returns>
    public MigrationLock CreateMigrationLock(int processId)
    {
      return CreateLock(processId, "RunningMigration", "MigrationWizardMigrationLock");
    }

    /// <summary>
    /// Removes a lock indicating that the migration wizard is in use.
    /// </summary>
    /// <param name="guiLock">The lock to be removed</param>
    public void RemoveGuiLock(MigrationLock guiLock)
    {
      // Null means the caller holds no lock, so there is nothing to release.
      if (guiLock == null)
      {
        return;
      }

      CloseExistingLockConnection("ConnectedUser", "MigrationWizardGuiLock", guiLock);
    }

    /// <summary>
    /// Removes a lock indicating that a migration is running.
    /// </summary>
    /// <param name="migrationLock">The lock to be removed</param>
    public void RemoveMigrationLock(MigrationLock migrationLock)
    {
      if (migrationLock == null)
      {
        return;
      }

      CloseExistingLockConnection("RunningMigration", "MigrationWizardMigrationLock", migrationLock);
    }

    /// <summary>
    /// Reads the existing lock indicating that the migration wizard is in use from the settings db.
    /// </summary>
    /// <returns>The read lock</returns>
    public MigrationLock GetExistingGuiLock()
    {
      return GetExistingLock("ConnectedUser", "MigrationWizardGuiLock");
    }

    /// <summary>
    /// Reads the existing lock indicating that a migration is running from the settings db.
    /// </summary>
    /// <returns>The read lock</returns>
    public MigrationLock GetExistingMigrationLock()
    {
      return GetExistingLock("RunningMigration", "MigrationWizardMigrationLock");
    }

    /// <summary>
    /// Checks if the lock indicating that the migration wizard is in use was created by the current instance.
    /// </summary>
    /// <param name="migrationLock">The lock</param>
    /// <param name="processId">The process id</param>
    /// <returns>True if the lock was created by the current process</returns>
    public bool IsOwnGuiLock(MigrationLock migrationLock, int processId)
    {
      if (migrationLock == null)
      {
        return false;
      }

      // Ownership needs the same machine, the same process id and the same user; a lock from the
      // same process and machine but another user id is not treated as own.
      if (migrationLock.System == Environment.MachineName &&
          migrationLock.ProcessId == processId &&
          migrationLock.UserId == UserManager.GetUserId())
      {
        return true;
      }

      return false;
    }

    /// <summary>
    /// Checks if the lock indicating that a migration wizard is running was created by the current instance.
    /// </summary>
    /// <param name="migrationLock">The lock</param>
    /// <param name="processId">The process id</param>
    /// <returns>True if the lock was created by the current process</returns>
    public bool IsOwnMigrationLock(MigrationLock migrationLock, int processId)
    {
      if (migrationLock == null)
      {
        return false;
      }

      // Unlike the GUI check, the user is not compared, so a lock from the matching machine and
      // process counts as own whatever user created it.
      if (migrationLock.System == Environment.MachineName &&
          migrationLock.ProcessId == processId)
      {
        return true;
      }

      return false;
    }


    /// <summary>
    /// Closes the SQL connection for the migration lock if created by the current instance.
    /// </summary>
    /// <param name="settingsKey">The settings key of the lock</param>
    /// <param name="applicationName">The unique application name for the SQL connection</param>
    /// <param name="migrationLock">The lock</param>
    void CloseExistingLockConnection(string settingsKey, string applicationName, MigrationLock migrationLock)
    {
      // The stored lock is read again instead of trusting the caller's copy; if it has no live
      // connection it counts as absent and nothing is closed or cleared.
      var existingLock = GetExistingLock(settingsKey, applicationName);
      if (existingLock == null)
      {
        return;
      }

      // All four fields must match; for example, a stored lock from the same machine and process
      // but with a different SQL session id is left in place.
      if (existingLock.System == migrationLock.System &&
          existingLock.ProcessId == migrationLock.ProcessId &&
          existingLock.SqlSessionId == migrationLock.SqlSessionId &&
          existingLock.UserId == migrationLock.UserId)
      {
        CloseLockConnection(settingsKey, applicationName);
      }
    }

    /// <summary>
    /// Closes the sql connection for the migration lock.
    /// </summary>
    /// <param name="settingsKey">The settings key of the lock</param>
    /// <param name="applicationName">The unique application name for the SQL connection</param>
    void CloseLockConnection(string settingsKey, string applicationName)
    {
      // The connection is closed before the setting is cleared, and both steps use the same key
      // and application name pair that CreateLock used.
      MigrationLockController.CloseLockConnection(applicationName);
      MigrationSettingsManager.SaveSetting(settingsKey, string.Empty);
    }

    /// <summary>
    /// Creates a migration lock and stores it in the db.
    /// </summary>
    /// <param name="processId">Process id of the instance creating the lock</param>
    /// <param name="settingsKey">The settings key for the db</param>
    /// <param name="applicationName">The unique application name for the SQL connection</param>
    /// <returns>The created lock</returns>
    MigrationLock CreateLock(int processId, string settingsKey, string applicationName)
    {
      // Opening the connection comes first because its session id becomes part of the stored lock
      // and is what GetExistingLock later checks against.
      var sqlSessionId = MigrationLockController.OpenLockConnection(applicationName);

      var migrationLock = new MigrationLock
      {
        System = Environment.MachineName,
        ProcessId = processId,
        UserId = UserManager.GetUserId(),
        SqlSessionId = sqlSessionId
      };

      // The lock is saved in its string form and read back with MigrationLock.FromString, so the
      // two must agree on the format.
      MigrationSettingsManager.SaveSetting(settingsKey, migrationLock.ToString());
      return migrationLock;
    }

    /// <summary>
    /// Reads a migration lock from the db and checks if it is still valid.
    /// </summary>
    /// <param name="settingsKey">The settings key</param>
    /// <param name="applicationName">The unique application name for the SQL connection</param>
    /// <returns>The read lock</returns>
    MigrationLock GetExistingLock(string settingsKey, string applicationName)
    {
      var migrationLock = MigrationLock.FromString(MigrationSettingsManager.GetSetting(settingsKey));
      // A stored lock whose connection no longer exists is returned as null, exactly like no lock
      // at all, so callers only ever receive a lock with a live connection.
      if (migrationLock != null &&
          MigrationLockController.IsLockConnectionExisting(migrationLock.SqlSessionId, applicationName))
      {
        return migrationLock;
      }

      return null;
    }
  }
}
