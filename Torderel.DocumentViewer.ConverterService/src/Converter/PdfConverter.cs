/*
 * Renders a single PDF page into image bytes for display, or into XPS for page 1. It also hands
 * out a batch wrapper that copies page ranges of one open PDF into another file. For raster output
 * the page is first rendered into an intermediate TIFF. That TIFF is then passed through
 * unchanged, or optimized and re-encoded as PNG or JPEG, and the PDF's annotations are attached.
 * The document factory is shared by rendering and batch use, so one injected implementation serves
 * both paths.
 */
using System;
using System.Drawing.Imaging;
using Torderel.DocumentViewer.Contracts.Enums;
using Torderel.DocumentViewer.ConverterService.Documents;
using Torderel.DocumentViewer.IConverterService;
using Torderel.DocumentViewer.OpCodes;
using Torderel.DocumentViewer.Utils.Configuration;
using Torderel.DocumentViewer.Utils.Extensions;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.Diagnostics.RealTimeTracing;

namespace Torderel.DocumentViewer.ConverterService.Converter
{
    internal class PdfConverter : ConverterBase
    {
        /// <summary>
        /// Opens an IPdfDocument for a file path. The internal constructor lets another
        /// implementation be supplied in place of PdfDocument.
        /// </summary>
        private readonly Func<string, IPdfDocument> _pdfDocumentFactory;

        public PdfConverter() : this((@file) => new PdfDocument(@file))
        {
        }

        internal PdfConverter(Func<string, IPdfDocument> pdfDocumentFactory)
        {
            _pdfDocumentFactory = pdfDocumentFactory;
        }

        public override ConvertedPage ConvertToImage(ConvertParameter convertParameter)
        {
            using var convertToImage = new TraceScope(ConverterServiceModule.ConvertToImage, $"PdfConverter ConvertToImage PageNumber:{convertParameter?.PageNumber}");
            // The branch depends only on PdfTargetType: Xps takes the XPS path and every other
            // value takes the raster path.
            var result = convertParameter.PdfTargetType == FileType.Xps ? ConvertToXps(convertParameter) : ConvertToJpeg(convertParameter);
            convertToImage.Done();
            return result;
        }

        /// <summary>
        /// The PDF stays open until the ConvertedPage is built because the annotations are read
        /// from it last. Both the PDF and the intermediate TIFF are disposed when the using blocks
        /// end.
        /// </summary>
        private ConvertedPage ConvertToJpeg(ConvertParameter convertParameter)
        {
            using (var scope = new TraceScope(ConverterServiceModule.ConvertToJpeg, "#Analyze: PdfConverter ConvertToJpeg, convertParameter", convertParameter.PageNumber,
                convertParameter.Dpi))
            using (var pdfDocument = _pdfDocumentFactory(convertParameter.PageParameter.FileName))
            {
                // Renders the requested page at Dpi, constrained by RequestedSize, into a TIFF
                // document that is read from here on.
                using var tiffDocument = pdfDocument.GeTiffDocumentFromPage(convertParameter.PageNumber, convertParameter.Dpi,
                    convertParameter.RequestedSize);
                ProblemAnalyzer.ConversionProcessProblemAnalyzerInService.SaveFileToTemp(tiffDocument, "PdfConverter.ConvertToJpeg", "pdf to tiff");
                byte[] jpegBytes;
                // Only the first page of the produced TIFF is used.
                var tiffPage = tiffDocument.SelectPage(1);
                // The size is taken before any optimization or re-encoding, so OriginalImageSize
                // reflects the rendered page rather than the output bytes.
                var imageSize = tiffPage.GetNormalizedSize(convertParameter.Dpi);
                // In Native mode the raw TIFF bytes are returned: Optimizations and JpegQuality
                // are not applied, and JpegBytes then holds TIFF data.
                if (convertParameter.TiffConversionMethod == TiffConversionMethod.Native)
                {
                    // The outer scope is closed before the byte extraction, so the extraction is
                    // timed only by its own scope.
                    scope.Done();
                    using (new TraceScope(ConverterServiceModule.ConvertToJpeg, "#Analyze: TiffConversionMethod.Native - ConvertToJpeg:Tiff to byte"))
                    {
                        jpegBytes = tiffDocument.GetTiffBytes();
                    }
                }
                else
                {
                    // PNG is produced only when TargetType is Png. Otherwise the page is encoded
                    // as JPEG using JpegQuality.
                    var fromPng = convertParameter.TargetType == FileType.Png;
                    using (new TraceScope(ConverterServiceModule.ConvertToJpeg, $"#Analyze ConvertToJpeg: if {fromPng} ? use FromPng :  use JPG to bytes -> Tiff to byte"))
                    {
                        tiffPage.ApplyOptimizations(convertParameter.Optimizations);
                        jpegBytes = tiffPage.Convert(fromPng, convertParameter.JpegQuality);
                        scope.Done();
                    }
                }

                ProblemAnalyzer.ConversionProcessProblemAnalyzerInService.SaveFileToTemp(jpegBytes, "PdfConverter.ConvertToJpeg", ImageFormat.Jpeg);
                return new ConvertedPage
                {
                    JpegBytes = jpegBytes,
                    OriginalImageSize = imageSize,
                    PdfAnnotations = pdfDocument.GetAnnotations()
                };
            }
        }

        private ConvertedPage ConvertToXps(ConvertParameter convertParameter)
        {
            // Only page 1 produces XPS output; any other page number returns null, and callers
            // must handle that.
            if (convertParameter.PageNumber != 1)
            {
                return null;
            }

            using (var traceScope = new TraceScope(ConverterServiceModule.ConvertToImage, "PdfConverter ConvertToXps", convertParameter.PageNumber))
            using (var pdfDocument = new AsposePdfDocument(convertParameter.PageParameter.FileName))
            using (var streamedXps = new System.IO.MemoryStream())
            {
                pdfDocument.Convert(convertParameter.PageNumber, streamedXps);
                // The XPS bytes travel in the JpegBytes field. Size and annotations are taken for
                // the same page.
                var xps = streamedXps.ToArray();
                traceScope.Done();
                return new ConvertedPage
                {
                    JpegBytes = xps,
                    OriginalImageSize = pdfDocument.GetSize(convertParameter.PageNumber),
                    PdfAnnotations = pdfDocument.GetAnnotations(convertParameter.PageNumber)
                };
            }
        }

        public override IPrintConverterDisposable ForBatchExecution(string filename)
        {
            // The wrapper takes ownership of the document opened here and disposes it in its own
            // Dispose, so the caller must dispose the wrapper.
            return new PrintConverterDisposable(_pdfDocumentFactory(filename));
        }

        private class PrintConverterDisposable : IPrintConverterDisposable
        {
            private readonly IPdfDocument _pdfDocument;

            public PrintConverterDisposable(IPdfDocument pdfDocument)
            {
                _pdfDocument = pdfDocument;
            }

            public void Dispose()
            {
                _pdfDocument.Dispose();
            }

            /// <summary>
            /// The input file argument is ignored. Pages startIndex to startIndex + pageCount − 1
            /// come from the document opened in ForBatchExecution.
            /// </summary>
            public void ConvertToPdf(int startIndex, int pageCount, string intputFile, string outputFile)
            {
                _pdfDocument.SaveInto(startIndex, pageCount, outputFile);
            }

            /// <summary>
            /// The page parameter is ignored; the count always comes from the document this wrapper
            /// holds.
            /// </summary>
            public int GetPageCount(PageParameter pageParameter)
            {
                return _pdfDocument.GetPageCount();
            }
        }
    }
}
