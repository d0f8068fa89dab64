/*
 * Asks a converting engine for the attachments of a mail or PDF file, writes each returned
 * attachment to its own temporary file and returns their paths. The arguments are checked first
 * (not null, file exists, has an extension), the extension is mapped to a FileType, and the engine
 * call runs inside TryCatchHelper with CatchException as the failure handler.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Torderel.DocumentViewer.Contracts;
using Torderel.DocumentViewer.Contracts.Enums;
using Torderel.DocumentViewer.Contracts.RealTimeTracing;
using Torderel.DocumentViewer.IConverterService;
using Torderel.DocumentViewer.OpCodes;
using Torderel.DocumentViewer.Utils.Extensions;
using Torderel.DocumentViewer.Utils.FileManagement;

// ReSharper disable once CheckNamespace
namespace Torderel.DocumentViewer.Converting
{
    // ReSharper disable once InconsistentNaming

    /// <summary>
    /// Provides helper methods for file attachment extraction.
    /// </summary>
    public static class AttachmentExtractionHelper
    {
        /// <summary>
        /// Extracts the attachements of a document.
        /// </summary>
        /// <param name="file">The path of the file.</param>
        /// <param name="convertingEngine">The converting engine.</param>
        /// <returns>Enumerable of file paths.</returns>
        public static IEnumerable<string> ExtractAttachments(string file, IConvertingEngine convertingEngine)
        {
            ThrowsOnInvalidArguments(file, convertingEngine);

            var extension = Path.GetExtension(file);

            // The file type is taken only from the extension, so a path whose extension is empty
            // is rejected before the engine is asked.
            if (string.IsNullOrEmpty(extension))
            {
                throw new System.ArgumentException("file " + file + " does not contain correctly defined file extension", nameof(file));
            }

            var fileType = FileTypeHelper.GetFileType(extension);

            // This empty sequence stays the result when the lambda throws before assigning it, for
            // example when the engine returns null because it was never started and reading
            // .Result fails.
            var result = Enumerable.Empty<string>();
            // The sequence is materialized inside the handler, so SaveToTempFile runs once per
            // attachment here and exceptions from writing are handled by CatchException.
            TryCatchHelper.TryCatch(
                () =>
                    result =
                        convertingEngine.ExtractAttachments(file, fileType)
                            .Result.Select(SaveToTempFile).ToList(), CatchException);

            return result;
        }

        private static void ThrowsOnInvalidArguments(string file, IConvertingEngine convertingEngine)
        {
            if (file == null)
            {
                throw new System.ArgumentNullException(nameof(file));
            }

            if (convertingEngine == null)
            {
                throw new System.ArgumentNullException(nameof(convertingEngine));
            }

            if (!File.Exists(file))
            {
                throw new System.ArgumentException("file " + file + " does not exist", nameof(file));
            }
        }

        /// <summary>
        /// Only records the exception as an error in a short-lived trace scope and does not rethrow
        /// it.
        /// </summary>
        private static void CatchException(System.Exception e)
        {
            using (var scope = new DispatchedTraceScope(AttachmentExtractionHelperModule.ExtractAttachments))
            {
                scope.TraceError(e);
            }
        }

        /// <summary>
        /// Each attachment's file name is given to DirectoryFilepathGenerator to get a target path,
        /// and all its bytes are written there in one call, replacing any file already at that
        /// path.
        /// </summary>
        private static string SaveToTempFile(AttachmentResult attachment)
        {
            var filePath = new DirectoryFilepathGenerator().Generate(attachment.Result.Filename);
            File.WriteAllBytes(filePath, attachment.Result.FileContent);
            return filePath;
        }
    }
}
