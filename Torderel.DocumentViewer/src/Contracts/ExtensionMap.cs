/*
 * Holds the fixed table from dot-prefixed, lower-case extensions to FileType values, and the
 * lookup over it. Several extensions share one type (".jpg"/".jpeg", ".gif"/".giff",
 * ".tif"/".tiff", ".htm"/".html"), so the table is many-to-one and cannot simply be inverted;
 * FileTypeExtensions.ToFileExtension has its own override table for that direction. The keys also
 * serve as the supported-extension list returned by FileTypeHelper.GetSupportedFileExtensions, so
 * a new key widens that list too. Keys must stay lower case, because lookups lower the input while
 * the dictionary compares with the default case-sensitive comparer.
 */
using System.Collections.Generic;
using Torderel.DocumentViewer.Contracts.Enums;

namespace Torderel.DocumentViewer.Contracts
{
    /// <summary>
    /// This map contains the mapping from a file extension to a file type enum value.
    /// </summary>
    internal static class ExtensionMap
    {
        /// <summary>
        /// Maps file extensions (including the dot) to file types.
        /// </summary>
        internal static readonly IDictionary<string, FileType> ExtensionDictionary = new Dictionary<string, FileType>
                                                                                     {
            {
                ".jpg",
                FileType.Jpeg
            },
            {
                ".jpeg",
                FileType.Jpeg
            },
            {
                ".gif",
                FileType.Gif
            },
            {
                ".giff",
                FileType.Gif
            },
            {
                ".png", FileType.Png
            },
            {
                ".bmp",
                FileType.Bmp
            },
            {
                ".tif",
                FileType.Tiff
            },
            {
                ".tiff",
                FileType.Tiff
            },
            {
                ".pdf",
                FileType.Pdf
            },
            {
                ".doc",
                FileType.Doc
            },
            {
                ".docx",
                FileType.Docx
            },
            {
                ".rtf",
                FileType.Rtf
            },
            {
                ".xls",
                FileType.Xls
            },
            {
                ".xlsx",
                FileType.Xlsx
            },
            {
                ".xlsm",
                FileType.Xlsm
            },
            {
                ".ppt",
                FileType.Ppt
            },
            {
                ".pptx",
                FileType.Pptx
            },
            {
                ".msg",
                FileType.Msg
            },
            {
                ".eml",
                FileType.Eml
            },
            {
                ".mht",
                FileType.Mht
            },
            {
                ".odt",
                FileType.Odt
            },
            {
                ".ods",
                FileType.Ods
            },
            {
                ".txt",
                FileType.Txt
            },
            {
                ".zip",
                FileType.Zip
            },
            {
                ".xps",
                FileType.Xps
            },
            {
                ".dotx",
                FileType.Dotx
            },
            {
                ".dotm",
                FileType.Dotm
            },
            {
                ".htm",
                FileType.Html
            },
            {
                ".html",
                FileType.Html
            },
            {
                ".xml",
                FileType.Xml
            },
            {
                ".csv",
                FileType.Csv
            },
            {
                ".dnote",
                FileType.Dnote
            },
            {
                ".dta",
                FileType.Dta
            },
            {
                ".docm",
                FileType.Docm
            },
            {
                ".odp",
                FileType.Odp
            }
        };

        /// <summary>
        /// Gets the file type.
        /// </summary>
        /// <param name="fileExtension">File extension.</param>
        /// <returns>The file type</returns>
        public static FileType GetFileType( string fileExtension )
        {
            // Null or empty input gives Unknown without a lookup, which covers names that
            // Path.GetExtension finds no extension in. The input is lowered with the invariant
            // culture, so ".PDF" and ".Pdf" both find ".pdf" → Pdf whatever the current culture.
            // The dot is required: "pdf" matches no key and gives Unknown. Unknown is also the
            // result for every unlisted extension, and FileTypeHelper.GetFileType takes it as its
            // signal to go on to the registry.
            return !string.IsNullOrEmpty( fileExtension ) && ExtensionDictionary.TryGetValue( fileExtension.ToLowerInvariant(), out FileType fileType ) ? fileType : FileType.Unknown;
        }
    }
}
