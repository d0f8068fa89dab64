/*
 * Keeps at most one converting host process alive and reports its memory use. Start builds the
 * process through the factory and starts it, handing SetToInitState over as the exit callback. As
 * a result, a host exit, a failed start and Stop all return the manager to the same empty state.
 * That reset clears the adapter and runs the file remover once before dropping it. A null
 * ProcessAdapter is the single "not running" signal that Start, Stop and MemoryUsageInMb test.
 */
using System;
using Torderel.DocumentViewer.Contracts.RealTimeTracing;
using Torderel.Framework.ApplicationModel;
using SynchronizedProcessAdapterFactory = Torderel.DocumentViewer.Converting.SynchronizedProcessAdapterFactory;

namespace Torderel.DocumentViewer.Converting
{
    public sealed class ServiceHostProcessManager : IServiceHostProcessManager
    {
        private readonly IProcessAdapterFactory _processAdapterFactory;

        internal Action FileRemover { get; set; }

        private IProcessAdapter ProcessAdapter { get; set; }

        public ServiceHostProcessManager()
            : this(new SynchronizedProcessAdapterFactory())
        {
        }

        internal ServiceHostProcessManager(IProcessAdapterFactory processAdapterFactory)
        {
            _processAdapterFactory = processAdapterFactory;
            // FileRemover is still null here, so the constructor's reset only clears state and
            // traces.
            SetToInitState();
        }

        private void SetToInitState()
        {
            ProcessAdapter = null;
            FileRemover?.Invoke();
            FileRemover = null;
            using (DispatchedTraceScope scope = new DispatchedTraceScope(OpCodes.ServiceHostProcessManagerModule.SetToInitState, string.Empty))
            {
                scope.TraceInfo("ServiceHostProcessManager is set to initial state");
            }
        }

        /// <summary>
        /// The working set in bytes is divided by 2^20 and rounded to two places; for example,
        /// 100000000 bytes gives 95.37. No process, or a non-positive value, gives 0.
        /// </summary>
        public double MemoryUsageInMb =>
            ProcessAdapter == null || ProcessAdapter.WorkingSet <= 0 ? 0 : Math.Round(ProcessAdapter.WorkingSet / 1048576.0, 2);

        public void Start(string connectionId, string serviceHostApplicationPath, string pathToLogFile, Action fileRemover, TimeSpan serverTimeout)
        {
            // A second Start while a process is held is ignored, even if it has different
            // arguments.
            if (ProcessAdapter != null)
            {
                return;
            }

            using (DispatchedTraceScope scope = new DispatchedTraceScope(
                       OpCodes.ServiceHostProcessManagerModule.Start,
                       $"connectionId: {connectionId} " +
                       $"serviceHostApplicationPath: {serviceHostApplicationPath} " +
                       $"pathToLogFile: {pathToLogFile} " +
                       $"fileRemover: {fileRemover} " +
                       $"serverTimeout: {serverTimeout} "))
            {
                scope.TraceInfo($"Try to start ServiceHostProcessManager with connection id: {connectionId}");
                try
                {
                    FileRemover = fileRemover;
                    ProcessAdapter = _processAdapterFactory.CreateNewFromPath(
                        serviceHostApplicationPath,
                        pathToLogFile,
                        connectionId,
                        serverTimeout.ToString());

                    // Passing SetToInitState means a later exit of the host resets the manager and
                    // runs the file remover without any Stop call.
                    if (!ProcessAdapter.Start(SetToInitState))
                    {
                        throw new InvalidOperationException("Could not start converting service");
                    }
                }
                catch (Exception e)
                {
                    // The reset runs before rethrowing, so a failed start leaves no half-built
                    // adapter and the supplied file remover is still invoked.
                    SetToInitState();
                    scope.TraceError(e);
                    throw e;
                }
            }
        }

        public void Stop()
        {
            if (ProcessAdapter == null)
            {
                return;
            }

            using (DispatchedTraceScope scope = new DispatchedTraceScope(OpCodes.ServiceHostProcessManagerModule.Stop, string.Empty))
            {
                scope.TraceInfo("Try to stop ServiceHostProcessManager");
            }

            try
            {
                ProcessAdapter.Kill();
            }
            finally
            {
                // The reset runs in finally so the manager returns to the empty state even if Kill
                // throws.
                SetToInitState();
            }
        }
    }
}
