/*
 * Converts between FileType values and dot-prefixed file extensions. ToFileExtension builds the
 * extension from the enum member's name, with an override table for types whose usual extension is
 * shorter than that name. ToFileType drops the leading dot and passes the rest to
 * FileDefinition.ToFileType, which adds a dot again and looks the result up in ExtensionMap.
 */
using System;
using System.Collections.Generic;
using Torderel.DocumentViewer.Contracts.Enums;

namespace Torderel.DocumentViewer.Contracts
{
    /// <summary>
    /// defines some file type extensions
    /// </summary>
    public static class FileTypeExtensions
    {
        /// <summary>
        /// Only types whose lower-cased name would give the wrong extension need an entry; without
        /// these, Jpeg would become ".jpeg" and Tiff ".tiff".
        /// </summary>
        private static readonly IDictionary<FileType, string> FileTypeToFileExtensionExemptions = new Dictionary<FileType, string>
                                                                                                  {
                                                                                                      { FileType.Jpeg, ".jpg" },
                                                                                                      { FileType.Tiff, ".tif" }
                                                                                                  };
        /// <summary>
        /// To file extension.
        /// </summary>
        /// <param name="fileType">Type of the file.</param>
        /// <returns>The extension of the file</returns>
        public static string ToFileExtension( this FileType fileType )
        {
            // Every other member lowers its name with the invariant culture, e.g. Docx → ".docx",
            // Html → ".html", Unknown → ".unknown".
            return FileTypeToFileExtensionExemptions.TryGetValue( fileType, out string fileTypeString ) ? fileTypeString : "." + fileType.ToString().ToLowerInvariant();
        }

        /// <summary>
        /// Get the file type for a specific extension
        /// </summary>
        /// <param name="fileExtension">The file extension, including the dot (.)</param>
        /// <returns>File type</returns>
        [Obsolete( "Use FileTypeHelper.GetFileTypeOfExtension instead. This Method will be deleted in future Versions." )]
        public static FileType ToFileType( this string fileExtension )
        {
            if (fileExtension == null)
            {
                throw new ArgumentNullException( nameof( fileExtension ) );
            }

            // Null was handled above, so only the empty string reaches this check; without it
            // Substring(1) would throw ArgumentOutOfRangeException.
            if (string.IsNullOrEmpty( fileExtension ))
            {
                throw new ArgumentException( "file extension is empty", nameof( fileExtension ) );
            }

            // The first character is dropped whatever it is, so the dot must be included: ".PDF" →
            // "PDF" → ".PDF" → Pdf, while "pdf" → "df" → ".df" → Unknown.
            return FileDefinition.ToFileType( fileExtension.Substring( 1 ) );
        }
    }
}
