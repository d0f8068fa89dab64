/*
 * Builds, without starting it, a hidden process for the service host executable and wraps it in a
 * SynchronizedProcessAdapter. The command line carries the connection id, timeout, log path and
 * the CurrentProcessInfo.Id value, and the working directory is PathConstants.BasePath.
 */
using System.Diagnostics;
using System.IO;
using Torderel.DocumentViewer.Contracts.RealTimeTracing;
using Torderel.DocumentViewer.Utils;
using Torderel.Framework.ApplicationModel;

namespace Torderel.DocumentViewer.Converting
{
    internal sealed class SynchronizedProcessAdapterFactory : IProcessAdapterFactory
    {
        public IProcessAdapter CreateNewFromPath(
            string serviceHostApplicationPath,
            string pathToLogFile,
            string connectionId,
            string timeout)
        {
            using (DispatchedTraceScope scope = new DispatchedTraceScope(
                       OpCodes.SynchronizedProcessAdapterFactoryModule.CreateNewFromPath,
                       $"serviceHostApplicationPath: {serviceHostApplicationPath} " +
                       $"pathToLogFile: {pathToLogFile} " +
                       $"connectionId: {connectionId} " +
                       $"timeout:{timeout}"))
            {
                scope.TraceInfo("Try to create new process " + serviceHostApplicationPath + " for connection id: " + connectionId);
            }

            // The existence check runs before any process object is built, so a missing executable
            // throws FileNotFoundException to the caller.
            ThrowsAnExceptionIfApplicationFileNotFound(serviceHostApplicationPath);

            // connectionId is normalised before it is also handed to the adapter, which passes it
            // to StartProcessAndWaitForSignal and its traces.
            connectionId = connectionId ?? string.Empty;
            timeout = timeout ?? string.Empty;

            var arguments = $"-p {connectionId} -t {timeout} -l \"{pathToLogFile}\" -c {CurrentProcessInfo.Id}";

            return new SynchronizedProcessAdapter(new Process
            {
                StartInfo = new ProcessStartInfo
                {
                    FileName = serviceHostApplicationPath,
                    WindowStyle = ProcessWindowStyle.Hidden,
                    Arguments = arguments,
                    WorkingDirectory = PathConstants.BasePath
                }
            }, connectionId);
        }

        private static void ThrowsAnExceptionIfApplicationFileNotFound(string serviceHostApplicationPath)
        {
            if (!File.Exists(serviceHostApplicationPath))
            {
                throw new FileNotFoundException("File " + serviceHostApplicationPath + " not found");
            }
        }
    }
}
