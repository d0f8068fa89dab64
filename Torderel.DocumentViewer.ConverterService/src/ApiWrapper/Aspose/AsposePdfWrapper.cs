/*
 * Wraps an Aspose.PDF document opened from a file and offers page-based operations: XPS export,
 * page size taken from the media box, and reading comment annotations. The private constructor
 * sets up the Aspose licence, so FromFile is the only way to create a wrapper. Page numbers are
 * checked by GetPage, and each public page method throws InvalidOperationException when the number
 * is out of range. The wrapper holds the document until Dispose releases it.
 */
using Torderel.DocumentViewer.ConverterService.Licences;
using Torderel.DocumentViewer.IConverterService;
using Torderel.DocumentViewer.OpCodes;
using Torderel.DocumentViewer.Utils.Extensions;
using Torderel.DocumentViewer.Utils.FileManagement;
using Torderel.Framework.Diagnostics.RealTimeTracing;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows;
using AsposeAnnotation = Aspose.Pdf.Annotations.Annotation;
using AsposeAnnotationType = Aspose.Pdf.Annotations.AnnotationType;
using AsposePdfColor = Aspose.Pdf.Color;
using AsposePdfDocument = Aspose.Pdf.Document;
using AsposePdfFragment = Aspose.Pdf.Page;
using PdfAnnotation = Torderel.DocumentViewer.IConverterService.PdfAnnotation;
using ConversionProblemAnalyzer = Torderel.DocumentViewer.Utils.ProblemAnalyzer.ConversionProcessProblemAnalyzer;
using Point = System.Windows.Point;
using Size = System.Windows.Size;

namespace Torderel.DocumentViewer.ConverterService.ApiWrapper.Aspose
{
    public class AsposePdfWrapper
    {
        /// <summary>
        /// Held for the wrapper's lifetime and released in Dispose.
        /// </summary>
        private readonly AsposePdfDocument _document;

        private AsposePdfWrapper(AsposePdfDocument document)
        {
            AsposeLicence.Instance.SetupLicence();
            _document = document;
        }

        public static AsposePdfWrapper FromFile(string filename)
        {
            using (var traceScope = new TraceScope(AsposePdfWrapperModule.FromFile, "AsposePdfWrapper FromFile"))
            {
                var wrapper = new AsposePdfWrapper(new AsposePdfDocument(filename));

                traceScope.Done();
                return wrapper;
            }
        }

        /// <summary>
        /// Aspose page collections are 1-based, so pageNumber 1 is the first page. Zero, negative
        /// values or values above Pages.Count give null instead of an exception.
        /// </summary>
        private AsposePdfFragment GetPage(int pageNumber)
        {
            AsposePdfFragment page = null;

            if (pageNumber >= 1 && pageNumber <= _document.Pages.Count)
            {
                page = _document.Pages[pageNumber];
            }

            return page;
        }

        /// <summary>
        /// Once the page number is valid, the document is saved as XPS twice with the same options:
        /// first into the caller's stream, then into a temp file that is handed to the problem
        /// analyzer.
        /// </summary>
        public void Convert(int pageNumber, MemoryStream ouputStream)
        {
            using (var traceScope = new TraceScope(AsposePdfWrapperModule.Convert, $"#Analyze: AsposePdfWrapper:PDF_to_XPS pageNumber{pageNumber}, outputStream"))
            {
                var page = GetPage(pageNumber);

                if (page == null)
                {
                    throw new InvalidOperationException("No page selected");
                }

                var saveOptions = new global::Aspose.Pdf.XpsSaveOptions();
                _document.Save(ouputStream, saveOptions);

                // FileMode.Create overwrites any existing file with the generated name.
                var fileName = new PrefixFilepathGenerator("PDF_to_XPS_").Generate(".xps");
                using (FileStream fs = new FileStream(fileName, FileMode.Create))
                {
                    _document.Save(fs, saveOptions);
                    ConversionProblemAnalyzer.CopyConvertedFileToTemp(fs.Name, "AsposePdfWrapper.Convert", "PDF_to_XPS");
                }

                traceScope.Done();
            }
        }

        public Size GetSize(int pageNumber)
        {
            using (var traceScope = new TraceScope(AsposePdfWrapperModule.GetSize, "AsposePdfWrapper GetSize"))
            {
                var page = GetPage(pageNumber);

                if (page == null)
                {
                    throw new InvalidOperationException("No page selected");
                }

                traceScope.Done();
                // The size comes from the media box in PDF user units, so a Letter page gives 612
                // by 792.
                return new Size(page.MediaBox.Width, page.MediaBox.Height);
            }
        }

        /// <summary>
        /// Skips annotations with empty contents, FreeText annotations, and annotations whose
        /// rectangle falls outside the page size. An exception while reading one annotation drops
        /// only that annotation and the loop continues.
        /// </summary>
        public IEnumerable<PdfAnnotation> GetAnnotations(int pageNumber)
        {
            using (var traceScope = new TraceScope(PdfDocumentModule.GetPdfAnnotations, "AsposePdfWrapper GetPdfAnnotations"))
            {
                var page = GetPage(pageNumber);

                if (page == null)
                {
                    throw new InvalidOperationException("No page selected");
                }

                var pdfAnnotations = new List<PdfAnnotation>();

                foreach (AsposeAnnotation annotation in page.Annotations)
                {
                    try
                    {
                        var content = annotation.Contents;
                        var annotationType = annotation.AnnotationType;

                        if (string.IsNullOrEmpty(content) || (annotationType == AsposeAnnotationType.FreeText))
                        {
                            continue;
                        }

                        // The lower-left and upper-right corners form the rectangle. For example,
                        // LLX 10, LLY 20, URX 110, URY 70 gives a 100 by 50 Rect at X 10, Y 20 in
                        // PDF coordinates.
                        var rectangle = new Rect(new Point(annotation.Rect.LLX, annotation.Rect.LLY), new Point(annotation.Rect.URX, annotation.Rect.URY));
                        // GetSize is called again for every annotation and rechecks the page
                        // number already validated above.
                        var pageSize = GetSize(pageNumber);

                        if (rectangle.IsWithinSize(pageSize) == false)
                        {
                            continue;
                        }

                        pdfAnnotations.Add(new PdfAnnotation
                        {
                            Content = content,
                            Author = annotation.FullName,
                            Position = rectangle,
                            ArgbColor = ParseColor(annotation.Color)
                        });
                    }
                    catch (Exception)
                    {
                        // ignore to be able to read next annotation
                    }
                }

                traceScope.Done();
                return pdfAnnotations;
            }
        }

        private int ParseColor(AsposePdfColor color)
        {
            // Aspose alpha is a 0 to 1 fraction, so it is scaled to 0 to 255 and combined with the
            // RGB colour. Alpha 0.5 gives (int)127.5 = 127. An out-of-range alpha makes FromArgb
            // throw, which drops that annotation in GetAnnotations.
            return Color.FromArgb((int)(color.A * 255), color.ToRgb()).ToArgb();
        }

        public void Dispose()
        {
            _document.Dispose();
        }
    }
}
