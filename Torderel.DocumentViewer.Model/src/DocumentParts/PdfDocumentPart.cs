/*
 * Handles PDF files through the converting engine, one ConvertingEnginePage per page.
 * GetSupportedFormats puts Pdf ahead of the shared base formats. CreatePage copies the widest set
 * of settings of the converting parts, including the part's Guid, the PDF conversion format and
 * the TIFF conversion method.
 */
using System;
using System.Collections.Generic;
using Torderel.DocumentViewer.Contracts.Enums;
using Torderel.DocumentViewer.Contracts.Interfaces;
using Torderel.DocumentViewer.Converting;
using Torderel.DocumentViewer.Model.Pages;

namespace Torderel.DocumentViewer.Model.DocumentParts
{
    public class PdfDocumentPart : ConvertingEngineDocumentPart
    {
        public PdfDocumentPart(DocumentBase ownerDocument, IConvertingEngine convertEngine) : base(ownerDocument, convertEngine)
        {
        }

        /// <summary>
        /// Builds a new list on each call: Pdf first, then the base formats appended as they are.
        /// </summary>
        public static IList<FileType> GetSupportedFormats()
        {
            IList<FileType> supportedFileTypes = DocumentPartBase.GetSupportedFormats();
            List<FileType> list = new List<FileType>
            {
                FileType.Pdf,
            };
            list.AddRange(supportedFileTypes);
            return list;
        }

        #region methods

        /// <summary>
        /// Every page of this part gets the same Guid as the part. PageNumber is the index offset
        /// by FirstPageNumber, so index 2 with FirstPageNumber 1 gives page 3.
        /// </summary>
        protected override IPage CreatePage(FileType sourceFileType, int pageIndex, string filePath, IConvertingEngine convertingEngine, Action pageConversionErrorCallback)
        {
            var pdfPage = new ConvertingEnginePage(OnPageRotated, filePath, convertingEngine, sourceFileType, RequestedDpi, pageConversionErrorCallback)
            {
                Guid = Guid,
                PageIndex = pageIndex,
                PageNumber = pageIndex + FirstPageNumber,
                ConversionQuality = ConversionQuality,
                ConversionFormat = ConversionFormat,
                PdfConversionFormat = PdfConversionFormat,
                TiffConversionMethod = TiffConversionMethod,
                ConvertingOptimizations = ConvertingOptimizations,
                IsSecondImageOverlayActivated = IsSecondImageOverlayActivated,
                SecondImageOverlayOpacity = SecondImageOverlayOpacity
            };

            return pdfPage;
        }
        #endregion
    }
}
