/*
 * Makes sure the tool runs with administrator rights, then switches the document management system
 * either from the command line or through a dialog. A non-elevated start relaunches itself through
 * the shell's "runas" verb with the same arguments and exits at once. Once elevated, exactly one
 * argument that names a DmsType, ignoring case, is activated directly, unless DDMAX is already the
 * active system. Otherwise SwitchManager shows the selection dialog.
 */
using PeldeRel.Switch;
using System;
using System.Diagnostics;
using System.Linq;
using System.Security.Principal;
using System.Windows.Forms;

namespace DmsSwitch
{
    internal static class Program
    {
        /// <summary>
        /// Main method to run the DMS switch application.
        /// </summary>
        /// <param name="args">Command line arguments.</param>
        [STAThread]
        static void Main(string[] args)
        {
            // Aktueller Benutzer mit Admin-Rechten?
            if (!IsRunningAsAdmin())
            {
                // Starten mit Admin-Rechten
                RestartAsAdmin();
                // This instance ends whether or not the elevated copy started, so a refused prompt
                // ends the program.
                return;
            }

            // Perhaps there is a DMS type given in the command line args (Case Insensitive)
            // If so, then try to activate the requested system without showing the dialog
            // Otherwise show the dialog.

            if (ActivateFromArgs(args))
            {
                return;
            }
            SwitchManager.ShowSwitchDialog();
        }

        /// <summary>
        /// Restarts the application with administrator privileges.
        /// </summary>
        static void RestartAsAdmin()
        {
            var cmdArgs = Environment.GetCommandLineArgs();
            var programm = cmdArgs.First();
            var arguments = string.Join(" ", cmdArgs.Skip(1)); //First param is programm name, so skip this ;)
            var folder = System.IO.Path.GetDirectoryName(programm) ?? String.Empty;
            // The "runas" verb only triggers the elevation prompt when UseShellExecute is true.
            var processInfo = new ProcessStartInfo(programm, arguments)
            {
                WorkingDirectory = folder,
                UseShellExecute = true,
                Verb = "runas"
            };

            try
            {
                Process.Start(processInfo);
            }
            catch (System.ComponentModel.Win32Exception)
            {
                //Thats is so funny...the exception is thrown when user does refuse ;)
            }
        }

        /// <summary>
        /// Checks if the application is running with administrator privileges.
        /// </summary>
        /// <returns>True if running as admin, false otherwise.</returns>
        static bool IsRunningAsAdmin()
        {
            var identity = WindowsIdentity.GetCurrent();
            var principal = new WindowsPrincipal(identity);
            // Under UAC, IsInRole checks the current token, so an administrator running a
            // non-elevated process gets false here.
            return principal.IsInRole(WindowsBuiltInRole.Administrator);
        }

        /// <summary>
        /// Activates DMS system based on command line arguments.
        /// </summary>
        /// <param name="args">Command line arguments.</param>
        /// <returns>True if activation was successful and no dialog should be shown.</returns>
        static bool ActivateFromArgs(string[] args)
        {
            try
            {
                // For example, "ddmax" parses as DmsType.DDMAX. No arguments, two arguments or an
                // unknown name return false, and the dialog opens.
                if (args.GetLength(0) != 1 || !Enum.TryParse(args[0], true, out DmsType dmsType))
                {
                    return false;
                }

                Log.Clear();

                // While DDMAX is active, a command-line switch is refused but reported as handled,
                // so no dialog appears.
                if (SwitchManager.GetActiveSystem() == DmsType.DDMAX)
                {
                    Log.WriteLine($"Active System is DDMAX - skip command line activation of {dmsType}");
                    return true;
                }

                SwitchManager.ActivateSystem(dmsType);
                return true;
            }
            catch (Exception e)
            {
                Log.WriteLine($"Error: {e.Message}");
                // A failed activation still returns true, so the dialog stays closed and the error
                // is written only to the log.
                return true;
            }
        }
    }
}
