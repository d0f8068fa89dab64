/*
 * Renders one document page to a bitmap and cuts a user's selection out of it at higher
 * resolution. Image files are decoded locally and XPS pages are laid out and rendered in process,
 * while every other file type is sent to the converting engine as a JPEG request.
 * ConvertSelectionOfPage first renders the whole page through ConvertPage, then rotates it to
 * match the viewer. It scales the on-screen selection rectangle by the ratio between the rendered
 * and the displayed page size and crops that region. The two obsolete overloads can't be called,
 * because the error flag makes any use a compile error.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.IO.Packaging;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media.Imaging;
using System.Windows.Xps.Packaging;
using Torderel.DocumentViewer.Contracts;
using Torderel.DocumentViewer.Utils.Configuration;
using Torderel.DocumentViewer.Utils.Extensions;
using BitmapWrapper = Torderel.DocumentViewer.Contracts.Controls.BitmapWrapper;
using ContextMenuClickArgs = Torderel.DocumentViewer.Contracts.Controls.ContextMenuClickArgs;
using FileType = Torderel.DocumentViewer.Contracts.Enums.FileType;
using Size = System.Windows.Size;

// ReSharper disable once CheckNamespace
namespace Torderel.DocumentViewer.Converting
{
    // ReSharper disable once InconsistentNaming
    /// <summary>
    /// Provides methods for page conversion.
    /// </summary>
    public static class ConversionHelper
    {
        /// <summary>
        /// Page numbers are 1-based and run across all documents in the sequence; for documents of
        /// 3 and 2 pages, page 4 is the first page of the second document. Documents that
        /// GetDocument(false) can't supply are skipped and add no pages. A number below 1 or past
        /// the last page returns null.
        /// </summary>
        static PageContent GetPageContent(this FixedDocumentSequence documentSequence, int pageNumber)
        {
            var documentReferences = documentSequence.References;
            var currentPageNo = 1;
            foreach (var documentReference in documentReferences)
            {
                var fixedDocument = documentReference.GetDocument(false);
                if (fixedDocument == null)
                {
                    continue;
                }
                foreach (var page in fixedDocument.Pages)
                {
                    if (currentPageNo == pageNumber)
                    {
                        return page;
                    }

                    currentPageNo++;
                }
            }
            return null;
        }

        private static BitmapWrapper RenderXpsPage(string document, int pageNumber, int dpi)
        {
            using (var xpsDoc = new XpsDocument(
               document, FileAccess.Read,
                CompressionOption.NotCompressed))
            {
                // A page number outside the sequence gives null here, so the following GetPageRoot
                // call throws instead of returning a page.
                var page = xpsDoc.GetFixedDocumentSequence().GetPageContent(pageNumber);
                var fixedPage = page.GetPageRoot(false);
                // A FixedPage that isn't in a visual tree has no ActualWidth or ActualHeight
                // until layout has run, so it is measured and arranged at its own size before
                // rendering.
                fixedPage.MeasureAndArrange(new Size(fixedPage.Width, fixedPage.Height));
                return new BitmapWrapper(fixedPage.RenderBitmap(fixedPage.ActualWidth, fixedPage.ActualHeight, dpi)
                        .ToJpegBytes());
            }
        }

        private static BitmapSource GetBitmapSource(string image, int dpi)
        {
            // The whole image file is read into memory; the page number never reaches this path,
            // so image files are rendered from their full bytes whatever page is requested.
            return File.ReadAllBytes(image).ToBitmapSourceWithDpi(dpi, 5);
        }

        /// <summary>
        /// Always re-renders at 300 dpi through the shared engine instance, independent of the
        /// resolution the viewer used to display the page.
        /// </summary>
        public static BitmapWrapper ConvertSelectionOfPage(ContextMenuClickArgs contextMenuClickArgs)
        {
            return ConvertSelectionOfPage(
                contextMenuClickArgs.OriginalDocumentDefinition.FileUrl.LocalPath,
                contextMenuClickArgs.OriginalDocumentDefinition.FileType,
                contextMenuClickArgs.PageNumber,
                300,
                contextMenuClickArgs.SelectionRectangle,
                contextMenuClickArgs.PageSize,
                contextMenuClickArgs.RotationAngleOfPage,
                ConvertingEngine.GetInstance());
        }

        static BitmapWrapper ConvertSelectionOfPage(
            string document,
            FileType fileType,
            int pagenumber,
            int requestedDpi,
            Rect selectionRectangle,
            Size originalImageSize,
            int rotationAngle,
            IConvertingEngine convertingEngine)
        {
            // If the file type is None, ConvertPage returns null and the Rotate call below throws.
            var converted = ConvertPage(document, fileType, pagenumber, requestedDpi, convertingEngine);

            // Rotation comes before reading the size, so width and height match the rotated page
            // the user selected on.
            converted.Rotate(rotationAngle);

            var width = converted.Bitmap.Width;
            var height = converted.Bitmap.Height;

            // The scale factors map viewer coordinates to rendered pixels. Example: a page
            // rendered 2480 pixels wide and shown 827 units wide gives factorx of about 3, so a
            // selection at X 100 that is 50 wide becomes X 300 and 150 wide in the bitmap.
            var factorx = width / originalImageSize.Width;
            var factory = height / originalImageSize.Height;

            var x = selectionRectangle.X * factorx;  //calculate image-dependend offset
            var y = selectionRectangle.Y * factory;
            var canvasWidth = selectionRectangle.Width * factorx;
            var canvasHeight = selectionRectangle.Height * factory;

            // The int casts truncate the scaled values, and the rectangle must lie inside the
            // bitmap, or Clone throws.
            var rect = new Rectangle((int)x, (int)y, (int)canvasWidth, (int)canvasHeight);

            return BitmapWrapper.FromBitmap(converted.Bitmap.Clone(rect, converted.PixelFormat));

        }

        static BitmapWrapper ConvertPage(
            string document,
            FileType fileType,
            int pagenumber,
            int dpi,
            IConvertingEngine convertingEngine)
        {
            // The page number matters only for XPS and engine-converted types; None yields null.
            switch (fileType)
            {
                case FileType.Unknown:
                    return null;

                case FileType.Tiff:
                case FileType.Jpeg:
                case FileType.Bmp:
                case FileType.Png:
                    return BitmapWrapper.FromBitmap(GetBitmapSource(document, dpi).ToBitmap());

                case FileType.Xps:
                {
                    return RenderXpsPage(document, pagenumber, dpi);
                }

                // Every other type goes to the converter process as a JPEG request at quality 90
                // with no optimizations and a scaling quality factor of 5.
                default:

                    var pageParams = new IConverterService.PageParameter {FileName = document, SourceFileType = fileType};
                    var convertParams = new IConverterService.ConvertParameter
                    {
                        Dpi = dpi,
                        PageNumber = pagenumber,
                        PageParameter = pageParams,
                        JpegQuality = 90,
                        TargetType = FileType.Jpeg,
                        Optimizations = Enumerable.Empty<KeyValuePair<ConfigurationSubOptionKeys, object>>(),
                        QualityFactorForScaling = 5
                    };
                    // When the engine is not started or returns an empty image, ConvertToImage
                    // gives null and reading JpegBytes throws.
                    return new BitmapWrapper(convertingEngine.ConvertToImage(convertParams).JpegBytes);
            }
        }

        /// <summary>
        /// The file type comes from the path's extension rather than from the caller, and
        /// actuallyAssignedDpi is always set to the requested dpi.
        /// </summary>
        [Obsolete("", true)]
        public static BitmapWrapper ConvertPage(
            string document,
            int pagenumber,
            int dpi,
            out int actuallyAssignedDpi,
            IConvertingEngine convertingEngine)
        {
            if (convertingEngine == null)
            {
                throw new ArgumentException("convertingEngine");
            }

            actuallyAssignedDpi = dpi;

            // ConvertUrlToExtension yields the extension without its dot, so one is added before
            // the type lookup.
            var targetType = FileTypeHelper.GetFileType("." + FileDefinition.ConvertUrlToExtension(document));
            switch (targetType)
            {
                case FileType.Unknown:
                    return null;

                case FileType.Tiff:
                case FileType.Jpeg:
                case FileType.Bmp:
                case FileType.Png:
                    return BitmapWrapper.FromBitmap(GetBitmapSource(document, dpi).ToBitmap());

                case FileType.Xps:
                    {
                        return RenderXpsPage(document, pagenumber, dpi);
                    }

                default:
                    var pageParams = new IConverterService.PageParameter { FileName = document, SourceFileType = targetType };
                    var convertParams = new IConverterService.ConvertParameter
                    {
                        Dpi = dpi,
                        PageNumber = pagenumber,
                        PageParameter = pageParams,
                        JpegQuality = 90,
                        TargetType = FileType.Jpeg,
                        Optimizations = Enumerable.Empty<KeyValuePair<ConfigurationSubOptionKeys, object>>(),
                    };
                    return new BitmapWrapper(convertingEngine.ConvertToImage(convertParams).JpegBytes);
            }
        }

        /// <summary>
        /// Unlike the current overload, this one neither rotates the page nor scales the selection
        /// by the displayed page size.
        /// </summary>
        [Obsolete("", true)]
        public static BitmapWrapper ConvertSelectionOfPage(
            string document,
            int pagenumber,
            int requestedDpi,
            out int actuallyAssignedDpi,
            Rect selectionRectangle,
            IConvertingEngine convertingEngine)
        {
            if (convertingEngine == null)
            {
                throw new ArgumentException("convertingEngine");
            }

            var converted = ConvertPage(document, pagenumber, requestedDpi, out actuallyAssignedDpi, convertingEngine);

            // ConvertPage sets actuallyAssignedDpi equal to requestedDpi, so both resolution
            // arguments passed here are always the same.
            selectionRectangle = selectionRectangle.ScaleToResolution(requestedDpi, actuallyAssignedDpi);

            var x = selectionRectangle.X;
            var y = selectionRectangle.Y;
            var width = selectionRectangle.Width;
            var height = selectionRectangle.Height;

            var rect = new Rectangle((int)x, (int)y, (int)width, (int)height);

            return BitmapWrapper.FromBitmap(converted.Bitmap.Clone(rect, converted.PixelFormat));
        }
    }
}
