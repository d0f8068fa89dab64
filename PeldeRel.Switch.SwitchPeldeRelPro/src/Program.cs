/*
 * Switches the document management integration on or off. OnActivate and OnDeactivate each run a
 * fixed sequence of registry scripts through RegEdit, mostly against the configuration path of
 * component K0000018. They also register or unregister COM libraries with regsvr32 and edit keys
 * under HKLM directly. Main passes the arguments to the inherited Run and returns its result as
 * the process exit code. A failed add-in script or printer removal throws SwitchException and
 * stops the remaining steps, while errors in the notification and dependency helpers are only
 * logged.
 */
using Microsoft.Win32;
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;

namespace PeldeRel.Switch.SwitchPeldeRelPro
{
    class Program : SwitchProgram
    {
        /// <summary>
        /// Name of the printer whose existence is checked before the printer uninstall is
        /// attempted.
        /// </summary>
        private static readonly string dmsPrinterName = "TORDEREL Dokumentenmanagement";

        /// <summary>
        /// Runs Main on a single-threaded COM apartment thread.
        /// </summary>
        [STAThread]
        static int Main(string[] args)
        {
            // The value returned by Run becomes the exit code of the process.
            return new Program().Run(args);
        }

        /// <summary>
        /// Adds the integration: runs the ADD scripts, removes the printer, registers the shell
        /// extensions and renames the notification key back to its active name, in that order.
        /// </summary>
        protected override void OnActivate()
        {
            // Commonly used pathes  
            string ddmaConfigPath = SystemConfiguration.GetConfigPath("K0000018"); // WV000050  (DDMA)
            string ddmaProgPath = SystemConfiguration.GetProgPath("K0000018"); // PROGRAMM  (DDMA)
            string progBasisPath = SystemConfiguration.GetProgPath("K0005161"); // WV000091
            string progSge = SystemConfiguration.GetProgPath("K0000150"); // WV000006 (SGE) 
            string progFibu = SystemConfiguration.GetProgPath("K0000128"); // WV000037 (Fibu-Internet)
            // Uses the K0000150 program path when it has text, otherwise the K0000128 one. If both
            // are null, the Replace call below throws inside the try and is reported as a
            // SwitchException.
            string sgePath = !string.IsNullOrWhiteSpace(progSge) ? progSge : progFibu;

            // Disbale ODMA
            RegEdit.Run(ddmaConfigPath, "SWITCH_ADD_PELDEREL_ODMA.reg32");

            // Register DDMA-Api (C++)
            RegSvr32.Register(ddmaProgPath, "Torderel.PeldeRel.Ddma.Api.dll"); // always register the DDMA COM-Object again.

            // A null config path means the component is not installed, so its two scripts are
            // skipped.
            string dokAblageConfigPath = SystemConfiguration.GetConfigPath("K0005100"); // K0005100

            // Set reg key in Dokablage if Dokablage is installed
            if (dokAblageConfigPath != null)
            {
                // Backslashes are doubled because string data in .reg scripts needs escaped
                // backslashes; this path is passed as an argument to the StartInfo script.
                string dokAblageProgPath = SystemConfiguration.GetProgPath("K0005100").Replace("\\", "\\\\");
                RegEdit.Run(dokAblageConfigPath, "SWITCH_ADD_DOKABLAGE_PH.reg32");
                RegEdit.Run(dokAblageConfigPath, "SWITCH_ADD_DOKABLAGE_StartInfo.reg32", dokAblageProgPath);
            }
            
            // Register in DdmaApi AddIns
            try
            {
                // The program base path, the literal "%1" and the chosen path are passed as
                // arguments to the script. For example, C:\Prog becomes C:\\Prog.
                RegEdit.Run(ddmaConfigPath, "SWITCH_ADD_PELDERELPRO_AddIns.reg32", progBasisPath.Replace("\\", "\\\\"), "%1", sgePath.Replace("\\", "\\\\"));
            }
            catch (Exception ex)
            {
                // The original message is logged before being wrapped.
                Log.WriteLine("Fehler beim Ausführen von SWITCH_ADD_PELDERELPRO_AddIns.reg32: {0}", ex.Message);
                // Throwing here ends OnActivate, so the TOM, DOKORG, SGE, printer, shell extension
                // and notification steps do not run; the original exception is kept as the inner
                // exception.
                throw new SwitchException("Bei der Aktivierung der Desktopmanager-Office-AddIns sind Probleme aufgetreten.\nAbgesehen davon war die DDMA-Umschaltung jedoch erfolgreich.", ex);
            }

            // Register application in TOM
            RegEdit.Run(ddmaConfigPath, "SWITCH_DEL_DOKORG_TOM.reg32");
            // The DOKORG entry in TOM is removed first, then this application's entry is added.
            RegEdit.Run(ddmaConfigPath, "SWITCH_ADD_PELDERELPRO_TOM.reg32");

            // Register application in DOKORG
            RegEdit.Run(ddmaConfigPath, "SWITCH_ADD_PELDERELPRO_DK.reg32");

            // Load Monikers into main process
            RegEdit.Run(ddmaConfigPath, "SWITCH_ADD_DDMA_LINKS.reg32");

            // Register application in SGE
            RegEdit.Run(ddmaConfigPath, "SWITCH_ADD_PELDERELPRO_SGE.reg32");

            // Register DMSClassic for the DAP.
            RegEdit.Run(ddmaConfigPath, "SWITCH_ADD_PELDERELClassic_DAPEntry.reg32");

            // Rename marker for DDMA to activate callback-marshalling
            RenameOutprocMarker(true);

            // Uninstall Printer
            UninstallDokOrgPrinter();

            // false means register; these calls silently do nothing when regsvr32 or the DLL file
            // is missing.
            RegisterDmsClassicShellExtX64(false);
            RegisterDmsClassicShellExtX86(false);

            // Set reg key in HKCR (Explorer ContextMenu)
            RegEdit.Run(ddmaConfigPath, "SWITCH_ADD_PELDERELPRO_ContextMenue.reg32");

            // With the default true, this renames CCInfo.disabled back to CCInfo.
            EnableDapNotifications();
        }

