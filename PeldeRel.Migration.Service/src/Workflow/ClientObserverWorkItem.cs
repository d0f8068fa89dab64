/*
 * Tracks the desktop client processes that register through remote calls, gives the GUI lock to
 * the first client when no other process holds a migration lock, and releases locks when a client
 * process exits, its user unregisters, or this item is disposed. Registration, unregistration, the
 * exit handler and the timer all work on the shared client list under one lock object. The timer
 * started in OnBuiltUp ticks every minute and closes the host after a run of idle ticks.
 */
namespace PeldeRel.Migration.Service.Workflow
{
#region Using Directives

using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;

using PeldeRel.Migration.Service.Interface.BusinessObjects;
using PeldeRel.Migration.Service.Interface.Business;
using PeldeRel.Migration.Service.Interface.Workflow;
using PeldeRel.Migration.ServiceContracts.BusinessObjects;

using Torderel.Framework;
using Torderel.Framework.PlugInModel;
using Torderel.Framework.RemoteServiceModel;
using Torderel.Framework.WorkItemModel;

#endregion

[Service(typeof(IClientObserverWorkItem))]
public class ClientObserverWorkItem : WorkItem, IClientObserverWorkItem
{
	#region Constructors and Destructors

	public ClientObserverWorkItem() { }

	#endregion

	#region Public Methods and Operators

	public override void OnBuiltUp(string id)
	{
		base.OnBuiltUp(id);

		this._schedulerWorkItem = this.Services.Get<ISchedulerWorkItem>(true);
		// The scheduler is resolved before the timer is created because every tick reads it. Both
		// the first tick and the period use _checkInterval minutes.
		this._timer = new Timer(this.OnTimerCalled, null, TimeSpan.FromMinutes(this._checkInterval), TimeSpan.FromMinutes(this._checkInterval));
	}

	public RemoteClientRegistrationResult RegisterClient(int processId)
	{
		lock (this._lockObject)
		{
			var userId = this.UserManager.GetUserId();
			// When the same process registers again for the same user after being granted a lock,
			// the call reports success without adding a second entry or checking the locks again.
			if (this._connectedUsers.Any(x => x.process is not null && x.process.Id == processId && x.userId == userId && x.migrationLock is not null))
			{
				return new RemoteClientRegistrationResult() { Successful = true };
			}

			var process = Process.GetProcessById(processId);
			// The Exited handler is attached only to a running process, but the entry is still
			// added below.
			if (!process.HasExited)
			{
				process.EnableRaisingEvents = true;
				process.Exited += this.OnClientProcessExited;
			}

			var migrationLock = this.MigrationLockManager.GetExistingMigrationLock();
			// A migration lock held by another process refuses the client, though the client is
			// still recorded.
			if (migrationLock is not null && !this.MigrationLockManager.IsOwnMigrationLock(migrationLock, Torderel.Framework.ApplicationModel.CurrentProcessInfo.Id))
			{
				return this.SaveUserAndCreateClientRegistrationResult(false, migrationLock, process, userId);
			}

			var guiLock = this.MigrationLockManager.GetExistingGuiLock();
			if (this.MigrationLockManager.IsOwnGuiLock(guiLock, process.Id))
			{
				return this.SaveUserAndCreateClientRegistrationResult(true, guiLock, process, userId);
			}

			if (guiLock is null)
			{
				guiLock = this.MigrationLockManager.CreateGuiLock(process.Id);
				return this.SaveUserAndCreateClientRegistrationResult(true, guiLock, process, userId);
			}

			// Another client holds the GUI lock, so this one is refused but still tracked, which
			// keeps the idle timer from closing the host.
			return this.SaveUserAndCreateClientRegistrationResult(false, guiLock, process, userId);
		}
	}

	public void UnregisterClient()
	{
		lock (this._lockObject)
		{
			var userId = this.UserManager.GetUserId();
			// Every entry of the calling user is removed, across all of that user's processes.
			var users = this._connectedUsers.Where(x => x.userId == userId).ToList();

			foreach (var user in users)
			{
				this._connectedUsers.Remove(user);
				this.DisposeUser(user);
			}
		}
	}

	#endregion

	#region Properties

	private IMigrationLockManager MigrationLockManager => this._migrationLockManager ??= this.Services.Get<IMigrationLockManager>(true);

	private IUserManager UserManager => this._userManager ??= this.Services.Get<IUserManager>(true);

	#endregion

	#region Methods

	protected override void Dispose(bool disposing)
	{
		if (disposing)
		{
			this._timer?.Dispose();
			this.ClearClients();
		}

		base.Dispose(disposing);
	}

	private RemoteClientRegistrationResult SaveUserAndCreateClientRegistrationResult(bool successful, MigrationLock migrationLock, Process process, int userId)
	{
		// Refused entries store null instead of the lock, so only a granted lock is later handed
		// to RemoveGuiLock.
		this._connectedUsers.Add(new(successful ? migrationLock : null, process, userId));
		var migUser = this.UserManager.GetMigrationUser(migrationLock.UserId);
		return new RemoteClientRegistrationResult() { Successful = successful, TorderelUserName = migUser.TorderelUserName, System = migrationLock.System };
	}

	private void OnTimerCalled(object o)
	{
		lock (this._lockObject)
		{
			if (this._connectedUsers.Any() || this._schedulerWorkItem.IsRunning)
			{
				this._noClientCounter = 0;
				return;
			}

			this._noClientCounter++;
			// With a one-minute interval and a maximum of 5, the sixth idle tick in a row brings
			// the counter to 6 and closes the host. A client or a running scheduler resets the
			// count.
			if (this._noClientCounter > this._maxNoClientCounter)
			{
				this.ShutdownService();
			}
		}
	}

	private void OnClientProcessExited(object sender, EventArgs e)
	{
		lock (this._lockObject)
		{
			// The sender is ignored. Each exit event removes every entry whose process has ended.
			var exitedProcesses = this._connectedUsers.Where(x => x.process.HasExited).ToList();
			foreach (var user in exitedProcesses)
			{
				this._connectedUsers.Remove(user);
				this.DisposeUser(user);
			}
		}
	}

	private void ShutdownService()
	{
		var hostCloseService = this.Services.Get<IHostApplicationClosingService>(true);
		hostCloseService?.CloseHostingProcess();
	}

	private void ClearClients()
	{
		lock (this._lockObject)
		{
			// Locks and handles are released, but the list itself is left as it is.
			foreach (var user in this._connectedUsers)
			{
				this.DisposeUser(user);
			}
		}
	}

	/// <summary>
	/// Callers other than ClearClients take the entry out of the list before calling this.
	/// </summary>
	private void DisposeUser((MigrationLock migrationLock, Process process, int userId) user)
	{
		this.MigrationLockManager.RemoveGuiLock(user.migrationLock);
		user.process.Dispose();
	}
	#endregion

	private readonly object _lockObject = new();

	private readonly IList<(MigrationLock migrationLock, Process process, int userId)> _connectedUsers = new List<(MigrationLock migrationLock, Process process, int userId)>();

	private readonly int _checkInterval = 1;

	private readonly int _maxNoClientCounter = 5;

	private int _noClientCounter;

	private Timer _timer;

	private ISchedulerWorkItem _schedulerWorkItem;

	private IMigrationLockManager _migrationLockManager;

	private IUserManager _userManager;
}
}
