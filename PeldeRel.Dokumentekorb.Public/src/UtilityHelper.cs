/*
 * Ends the document tray: closes its windows and ends the process with the exit code. Written from its caller in 047.
 */
namespace PeldeRel.Dokumentekorb.Public
{
    using System.Windows.Forms;

    public static class UtilityHelper
    {
        public static void ShutDownApplication(int exitCode)
        {
            Application.Exit();
            System.Environment.Exit(exitCode);
        }
    }
}
