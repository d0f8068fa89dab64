/*
 * Maps MIME type strings to FileType values. It is the second step of FileTypeHelper.GetFileType
 * and the first step of MimeTypeHelper.GetFileExtension. The MIME string comes either from the
 * registry's "Content Type" value for an extension or from a caller that already has one, and it
 * is lowered before the lookup. Unknown is returned for anything not listed, including the
 * "application/unknown" that ClassesRootRegistry returns when it finds nothing, so callers can
 * chain further fallbacks on Unknown. Turning a type back into an extension is not done here:
 * MimeTypeHelper uses FileTypeExtensions.ToFileExtension for that.
 */
using System.Collections.Generic;
using Torderel.DocumentViewer.Contracts.Enums;

namespace Torderel.DocumentViewer.Contracts
{
    /// <summary>
    /// This map contains the mapping from a mime type to a file type enum value.
    /// </summary>
    internal static class MimeTypeMap
    {
        /// <summary>
        /// Keys must be lower case, because GetFileType lowers its input and the dictionary
        /// compares case-sensitively; that is why the macro-enabled types are written
        /// "macroenabled". Some types have more than one key: Rtf has "application/rtf" and
        /// "text/richtext", Xml has "text/xml" and "application/xml", and Csv has three. Some
        /// FileType members have no key at all: Mht, Dnote and Dta are absent, so a MIME type alone
        /// never produces them and only ExtensionMap leads to them. The readonly modifier fixes
        /// only the reference, not the entries.
        /// </summary>
        internal static readonly Dictionary<string, FileType> MimeTypeDictionary = new Dictionary<string, FileType>
                                                                                   {
                                                                                       {
                                                                                           "application/pdf", FileType.Pdf
                                                                                       },
                                                                                       {
                                                                                           "image/jpeg", FileType.Jpeg
                                                                                       },
                                                                                       {
                                                                                           "image/png", FileType.Png
                                                                                       },
                                                                                       {
                                                                                           "image/bmp", FileType.Bmp
                                                                                       },
                                                                                       {
                                                                                           "image/gif", FileType.Gif
                                                                                       },
                                                                                       {
                                                                                           "image/tiff", FileType.Tiff
                                                                                       },
                                                                                       {
                                                                                           "application/msword", FileType.Doc
                                                                                       },
                                                                                       {
                                                                                           "application/vnd.openxmlformats-officedocument.wordprocessingml.document",
                                                                                           FileType.Docx
                                                                                       },
                                                                                       {
                                                                                           "application/vnd.openxmlformats-officedocument.wordprocessingml.template",
                                                                                           FileType.Dotx
                                                                                       },
                                                                                       {
                                                                                           "application/vnd.ms-word.template.macroenabled.12",
                                                                                           FileType.Dotm
                                                                                       },
                                                                                       {
                                                                                           "application/rtf",
                                                                                           FileType.Rtf
                                                                                       },
                                                                                       {
                                                                                           "text/richtext", FileType.Rtf
                                                                                       },
                                                                                       {
                                                                                           "application/vnd.oasis.opendocument.text",
                                                                                           FileType.Odt
                                                                                       },
                                                                                       {
                                                                                           "application/vnd.oasis.opendocument.spreadsheet",
                                                                                           FileType.Ods
                                                                                       },
                                                                                       {
                                                                                           "application/vnd.oasis.opendocument.presentation",
                                                                                           FileType.Odp
                                                                                       },
                                                                                       {
                                                                                           "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet",
                                                                                           FileType.Xlsx
                                                                                       },
                                                                                       {
                                                                                           "application/vnd.ms-excel", FileType.Xls
                                                                                       },
                                                                                       {
                                                                                           "application/vnd.ms-powerpoint", FileType.Ppt
                                                                                       },
                                                                                       {
                                                                                           "application/vnd.openxmlformats-officedocument.presentationml.presentation",
                                                                                           FileType.Pptx
                                                                                       },
                                                                                       {
                                                                                           "text/html", FileType.Html
                                                                                       },
                                                                                       {
                                                                                           "application/vnd.ms-xpsdocument",
                                                                                           FileType.Xps
                                                                                       },
                                                                                       {
                                                                                           "text/plain", FileType.Txt
                                                                                       },
                                                                                       {
                                                                                           "application/vnd.ms-excel.sheet.macroenabled.12",
                                                                                           FileType.Xlsm
                                                                                       },
                                                                                       {
                                                                                           "application/zip",
                                                                                           FileType.Zip
                                                                                       },
                                                                                       {
                                                                                           "message/rfc822",
                                                                                           FileType.Eml
                                                                                       },
                                                                                       {
                                                                                           "application/vnd.ms-outlook",
                                                                                           FileType.Msg
                                                                                       },
                                                                                       {
                                                                                           "text/xml", FileType.Xml
                                                                                       },
                                                                                       {
                                                                                           "application/xml", FileType.Xml
                                                                                       },
                                                                                       {
                                                                                           "text/comma-separated-values",
                                                                                           FileType.Csv
                                                                                       },
                                                                                       {
                                                                                           "text/csv", FileType.Csv
                                                                                       },
                                                                                       {
                                                                                           "application/csv", FileType.Csv
                                                                                       },
                                                                                       {
                                                                                           "application/vnd.ms-word.document.macroenabled.12",
                                                                                           FileType.Docm
                                                                                       }
                                                                                   };

        /// <summary>
        /// Gets the file type.
        /// </summary>
        /// <param name="mimeType">Mime type.</param>
        /// <returns>The file type</returns>
        public static FileType GetFileType( string mimeType )
        {
            // Null or empty input gives Unknown without a lookup. Lowering with the invariant
            // culture makes the match case-insensitive, e.g. "Application/PDF" → "application/pdf"
            // → Pdf. Nothing else is trimmed, so "text/plain; charset=utf-8" or " text/plain"
            // match no key and give Unknown; callers must pass the bare type. Because Unknown also
            // means "not found", a caller cannot tell an unlisted type from a missing one by the
            // result.
            return !string.IsNullOrEmpty( mimeType ) && MimeTypeDictionary.TryGetValue( mimeType.ToLowerInvariant(), out FileType fileType ) ? fileType : FileType.Unknown;
        }
    }
}
