/*
 * Defines two enums: a flag set of which image parts are requested, and FileType, which all type
 * detection uses. FileType is numbered by declaration order from Unknown = 0, and ExtensionMap,
 * MimeTypeMap and FileDefinition take Unknown to mean "not found". The lower-cased member name is
 * also the default extension from FileTypeExtensions.ToFileExtension, so renaming a member changes
 * its extension, e.g. Html → ".html". New members go at the end so that existing numbers stay the
 * same.
 */
using System;
using System.Diagnostics.CodeAnalysis;

namespace Torderel.DocumentViewer.Contracts.Enums
{
    /// <summary>
    /// Values combine with OR, e.g. FullImage | Marker = 5. Canceled is 0, the empty set, so
    /// HasFlag(Canceled) is true for every value; test it with == instead.
    /// </summary>
    [Flags]
    public enum RequestedFields
    {
        /// <summary>
        /// Canceled
        /// </summary>
        Canceled = 0x00,
        /// <summary>
        /// FullImage
        /// </summary>
        FullImage = 1,
        /// <summary>
        /// Thumbnail
        /// </summary>
        Thumbnail = 2,
        /// <summary>
        /// Marker
        /// </summary>
        Marker = 4,
        // Names the model uses for these requests, and further parts of a page it asks for.
        None = Canceled,
        ThumbnailOnly = Thumbnail,
        MarkerArea = Marker,
        PreviewOnly = 8,
        Container = 16,
        Source = 32,
        Ocr = 64,
        PageContentAndThumbnail = FullImage | Thumbnail | Marker,
        // Names the viewer controls use for the same requests.
        Image = FullImage,
        Thumbnails = Thumbnail,
        All = FullImage | Thumbnail | Marker | PreviewOnly | Container | Source | Ocr
    }

    /// <summary>
    /// Ein enum, das alle möglichen Dokumenttypen enthält.
    /// </summary>
    public enum FileType
    {
        /// <summary>
        /// Unbekannter Dateityp
        /// </summary>
        Unknown = 0,
        /// <summary>
        /// image/jpeg
        /// </summary>
        Jpeg,
        /// <summary>
        /// image/png
        /// </summary>
        Png,
        /// <summary>
        /// image/tiff
        /// </summary>
        Tiff,
        /// <summary>
        /// image/bmp
        /// </summary>
        Bmp,
        /// <summary>
        /// image/gif
        /// </summary>
        Gif,
        /// <summary>
        /// application/msword
        /// </summary>
        Doc,
        /// <summary>
        /// application/pdf
        /// </summary>
        Pdf,
        /// <summary>
        /// application/vnd.ms-excel
        /// </summary>
        Xls,
        /// <summary>
        /// application/vnd.ms-powerpoint
        /// </summary>
        Ppt,
        /// <summary>
        /// text/plain
        /// </summary>
        Txt,
        /// <summary>
        /// application/zip
        /// </summary>
        Zip,
        /// <summary>
        /// application/vnd.ms-xpsdocument
        /// </summary>
        Xps,
        /// <summary>
        /// application/vnd.ms-word.template.macroenabled.12
        /// </summary>
        Dotm,
        /// <summary>
        /// application/vnd.openxmlformats-officedocument.wordprocessingml.template
        /// </summary>
        Dotx,
        /// <summary>
        /// application/vnd.openxmlformats-officedocument.wordprocessingml.document
        /// </summary>
        Docx,
        /// <summary>
        /// application/vnd.openxmlformats-officedocument.spreadsheetml.sheet
        /// </summary>
        Xlsx,
        /// <summary>
        /// application/vnd.openxmlformats-officedocument.presentationml.presentation
        /// </summary>
        Pptx,
        /// <summary>
        /// application/vnd.ms-outlook
        /// </summary>
        Msg,
        /// <summary>
        /// text/html
        /// </summary>
        Html,
        /// <summary>
        /// application/rtf
        /// </summary>
        Rtf,
        /// <summary>
        /// application/vnd.ms-excel.sheet.macroenabled.12
        /// </summary>
        Xlsm,
        /// <summary>
        /// message/rfc822
        /// </summary>
        Eml,
        /// <summary>
        /// Mht has no key in MimeTypeMap, so only the ".mht" extension leads to it, and its
        /// name-derived extension ".mht" matches that ExtensionMap key.
        /// </summary>
        Mht,
        /// <summary>
        /// application/vnd.oasis.opendocument.text
        /// </summary>
        Odt,
        /// <summary>
        /// application/vnd.oasis.opendocument.spreadsheet
        /// </summary>
        Ods,
        /// <summary>
        /// text/xml bzw. application/xml
        /// </summary>
        Xml,
        /// <summary>
        /// text/csv, text/comma-separated-values bzw. application/csv
        /// </summary>
        Csv,
        /// <summary>
        /// Dnote Dokumenttyp
        /// </summary>
        Dnote,
        /// <summary>
        /// DTA Datei (MIME-Type nicht definiert, Windows: application/d-sepa-xml)
        /// </summary>
        Dta,
        /// <summary>
        /// application/vnd.ms-word.document.macroenabled.12
        /// </summary>
        Docm,
        /// <summary>
        /// application/vnd.oasis.opendocument.presentation
        /// </summary>
        Odp,
        // Further types named by the converter, the model and the controls.
        Image,
        Document,
        BigTiff,
        Multitiff,
        NotSupported,
        Dot,
        Pptm,
        Pps,
        Ppsx,
        Ppsm,
        Xlsb,
        ExcelPivot,
        ExcelXmlSpreadsheet,
        ExcelDat,
        WordDat,
        EmailNewOutlook,
        RTFAnsiArchive,
        TransmittableCertificate,
        XInvoice,
        WebPage,
        Zgfr,
        Kopf,
        Ms,
        Inf,
        Reg
    }
}
