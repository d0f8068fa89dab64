/*
 * Registers a COM library with the system's regsvr32 (silently) and waits for it; a failed
 * registration raises a SwitchException.
 */
using System;
using System.Diagnostics;
using System.IO;

namespace PeldeRel.Switch
{
    public static class RegSvr32
    {
        public static void Register(string path, string fileName)
        {
            var library = Path.Combine(path, fileName);
            var regSvr32 = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.System), "regsvr32.exe");
            Log.WriteLine("Registriere {0}", library);

            using (var process = Process.Start(new ProcessStartInfo(regSvr32, "/s \"" + library + "\"") { UseShellExecute = false }))
            {
                process.WaitForExit();
                if (process.ExitCode != 0)
                {
                    throw new SwitchException("Die Registrierung von " + library + " ist fehlgeschlagen (regsvr32: " + process.ExitCode + ").");
                }
            }
        }
    }
}
