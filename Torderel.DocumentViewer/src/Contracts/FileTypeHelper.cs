/*
 * Works out a FileType for a path in up to three steps, each tried only while the one before gives
 * Unknown. It tries the extension in ExtensionMap, then the registry's MIME type for that
 * extension in MimeTypeMap, then the extension the registry links to that MIME type, again in
 * ExtensionMap. It also lists the extensions ExtensionMap knows.
 */
using System.Collections.Generic;
using System.IO;
using Torderel.DocumentViewer.Contracts.Enums;

namespace Torderel.DocumentViewer.Contracts
{
    /// <summary>
    /// This class has some helper methods to determine the file type of a given path.
    /// </summary>
    public static class FileTypeHelper
    {
        /// <summary>
        /// Gets the type of the file.
        /// </summary>
        /// <param name="path">The path.</param>
        /// <returns>The type of the file.</returns>
        public static FileType GetFileType( string path )
        {
            // Keeps the dot and the case, e.g. "C:\Belege\Scan.PDF" → ".PDF"; a name without an
            // extension gives an empty string, which ExtensionMap maps to Unknown.
            string fileExtension = Path.GetExtension( path );

            FileType fileType = ExtensionMap.GetFileType( fileExtension );

            if (fileType != FileType.Unknown)
            {
                return fileType;
            }

            // Never null: a missing registry value becomes "application/unknown", which
            // MimeTypeMap does not list.
            string fileMimeType = ClassesRootRegistry.GetMimeTypeFromRegistry( fileExtension );

            fileType = MimeTypeMap.GetFileType( fileMimeType );

            if (fileType != FileType.Unknown)
            {
                return fileType;
            }

            fileExtension = ClassesRootRegistry.GetExtensionFromRegistry( fileMimeType );

            fileType = ExtensionMap.GetFileType( fileExtension );

            return fileType;
        }

        /// <summary>
        /// Gets the supported file extensions
        /// </summary>
        /// <returns></returns>
        public static IEnumerable<string> GetSupportedFileExtensions()
        {
            var supportedFileExtensions = new string[ExtensionMap.ExtensionDictionary.Count];
            // Copied into a new array so callers cannot change the map through the result; entries
            // keep their dot, e.g. ".jpg".
            ExtensionMap.ExtensionDictionary.Keys.CopyTo( supportedFileExtensions, 0 );

            return supportedFileExtensions;
        }
    }
}
