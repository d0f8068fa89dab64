/*
 * Wraps one GdPicture PDF for the viewer: page count, extraction of embedded files with per-file
 * errors, annotation listing, rendering a page into a TIFF document, printing, and copying a page
 * range into a new PDF. Several wrapper reads, such as page width, height and rotation, take no
 * page argument and so refer to the wrapper's currently selected page. GeTiffDocumentFromPage
 * therefore selects its page before reading them. SaveInto copies pages into a second, empty
 * wrapper from the factory, so the loaded document stays unchanged.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows;
using Torderel.DocumentViewer.ConverterService.ApiWrapper;
using Torderel.DocumentViewer.ConverterService.Extensions;
using Torderel.DocumentViewer.ConverterService.ProblemAnalyzer;
using Torderel.DocumentViewer.IConverterService;
using Torderel.DocumentViewer.OpCodes;
using Torderel.DocumentViewer.Utils;
using Torderel.DocumentViewer.Utils.Extensions;
using Torderel.Framework.Diagnostics.RealTimeTracing;

namespace Torderel.DocumentViewer.ConverterService.Documents
{
    public class PdfDocument : IPdfDocument
    {
        /// <summary>
        /// Annotations with this subtype are left out of GetAnnotations.
        /// </summary>
        private const string FreeTextTypeId = "FreeText";
        private readonly IGdPicturePdfWrapper _gdPicturePdfWrapper;
        /// <summary>
        /// Produces the empty target wrapper for SaveInto. It defaults to FromEmpty, and the
        /// internal constructor lets another factory be injected.
        /// </summary>
        private readonly Func<IGdPicturePdfWrapper> _gdPicturePdfWrapperFactory;
        /// <summary>
        /// Names are stored in lowercase and compared with the lowercased embedded file name.
        /// </summary>
        private readonly IList<string> ZugferdFilenames = new List<string> { "zugferd-invoice.xml", "factur-x.xml" };

        public PdfDocument(string file)
            : this(GdPicturePdfWrapper.FromFile(file))
        {
        }

        internal PdfDocument(IGdPicturePdfWrapper gdPicturePdfWrapper)
            : this(gdPicturePdfWrapper, GdPicturePdfWrapper.FromEmpty)
        {
        }

        /// <summary>
        /// Takes ownership of the main wrapper, which Dispose releases. Wrappers made by the
        /// factory are disposed inside SaveInto.
        /// </summary>
        internal PdfDocument(IGdPicturePdfWrapper gdPicturePdfWrapper, Func<IGdPicturePdfWrapper> gdPicturePdfWrapperFactory)
        {
            _gdPicturePdfWrapper = gdPicturePdfWrapper;
            _gdPicturePdfWrapperFactory = gdPicturePdfWrapperFactory;
        }

        public int GetPageCount()
        {
            return _gdPicturePdfWrapper.GetPageCount();
        }

        public IEnumerable<AttachmentResult> GetAttachments()
        {
            using (var traceScope = new TraceScope(PdfDocumentModule.GetAttachments, "PdfDocument GetAttachments"))
            {
                var attachmentResults = new List<AttachmentResult>();
                var embeddedFileCount = _gdPicturePdfWrapper.GetEmbeddedFileCount();

                for (var embeddedFileIndex = 0; embeddedFileIndex < embeddedFileCount; embeddedFileIndex++)
                {
                    // Each embedded file is handled on its own. A failure adds an entry that
                    // carries only the error message, and the loop continues with the next index.
                    try
                    {
                        // Any directory part is removed, so "docs/factur-x.xml" becomes
                        // "factur-x.xml" before the ZUGFeRD check. Invalid path characters make
                        // this throw, and the exception lands in the catch below.
                        var fileName = Path.GetFileName(_gdPicturePdfWrapper.GetEmbeddedFileName(embeddedFileIndex));

                        var fileContent = _gdPicturePdfWrapper.ExtractEmbeddedFile(embeddedFileIndex);
                        // Content that cannot be extracted becomes an error entry reading "File
                        // content cannot be extracted", instead of an attachment without content.
                        ThrowIfNoFileContent(fileContent);

                        // A missing or unrecognized date becomes default(DateTime). An
                        // out-of-range value throws, and that attachment becomes an error entry.
                        var date = ParseDate(_gdPicturePdfWrapper.GetEmbeddedFileModificationDate(embeddedFileIndex));
                        var description = _gdPicturePdfWrapper.GetEmbeddedFileDescription(embeddedFileIndex);

                        attachmentResults.Add(new AttachmentResult
                        {
                            Result = new Attachment
                            {
                                Filename = fileName,
                                FileContent = fileContent,
                                ModificationDate = date,
                                Description = description,
                                IsZugferd = IsZugferd(fileName)
                            }
                        });
                    }
                    catch (Exception ex)
                    {
                        attachmentResults.Add(new AttachmentResult
                        {
                            Error = ex.Message
                        });
                    }
                }

                traceScope.Done();
                return attachmentResults;
            }
        }

        private static void ThrowIfNoFileContent(byte[] fileContent)
        {
            if (fileContent == null)
            {
                throw new ConvertingException("File content cannot be extracted");
            }
        }

        private bool IsZugferd(string filename)
        {
            // The comparison ignores case, so "Factur-X.XML" counts as ZUGFeRD. A null name throws
            // here and becomes an error entry in GetAttachments.
            return ZugferdFilenames.Contains(filename.ToLowerInvariant());
        }

        /// <summary>
        /// For example, "D:20180131105955+02'00'" loses its prefix and parses to 2018-01-31
        /// 10:59:55. The offset is matched but never applied, so the result has an unspecified
        /// kind. "D:2018" gives 2018-01-01 00:00:00 from the defaults. The pattern also accepts a
        /// month such as 19 or a day such as 39, and the DateTime constructor then throws.
        /// </summary>
        private static DateTime ParseDate(string s)
        {
            if (string.IsNullOrEmpty(s))
            {
                return default(DateTime);
            }

            var regEx = new Regex(GetRegExPatternForPdfModificationDates());
            if (!regEx.IsMatch(s))
            {
                return default(DateTime);
            }

            // Format example:
            // D:YYYYMMDDHHMMSS+02'00' (Y=Year, M=Month, D=Day, H=Hour, M=Minute, S=Second)

            var copyOfStringModError = string.Copy(s.StartsWith("D:") ? s.Substring(2) : s);

            const string defaultValueZero = "0";
            const string defaultValueOne = "1";

            var normalizedyear = TryExtractDateTimePart(copyOfStringModError, 0, 4) ?? defaultValueOne; //e.g. 2018
            var normalizedMonth = TryExtractDateTimePart(copyOfStringModError, 4, 2) ?? defaultValueOne; //e.g. 01
            var normalizedDay = TryExtractDateTimePart(copyOfStringModError, 6, 2) ?? defaultValueOne; // e.g. 31
            var normalizedHour = TryExtractDateTimePart(copyOfStringModError, 8, 2) ?? defaultValueZero; //e.g. 10
            var normalizedMinute = TryExtractDateTimePart(copyOfStringModError, 10, 2) ?? defaultValueZero; //e.g. 59
            var normalizedSecond = TryExtractDateTimePart(copyOfStringModError, 12, 2) ?? defaultValueZero; //e.g. 55

            return new DateTime(int.Parse(normalizedyear), int.Parse(normalizedMonth), int.Parse(normalizedDay), int.Parse(normalizedHour), int.Parse(normalizedMinute), int.Parse(normalizedSecond));
        }

        private static string GetRegExPatternForPdfModificationDates()
        {
            const string patternGdPicture = @"^(D:)?[12][90][0-9][0-9]([01][0-9])?([0123][0-9])?([012][0-9])?([0-5][0-9])?([0-5][0-9])?([+-][012][0-9]'[0-5][0-9]')?$";

            return patternGdPicture;
        }

        /// <summary>
        /// Returns null for a part the string is too short to hold, so trailing parts that are
        /// missing fall back to their defaults.
        /// </summary>
        private static string TryExtractDateTimePart(string dateTimeString, int startIndex, int desiredLength)
        {
            if (dateTimeString == null)
            {
                return null;
            }

            if (dateTimeString.Length < startIndex + desiredLength)
            {
                return null;
            }

            return dateTimeString.Substring(startIndex, desiredLength);
        }

        /// <summary>
        /// Annotations with empty content or of the FreeText subtype are skipped. Any exception
        /// while reading an annotation drops just that annotation silently. This differs from
        /// GetAttachments, which reports an error entry. Positions are made relative to the current
        /// page size.
        /// </summary>
        public IEnumerable<PdfAnnotation> GetAnnotations()
        {
            using (var traceScope = new TraceScope(PdfDocumentModule.GetPdfAnnotations, "PdfDocument GetPdfAnnotations"))
            {
                var pdfAnnotations = new List<PdfAnnotation>();
                var annotationCount = _gdPicturePdfWrapper.GetAnnotationCount();

                for (var idx = 0; idx < annotationCount; idx++)
                {
                    try
                    {
                        var content = _gdPicturePdfWrapper.GetAnnotationContents(idx);
                        var subType = _gdPicturePdfWrapper.GetAnnotationSubType(idx);

                        // A null subtype throws here, and the annotation is dropped by the catch.
                        if (string.IsNullOrEmpty(content) ||  subType.Equals(FreeTextTypeId))
                        {
                            continue;
                        }

                        var rect = GetAnnotationRect(idx);
                        var size = GetSize();

                        pdfAnnotations.Add(new PdfAnnotation
                        {
                            Content = content,
                            Author = _gdPicturePdfWrapper.GetAnnotationTitle(idx),
                            Position = rect.ToRelativeRectangleRectifyPosition(size),
                            ArgbColor = _gdPicturePdfWrapper.GetAnnotationColor(idx).ToArgb()
                        });
                    }
                    catch (Exception)
                    {
                    }
                }

                traceScope.Done();
                return pdfAnnotations;
            }
        }

        /// <summary>
        /// Measures Y from the top of the page instead of the bottom. For example, a page height of
        /// 842 and a Y of 800 give 42. Width and height are kept unchanged.
        /// </summary>
        private Rect GetAnnotationRect(int i)
        {
            var annotationRect = _gdPicturePdfWrapper.GetAnnotationRect(i);
            var pageHeight = _gdPicturePdfWrapper.GetPageHeight();
            return new Rect(annotationRect.Left, pageHeight - annotationRect.Y, annotationRect.Width, annotationRect.Height);
        }

        private Size GetSize()
        {
            return new Size(_gdPicturePdfWrapper.GetPageWidth(), _gdPicturePdfWrapper.GetPageHeight());
        }

        public ITiffDocument GeTiffDocumentFromPage(int pageNumber, int dpi, Size size)
        {
            using (var traceScope = new TraceScope(PdfDocumentModule.GeTiffDocumentFromPage, @"#Analyze PdfDocument RenderToGdPicture and then Convert to TiffDocument", pageNumber, dpi, (int)size.Width, (int)size.Height))
            {
                // Selecting the page first makes the rotation, width, height and rendering below
                // refer to this page.
                _gdPicturePdfWrapper.SelectPage(pageNumber);
                IGdPictureImagingWrapper gdPictureImaging;
                // A zero size (the default) and Size.Empty both mean that no target size was
                // given, so the caller's dpi is used as is.
                if (size == default(Size) || size == Size.Empty)
                {
                    gdPictureImaging = _gdPicturePdfWrapper.RenderPageToGdPictureImage(dpi);
                }
                else
                {
                    // At a rotation of 90 or 270 the page's height is what appears horizontally,
                    // so it is the dimension matched to the requested width.
                    var width = _gdPicturePdfWrapper.GetPageRotation() == 270 || _gdPicturePdfWrapper.GetPageRotation() == 90 ? _gdPicturePdfWrapper.GetPageHeight() : _gdPicturePdfWrapper.GetPageWidth();
                    // Derives the dpi from the requested pixel width and the page's dimension in
                    // points at 72 per inch. For example, a requested width of 1190 on a 595-point
                    // page gives 144 dpi. The caller's dpi is ignored in this branch.
                    var calculatedDpi = (float)size.Width / width * 72;

                    // For example, a requested width of 5000 on a 595-point page computes about
                    // 605 dpi, and the render uses 300.
                    var renderingDpi = calculatedDpi > 300 ? 300 : calculatedDpi;  // maximum value of dpi is to 300.
                    gdPictureImaging = _gdPicturePdfWrapper.RenderPageToGdPictureImage(renderingDpi);
                }
                var tiffDocument = new TiffDocument(gdPictureImaging);
                ConversionProcessProblemAnalyzerInService.SaveFileToTemp(tiffDocument, nameof(PdfDocument) + ".GeTiffDocumentFromPage");
                traceScope.Done();
                return tiffDocument;
            }
        }

        /// <summary>
        /// Applies the printer settings, sets the range to every page from 1 to the page count,
        /// then prints fitted to the page. Returns the same instance so calls can be chained.
        /// </summary>
        public IPdfDocument PrintFit(PrinterSettings printerSettings)
        {
            using (var traceScope = new TraceScope(PdfDocumentModule.PrintFit, "PdfDocument PrintFit"))
            {
                _gdPicturePdfWrapper.PrintSetPrinterSettings(printerSettings);
                _gdPicturePdfWrapper.PrintSetFromToPage(1, GetPageCount());
                _gdPicturePdfWrapper.PrintFit();
                traceScope.Done();
                return this;
            }
        }

        /// <summary>
        /// startIndex is zero-based while the wrapper's pages start at 1, so startIndex 0 and count
        /// 2 clone pages 1 and 2. The target wrapper is disposed after saving. The source is
        /// unchanged, and the same instance is returned.
        /// </summary>
        public IPdfDocument SaveInto(int startIndex, int count, string outputFilename)
        {
            using (var traceScope = new TraceScope(PdfDocumentModule.SaveInto, "#Analyze SaveIntoPdf using _gdPicturePdfWrapper "))
            {
                using (var clonedGdPicturePdfWrapper = _gdPicturePdfWrapperFactory())
                {
                    for (var i = startIndex + 1; i <= startIndex + count; i++)
                    {
                        clonedGdPicturePdfWrapper.ClonePage(_gdPicturePdfWrapper, i);
                    }

                    clonedGdPicturePdfWrapper.SaveToFile(outputFilename);
                    ConversionProcessProblemAnalyzerInService.CopyConvertedFileToTemp(outputFilename, nameof(PdfDocument) + ".SaveInto");
                }
                traceScope.Done();
                return this;
            }
        }

        /// <summary>
        /// Only the main wrapper is released here, and the object must not be used afterwards.
        /// </summary>
        public void Dispose()
        {
            _gdPicturePdfWrapper.Dispose();
        }
    }
}
