/*
 * Lets a client start a helper process and wait until that process says it is ready for the given
 * connection id. The signal is a file in the viewer's temp folder named after the id, so it works
 * between processes on every runtime; the helper writes it, the waiting client removes it.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using Torderel.DocumentViewer.Contracts.RealTimeTracing;
using Torderel.DocumentViewer.OpCodes;
using Torderel.DocumentViewer.Utils.FileManagement;

namespace Torderel.DocumentViewer.Utils
{
    public static class InterprocessSynchronization
    {
        public static TimeSpan WaitTimeout { get; set; } = TimeSpan.FromSeconds(60);

        private static readonly TimeSpan PollInterval = TimeSpan.FromMilliseconds(100);

        private static string GetSignalFile(string connectionId)
        {
            return Path.Combine(TempPathConstants.PathToTempDirectory, "Signal_" + connectionId);
        }

        /// <summary>
        /// Starts the process and returns true once it has signalled for the id; false when it
        /// ends first or the wait times out.
        /// </summary>
        public static bool StartProcessAndWaitForSignal(Process process, string connectionId)
        {
            using (var scope = new DispatchedTraceScope(InterprocessSynchronizationModule.StartProcessAndWaitForSignal, $"connectionId: {connectionId}"))
            {
                var signalFile = GetSignalFile(connectionId);
                Directory.CreateDirectory(Path.GetDirectoryName(signalFile));
                File.Delete(signalFile);
                process.Start();
                var stopwatch = Stopwatch.StartNew();
                while (stopwatch.Elapsed < WaitTimeout)
                {
                    if (File.Exists(signalFile))
                    {
                        File.Delete(signalFile);
                        return scope.ReturnValue(true);
                    }
                    if (process.HasExited)
                    {
                        break;
                    }
                    Thread.Sleep(PollInterval);
                }
                scope.TraceInfo($"No signal for connection id {connectionId}");
                return scope.ReturnValue(false);
            }
        }

        public static void SignalWaitingProcessesForId(string connectionId)
        {
            using (var scope = new DispatchedTraceScope(InterprocessSynchronizationModule.SignalWaitingProcesses, $"connectionId: {connectionId}"))
            {
                var signalFile = GetSignalFile(connectionId);
                Directory.CreateDirectory(Path.GetDirectoryName(signalFile));
                File.WriteAllText(signalFile, Process.GetCurrentProcess().Id.ToString());
            }
        }
    }
}
