/*
 * Starts external programs and opens documents in their associated program.
 * OpenInDefaultApplicationWithExecutableCheck runs its checks in order. A file with an extension
 * on either blocklist is refused with a message box. A .url file whose text mentions a listed
 * extension needs a Yes from the user. Anything else goes to OpenInDefaultApplication, which uses
 * the shell association and falls back to the Open With dialog through rundll32 when starting
 * fails. CreateAndStart instead launches a given program directly with one quoted argument.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows;

namespace Torderel.DocumentViewer.Utils.FileSystem
{
    /// <summary>
    /// Wrapp the Process class of .NET framework.
    /// </summary>
    public static class ProcessWrapper
    {
        /// <summary>
        /// Creates the start.
        /// </summary>
        /// <param name="pathToExecutable">The path to executable.</param>
        /// <param name="argument">The argument.</param>
        public static void CreateAndStart(string pathToExecutable, string argument)
        {
            // Disposing the Process object only releases its handle; the started program keeps
            // running after this block.
            using (var process = new Process())
            {
                // The quotes make a path containing spaces arrive as one argument. The program
                // starts in PathConstants.BasePath without a console window.
                process.StartInfo = new ProcessStartInfo(pathToExecutable, $"\"{argument}\"")
                {
                    CreateNoWindow = true,
                    WorkingDirectory = PathConstants.BasePath,
                };

                process.EnableRaisingEvents = true;
                process.Start();
            }
        }

        /// <summary>
        /// Entries are lowercase with a leading dot, the form IsExecutable compares against after
        /// ToLowerInvariant. The .url content scan uses only this list.
        /// </summary>
        private static readonly string[] ListOfExecutableFileExtensions =
        {
            // ".cmd" =  batchfiles - immer alles gefährlich
            ".application",
            ".anw",
            ".bat",
            ".bin",
            ".cmd",
            ".cpl",
            ".dll",
            ".drv",
            ".exe",
            ".gadget",
            ".hta",
            ".inf",
            ".ins",
            ".inx",
            ".isu",
            ".jar",
            ".job",
            ".js",
            ".jse",
            ".lnk",
            ".msc",
            ".msh",
            ".msh1",
            ".msh1xml",
            ".msh2",
            ".msh2xml",
            ".mshxl",
            ".msi",
            ".msp",
            ".mst",
            ".paf",
            ".pif",
            ".ps1",
            ".ps1xml",
            ".ps2",
            ".ps2xml",
            ".psc1",
            ".psc2",
            ".reg",
            ".rgs",
            ".scf",
            ".scr",
            ".sct",
            ".shb",
            ".shs",
            ".sys",
            ".u3p",
            ".vb",
            ".vbe",
            ".vbs",
            ".vbscript",
            ".ws",
            ".wsc",
            ".wsf",
            ".wsh",
        };

        /// <summary>
        /// This list is checked only by IsExecutable, not by the .url content scan.
        /// </summary>
        private static readonly string[] ExtendedListOfExecutableFileExtensions =
        {
            // .com wird von der offiziellen Liste leider ausgespart obwohl es eigentlich auch gefährlich ist
            ".com"
        };

        /// <summary>
        /// Führt die angegebene Datei mit dem im System definierten Programm aus
        /// Dateien mit gefährlicher Endung ( so etwas wie *.exe ) werden nicht geöffnet
        /// Dabei wird auf ein paar mehr Endungen geprüft als in AddressIsExecutable ( ohne *.exe :-) )
        /// Es handelt sich dabei um dieselben Endungen wie in Vorgänger-Viewer ( VB-COM-Operationen.ShellLaunch )
        /// </summary>
        /// <param name="filePath">Pfad zur Datei</param>
        public static void OpenInDefaultApplicationWithExecutableCheck(string filePath)
        {
            // A refusal ends the call; the user must export the file and open it outside the
            // viewer.
            if (IsExecutable(filePath))
            {
                MessageBox.Show(
                    "Die Datei wird nicht geöffnet, da es sich um eine ausführbare Datei handelt, welche möglicherweise gefährlichen Code enthält. Falls Sie die Datei trotzdem öffnen möchten, speichern Sie diese Datei über die „Exportieren“-Funktion auf Ihrer Festplatte und öffnen Sie sie über das Dateisystem.",
                    "TORDEREL Dokument-Viewer - Fehler beim Öffnen");
                return;
            }

            // Internetlinks sind kein Problem. Zur Sicherheit wird aber der Inhalt der "*.url" Datei geprüft.
            if (ContainsUrlContentExecutableFileLink(filePath))
            {
                var msg = "Die Datei die Sie öffnen möchten, verweist auf eine ausführbare Datei, welche möglicherweise gefährlichen Code enthält.\n\n" +
                          "Falls Sie die Datei trotzdem öffnen möchten, wählen Sie „Ja“.\n" +
                          "Wenn Sie die Aktion abbrechen wollen, wählen Sie „Nein“.";

                // Any answer other than Yes cancels the opening.
                var result = MessageBox.Show(msg, "TORDEREL Dokument-Viewer - Potentiell gefährlicher Link", MessageBoxButton.YesNo);
                if (result != MessageBoxResult.Yes)
                {
                    return;
                }
            }

            OpenInDefaultApplication(filePath);
        }

        public static void OpenInDefaultApplication(string filePath)
        {
            try
            {
                // On .NET Framework UseShellExecute defaults to true, so the file opens in the
                // program registered for its extension. A file without an association throws, and
                // every exception leads to OpenWith.
                Process.Start(new ProcessStartInfo(filePath));
            }
            catch (Exception)
            {
                // Die Datei hat keine Zuordnung zu einem definierten Programm, der Anwender wird sie also selbst auswählen müssen
                // Somit ist für TORDEREL ein OpenWith fällig, dass er selbst wählen kann, mit welchem
                // Text-, Grafik- oder Datenbankprogramm er die Datei öffnet
                OpenWith(filePath);
            }
        }

        private static void OpenWith(string filePath)
        {
            try
            {
                // Shows the system Open With dialog for the file, with the path appended unquoted
                // after the function name. ErrorDialog lets the shell report a start failure
                // itself. Any remaining exception is ignored, so the user may see nothing.
                var psi = new ProcessStartInfo("rundll32.exe")
                {
                    Arguments = "shell32.dll, OpenAs_RunDLL " + filePath,
                    ErrorDialog = true // Fehlermeldungen des OpenWith sind angebracht
                };
                Process.Start(psi);
            }
            catch (Exception)
            {
                // Der shell-OpenWith-Aufruf ist fehlgeschlagen :-(
            }
        }

        /// <summary>
        /// Überprüft Dateien nach gefährlichen Endungen und liefert dann wahr
        /// </summary>
        /// <param name="filePath">Dateipfad</param>
        /// <returns>Wenn true, dürfen die Dateien nicht geöffnet werden</returns>
        private static bool IsExecutable(string filePath)
        {
            // Path.GetExtension yields null only for a null path, hence the fallback. Lowercasing
            // makes the check case-insensitive, so "Setup.EXE" gives ".exe" and is blocked. Only
            // the last extension counts, so "a.exe.pdf" passes.
            var extension = Path.GetExtension(filePath) ?? string.Empty;
            return ListOfExecutableFileExtensions.Contains(extension.ToLowerInvariant()) || 
                   ExtendedListOfExecutableFileExtensions.Contains(extension.ToLowerInvariant());        // "gefährliche" Datei
        }

        /// <summary>
        /// Überprüft Verknüpfungsdateien `xxx.url` nach gefährlichen Endungen und liefert dann wahr
        /// `*.url` sind normalerweise Verknüpfungen mit Internetseiten, 
        /// es kann aber vorkommen, daß der Inhalte auch auf andere Endungen verweist 
        /// </summary>
        /// <param name="filePath">Dateipfad</param>
        /// <returns>Wenn true, dürfen die Dateien nicht geöffnet werden</returns>
        private static bool ContainsUrlContentExecutableFileLink(string filePath)
        {
            if (string.IsNullOrEmpty(filePath))
            {
                return false;
            }

            // Upper-casing makes the match case-insensitive, so .url, .URL and .Url all get the
            // content check.
            var extension = Path.GetExtension(filePath).ToUpperInvariant();

            if (extension != ".URL")
            {
                return false;
            }

            // Reads the whole file. A read failure, such as a missing file, throws out of
            // OpenInDefaultApplicationWithExecutableCheck.
            var fileContent = File.ReadAllText(filePath);
            if (string.IsNullOrWhiteSpace(fileContent))
            {
                return false;
            }

            // A plain ordinal, case-insensitive substring search anywhere in the text. A target
            // ending in .json is therefore flagged, because it contains ".js".
            if (!ListOfExecutableFileExtensions.Any(ext => fileContent.IndexOf(ext, StringComparison.OrdinalIgnoreCase) >= 0))
            {
                return false;
            }

            return true;        // "gefährliche" Datei

        }
    }
}
