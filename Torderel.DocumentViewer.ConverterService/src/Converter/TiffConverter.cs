/*
 * Serves TIFF pages for display and PDF output through an injected TIFF document factory. For
 * display, one page is selected and optimized, its DPI values are corrected, and it is encoded.
 * The encoding path depends on whether a target size was requested. With no size, a helper chooses
 * between DPI scaling to JPEG and an unscaled PNG or JPEG encoding. With a size, a helper chooses
 * between scaling by DPI and scaling to that size. A no-scale variant skips DPI correction and
 * scaling. The batch wrapper owns one open document and writes page ranges of it to PDF.
 */
using System;
using Torderel.DocumentViewer.Contracts.Enums;
using Torderel.DocumentViewer.ConverterService.Documents;
using Torderel.DocumentViewer.IConverterService;
using Torderel.DocumentViewer.Utils.Configuration;
using Torderel.DocumentViewer.Utils.Extensions;
using Torderel.DocumentViewer.ConverterService.ProblemAnalyzer;
using System.Windows;
using Torderel.DocumentViewer.Contracts.RealTimeTracing;
using Torderel.DocumentViewer.OpCodes;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.Diagnostics.RealTimeTracing;
using System.Drawing.Imaging;
using Torderel.DocumentViewer.ConverterService.ApiWrapper;
using Torderel.DocumentViewer.Utils.ProblemAnalyzer;

namespace Torderel.DocumentViewer.ConverterService.Converter
{
    public class TiffConverter : ConverterBase
    {
        /// <summary>
        /// Opens an ITiffDocument for a path. The parameterless constructor uses TiffDocument.
        /// </summary>
        private readonly Func<string, ITiffDocument> _tiffDocumentFactory;

        public TiffConverter() : this((filename) => 
            new TiffDocument(filename))
        {

        }

        public TiffConverter(Func<string, ITiffDocument> tiffDocumentFactory)
        {
            _tiffDocumentFactory = tiffDocumentFactory;
        }

        public override ConvertedPage ConvertToImage(ConvertParameter convertParameter)
        {
            // The document is disposed when rendering ends in either branch, so the page must not
            // be used after the method returns.
            using (var disposableTiffDocument = _tiffDocumentFactory.Invoke(convertParameter.PageParameter.FileName))
            {
                var tiffPage = disposableTiffDocument.SelectPage(convertParameter.PageNumber);

                // The size is taken before optimization and scaling, so OriginalImageSize is the
                // page's own size, not the size of the output image.
                var normalSize = tiffPage.GetSize();
                // A zero size and WPF's Size.Empty, whose width and height are negative infinity,
                // both count as "no requested size".
                if (convertParameter.RequestedSize == new Size() ||
                    convertParameter.RequestedSize == new Size(0, 0) ||
                    convertParameter.RequestedSize == Size.Empty)
                {
                    // The scope is opened and closed at once only to record which branch ran.
                    using (var traceScope = new DispatchedTraceScope(ConverterServiceModule.ConvertToImage,
                        $"TiffConverter ConvertToImage PageNumber:{convertParameter?.PageNumber}"))
                    {
                        traceScope.TraceInfo("convert with no given size");
                    }
                    // QualityFactorForScaling defaults to 1 when null. The DPI-scaling path always
                    // yields JPEG. The other path yields PNG when TargetType is Png or the page's
                    // own check asks for it, and JPEG at JpegQuality otherwise.
                    var bytes = tiffPage.ApplyOptimizations(convertParameter.Optimizations)
                        .CorrectStrangeDpiValues()
                        .IfMemoryConsumptionOrNumberOfPixelIsToHigh(convertParameter.Dpi,
                            tiffPage => tiffPage.Scale(convertParameter.Dpi).ToJpegBytes(convertParameter.JpegQuality),
                            tiffPage =>
                                tiffPage.Convert(
                                    convertParameter.TargetType == FileType.Png ||
                                    tiffPage.SchouldConvertToPng(), convertParameter.JpegQuality), convertParameter.QualityFactorForScaling ?? 1);

                    return new ConvertedPage
                    {
                        JpegBytes = bytes,
                        OriginalImageSize = normalSize
                    };
                }
                using (var traceScope = new DispatchedTraceScope(ConverterServiceModule.ConvertToImage,
                    $"TiffConverter ConvertToImage PageNumber:{convertParameter?.PageNumber}"))
                {
                    traceScope.TraceInfo("convert with given size");
                }
                // With a requested size, both choices produce JPEG at JpegQuality: one scales by
                // Dpi, the other scales to the size DecideOnConversionMethod passes in.
                var jpegBytes = tiffPage.ApplyOptimizations(convertParameter.Optimizations)
                    .CorrectStrangeDpiValues()
                    .DecideOnConversionMethod(convertParameter.RequestedSize, tiffPage => tiffPage.Scale(convertParameter.Dpi).ToJpegBytes(convertParameter.JpegQuality), (tiffPage, size) => tiffPage.Scale(size).ToJpegBytes(convertParameter.JpegQuality));
                return new ConvertedPage
                {
                    JpegBytes = jpegBytes,
                    OriginalImageSize = normalSize
                };
            }
        }

        /// <summary>
        /// Unlike ConvertToImage, this applies no DPI correction and no scaling. PNG is chosen only
        /// by TargetType, and a copy of the bytes goes to the problem analyzer.
        /// </summary>
        public virtual ConvertedPage ConvertToImageNoScale(ConvertParameter convertParameter)
        {
            using (var _ = new TraceScope(ConverterServiceModule.ConvertToImageNoScale, "#Analyze TiffConverter ConvertToImageNoScale"))
            using (var disposableTiffDocument = _tiffDocumentFactory.Invoke(convertParameter.PageParameter.FileName))
            {
                var tiffPage = disposableTiffDocument.SelectPage(convertParameter.PageNumber);
                var normalSize = tiffPage.GetSize();
                var bytes = tiffPage.ApplyOptimizations(convertParameter.Optimizations)
                    .Convert(
                        convertParameter.TargetType == FileType.Png,
                        convertParameter.JpegQuality);
                ProblemAnalyzer.ConversionProcessProblemAnalyzerInService.SaveFileToTemp(bytes, "TiffConverter.ConvertToImageNoScale", ImageFormat.Jpeg);
                _.Done();
                return new ConvertedPage
                {
                    JpegBytes = bytes,
                    OriginalImageSize = normalSize
                };
            }
        }


        public override IPrintConverterDisposable ForBatchExecution(string filename)
        {
            // The wrapper takes ownership of the document opened here and disposes it in its own
            // Dispose.
            return new PrintConverterDisposable(_tiffDocumentFactory(filename));
        }

        private class PrintConverterDisposable : IPrintConverterDisposable
        {
            private readonly ITiffDocument _tiffDocument;

            public PrintConverterDisposable(ITiffDocument tiffDocument)
            {
                _tiffDocument = tiffDocument;
            }

            public void Dispose()
            {
                _tiffDocument.Dispose();
            }

            public void ConvertToPdf(int startIndex, int pageCount, string intputFile, string outputFile)
            {
                // The input file argument is ignored; the range is written from the document
                // opened in ForBatchExecution.
                _tiffDocument.SaveToPdf(startIndex, pageCount, outputFile);
            }

            public int GetPageCount(PageParameter pageParameter)
            {
                // The page parameter is ignored; the count comes from the held document.
                return _tiffDocument.GetPageCount();
            }
        }
    }
}
