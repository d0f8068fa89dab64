/*
 * Displays and prints plain-text files by splitting the file into pages and drawing each page's
 * lines onto a fixed-size bitmap. For display, one page is drawn and then scaled to the requested
 * DPI before being encoded. For printing, a page range is drawn into bitmaps, and these are merged
 * through GdPicture into a multipage TIFF that becomes the output PDF. Every entry point reparses
 * the whole file with the same StringParser arguments, so page numbers agree between display, page
 * count and printing. Printing is capped at a fixed number of pages per call.
 */
using Torderel.DocumentViewer.IConverterService;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Text;
using System.Linq;
using Torderel.DocumentViewer.ConverterService.ApiWrapper;
using Torderel.DocumentViewer.OpCodes;
using Torderel.DocumentViewer.Utils;
using Torderel.DocumentViewer.Utils.Extensions;
using Torderel.DocumentViewer.Utils.ProblemAnalyzer;
using Torderel.Framework.Diagnostics.RealTimeTracing;

namespace Torderel.DocumentViewer.ConverterService.Converter
{
    public class TxtConverter : ConverterBase
    {
        /// <summary>
        /// 1660 = 8.3 × 200 and 2340 = 11.7 × 200. This is the same size ConvertToImage computes at
        /// 200 DPI, so text is always laid out on this canvas and only then scaled.
        /// </summary>
        private const int WidthFor200DpiPage = 1660;
        private const int HeightFor200DpiPage = 2340;
        private const int InitialDpi = 200;

        public override ConvertedPage ConvertToImage(ConvertParameter convertParameter)
        {
            // PageNumber is 1-based. A page beyond the end makes pages[pageIndex] throw
            // ArgumentOutOfRangeException.
            var pageText = GetPageText(convertParameter.PageParameter.FileName, convertParameter.PageNumber - 1);
            using (new TraceScope(TxtConverterModule.ConvertToImage,
                $"#Analyze bitmap.CloneScaled converts txt to scaled bitmap PageNumber:{convertParameter?.PageNumber}"))
            using (var originalBitmap = new Bitmap(WidthFor200DpiPage, HeightFor200DpiPage))
            {
                AddText(originalBitmap, pageText);
                // The casts truncate toward zero. For example, Dpi 100 gives 830 × 1170, and Dpi
                // 300 gives 2490 × 3510.
                var width = (int)(8.3 * convertParameter.Dpi);
                var height = (int)(11.7 * convertParameter.Dpi);

                using (var scaledBitmap = originalBitmap.CloneScaled(width, height))
                {
                    // OriginalImageSize reports the scaled size, not the 1660 × 2340 canvas.
                    var bytes = scaledBitmap.ToBytes();
                    ConversionProcessProblemAnalyzer.SaveFileToTemp(bytes, "TxtConverter.ConvertToImage", "txt to image", ImageFormat.Jpeg);
                    return new ConvertedPage
                    {
                        JpegBytes = bytes,
                        OriginalImageSize = new System.Windows.Size(width, height)
                    };
                }
            }
        }

        public override IPrintConverterDisposable ForBatchExecution(string filename)
        {
            // The file name is not kept. Each wrapper call opens the file it is given.
            return new PrintConverterDisposable();
        }

        /// <summary>
        /// All text uses 22pt Consolas drawn at offset (155, 155). Display keeps the
        /// ClearTypeGridFit default, while printing passes AntiAliasGridFit.
        /// </summary>
        private static void AddText(Bitmap bitmap, string text, TextRenderingHint textRenderingHint = TextRenderingHint.ClearTypeGridFit)
        {
            using (var font = new Font("Consolas", 22f))
            {
                bitmap.AddText(text, font, 155, 155, textRenderingHint);
            }
        }

        /// <summary>
        /// The whole file is parsed on every call to pick one page, so the cost grows with the file
        /// size rather than the page number.
        /// </summary>
        private static string GetPageText(string fileName, int pageIndex)
        {
            using (var textReader = EncodingHelper.GetTextReader(fileName))
            {
                // The same arguments 60 and 80 are used in all three GetPages calls. Page indexes
                // stay consistent only while they match.
                var pages = StringParser.GetPages(textReader, 60, 80).ToList();
                return string.Join("\n", pages[pageIndex]);
            }
        }

