/*
 * Manages the viewer's temporary files in the temp directory. DeleteOldFiles removes top-level
 * files and subfolders whose last access lies further back than the given interval. Each failed
 * deletion, such as a file still open, is traced and skipped so the sweep continues.
 * GetPathToFileFromActiveDocumentPart returns a file-system path for a document part. That is
 * either the part's own local path or a copy of its stream written to a fresh temp subfolder from
 * DirectoryFilepathGenerator.
 */
using Torderel.DocumentViewer.Contracts;
using Torderel.DocumentViewer.Contracts.Enums;
using Torderel.DocumentViewer.Contracts.Interfaces;
using Torderel.DocumentViewer.Contracts.RealTimeTracing;
using Torderel.DocumentViewer.OpCodes;
using System;
using System.IO;
using System.Linq;

namespace Torderel.DocumentViewer.Utils.FileManagement
{
    public abstract class FileManagerBase
    {
        /// <summary>
        /// Löscht die Dateien aus TempFolder welche älter als [Stunden] sind
        /// </summary>
        public static void DeleteOldFiles(TimeSpan invervalForFilesKeep)
        {
            if (!Directory.Exists(TempPathConstants.PathToTempDirectory))
            {
                return;
            }

            // A file's age is now minus its last access time, and it must strictly exceed the
            // interval. With a two-hour interval, a file last accessed three hours ago is deleted,
            // while one accessed exactly two hours ago is kept.
            DeleteFiles(
                Directory.GetFiles(TempPathConstants.PathToTempDirectory)
                    .Where(file => DateTime.Now.Subtract(File.GetLastAccessTime(file)).CompareTo(invervalForFilesKeep) > 0));

            // A subfolder's own last access time decides, independent of the files inside it.
            DeleteDirectories(
                Directory.EnumerateDirectories(TempPathConstants.PathToTempDirectory)
                    .Where(directory => DateTime.Now.Subtract(Directory.GetLastAccessTime(directory)).CompareTo(invervalForFilesKeep) > 0));
        }

        /// <summary>
        /// Erstellt aus dem Document Part aus TempFolder die zu verwendende Datei und gibt den Dateipfad zurück
        /// </summary>
        public static string GetPathToFileFromActiveDocumentPart(IDocumentPart documentPart)
        {
            Directory.CreateDirectory(TempPathConstants.PathToTempDirectory);

            string pathToFile;

            FileDefinition fileDefinition = documentPart.FileDefinition;

            if (fileDefinition.FileSourceType == FileSourceType.Filesystem)
            {
                // File sources are used in place, with no copy into the temp directory.
                pathToFile = fileDefinition.FileUrl.LocalPath;
            }
            else
            {
                DirectoryFilepathGenerator directoryFilepathGenerator = new DirectoryFilepathGenerator();
                string fileName = GetFilenameWithoutPath(fileDefinition);
                pathToFile = directoryFilepathGenerator.Generate(fileName);

                // An existing file at the generated path is reused as is, without rewriting its
                // content.
                if (File.Exists(pathToFile))
                {
                    return pathToFile;
                }

                // File.Create creates or truncates the file, and the part's whole stream is copied
                // into it.
                using (FileStream fileStream = File.Create(pathToFile))
                {
                    documentPart.GetDocumentPartStream().CopyTo(fileStream);
                }
            }

            return pathToFile;
        }

        /// <summary>
        /// Erstellt die Datei name mit erweiterung
        /// </summary>
        private static string GetFilenameWithoutPath(FileDefinition fileDefinition) => Path.GetFileName(fileDefinition.FileName);

        /// <summary>
        /// Die Datei werden bei geöffneten Datei nicht gelöscht
        /// </summary>
        private static void DeleteFiles(System.Collections.Generic.IEnumerable<string> filesToDelete)
        {
            using var fileDeleteTraceScope = new DispatchedTraceScope(FileManagerBaseModule.DeleteFiles, $"filesToDelete: filesToDelete");

            var filesReadyToDelete = filesToDelete.Where(File.Exists);

            foreach (var file in filesReadyToDelete)
            {
                try
                {
                    // The read-only bit is cleared first because File.Delete refuses read-only
                    // files.
                    File.SetAttributes(file, File.GetAttributes(file) & ~FileAttributes.ReadOnly);
                    File.Delete(file);
                }
                catch (Exception e)
                {
                    fileDeleteTraceScope.TraceError(e);
                }
            }
        }

        private static void DeleteDirectories(System.Collections.Generic.IEnumerable<string> directoriesToDelete)
        {
            using var directoryDeleteTraceScope =
                new DispatchedTraceScope(FileManagerBaseModule.DeleteDirectories, $"directoriesToDelete: directoriesToDelete");

            var directories = directoriesToDelete.Where(Directory.Exists);

            foreach (var directory in directories)
            {
                // Top-level files have their read-only bit cleared first, so the recursive Delete
                // can remove them. If the Delete fails, the failure is traced and the folder stays
                // in place.
                DeleteFiles(Directory.EnumerateFiles(directory));
                try
                {
                    Directory.Delete(directory, true);
                }
                catch (Exception e)
                {
                    directoryDeleteTraceScope.TraceError(e);
                }
            }
        }
    }
}
