/*
 * System information for the legacy adapter: whether the process runs in a terminal-server session, and the program
 * registered to open a file (its extension's class and that class's shell\open\command in HKEY_CLASSES_ROOT).
 */
using System;
using System.IO;
using Microsoft.Win32;

namespace Torderel.PeldeRel.Shared.Interfaces
{
    public static class DmsSystemInfo
    {
        public static bool IsRunningOnWts()
        {
            return System.Windows.Forms.SystemInformation.TerminalServerSession;
        }

        /// <summary>The executable of the open command registered for the file's extension, or "" when none is.</summary>
        public static string GetExecutableFromFile(string fileName)
        {
            var extension = Path.GetExtension(fileName ?? string.Empty);
            if (string.IsNullOrEmpty(extension))
            {
                return string.Empty;
            }

            using (var extensionKey = Registry.ClassesRoot.OpenSubKey(extension))
            {
                var fileClass = extensionKey?.GetValue(null) as string;
                if (string.IsNullOrEmpty(fileClass))
                {
                    return string.Empty;
                }

                using (var commandKey = Registry.ClassesRoot.OpenSubKey(fileClass + @"\shell\open\command"))
                {
                    var command = (commandKey?.GetValue(null) as string ?? string.Empty).Trim();
                    if (command.StartsWith("\"", StringComparison.Ordinal))
                    {
                        var end = command.IndexOf('"', 1);
                        return end > 0 ? command.Substring(1, end - 1) : command.Trim('"');
                    }

                    var space = command.IndexOf(' ');
                    return space > 0 ? command.Substring(0, space) : command;
                }
            }
        }
    }
}