        /// <summary>
        /// Reverses the activation: runs the DEL scripts, unregisters the shell extensions, removes
        /// the PRODUKT5 uninstall dependency and renames the notification key to CCInfo.disabled.
        /// </summary>
        protected override void OnDeactivate()
        {
            // Commonly used pathes  
            string ddmaConfigPath = SystemConfiguration.GetConfigPath("K0000018"); // WV000050  (DDMA)

            // Disable ODMA
            RegEdit.Run(ddmaConfigPath, "SWITCH_DEL_PELDEREL_ODMA.reg32");

            // A null config path means the component is not installed, so both of its DEL scripts
            // are skipped.
            string dokAblageConfigPath = SystemConfiguration.GetConfigPath("K0005100"); // K0005100

            // Delete reg key in Dokablage if Dokablage is installed
            if (dokAblageConfigPath != null)
            {
                RegEdit.Run(dokAblageConfigPath, "SWITCH_DEL_DOKABLAGE_PH.reg32");
                RegEdit.Run(dokAblageConfigPath, "SWITCH_DEL_DOKABLAGE_StartInfo.reg32");
            }

            // Unregister in DdmaApi AddIns
            try
            {
                RegEdit.Run(ddmaConfigPath, "SWITCH_DEL_PELDERELPRO_AddIns.reg32");
            }
            catch (Exception ex)
            {
                // The original exception becomes the inner exception, and the remaining
                // deactivation steps are skipped.
                throw new SwitchException("Bei der Deaktivierung der Desktopmanager-Office-AddIns sind Probleme aufgetreten.\nAbgesehen davon war die DDMA-Umschaltung jedoch erfolgreich.", ex);
            }

            RegEdit.Run(ddmaConfigPath, "SWITCH_DEL_PELDEREL_ODMA.reg32");

            // Unregister application in TOM
            RegEdit.Run(ddmaConfigPath, "SWITCH_DEL_PELDERELPRO_TOM.reg32");

            // Unregister application in DOKORG
            RegEdit.Run(ddmaConfigPath, "SWITCH_DEL_PELDERELPRO_DK.reg32");

            // Remove Monikers from main process
            RegEdit.Run(ddmaConfigPath, "SWITCH_DEL_DDMA_LINKS.reg32");

            // Unregister application in SGE
            RegEdit.Run(ddmaConfigPath, "SWITCH_DEL_PELDERELPRO_SGE.reg32");

            // Unregister DMSClassic for the DAP.
            RegEdit.Run(ddmaConfigPath, "SWITCH_DEL_PELDERELClassic_DAPEntry.reg32");

            // true means unregister, which adds /u to the regsvr32 arguments.
            RegisterDmsClassicShellExtX64(true);
            RegisterDmsClassicShellExtX86(true);

            // Delete reg key in HKCR (Explorer ContextMenu)
            RegEdit.Run(ddmaConfigPath, "SWITCH_DEL_PELDERELPRO_ContextMenue.reg32");

            // Called only on deactivation; it edits the uninstall dependency list of WV000083.
            RemoveDeinstallationDependencies();

            // false renames CCInfo to CCInfo.disabled.
            EnableDapNotifications(false);
        }

