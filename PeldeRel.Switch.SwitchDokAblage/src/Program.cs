/*
 * Turns the document-filing component on or off by overriding the activation and deactivation
 * hooks of SwitchProgram, which Main drives through Run. Activation reads program, configuration
 * and helper paths from SystemConfiguration, imports a fixed sequence of .reg32 files, registers a
 * COM library, runs the task-creator tool, flips the out-of-process marker and installs the PDF
 * printer. Deactivation mirrors this with deletion files, delete-task arguments, the opposite
 * marker flag and printer removal. The printer name constant is shared by the existence checks and
 * the installer setup file.
 */
using System;
using System.Text;
using PeldeRel.Switch;
using System.IO;
using System.Threading;
using System.Diagnostics;

namespace PeldeRel.Switch.SwitchDokAblage
{
    class Program : SwitchProgram
    {
        /// <summary>
        /// The same name is used to detect the printer and is written into the setup file, so
        /// changing it affects both detection and installation.
        /// </summary>
        private static readonly string dmsPrinterName = "TORDEREL Dokumentenmanagement"; 

        [STAThread]
        static int Main(string[] args)
        {
            // The integer returned by Run becomes the process exit code.
            return new Program().Run(args);
        }

        protected override void OnActivate()
        {
            string progPath = SystemConfiguration.GetProgPath("K0005100");
            string regPath = SystemConfiguration.GetConfigPath("K0005100");
            string regsvr32 = SystemConfiguration.GetProgPath("K0005101");
            string nopool = SystemConfiguration.GetProgPath("K0005300");

            // The path is passed into .reg32 templates, and in .reg syntax a backslash inside a
            // quoted value is written as two, so C:\Prog becomes C:\\Prog.
            string escapedProgPath = progPath.Replace("\\", "\\\\");
            // The ODMA entries are imported first and unconditionally; the other calls follow in a
            // fixed order, some passing template values as a string array.
            RegEdit.Run(regPath, "SWITCH_ADD_DOKABLAGE_ODMA.reg32");

            // additional file entry for DMS
            if (String.IsNullOrEmpty(nopool))
            {
                // DMS without NOPOOL
                RegEdit.Run(regPath, "SWITCH_ADD_DOKABLAGE_StartInfo.reg32", new string[] { escapedProgPath });
            }
            else
            {
                // DMS smart 
                RegEdit.Run(regPath, "SWITCH_ADD_DOKABLAGE_DMS_StartInfo.reg32", new string[] { escapedProgPath });
            }

            RegEdit.Run(regPath, "SWITCH_ADD_DOKABLAGE_PH.reg32");
            RegEdit.Run(regPath, "SWITCH_ADD_PELDEREL_DAPEntry.reg32");
            RegEdit.Run(regPath, "SWITCH_ADD_DOKABLAGE_TOM.reg32");
            // DIBU steht optional zum Eintragen zur Verfügung
            if (SystemConfiguration.ExistsAdditionalInfoKey("R0000071", "BUBI\\DMSC\\Server\\DORG"))
            {
                // Imported only when the additional-info key exists; otherwise this step is
                // skipped without error.
                RegEdit.Run(regPath, "SWITCH_ADD_DOKABLAGE_DIBU.reg32");
            }
            RegEdit.Run(regPath, "SWITCH_ADD_DOKABLAGE_DIAG.reg32");
            // The shell template gets two values: the escaped program path and the literal %1,
            // which Windows shell command lines replace with the path of the file being opened.
            RegEdit.Run(regPath, "SWITCH_ADD_DOKABLAGE_SHELL.reg32", new string[] { escapedProgPath, "%1" });
            RegEdit.Run(regPath, "SWITCH_ADD_DOKABLAGE_DK.reg32");
            RegEdit.Run(regPath, "SWITCH_ADD_DOKABLAGE_LINKS.reg32");

            // DMS hat einen anderen ObjectInspector
            if (String.IsNullOrEmpty(nopool))
            {
                // DMS without NOPOOL
                RegEdit.Run(regPath, "SWITCH_ADD_DOKABLAGE_OI.reg32");
            }
            else 
            {
                // DMS smart 
                RegEdit.Run(regPath, "SWITCH_ADD_DOKABLAGE_DMS_OI.reg32");
            }

            // When no path is configured for the helper key, registration is skipped silently.
            if (regsvr32 != null)
            {
                RegSvr32.Register(regsvr32, "DDMADP32.dll");
            }
            // An empty argument string runs the task creator without arguments, unlike the delete
            // switches passed on deactivation.
            ScheduleDmsStatisticDataSender(progPath, "");

            // The marker and printer steps come last, so a printer failure throws only after all
            // registry and task changes have been made.
            RenameOutprocMarker(false);
            InstallDokorgPrinter();
        }

