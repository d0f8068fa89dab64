/*
 * Deletes the temporary files that a PrefixFilepathGenerator with the same prefix placed in the
 * TempDocs folder. DeleteFiles lists the matching files and hands each one to DeleteFile. Errors
 * are traced at both levels and never rethrown, so a failed cleanup leaves files behind rather
 * than breaking the caller.
 */
using System;
using System.Linq;
using Torderel.DocumentViewer.Utils.FileSystem;
using RealTimeTracing = Torderel.DocumentViewer.Contracts.RealTimeTracing;

namespace Torderel.DocumentViewer.Utils.FileManagement
{
    public sealed class PrefixFileRemover : PrefixFileManagerBase
    {
        private readonly IFileWrapper _file;
        private readonly IDirectoryWrapper _directory;

        public PrefixFileRemover(string prefix)
            : this(prefix, new FileWrapper(), new DirectoryWrapper())
        {}

        internal PrefixFileRemover(string prefix, IFileWrapper file, IDirectoryWrapper directory) : base(prefix)
        {
            _file = file;
            _directory = directory;
        }

        /// <summary>
        /// Deletes all files in the TempDocs Folder which starts with the given prefix
        /// </summary>
        public void DeleteFiles()
        {
            using (var trace = new RealTimeTracing.DispatchedTraceScope(OpCodes.PrefixFileRemoverModule.DeleteFiles))
            {
                // If the folder was never created there is nothing to delete, so the method
                // returns without tracing an error.
                if (!_directory.Exists(TempPathConstants.PathToTempDirectory))
                    return;

                try
                {
                    // The search pattern is the prefix followed by "*.*", so an empty prefix
                    // matches every file in the folder. The Exists filter drops files that vanish
                    // between listing and deleting.
                    var files = _directory.GetFiles(TempPathConstants.PathToTempDirectory, Prefix + "*.*").Where(_file.Exists);

                    foreach (var file in files)
                    {
                        DeleteFile(file);
                    }
                }
                catch (Exception ex)
                {
                    trace.TraceError(ex);
                }
            }
        }

        /// <summary>
        /// Each file gets its own try block, so one file that cannot be deleted is traced and
        /// skipped while the remaining files are still processed by the loop.
        /// </summary>
        private void DeleteFile(string path)
        {
            using (var trace = new RealTimeTracing.DispatchedTraceScope(OpCodes.PrefixFileRemoverModule.DeleteFile,
                "path: " + path))
            {
                try
                {
                    _file.MakeWritable(path);
                    _file.Delete(path);
                }
                catch (Exception ex)
                {
                    trace.TraceError(ex);
                }
            }
        }
    }
}
