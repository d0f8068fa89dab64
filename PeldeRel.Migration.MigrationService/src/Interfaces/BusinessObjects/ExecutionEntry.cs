/*
 * Pairs a migration user with a queued action and lets a caller block until that action has run.
 * Execute invokes the action and then signals the event, and WaitForExecutionEnded blocks on that
 * event. Dispose releases the event and clears the field, so the null checks skip any later Set or
 * Wait call.
 */
using System;
using System.Threading;
using PeldeRel.Migration.Service.Interface.BusinessObjects;

namespace PeldeRel.Migration.MigrationService.Interfaces.BusinessObjects
{
    public class ExecutionEntry : IDisposable
    {
        private readonly Action _action;
        private ManualResetEventSlim _manualResetEventSlim;

        public MigrationUser MigrationUser { get; }

        public ExecutionEntry(MigrationUser migrationUser, Action action)
        {
            _manualResetEventSlim = new ManualResetEventSlim();
            MigrationUser = migrationUser;
            _action = action;
        }

        public void Execute()
        {
            try
            {
                _action.Invoke();
            }
            finally
            {
                _manualResetEventSlim?.Set();
            }
        }

        public void WaitForExecutionEnded()
        {
            _manualResetEventSlim?.Wait();
        }

        protected virtual void Dispose(bool disposing)
        {
            if (!disposing) return;
            _manualResetEventSlim?.Dispose();
            _manualResetEventSlim = null;
        }

        /// <inheritdoc />
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
