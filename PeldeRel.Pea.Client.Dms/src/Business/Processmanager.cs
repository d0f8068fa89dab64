/*
 * Starts a helper process from the given start options, and stops helper processes by name.
 * Non-system exceptions are traced and swallowed. System exceptions are traced and then rethrown.
 * StartProcess reports success as soon as Process.Start returns and does not wait for the process.
 */
using PeldeRel.Pea.Client.Base.InternalInterface.Business;
using PeldeRel.Pea.Client.Base.InternalInterface.ExceptionHandling;
using PeldeRel.Pea.OpCodes;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.PlugInModel;
using System;
using System.Diagnostics;

namespace PeldeRel.Pea.Client.Dms.Business
{
	[Service(typeof(IProcessManager))]
	public class Processmanager : IProcessManager
	{
        public Boolean StartProcess(String fileName, String arguments, Boolean useShellExecute, String workingDirectory, Boolean createNoWindow)
        {
            // A missing file name or working directory returns false without trying to start
            // anything.
            if (String.IsNullOrEmpty(fileName) || String.IsNullOrEmpty(workingDirectory)) return false;

            try
            {
                ProcessStartInfo psi = new ProcessStartInfo
                {
                    FileName = fileName,
                    Arguments = arguments,
                    UseShellExecute = useShellExecute,
                    WorkingDirectory = workingDirectory,
                    CreateNoWindow = createNoWindow
                };

                using (Process.Start(psi))
                {
                }

                // True means only that Process.Start did not throw. With UseShellExecute it can
                // return without a Process object, and this still counts as success.
                return true;
            }
            catch (Exception ex)
            {
                Tracer.Error(Namespace.TraceCategory, ex);
                if (PeaExceptionHelper.IsSystemException(ex))
                {
                    throw;
                }
            }

            return false;
        }

        /// <summary>
        /// Kills every running process with that name. GetProcessesByName expects the name without
        /// an extension.
        /// </summary>
        public void StopProcess(String processName)
        {
            if (String.IsNullOrEmpty(processName)) return;

            try
            {
                Process[] pList = Process.GetProcessesByName(processName);

                try
                {
                    foreach (var process in pList)
                    {
                        // If one Kill throws, the remaining processes in the list are not killed.
                        process.Kill();
                    }
                }
                finally
                {
                    foreach (var process in pList)
                    {
                        process.Dispose();
                    }
                }
            }
            catch (Exception ex)
            {
                Tracer.Error(Namespace.TraceCategory, ex);
                if (PeaExceptionHelper.IsSystemException(ex))
                {
                    throw;
                }
            }
        }
    }
}
