/*
 * Builds unique paths for temporary files in the shared TempDocs folder. Each file name is the
 * instance's prefix, then twenty hex digits taken from a new GUID, then the extension. The prefix
 * is held by PrefixFileManagerBase, the same base PrefixFileRemover uses, so a remover with the
 * same prefix can later delete these files.
 */
using System;
using System.IO;
using Torderel.DocumentViewer.Utils.Extensions;
using Torderel.DocumentViewer.Utils.FileSystem;
using RealTimeTracing = Torderel.DocumentViewer.Contracts.RealTimeTracing;

namespace Torderel.DocumentViewer.Utils.FileManagement
{
    public sealed class PrefixFilepathGenerator : PrefixFileManagerBase
    {
        private readonly IDirectoryWrapper _directoryWrapper;
        /// <summary>
        /// With an empty prefix, names start straight with the GUID digits, and a remover built
        /// with an empty prefix matches every file in the folder.
        /// </summary>
        public static PrefixFilepathGenerator FromEmptyPrefix()
        {
            return new PrefixFilepathGenerator("");
        }

        public PrefixFilepathGenerator(string prefix) : this(prefix, new DirectoryWrapper())
        {
        }

        internal PrefixFilepathGenerator(string prefix, IDirectoryWrapper directoryWrapper) : base(prefix)
        {
            _directoryWrapper = directoryWrapper;
        }

        /// <summary>
        /// generates a filepath with a guid and the given prefix
        /// </summary>
        public string Generate(string extension)
        {
            using (var trace = new RealTimeTracing.DispatchedTraceScope(OpCodes.PrefixFilepathGeneratorModule.Generate,
                "extension: " + extension))
            {
                trace.TraceInfo(@"Try to get GenerateUniqueTempFileName for file extension: " + extension);
            }
            // The folder is created on every call, before the path is built, so the caller can
            // write to the returned path at once; the file itself is not created.
            _directoryWrapper.CreateDirectory(TempPathConstants.PathToTempDirectory);

            return Path.Combine(
                TempPathConstants.PathToTempDirectory,
                GenerateTempFileName(extension, Guid.NewGuid().ToTwentyDigitString(), Prefix));
        }

        /// <summary>
        /// The parts are joined with no separator, so the extension must carry its own dot: prefix
        /// "scan_" with ".png" gives "scan_", then 20 hex digits, then ".png".
        /// </summary>
        private static string GenerateTempFileName(string fileExtension, string guid, string prefix)
        {
            return prefix + guid + fileExtension;
        }
    }
}