        protected override void OnDeactivate()
        {
            string progPath = SystemConfiguration.GetProgPath("K0005100");
            string regPath = SystemConfiguration.GetConfigPath("K0005100");

            // Deactivation imports a fixed list of deletion files with no branching.
            RegEdit.Run(regPath, "SWITCH_DEL_DOKABLAGE_ODMA.reg32");
            RegEdit.Run(regPath, "SWITCH_DEL_DOKABLAGE_StartInfo.reg32");
            RegEdit.Run(regPath, "SWITCH_DEL_DOKABLAGE_PH.reg32");
            RegEdit.Run(regPath, "SWITCH_DEL_PELDEREL_DAPEntry.reg32");
            RegEdit.Run(regPath, "SWITCH_DEL_DOKABLAGE_TOM.reg32");
            RegEdit.Run(regPath, "SWITCH_DEL_DOKABLAGE_SHELL.reg32");
            RegEdit.Run(regPath, "SWITCH_DEL_DOKABLAGE_DK.reg32");
            RegEdit.Run(regPath, "SWITCH_DEL_DOKABLAGE_LINKS.reg32");
            RegEdit.Run(regPath, "SWITCH_DEL_DOKABLAGE_OI.reg32");
            // Asks the task creator to delete the task named DmsStatisticDataSender from the root
            // task folder; the escaped quotes keep the name as one argument.
            ScheduleDmsStatisticDataSender(progPath, @"-DeleteTask -TaskName ""DmsStatisticDataSender"" -TaskFolder \"); 

            RenameOutprocMarker(true);
            UninstallDokOrgPrinter();
        }

        /// <summary>
        /// Returns at once if the printer already exists, so repeated activation does nothing here.
        /// Otherwise it writes the setup file, passes its path to the native installer and treats
        /// any result other than 1 as failure; the setup file is deleted only on success, so after
        /// a failure it remains in the current directory.
        /// </summary>
        private void InstallDokorgPrinter()
        {
            //prüfen, ob der Drucker bereits existiert
            if (NativeMethods.ExistsPrinter(dmsPrinterName)) return;

            var setupIniPath = CreateSetupFileForPrinter();

            if (!String.IsNullOrEmpty(setupIniPath))
            {
                //Drucker installieren
                if (NativeMethods.DVBSInstallPPPrinter(setupIniPath) != 1)
                {
                    throw new SwitchException("Installation des Druckers für die Dokumentenablage ist fehlgeschlagen");
                }
                else
                {
                    System.IO.File.Delete(setupIniPath);
                }
            }
        }

        /// <summary>
        /// Builds Setupio.ini in the process's current directory, replacing any existing file, and
        /// returns its path. A missing installer component path throws DirectoryNotFoundException;
        /// every exception is printed to the console and rethrown, so the method never returns null
        /// or an empty string.
        /// </summary>
        private string CreateSetupFileForPrinter()
        {
            string setupIniPath;

            try
            {
                setupIniPath = Path.Combine(Environment.CurrentDirectory, "Setupio.ini");

                string pppInstallerKomponentenSchluessel = "K0005100";

                var pppInstallerPath = SystemConfiguration.GetProgPath("B0001434");

                if (string.IsNullOrEmpty(pppInstallerPath))
                {
                    throw new DirectoryNotFoundException("Pfad der Komponente " + "B0001434" + " nicht gefunden.");
                }
                else
                {
                    //vorhandene Datei löschen
                    if (File.Exists(setupIniPath))
                    {
                        File.Delete(setupIniPath);
                        Thread.Sleep(500);
                    }

                    //Datei schreiben
                    using (Stream stream = File.Create(setupIniPath))
                    {
                        // ASCII encoding writes each character outside 7-bit ASCII as '?', so the
                        // printer name and launcher path must stay ASCII.
                        using (StreamWriter sw = new StreamWriter(stream, Encoding.ASCII))
                        {
                            // The OUTPUT section is left empty; all settings go under INPUT.
                            sw.WriteLine("[OUTPUT]");

                            sw.WriteLine("[INPUT]");
                            sw.WriteLine("KOMPONENTENSCHLUESSEL=" + pppInstallerKomponentenSchluessel + "");
                            sw.WriteLine("VERSIONSSCHLUESSEL=1.0");
                            sw.WriteLine("PPPRINTERNAME=" + dmsPrinterName + "");
                            // The launcher path is the installer component directory plus a fixed
                            // executable name.
                            sw.WriteLine(@"PPLAUNCHERPATH=" + pppInstallerPath + @"\Torderel.PDFIntegration.PostProcessing.PostProcessingLauncher.exe");
                            sw.WriteLine("PPAPPID=JPPPA");
                            sw.WriteLine("PPCUSTOMID=Dms");
                            sw.WriteLine("PPSILENT=1");
                            sw.WriteLine("PPADDITIONALPARAMETER=PDFFORMAT=PDFA-1B");

                            sw.Flush();
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
                throw;
            }
            return setupIniPath;
        }

        /// <summary>
        /// Skips when the printer is absent. Removal is by component key and version rather than by
        /// printer name, so these two values must match KOMPONENTENSCHLUESSEL and
        /// VERSIONSSCHLUESSEL in the setup file.
        /// </summary>
        private void UninstallDokOrgPrinter()
        {
            //prüfen, ob der Drucker vorhanden ist
            if (!NativeMethods.ExistsPrinter(dmsPrinterName)) return;

            string pppKomponentenSchluessel = "K0005100";

            //immer die aktuelle Versionsnummer

            string pppKomponentenVersion = "1.0";

            //Drucker deinstallieren
            if (NativeMethods.DVBSDeinstallPPPrinters(pppKomponentenSchluessel, pppKomponentenVersion) != 1)
            {
                throw new SwitchException("Drucker der Dokumentenorganisation konnte nicht deinstalliert werden.");
            }

        }

        /// <summary>
        /// Runs the task-creator executable from the component's program folder with the given
        /// arguments. A missing executable, a null process or any exception is only logged, so
        /// scheduling problems never stop activation or deactivation.
        /// </summary>
        private void ScheduleDmsStatisticDataSender(string dokorgPath, string args)
        {
            try
            {
                string taskCreatorPath = Path.Combine(dokorgPath, "PeldeRel.TorderelTaskCreator.exe");
                if (File.Exists(taskCreatorPath))
                {
                    ProcessStartInfo startInfo = new ProcessStartInfo(taskCreatorPath);
                    startInfo.WorkingDirectory = dokorgPath;
                    startInfo.Arguments = args;
                    Log.WriteLine(taskCreatorPath + " STARTED");
                    Process process = Process.Start(startInfo);
                    if (process == null)
                    {
                        Log.WriteLine("Process instance is null");
                    }
                    else
                    {
                        // The boolean result is ignored; a process still running after 60000 ms is
                        // left running and the method returns.
                        process.WaitForExit(60000);
                        process.Dispose();
                    }
                }
                else
                {
                    Log.WriteLine("No task creator " + taskCreatorPath + " FOUND");
                }
            }
            catch (Exception ex)
            {
                Log.WriteLine(ex.ToString());
            }
        }
    }
}
