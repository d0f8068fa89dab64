/*
 * Handles multi-page TIFF files through the converting engine, one ConvertingEnginePage per frame.
 * When the engine cannot count the pages, the base class falls back to the image helper.
 * CreatePage passes on the part's TIFF conversion method along with quality, format and overlay
 * settings.
 */
using System;
using System.Collections.Generic;
using Torderel.DocumentViewer.Contracts.Enums;
using Torderel.DocumentViewer.Contracts.Interfaces;
using Torderel.DocumentViewer.Converting;
using Torderel.DocumentViewer.Model.Pages;

namespace Torderel.DocumentViewer.Model.DocumentParts
{
    public class TiffDocumentPart : ConvertingEngineDocumentPart
    {
        public TiffDocumentPart(DocumentBase ownerDocument, IConvertingEngine convertEngine) : base(ownerDocument, convertEngine)
        {
        }

        /// <summary>
        /// Returns a new list on each call: Tiff, followed by the base formats.
        /// </summary>
        public static IList<FileType> GetSupportedFormats()
        {
            IList<FileType> supportedFileTypes = DocumentPartBase.GetSupportedFormats();
            List<FileType> list = new List<FileType>
            {
                FileType.Tiff
            };
            list.AddRange(supportedFileTypes);
            return list;
        }

        #region methods

        /// <summary>
        /// PageNumber is pageIndex plus FirstPageNumber. Neither Guid nor PdfConversionFormat is
        /// set, so they keep the page's initial values.
        /// </summary>
        protected override IPage CreatePage(FileType sourceFileType, int pageIndex, string filePath, IConvertingEngine convertingEngine, Action pageConversionErrorCallback)
        {
            var tiffPage = new ConvertingEnginePage(OnPageRotated, filePath, convertingEngine, sourceFileType, RequestedDpi, pageConversionErrorCallback)
            {
                PageIndex = pageIndex,
                PageNumber = pageIndex + FirstPageNumber,
                TiffConversionMethod = TiffConversionMethod,
                ConversionQuality = ConversionQuality,
                ConversionFormat = ConversionFormat,
                ConvertingOptimizations = ConvertingOptimizations,
                IsSecondImageOverlayActivated = IsSecondImageOverlayActivated,
                SecondImageOverlayOpacity = SecondImageOverlayOpacity
            };

            return tiffPage;
        }
        #endregion
    }
}
