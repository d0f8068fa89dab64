/*
 * Handles office, text, web, XML and similar formats through the converting engine, one
 * ConvertingEnginePage per page. GetSupportedFormats lists these types followed by the shared base
 * formats. CreatePage copies the part's conversion and overlay settings onto each page.
 */
using System;
using System.Collections.Generic;
using Torderel.DocumentViewer.Contracts.Enums;
using Torderel.DocumentViewer.Contracts.Interfaces;
using Torderel.DocumentViewer.Converting;
using Torderel.DocumentViewer.Model.Pages;

// ReSharper disable LocalizableElement

namespace Torderel.DocumentViewer.Model.DocumentParts
{
    public class OfficeDocumentPart : ConvertingEngineDocumentPart
    {
        public OfficeDocumentPart(DocumentBase ownerDocument, IConvertingEngine convertEngine) : base(ownerDocument, convertEngine)
        {
        }

        /// <summary>
        /// Returns a new list on every call: the office types first, then DocumentPartBase's
        /// formats appended without removing duplicates.
        /// </summary>
        public static IList<FileType> GetSupportedFormats()
        {
            IList<FileType> supportedFileTypes = DocumentPartBase.GetSupportedFormats();
            List<FileType> list = new List<FileType>
            {
                FileType.Txt,
                FileType.WebPage,
                FileType.Ppt,
                FileType.Pptx,
                FileType.Xls,
                FileType.Xlsx,
                FileType.ExcelXmlSpreadsheet,
                FileType.Xlsm,
                FileType.Xlsb,
                FileType.Doc,
                FileType.Docx,
                FileType.ExcelDat,
                FileType.WordDat,
                FileType.Zgfr,
                FileType.Mht,
                FileType.Odt,
                FileType.Ods,
                FileType.Odp,
                FileType.Rtf,
                FileType.Csv,
                FileType.Xml,
                FileType.Dotx,
                FileType.Docm
            };
            list.AddRange(supportedFileTypes);
            return list;
        }
    #region methods

        /// <summary>
        /// PageNumber continues the numbering across parts. With FirstPageNumber 5, index 0 becomes
        /// page 5. Guid, PdfConversionFormat and TiffConversionMethod are not set here, so those
        /// keep the page's initial values.
        /// </summary>
        protected override IPage CreatePage(FileType sourceFileType, int pageIndex, string filePath, IConvertingEngine convertingEngine, Action pageConversionErrorCallback)
        {
            var officePage = new ConvertingEnginePage(OnPageRotated, filePath, convertingEngine, sourceFileType, RequestedDpi, pageConversionErrorCallback)
            {
                PageIndex = pageIndex,
                PageNumber = pageIndex + FirstPageNumber,
                ConversionQuality = ConversionQuality,
                ConversionFormat = ConversionFormat,
                ConvertingOptimizations = ConvertingOptimizations,
                IsSecondImageOverlayActivated = IsSecondImageOverlayActivated,
                SecondImageOverlayOpacity = SecondImageOverlayOpacity
            };

            return officePage;
        }
        #endregion
    }
}
