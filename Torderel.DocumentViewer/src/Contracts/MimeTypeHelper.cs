/*
 * Answers two questions: which MIME type a file name has, and which extension a MIME type has.
 * GetMimeType asks only the registry. GetFileExtension prefers MimeTypeMap and the type's standard
 * extension, and falls back to the registry's MIME database. GetFileExtensionOrUnknown checks that
 * result and always returns something usable as a file extension.
 */
using System;
using System.IO;
using System.Linq;
using Torderel.DocumentViewer.Contracts.Enums;

namespace Torderel.DocumentViewer.Contracts
{
    /// <summary>
    /// This class has some helper methods to determine mime types and file extensions.
    /// </summary>
    public static class MimeTypeHelper
    {
        /// <summary>
        /// Gets the mime type.
        /// </summary>
        /// <param name="fileName">Name of the file.</param>
        /// <returns>The mime type of a file specified by the file name.</returns>
        public static string GetMimeType( string fileName )
        {
            // ClassesRootRegistry returns "application/unknown" when nothing is found.
            return ClassesRootRegistry.GetMimeTypeFromRegistry( ( Path.GetExtension( fileName ) ?? string.Empty ).ToLowerInvariant() );
        }

        /// <summary>
        /// Convert mime type to our file type.
        /// </summary>
        /// <param name="mimeType">Mime type.</param>
        /// <returns>The file type</returns>
        [Obsolete( "Use class FileTypeHelper instead. This class will be deleted in future versions.", false )]
        public static FileType MimeToFileType( string mimeType )
        {
            // The same lookup as the MIME step of FileTypeHelper.GetFileType, without any registry
            // fallback.
            return MimeTypeMap.GetFileType( mimeType );
        }

        /// <summary>
        /// Gets the file extension for a specific mime type or the unknown extension when nothing is found
        /// </summary>
        /// <param name="mimeType">the mime type for which to retrieve the file types for</param>
        /// <returns>the extension of the file type or the unknown extension</returns>
        public static string GetFileExtensionOrUnknown( string mimeType )
        {
            string fileExtension = GetFileExtension( mimeType );

            // A value that does not start with a dot is not used, since registry values are taken
            // as they are stored.
            if (!string.IsNullOrEmpty( fileExtension ) && fileExtension.StartsWith( "." ))
            {
                // Rejects an extension holding any character Path.GetInvalidFileNameChars lists,
                // such as '/' or '"', so the result can be appended to a file name.
                if (fileExtension.Any( c => Path.GetInvalidFileNameChars().Contains( c ) ))
                {
                    return FileTypeExtensions.ToFileExtension( FileType.Unknown );
                }

                return fileExtension;
            }

            // Gives ".unknown", the name-derived extension of FileType.Unknown.
            return FileTypeExtensions.ToFileExtension( FileType.Unknown );
        }

        /// <summary>
        /// Gets the file extension for a specific mime type or NULL when nothing is found
        /// </summary>
        /// <param name="mimeType">the mime type for which to retrieve the file types for</param>
        /// <returns>the extension of the file type or NULL</returns>
        public static string GetFileExtension( string mimeType )
        {
            // A table hit wins and yields the standard extension: "image/jpeg" → Jpeg → ".jpg",
            // "image/tiff" → ".tif", "text/html" → ".html".
            FileType fileType = MimeTypeMap.GetFileType( mimeType );

            // Only unlisted MIME types reach the registry; a null MIME type comes back from there
            // as null.
            string fileExtension = fileType == FileType.Unknown
                ? ClassesRootRegistry.GetExtensionFromRegistry( mimeType )
                : fileType.ToFileExtension();

            // Both null and an empty registry result are turned into null.
            if (!string.IsNullOrEmpty( fileExtension ))
            {
                return fileExtension;
            }

            return null;
        }
    }
}
