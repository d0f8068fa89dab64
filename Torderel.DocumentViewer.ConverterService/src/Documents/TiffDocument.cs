/*
 * Wraps one loaded image, possibly a multi-page TIFF, and offers page selection, PDF export, raw
 * TIFF bytes and page counting on top of one imaging wrapper. Pages returned by SelectPage share
 * that wrapper, so selecting another page changes what earlier page objects see. Each multi-page
 * PDF export builds a new PDF wrapper from the injected factory. Disposing the document disposes
 * the shared wrapper that every page relies on.
 */
using System;
using Torderel.DocumentViewer.ConverterService.ApiWrapper;
using Torderel.Framework.Diagnostics.RealTimeTracing;

namespace Torderel.DocumentViewer.ConverterService.Documents
{
    public class TiffDocument : ITiffDocument
    {
        private readonly IGdPictureImagingWrapper _gdPictureImagingWrapper;
        /// <summary>
        /// Called once for each multi-page SaveToPdf, and the wrapper it creates is disposed at the
        /// end of that call.
        /// </summary>
        private readonly Func<IGdPicturePdfWrapper> _gdPicturePdfWrapperFactory;

        /// <summary>
        /// Loads the file through GdPictureImagingWrapper.FromFile and uses
        /// GdPicturePdfWrapper.FromEmpty as the PDF factory.
        /// </summary>
        public TiffDocument(string filename) : this(GdPictureImagingWrapper.FromFile(filename))
        { }

        internal TiffDocument(IGdPictureImagingWrapper gdPictureImagingWrapper)
            : this(gdPictureImagingWrapper, GdPicturePdfWrapper.FromEmpty)
        {
        }

        internal TiffDocument(IGdPictureImagingWrapper gdPictureImagingWrapper, Func<IGdPicturePdfWrapper> gdPicturePdfWrapperFactory)
        {
            _gdPictureImagingWrapper = gdPictureImagingWrapper;
            _gdPicturePdfWrapperFactory = gdPicturePdfWrapperFactory;
        }

        public ITiffPage SelectPage(int pageNumber)
        {
            using (var ts = new TraceScope(OpCodes.TiffDocumentModule.SelectPage, $"TiffDocument SelectPage"))
            {
                // Page numbers are 1-based; a value of 1 or less leaves the current selection as
                // it is.
                if (pageNumber > 1)
                {
                    _gdPictureImagingWrapper.SelectTiffPage(pageNumber);
                }
                ts.Done();
                // The returned page wraps the same imaging object, not a copy, and scales through
                // GdiWrapper.CreateFromHBitmap.
                return new TiffPage(_gdPictureImagingWrapper, GdiWrapper.CreateFromHBitmap);
            }
        }

        public ITiffDocument SaveToPdf(int startIndex, int length, string filename)
        {
            using (var ts = new TraceScope(OpCodes.TiffDocumentModule.SaveToPdf, $"TiffDocument SaveToPdf"))
            {
                if (_gdPictureImagingWrapper.IsMultipageTiff())
                {
                    using (IGdPicturePdfWrapper gdPicturePdfWrapper = _gdPicturePdfWrapperFactory())
                    {
                        // startIndex is 0-based while TIFF pages are 1-based, so startIndex 2 with
                        // length 3 adds pages 3, 4 and 5.
                        for (int page = startIndex + 1; page <= (startIndex + length); page++)
                        {
                            IGdPictureImagingWrapper pdfImage = _gdPictureImagingWrapper.SelectTiffPage(page);
                            gdPicturePdfWrapper.AddImageFromGdPictureImage(pdfImage);
                        }
                        gdPicturePdfWrapper.SaveToFile(filename);
                    }
                }
                else
                {
                    // A single-page image ignores startIndex and length and saves the whole image.
                    _gdPictureImagingWrapper.SaveAsPdf(filename);
                }
                ts.Done();
                return this;
            }
        }

        public byte[] GetTiffBytes()
        {
            return _gdPictureImagingWrapper.GetTiffBytes();
        }

        public int GetPageCount()
        {
            // Anything not reported as multi-page counts as one page.
            return _gdPictureImagingWrapper.IsMultipageTiff() ? _gdPictureImagingWrapper.TiffGetPageCount() : 1;
        }

        public void Dispose()
        {
            _gdPictureImagingWrapper.Dispose();
        }
    }
}