        /// <summary>
        /// Disable or enable DAP notifications by renaming registry directories.
        /// </summary>
        /// <param name="enable">When true, enables DAP notifications. Otherwise disables DAP notifications.</param>
        private void EnableDapNotifications(Boolean enable = true)
        {
            // Any registry error is logged and swallowed, so the switch carries on.
            try
            {
                // Write access to the subtree is needed because the rename creates one subkey and
                // deletes the other. A missing key means nothing is there to toggle.
                using (var key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SOFTWARE\WOW6432Node\DATEVeG\Components\K0005161\Versions\1.0\AdditionalInfos", Microsoft.Win32.RegistryKeyPermissionCheck.ReadWriteSubTree))
                {
                    if (key == null)
                    {
                        return;
                    }

                    var keyName = "CCInfo";
                    var keyNameDisabled = "CCInfo";
                    // The names are source then target. For enable=true, CCInfo.disabled is
                    // renamed to CCInfo; for false, CCInfo is renamed to CCInfo.disabled.
                    if (enable)
                    {
                        keyName += ".disabled";
                    }
                    else
                    {
                        keyNameDisabled += ".disabled";
                    }

                    // If the target name already exists, the key is already in the requested
                    // state, and returning leaves it untouched instead of copying the source over
                    // it.
                    using (var disable = key.OpenSubKey(keyNameDisabled))
                    {
                        if (disable != null)
                        {
                            return;
                        }
                    }
                    // Copies the whole source subtree to the target name, then deletes the source
                    // tree.
                    key.RenameSubKey(keyName, keyNameDisabled);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLine("Fehler beim Enfernen der Installationsabhängigkeit von WV000083: {0}", ex.Message);
            }
        }

        /// <summary>
        /// Removes dependency to the PRODUKT5LAN in Deinstallation.
        /// </summary>
        private void RemoveDeinstallationDependencies()
        {
            try
            {
                // A missing key means the component has no dependency list, so nothing is changed.
                using (var key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(
                    @"SOFTWARE\WOW6432Node\DATEVeG\Components\WV000083\Versions\1.0\InstallInfos\DependsOn", Microsoft.Win32.RegistryKeyPermissionCheck.ReadWriteSubTree))
                {
                    if (key == null)
                    {
                        return;
                    }

                    // Check whether dependency exists
                    var concatenation = key.GetValue("Concatenation", "").ToString();
                    // The default "" makes a missing Concatenation value fail this check and
                    // return early.
                    if (!concatenation.Contains("PRODUKT5"))
                    {
                        return;
                    }

                    // Move keys
                    for (var i = 4; i <= 5; i ++)
                    {
                        // Shifts the values down by one slot: Product4 into Product3, then
                        // Product5 into Product4. Each source is opened read-only.
                        using (var oldKey = key.OpenSubKey(String.Format("Product{0}", i), Microsoft.Win32.RegistryKeyPermissionCheck.ReadSubTree))
                        {
                            if (oldKey == null)
                            {
                                // A missing Product key returns from the whole method, so Product5
                                // is not deleted and Concatenation keeps its text.
                                return;
                            }

                            // Existing values in the lower slot are overwritten, but values
                            // present only there are kept.
                            using (var newKey = key.OpenSubKey(String.Format("Product{0}", i-1), Microsoft.Win32.RegistryKeyPermissionCheck.ReadWriteSubTree))
                            {
                                if (newKey == null)
                                {
                                    return;
                                }

                                foreach (var valueName in oldKey.GetValueNames())
                                {
                                    var value = oldKey.GetValue(valueName);
                                    if (value != null)
                                    {
                                        // Keeps the original value kind, for example a DWORD stays
                                        // a DWORD.
                                        newKey.SetValue(valueName, value, oldKey.GetValueKind(valueName));
                                    }
                                }
                            }
                        }
                    }

                    // Remove dependency to PRODUK5
                    key.DeleteSubKey("Product5");
                    // Removes only the exact text " ODER PRODUKT5". For example, "PRODUKT1 ODER
                    // PRODUKT5" becomes "PRODUKT1".
                    key.SetValue("Concatenation", concatenation.Replace(" ODER PRODUKT5", ""));
                }
            }
            catch (Exception ex)
            {
                // Failures are logged only, so deactivation continues after this call.
                Log.WriteLine("Fehler beim Enfernen der Installationsabhängigkeit von WV000083: {0}", ex.Message);
            }
        }

        /// <summary>
        /// Uninstalls the printer of the DokOrg (for each user).
        /// </summary>
        private void UninstallDokOrgPrinter()
        {
            // Just return if printer is not installed, so it does not throw exceptions.
            if (!NativeMethods.ExistsPrinter(dmsPrinterName))
            {
                // Nothing to remove; the printer uninstall call is skipped.
                return;
            }

            string componentLanguageNumber = "K0005100";
            string version = "1.0";
            
            // Only a return value of 1 is treated as success; any other value aborts the
            // activation.
            if (NativeMethods.DVBSDeinstallPPPrinters(componentLanguageNumber, version) != 1)
            {
                throw new SwitchException("Drucker der Dokumentenorganisation konnte nicht deinstalliert werden.");
            }
        }

        private static void RegisterDmsClassicShellExtX64(Boolean unregister)
        {
            // The x64 library is registered with the regsvr32 found in the System folder.
            var regSvr32 = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.System), "regsvr32.exe");
            var dmsShellExt = System.IO.Path.Combine(SystemConfiguration.GetProgPath("K0000223"), "TORDEREL.DMS.ShellExt_x64.dll");

            // Abort if we don't find special directories or cannot determine paths
            if (!System.IO.File.Exists(regSvr32) || !System.IO.File.Exists(dmsShellExt))
            {
                // Missing files are skipped silently rather than raising an error.
                return;
            }

            ExecuteRegistration(unregister, dmsShellExt, regSvr32);
        }

