/*
 * Decides whether analyze mode is on and builds paths for diagnostic dump files under an Analyzer
 * folder in the temp root. A static current directory is shared by all callers.
 * SetCurrentDocumentDirectory and SetCurrentPageDirectory point it at a per-document or per-page
 * subfolder, and PrepareFullFileName places each new file there. Until one of those setters has
 * been called, files go to the Analyzer root. The two trace helpers record saves that were skipped
 * or failed.
 */
#region

using Torderel.DocumentViewer.OpCodes;
using Torderel.DocumentViewer.Utils.FileManagement;
using Torderel.Framework.Diagnostics.RealTimeTracing;
using System;
using System.IO;

#endregion

namespace Torderel.DocumentViewer.Utils.ProblemAnalyzer
{
    /// <summary>
    /// Hilfsklasse für den Analyzer
    /// </summary>
    public static class AnalyzerHelper
    {
        /// <summary>
        /// Null means the flag has not been read yet. After the first access it holds the registry
        /// result for the rest of the process, so a changed registry value only takes effect after
        /// a restart.
        /// </summary>
        private static bool? _isAnalyzeModeEnabled;

        public static bool IsAnalyzeModeEnabled
        {
            get
            {
                if (_isAnalyzeModeEnabled == null)
                {
                    _isAnalyzeModeEnabled = ViewerRegistrySettingsReader.IsAnalyzeModeEnabled;
                }

                return _isAnalyzeModeEnabled.Value;
            }
        }

        /// <summary>
        /// Erzeugung des Pfades im Temp Verzeichnis für den Analyzer
        /// </summary>
        private static string TempDirectory
        {
            get
            {
                // The path is recomputed on every access. CreateDirectory does nothing when the
                // folder already exists, so every reader can rely on the folder being present.
                var destinationDirectory = Path.Combine(TempPathConstants.PathToRootTempDirectory, @"Analyzer");
                Directory.CreateDirectory(destinationDirectory);

                return destinationDirectory;
            }
        }

        /// <summary>
        /// Erstellung eines absoluten Pfades für eine Datei im Temp
        /// Verzeichnis des Containers für einen Analyzer
        /// </summary>
        /// <param name="classAndMethodName">Klasse-Methode</param>
        /// <param name="operation">Operation</param>
        /// <param name="fileExtension">Datei-Erweiterung</param>
        /// <returns>Path und Datei und Erweiterung</returns>
        public static string PrepareFullFileName(string classAndMethodName, string fileExtension, string operation)
        {
            // lege den Namen der Datei, basierend auf Zeitstempel, Methode und Operation fest
            // wir benötigen einen fixen Zeitstempel als Bestandteil des Dateinamens nach dem x die einzelnen Operationen auseinander
            // gehalten werden

            var shortClassMethodName = classAndMethodName + " " + operation;

            // sollte der kombinierte Methodenname nun länger als 100 Zeichen sein, verkürzen wir ihn auf 100 Zeichen
            if (shortClassMethodName.Length > 100)
            {
                shortClassMethodName = shortClassMethodName.Substring(0, 100);
            }

            // The name is the current time to the millisecond, a space, then the shortened name.
            // Trim drops the trailing space left by an empty operation, so "Viewer.Render" with no
            // operation becomes "<timestamp> Viewer.Render". Two calls with the same names in the
            // same millisecond produce the same path.
            var fileName = string.Format("{0:yyyyMMddHHmmss.fff} {1}", DateTime.Now, shortClassMethodName).Trim();

            if (string.IsNullOrEmpty(_currentPageDirectory))
            {
                _currentPageDirectory = TempDirectory;
            }

            // The extension is lowercased: ImageFormat.Bmp, whose ToString is "Bmp", gives ".bmp".
            var fullFileName = Path.Combine(_currentPageDirectory, fileName + "." + fileExtension.ToLower());

            return fullFileName;
        }

        /// <summary>
        /// Da es nicht immer möglich ist, einen Indikator für die Seitenzahl mitzunbenennen, verwenden wir diese Methode
        /// als generische Lösung. Sie bedarf aber einem Aufruf für jede Seite im PVD Modul.
        /// </summary>
        /// <param name="fileName">PhysicalFilename des DigitalObject</param>
        /// <param name="pageNumber">aktuell angezeigte Seite</param>
        public static void SetCurrentPageDirectory(string fileName, int pageNumber)
        {
            if (!IsAnalyzeModeEnabled)
            {
                return;
            }

            // The resulting layout is Analyzer\<parent folder name of fileName>\<timestamp -
            // page>. Every call, even for the same page, therefore opens a fresh subfolder.
            var pageString = string.Format("{0:yyyyMMddHHmmss.fff} - {1}", DateTime.Now, pageNumber).Trim();

            // wir erstellen für das aktuelle Digital Object' fileName ein Verzeichnis und eine Unterverzeichnis für die aktuell
            // angezeigte Seite
            _currentPageDirectory = Path.Combine(TempDirectory, DocumentGuidStringFromFilePath(fileName), pageString);

            Directory.CreateDirectory(_currentPageDirectory);
        }

        public static void SetCurrentDocumentDirectory(string fileName)
        {
            if (!IsAnalyzeModeEnabled)
            {
                return;
            }

            // A null or empty name resets the target to the Analyzer root itself.
            if (string.IsNullOrEmpty(fileName))
            {
                _currentPageDirectory = TempDirectory;
                return;
            }

            // wir erstellen für das aktuelle Digital Object' fileName ein Verzeichnis und eine Unterverzeichnis
            _currentPageDirectory = Path.Combine(TempDirectory, DocumentGuidStringFromFilePath(fileName));

            Directory.CreateDirectory(_currentPageDirectory);
        }

        private static string _currentPageDirectory = string.Empty;

        public static void WriteNotSuccessTraceScope(OPCode saveFileToTemp, string gdPictureImagingName) =>
            new TraceScope(saveFileToTemp, $"{gdPictureImagingName}: The conversion was not successful file == null").Done();

        public static void WriteExceptionTraceScope(OPCode opcode, string type, string classAndMethodName, string operation,
            string message) =>
            new TraceScope(opcode,
                    $"{type}: Analyzer could not save the converted document in: classAndMethodName:{classAndMethodName}, operation:{operation}, message:{message}")
                .Done();

        private static string DocumentGuidStringFromFilePath(string filePath)
        {
            // Only backslashes separate segments. The second-to-last segment is the name of the
            // folder holding the file; for example, "D:\Store\Doc1\page.tif" gives "Doc1".
            var fileNameWithoutPageNumber = filePath?.Split('\\');

            // Without any backslash, the Analyzer root path itself is returned. Because that path
            // is rooted, Path.Combine in the callers discards the preceding TempDirectory
            // argument, so the result still lies directly under the Analyzer root.
            if (fileNameWithoutPageNumber == null || fileNameWithoutPageNumber.Length < 2)
            {
                return TempDirectory;
            }

            var indexOfDocumentGuidDirectory = fileNameWithoutPageNumber.Length - 2;
            return fileNameWithoutPageNumber[indexOfDocumentGuidDirectory];
        }
    }
}
