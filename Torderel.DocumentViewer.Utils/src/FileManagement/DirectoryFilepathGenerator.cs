/*
 * Produces a path for a new temporary file. Each call creates a fresh subfolder under the temp
 * directory, named from a new GUID via ToEightDigitString, and places the bare file name inside
 * it. The same name requested twice therefore yields two different paths. The folder is created
 * here, but creating the file is left to the caller. The directory wrapper can be injected through
 * the internal constructor.
 */
using Torderel.DocumentViewer.Utils.Extensions;
using Torderel.DocumentViewer.Utils.FileSystem;
using System.IO;
using Torderel.DocumentViewer.Contracts.RealTimeTracing;
using System;
using Torderel.DocumentViewer.OpCodes;
using Torderel.Framework.Diagnostics.RealTimeTracing;

namespace Torderel.DocumentViewer.Utils.FileManagement
{
    /// <summary>
    /// Class for generating a directory filepath for storing a file from a byte stream on filesystem.
    /// </summary>
    public class DirectoryFilepathGenerator
    {
        private readonly IDirectoryWrapper _directoryWrapper;

        /// <summary>
        /// Creates a new instance of class <see cref="DirectoryFilepathGenerator"/>.
        /// </summary>
        public DirectoryFilepathGenerator() : this(new DirectoryWrapper())
        {
        }

        internal DirectoryFilepathGenerator(IDirectoryWrapper directoryWrapper)
        {
            _directoryWrapper = directoryWrapper;
        }

        /// <summary>
        /// Generates entire temporary file path for given partial file name.
        /// </summary>
        /// <param name="filename">partial file name including file extension, excluding path</param>
        /// <returns>complete generated file path</returns>
        public string Generate(string filename)
        {
            // Without a name, the file gets a GUID-derived name and so has no extension.
            if (string.IsNullOrEmpty(filename))
            {
                filename = System.Guid.NewGuid().ToEightDigitString();
            }

            var numberedDirectoryName = System.Guid.NewGuid().ToEightDigitString();

            // This call only writes a trace entry with the name and folder; it changes neither
            // value.
            GenerateUniqueTempFileName(filename, numberedDirectoryName);

            SetTempDirectoryPathWithNumberDirectoryName(out var pathToTempDirectory, numberedDirectoryName);
            CreateDirectoryIfNotExists(pathToTempDirectory);

            // FileInfo.Name keeps only the last path segment, so "sub\invoice.pdf" becomes
            // "invoice.pdf". Folders in the name are dropped, and the file always lands directly
            // in the new subfolder.
            var numberedFilename = GetFilenameWithoutPath(filename);

            var combinePathAndFilename = Path.Combine(pathToTempDirectory, numberedFilename.Name);

            return combinePathAndFilename;
        }

        private void GenerateUniqueTempFileName(string filename, string numberedDirectoryName)
        {
            using var traceScope = new DispatchedTraceScope(DirectoryFilepathGeneratorModule.Generate, $"filename: {filename}");
            traceScope.TraceInfo($"Try to get GenerateUniqueTempFileName for filename {filename} in directory name {numberedDirectoryName}");
        }

        /// <summary>
        /// Generates a path to store temporarily file
        /// </summary>
        /// <param name="pathToTempDirectory">path to store temporarily files</param>
        /// <param name="numberedDirectoryName">name of directory as 8 digit number</param>
        private void SetTempDirectoryPathWithNumberDirectoryName(out string pathToTempDirectory, string numberedDirectoryName) =>
            pathToTempDirectory = Path.Combine(TempPathConstants.PathToTempDirectory, numberedDirectoryName);

        /// <summary>
        /// Generates a directory if no directory was created
        /// </summary>
        /// <param name="pathToTempDirectory">Directory path</param>
        private void CreateDirectoryIfNotExists(string pathToTempDirectory)
        {
            // With the default wrapper this forwards to Directory.CreateDirectory, which does
            // nothing for an existing folder, so no check is made first.
            _directoryWrapper.CreateDirectory(pathToTempDirectory);
        }

        private FileInfo GetFilenameWithoutPath(string filename) => new FileInfo(filename);
    }
}