        private class PrintConverterDisposable : IPrintConverterDisposable
        {
            private const int MaximumNumberOfTxtPages = 20;

            public void Dispose()
            {
            }

            public void ConvertToPdf(int startIndex, int pageCount, string intputFile, string outputFile)
            {
                // A pageCount of 20 is allowed; 21 or more throws before the file is read.
                if (pageCount > MaximumNumberOfTxtPages)
                {
                    ThrowToManyTxtPagesException();
                }

                // The bitmaps are kept until the merge has finished. The finally block disposes
                // them even when parsing or merging throws.
                var files = new List<Bitmap>();
                try
                {
                    using (var textReader = EncodingHelper.GetTextReader(intputFile))
                    {
                        var pages = StringParser.GetPages(textReader, 60, 80).ToList();
                        // startIndex is 0-based. If startIndex + pageCount exceeds the parsed page
                        // count, the indexer throws.
                        for (var pageIndex = startIndex; pageIndex < startIndex + pageCount; pageIndex++)
                        {
                            files.Add(ConvertToBitmap(string.Join("\n", pages[pageIndex])));
                        }
                    }

                    MergeBitmapsIntoPdf(files, outputFile);
                }
                finally
                {
                    files.ForEach(bitmap => bitmap.Dispose());
                }
            }

            /// <summary>
            /// The returned bitmap is owned by the caller; ConvertToPdf adds it to the list that is
            /// disposed in its finally block.
            /// </summary>
            private static Bitmap ConvertToBitmap(string text)
            {
                using (var dispatchTraceScope = new TraceScope(PrintConverterDisposableModule.ConvertToBitmap,
                    "#Analyze convert text to bitmap"))
                {
                    var stringAsBitmap = new Bitmap(WidthFor200DpiPage, HeightFor200DpiPage);
                    AddText(stringAsBitmap, text, TextRenderingHint.AntiAliasGridFit);
                    ConversionProcessProblemAnalyzer.SaveFileToTemp(stringAsBitmap, "TxtConverter.ConvertToBitmap", "text to bitmap");
                    return stringAsBitmap;
                }
            }

            private static void ThrowToManyTxtPagesException()
            {
                throw new Exception(
                    $"Drucken von Txt-Dateien wird zur Zeit nur eingeschränkt bis zu einer Zahl von {MaximumNumberOfTxtPages} Seiten unterstützt.");
            }


            /// <summary>
            /// The first bitmap seeds a multipage TIFF and the rest are appended in list order, so
            /// PDF page order equals list order. An empty list makes First throw inside the try.
            /// </summary>
            private static void MergeBitmapsIntoPdf(IList<Bitmap> files, string outputFile)
            {
                // The wrappers are collected as they are created so the finally block can release
                // every one created so far.
                var disposables = new List<IGdPictureImagingWrapper>();

                try
                {
                    var firstFile = GdPictureImagingWrapper.FromBitmap(files.First());
                    disposables.Add(firstFile);

                    var outputTiff = firstFile.TiffCreateMultiPageFromGdPictureImage();
                    disposables.Add(outputTiff);

                    for (var fileIndex = 1; fileIndex < files.Count; fileIndex++)
                    {
                        var fileToAppend = GdPictureImagingWrapper.FromBitmap(files[fileIndex]);
                        outputTiff.TiffAppendPageFromGdPictureImage(fileToAppend);
                        disposables.Add(fileToAppend);
                    }

                    outputTiff.PdfCreateFromMultipageTiff(outputFile);
                }
                finally
                {
                    disposables.ForEach(i => i.Dispose());
                }
            }

            public int GetPageCount(PageParameter pageParameter)
            {
                // The whole file is parsed just to count pages, using the same arguments as
                // display and printing.
                using (var textReader = EncodingHelper.GetTextReader(pageParameter.FileName))
                {
                    return StringParser.GetPages(textReader, 60, 80).Count();
                }
            }
        }
    }
}
