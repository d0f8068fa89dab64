/*
 * Runs calls one at a time on a single worker loop. Each Execute overload wraps the call in an
 * ExecutionEntry tagged with the caller's current migration user, puts it on a concurrent queue,
 * sets the wake-up event and blocks until the entry reports that it has finished. The loop,
 * started by Run in the constructor, dequeues entries one at a time. For each entry it switches
 * the current user to the entry's user, runs the entry and disposes it, and it waits on the event
 * whenever the queue is empty. Results of the Func overloads travel back through a captured local
 * that the worker writes before the caller is released.
 */
using PeldeRel.Migration.MigrationService.Interfaces.BusinessObjects;
using PeldeRel.Migration.MigrationService.Interfaces.Workflow;
using Torderel.Framework.PlugInModel;
using Torderel.Framework.WorkItemModel;
using System;
using System.Collections.Concurrent;
using System.Threading;

namespace PeldeRel.Migration.MigrationService.Workflow
{
	[Service(typeof(IExecutionWorkItem))]
	public class ExecutionWorkItem : WorkItem, IExecutionWorkItem
	{
		private IUserWorkItem _userWorkItem;

		private IUserWorkItem UserWorkItem
		{
			get { return _userWorkItem ?? (_userWorkItem = Services.Get<IUserWorkItem>(true)); }
		}

		/// <summary>
		/// Entries from all callers are kept in arrival order, and only the worker loop dequeues
		/// them.
		/// </summary>
		private readonly ConcurrentQueue<ExecutionEntry> _actions = new ConcurrentQueue<ExecutionEntry>();
		private readonly ManualResetEventSlim _manualResetEventSlim = new ManualResetEventSlim();

		public ExecutionWorkItem()
		{
			SupportsAsyncRun = true;
			Run();
		}
		
		protected override void OnRunStartedAsync()
		{
			base.OnRunStartedAsync();
			Activate();
			while (Status == WorkItemStatus.Running)
			{
				ExecutionEntry executionEntry;
				if (_actions.TryDequeue(out executionEntry))
				{
					// The reset happens before the entry runs, so a Set from a caller who enqueues
					// in the meantime stays signalled and the wait below returns at once.
					_manualResetEventSlim.Reset();
					// The field is already filled here, because every entry was built by an
					// Execute overload that first read the UserWorkItem property.
					_userWorkItem.SetCurrentUser(executionEntry.MigrationUser);
					executionEntry.Execute();
				}
				if(_actions.IsEmpty)
				{
					_manualResetEventSlim.Wait();
				}
			}
		}
		
		public void Execute(Action action)
		{
			var executionEntry = new ExecutionEntry(UserWorkItem.GetCurrentUser(), action);
			QueueActionAndWaitForEnding(executionEntry);
		}

		public void Execute<T>(Action<T> action, T parameter)
		{
			var executionEntry = new ExecutionEntry(UserWorkItem.GetCurrentUser(), () => action(parameter));
			QueueActionAndWaitForEnding(executionEntry);
		}

		public void Execute<T1, T2>(Action<T1, T2> action, T1 parameter1, T2 parameter2)
		{
            var executionEntry = new ExecutionEntry(UserWorkItem.GetCurrentUser(), () => action(parameter1, parameter2));
            QueueActionAndWaitForEnding(executionEntry);
		}
        
		public TResult Execute<TResult>(Func<TResult> func)
		{
			TResult result = default(TResult);
            var executionEntry = new ExecutionEntry(UserWorkItem.GetCurrentUser(), () => result = func());
            QueueActionAndWaitForEnding(executionEntry);
            return result;
		}
        
		public TResult Execute<T1, TResult>(Func<T1, TResult> func, T1 parameter)
		{
			TResult result = default(TResult);
            var executionEntry = new ExecutionEntry(UserWorkItem.GetCurrentUser(), () => result = func(parameter));
            QueueActionAndWaitForEnding(executionEntry);
            return result;
		}
        
	    private void QueueActionAndWaitForEnding(ExecutionEntry executionEntry)
	    {
	        _actions.Enqueue(executionEntry);
	        _manualResetEventSlim.Set();
	        executionEntry.WaitForExecutionEnded();
	        executionEntry.Dispose(); // the waiter disposes the entry: disposed by the worker, its event could go before the wait
	    }
    }
}
