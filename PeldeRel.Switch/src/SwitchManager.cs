/*
 * Finds and switches the active document-management system. The active one is the DmsType named in
 * the value "DmsType" of the ODMA registration HKCR\ODMA32\PELDEREL\ACTIVE, which the switch
 * programs' ODMA scripts write on activation and delete on deactivation; no key means None.
 * Switching deactivates the active system and activates the requested one by starting their switch
 * programs, which lie next to this library.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using Microsoft.Win32;

namespace PeldeRel.Switch
{
    public static class SwitchManager
    {
        private const string ActiveKey = @"ODMA32\PELDEREL\ACTIVE";

        private static readonly Dictionary<DmsType, string> SwitchPrograms = new Dictionary<DmsType, string>
        {
            { DmsType.Classic, "PeldeRel.Switch.SwitchDokAblage.exe" },
            { DmsType.System, "PeldeRel.Switch.SwitchPeldeRelPro.exe" },
        };

        public static DmsType GetActiveSystem()
        {
            using (var key = Registry.ClassesRoot.OpenSubKey(ActiveKey))
            {
                return key != null && Enum.TryParse(key.GetValue("DmsType") as string, true, out DmsType dmsType) ? dmsType : DmsType.None;
            }
        }

        /// <summary>Makes dmsType the active system; None only deactivates the active one.</summary>
        public static void ActivateSystem(DmsType dmsType)
        {
            var active = GetActiveSystem();
            Log.WriteLine("Aktives System: {0}, gewünscht: {1}", active, dmsType);
            if (active != DmsType.None && active != dmsType)
            {
                RunSwitchProgram(active, SwitchProgram.DeactivateArgument);
            }
            if (dmsType != DmsType.None)
            {
                RunSwitchProgram(dmsType, SwitchProgram.ActivateArgument);
            }
        }

        public static void ShowSwitchDialog()
        {
            using (var dialog = new SwitchDialog())
            {
                dialog.ShowDialog();
            }
        }

        private static void RunSwitchProgram(DmsType dmsType, string argument)
        {
            if (!SwitchPrograms.TryGetValue(dmsType, out var fileName))
            {
                throw new SwitchException("Für " + dmsType + " gibt es kein Umschaltprogramm.");
            }

            var folder = Path.GetDirectoryName(typeof(SwitchManager).Assembly.Location);
            var program = Path.Combine(folder, fileName);
            if (!File.Exists(program))
            {
                throw new SwitchException("Das Umschaltprogramm " + program + " wurde nicht gefunden.");
            }

            var start = new ProcessStartInfo(program, argument) { UseShellExecute = false, WorkingDirectory = folder, RedirectStandardError = true };
            using (var process = Process.Start(start))
            {
                var error = process.StandardError.ReadToEnd();
                process.WaitForExit();
                if (process.ExitCode != 0)
                {
                    throw new SwitchException(fileName + " " + argument + " ist fehlgeschlagen (" + process.ExitCode + "): " + error.Trim());
                }
            }
        }
    }
}
