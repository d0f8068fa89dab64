/*
 * Wraps one Process for the host. It starts the process through InterprocessSynchronization and
 * reports that call's result, calls the stored callback when the process exits, reads its working
 * set and kills it. The callback and the Exited subscription are both set before the process
 * starts, so an exit during startup still reaches the callback.
 */
using System;
using System.Diagnostics;
using Torderel.DocumentViewer.Contracts.RealTimeTracing;
using Torderel.DocumentViewer.Utils;

namespace Torderel.DocumentViewer.Converting
{
    internal sealed class SynchronizedProcessAdapter : IProcessAdapter
    {
        private readonly Process _process;
        private readonly string _connectionId;
        private Action _onExit;

        public SynchronizedProcessAdapter(Process process, string connectionId)
        {
            ThrowsAnExceptionIfProcessIsNull(process);

            _process = process;
            _connectionId = connectionId;
        }

        private static void ThrowsAnExceptionIfProcessIsNull(Process process)
        {
            if (process == null)
            {
                throw new ArgumentNullException(nameof(process));
            }
        }

        public long WorkingSet => _process.WorkingSet64;

        public bool Start(Action onExit)
        {
            _onExit = onExit;

            using (DispatchedTraceScope scope = new DispatchedTraceScope(OpCodes.SynchronizedProcessAdapterModule.Start, $"onExit: {onExit}"))
            {
                scope.TraceInfo($"Try to start process {_process} with connection id: {_connectionId}");
            }

            // Process raises Exited only when EnableRaisingEvents is true.
            _process.EnableRaisingEvents = true;
            _process.Exited += ProcessOnExited;
            return InterprocessSynchronization.StartProcessAndWaitForSignal(_process, _connectionId);
        }

        private void ProcessOnExited(object sender, EventArgs eventArgs)
        {
            // Unsubscribing first makes the callback fire at most once for this subscription.
            _process.Exited -= ProcessOnExited;
            _onExit?.Invoke();
        }

        public void Kill()
        {
            using (DispatchedTraceScope scope = new DispatchedTraceScope(OpCodes.SynchronizedProcessAdapterModule.Kill, string.Empty))
            {
                scope.TraceInfo($"Try to kill process {_process} with connection id: {_connectionId}");
            }
            _process.Kill();
            // Waiting for the exit after Kill means Close releases the handle of an ended process;
            // reading WorkingSet after Close throws, which is why the manager drops its adapter.
            _process.WaitForExit();
            _process.Close();
        }
    }
}