        private static void RegisterDmsClassicShellExtX86(Boolean unregister)
        {
            // The x86 library uses the regsvr32 from the SystemX86 folder instead.
            var regSvr32 = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.SystemX86), "regsvr32.exe");
            var dmsShellExt = System.IO.Path.Combine(SystemConfiguration.GetProgPath("K0000223"), "TORDEREL.DMS.ShellExt_x86.dll");

            // Abort if we don't find special directories or cannot determine paths
            if (!System.IO.File.Exists(regSvr32) || !System.IO.File.Exists(dmsShellExt))
            {
                return;
            }

            ExecuteRegistration(unregister, dmsShellExt, regSvr32);
        }

        private static void ExecuteRegistration(Boolean unregister, string shellExtPath, string regSvrPath)
        {
            // Builds the regsvr32 arguments: /s suppresses dialogs and /u is added for
            // unregistering. For example, "/s /u "C:\P\TORDEREL.DMS.ShellExt_x86.dll"".
            var parameters = "/s " + (unregister ? "/u " : string.Empty) + "\"" + shellExtPath + "\"";

            // Blocks until regsvr32 exits so the next step runs after registration. If
            // Process.Start returns null, the wait is skipped, and the exit code is not checked.
            Process.Start(new ProcessStartInfo(regSvrPath, parameters))?.WaitForExit();
        }
    }
}
