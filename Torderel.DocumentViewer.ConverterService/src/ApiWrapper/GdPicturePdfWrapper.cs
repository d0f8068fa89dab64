/*
 * Wraps one GdPicturePDF instance so the conversion service can build, inspect, draw on, print and
 * save PDF documents. The static factories license and create the instance, then run a merge, an
 * empty-document creation or a file load, and wrap the result; the private constructor keeps these
 * the only way in. Every instance method forwards to the library inside a TraceScope and passes
 * the returned or last status to the base CheckStat, and many write a snapshot through
 * ConversionProcessProblemAnalyzerInService. Page queries act on the page picked by SelectPage,
 * print settings must be set before PrintFit, and Dispose closes and releases the shared instance.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows;
using Torderel.DocumentViewer.ConverterService.Licences;
using Torderel.DocumentViewer.ConverterService.ProblemAnalyzer;
using Torderel.Framework.Diagnostics.RealTimeTracing;
using TorderelGdPicture;

namespace Torderel.DocumentViewer.ConverterService.ApiWrapper
{
    /// <summary>
    /// Wraps GdPicturePDF functionality
    /// </summary>
    public class GdPicturePdfWrapper : GdPictureWrapperBase, IGdPicturePdfWrapper, IDisposable
    {
        /// <summary>
        /// The single library document object that every method of this wrapper reads and changes;
        /// it is assigned once by the private constructor, exposed through GetGdPicturePdf, and
        /// closed and disposed in Dispose.
        /// </summary>
        private readonly GdPicturePDF _gdPicturePdf;

        /// <summary>
        /// Creates a GdPicturePDF without any file after setting up the licence
        /// </summary>
        /// <returns></returns>
        private static GdPicturePDF BuildGdPictureImaging()
        {
            // The licence is set up before each construction, so every instance created by the
            // three factories is licensed before its first document call.
            GdPictureLicense.Setup();
            return new GdPicturePDF();
        }

        /// <summary>
        /// Private, so wrappers only come from the factories below, each of which has already run
        /// BuildGdPictureImaging and an initial document operation.
        /// </summary>
        private GdPicturePdfWrapper(GdPicturePDF gdPicturePdf)
        {
            _gdPicturePdf = gdPicturePdf;
        }

        /// <summary>
        /// Creates a gdpicture wrapper after merging a number of documents.
        /// </summary>
        /// <param name="inputs">Files to merge</param>
        /// <param name="output">Merged file</param>
        /// <returns></returns>
        public static GdPicturePdfWrapper FromMerge(IEnumerable<string> inputs, string output)
        {
            using (var traceScope = new TraceScope(OpCodes.GdPicturePdfWrapperModule.FromMerge, "#Analyze GdPicturePdfWrapper buildGdPictureImaging.MergeDocuments and creates the wrapper", Array.Empty<int>()))
            {
                // The inputs sequence is enumerated once by ToArray and passed with the output
                // path to MergeDocuments, whose returned status is kept for the check below.
                var pdf = BuildGdPictureImaging();

                var status = pdf.MergeDocuments(inputs.ToArray(), output);
                // The wrapper is built before the check because CheckStat is an instance method
                // that also asks this new object's GetStat for the library's last status.
                var gdPictureWrapper = new GdPicturePdfWrapper(pdf);
                try
                {
                    gdPictureWrapper.CheckStat("MergeDocuments", status);
                }
                catch
                {
                    pdf.Dispose();
                    throw;
                }
                // The snapshot's return value is discarded, so whatever SaveFileToTemp reports
                // never changes what this factory returns.
                ConversionProcessProblemAnalyzerInService.SaveFileToTemp(gdPictureWrapper._gdPicturePdf, "GdPicturePdfWrapper.FromMerge");
                traceScope.Done();
                return gdPictureWrapper;
            }
        }

        /// <summary>
        /// Creates a gdpicture wrapper based on a NewPDF
        /// </summary>
        /// <returns></returns>
        public static GdPicturePdfWrapper FromEmpty()
        {
            using (var traceScope = new TraceScope(OpCodes.GdPicturePdfWrapperModule.FromEmpty, "#Analyze GdPicturePdfWrapper buildGdPictureImaging.NewPDF() and creates the wrapper", Array.Empty<int>()))
            {
                var pdf = BuildGdPictureImaging();
                // NewPDF starts a document with no pages; ClonePage and AddImageFromGdPictureImage
                // are the methods here that can add pages to it.
                var status = pdf.NewPDF();
                var gdPictureWrapper = new GdPicturePdfWrapper(pdf);
                gdPictureWrapper.CheckStat("NewPDF", status);
                ConversionProcessProblemAnalyzerInService.SaveFileToTemp(gdPictureWrapper._gdPicturePdf, "GdPicturePdfWrapper.FromEmpty", "NewPDF");
                traceScope.Done();
                return gdPictureWrapper;
            }
        }

        /// <summary>
        /// Creates a gdpicture wrapper based on a file
        /// </summary>
        /// <param name="filename">File to load pdf from</param>
        /// <returns></returns>
        public static GdPicturePdfWrapper FromFile(string filename)
        {
            using (var traceScope = new TraceScope(OpCodes.GdPicturePdfWrapperModule.FromFile, $"#Analyze GdPicturePdfWrapper  gdPicturePdf.LoadFromFile and creates the wrapper, filename", Array.Empty<int>()))
            {
                var gdPicturePdf = BuildGdPictureImaging();
                // The false argument declines loading the whole file into memory first; the
                // returned status goes to CheckStat once the wrapper exists.
                var status = gdPicturePdf.LoadFromFile(filename, false);
                var gdPictureWrapper = new GdPicturePdfWrapper(gdPicturePdf);
                try
                {
                    gdPictureWrapper.CheckStat("LoadFromFile", status);
                }
                catch
                {
                    gdPicturePdf.Dispose();
                    throw;
                }
                ConversionProcessProblemAnalyzerInService.SaveFileToTemp(gdPictureWrapper._gdPicturePdf, "GdPicturePdfWrapper.FromFile");
                traceScope.Done();
                return gdPictureWrapper;
            }
        }

        /// <summary>
        /// Returns the number of pages of the PDF
        /// </summary>
        /// <returns></returns>
        public int GetPageCount()
        {
            using (var traceScope = new TraceScope(OpCodes.GdPicturePdfWrapperModule.GetPageCount, "GdPicturePdfWrapper GetPageCount", Array.Empty<int>()))
            {
                var count = _gdPicturePdf.GetPageCount();
                // GetPageCount returns a count rather than a status, so CheckStat keeps its
                // default OK status and only consults GetStat, the library's status for the last
                // call.
                CheckStat("GetPageCount");
                traceScope.Done();
                return count;
            }
        }

        /// <summary>
        /// Renders a page into an image
        /// </summary>
        /// <param name="dpi">Resolution</param>
        /// <returns></returns>
        public IGdPictureImagingWrapper RenderPageToGdPictureImage(float dpi)
        {
            using (var traceScope = new TraceScope(OpCodes.GdPicturePdfWrapperModule.RenderPageToGdPictureImage, $"#Analyze: GdPicturePdfWrapper: RenderPageToGdPictureImage dpi:{dpi}", Array.Empty<int>()))
            {
                // The true argument also renders form fields; the dpi fixes the pixel size, so a
                // page 612 points wide at 150 dpi becomes 612 / 72 × 150 = 1275 pixels.
                var imageId = _gdPicturePdf.RenderPageToGdPictureImage(dpi, true);
                CheckStat("RenderPageToGdPictureImage");
                // Done is recorded before the image ID is wrapped and snapshotted, so those two
                // steps complete after the traced work is marked finished.
                traceScope.Done();
                // Only the image ID is handed on: the returned imaging wrapper carries it, and
                // this class keeps no reference to the rendered image.
                var gdPictureImagingWrapper = GdPictureImagingWrapper.FromImageId(imageId);
                ConversionProcessProblemAnalyzerInService.SaveFileToTemp(gdPictureImagingWrapper, "GdPicturePdfWrapper.RenderPageToGdPictureImage");
                return gdPictureImagingWrapper;
            }
        }

        /// <summary>
        /// Returns the pagewidth in points
        /// </summary>
        /// <returns></returns>
        public float GetPageWidth()
        {
            using (var traceScope = new TraceScope(OpCodes.GdPicturePdfWrapperModule.GetPageWidth, "GdPicturePdfWrapper GetPageWidth", Array.Empty<int>()))
            {
                // Points are 1/72 inch, so a reading of 612 means a page 8.5 inches wide.
                var width = _gdPicturePdf.GetPageWidth();
                CheckStat("GetPageWidth");
                traceScope.Done();
                return width;
            }
        }

        /// <summary>
        /// Returns the pageheight in points
        /// </summary>
        /// <returns></returns>
        public float GetPageHeight()
        {
            using (var traceScope = new TraceScope(OpCodes.GdPicturePdfWrapperModule.GetPageHeight, "GdPicturePdfWrapper GetPageHeight", Array.Empty<int>()))
            {
                var height = _gdPicturePdf.GetPageHeight();
                CheckStat("GetPageHeight");
                traceScope.Done();
                return height;
            }
        }

        /// <summary>
        /// Returns the rotation degree of the current page
        /// </summary>
        /// <returns></returns>
        public int GetPageRotation()
        {
            using (var traceScope = new TraceScope(OpCodes.GdPicturePdfWrapperModule.GetPageRotation, "GdPicturePdfWrapper GetPageRotation", Array.Empty<int>()))
            {
                // DrawImage uses this same library call to undo the selected page's rotation
                // before drawing.
                var degree = _gdPicturePdf.GetPageRotation();
                CheckStat("GetPageRotation");
                traceScope.Done();
                return degree;
            }
        }

        /// <summary>
        /// Selects a page number
        /// </summary>
        /// <param name="pageNumber">Page to select. Mind: the first page is pagenumber 1</param>
        /// <returns></returns>
        public IGdPicturePdfWrapper SelectPage(int pageNumber)
        {
            using (var traceScope = new TraceScope(OpCodes.GdPicturePdfWrapperModule.SelectPage, "GdPicturePdfWrapper SelectPage", Array.Empty<int>()))
            {
                // The number is one-based and its status is checked; returning this lets a caller
                // chain another call on the same wrapper.
                var status = _gdPicturePdf.SelectPage(pageNumber);
                CheckStat("SelectPage", status);
                traceScope.Done();
                return this;
            }
        }

        /// <summary>
        /// Copies page pageNumber of the other wrapper's document into this one, reaching that
        /// document through GetGdPicturePdf, so the source wrapper must not yet be disposed; this
        /// document is snapshotted afterward.
        /// </summary>
        public IGdPicturePdfWrapper ClonePage(IGdPicturePdfWrapper gdPicturePdfWrapper, int pageNumber)
        {
            using (var traceScope = new TraceScope(OpCodes.GdPicturePdfWrapperModule.ClonePage, $"#Analyze GdPicturePdfWrapper  _gdPicturePdf.ClonePage and returns the wrapper", Array.Empty<int>()))
            {
                var status = _gdPicturePdf.ClonePage(gdPicturePdfWrapper.GetGdPicturePdf(), pageNumber);
                CheckStat("ClonePage", status);
                ConversionProcessProblemAnalyzerInService.SaveFileToTemp(_gdPicturePdf, "GdPicturePdfWrapper.ClonePage");
                traceScope.Done();
                return this;
            }
        }

        /// <summary>
        /// Exposes the wrapped instance without copying it; ClonePage uses this on source wrappers,
        /// and the object stays owned by this wrapper, whose Dispose closes it.
        /// </summary>
        public GdPicturePDF GetGdPicturePdf()
        {
            return _gdPicturePdf;
        }

        /// <summary>
        /// Saves current content to a file
        /// </summary>
        /// <param name="filename">File to save content to</param>
        /// <returns></returns>
        public IGdPicturePdfWrapper SaveToFile(string filename)
        {
            using (var traceScope = new TraceScope(OpCodes.GdPicturePdfWrapperModule.SaveToFile, $"#Analyze GdPicturePdfWrapper pdf save to file", Array.Empty<int>()))
            {
                var status = _gdPicturePdf.SaveToFile(filename);
                CheckStat("SaveToFile", status);
                // Unlike the other steps, this snapshot copies the saved file by its path, so it
                // shows what SaveToFile wrote to disk.
                ConversionProcessProblemAnalyzerInService.CopyConvertedFileToTemp(filename, "GdPicturePdfWrapper.SaveToFile");
                traceScope.Done();
                return this;
            }
        }

        /// <summary>
        /// Returns the number of annotations in the PDF
        /// </summary>
        /// <returns></returns>
        public int GetAnnotationCount()
        {
            using (var traceScope = new TraceScope(OpCodes.GdPicturePdfWrapperModule.GetAnnotationCount, "GdPicturePdfWrapper GetAnnotationCount", Array.Empty<int>()))
            {
                // The annotation getters below take an index from 0 to this count minus one.
                var count = _gdPicturePdf.GetAnnotationCount();
                CheckStat("GetAnnotationCount");
                traceScope.Done();
                return count;
            }
        }

        /// <summary>
        /// Returns the annotation contents
        /// </summary>
        /// <param name="i">Annotation</param>
        /// <returns></returns>
        public string GetAnnotationContents(int i)
        {
            using (var traceScope = new TraceScope(OpCodes.GdPicturePdfWrapperModule.GetAnnotationContents, "GdPicturePdfWrapper GetAnnotationContents", Array.Empty<int>()))
            {
                // The library's text is returned as is; a failed read is reported by CheckStat
                // through GetStat, not through the returned value.
                var contents = _gdPicturePdf.GetAnnotationContents(i);
                CheckStat("GetAnnotationContents");
                traceScope.Done();
                return contents;
            }
        }

        /// <summary>
        /// Returns the rectangle of the annotation
        /// </summary>
        /// <param name="i">Annotation number</param>
        /// <returns></returns>
        public Rect GetAnnotationRect(int i)
        {
            // The four values must be definitely assigned before being passed by ref; the library
            // writes the annotation's position and size into them.
            float left=0, top=0, width=0, height=0;

            using (var traceScope = new TraceScope(OpCodes.GdPicturePdfWrapperModule.GetAnnotationRect, "GdPicturePdfWrapper GetAnnotationRect", Array.Empty<int>()))
            {
                var result = _gdPicturePdf.GetAnnotationRect(i, ref left, ref top, ref width, ref height);
                CheckStat("GetAnnotationRect", result);
                traceScope.Done();
                // Left and top become X and Y of the WPF Rect, in whatever unit and origin the
                // instance currently uses; Rect rejects a negative width or height with an
                // ArgumentException.
                return new Rect
                {
                    Width = width,
                    Height = height,
                    X = left,
                    Y = top
                };
            }
        }

        /// <summary>
        /// Returns the annotation title
        /// </summary>
        /// <param name="i">Annotation number</param>
        /// <returns></returns>
        public string GetAnnotationTitle(int i)
        {
            using (var traceScope = new TraceScope(OpCodes.GdPicturePdfWrapperModule.GetAnnotationTitle, "GdPicturePdfWrapper GetAnnotationTitle", Array.Empty<int>()))
            {
                var title = _gdPicturePdf.GetAnnotationTitle(i);
                CheckStat("GetAnnotationTitle");
                traceScope.Done();
                return title;
            }
        }

        /// <summary>
        /// Returns the annotation color
        /// </summary>
        /// <param name="i">Annotation number</param>
        /// <returns></returns>
        public Color GetAnnotationColor(int i)
        {
            using (var traceScope = new TraceScope(OpCodes.GdPicturePdfWrapperModule.GetAnnotationColor, "GdPicturePdfWrapper GetAnnotationColor", Array.Empty<int>()))
            {
                // The System.Drawing color comes straight from the library; no conversion happens
                // here.
                var color = _gdPicturePdf.GetAnnotationColor(i);
                CheckStat("GetAnnotationColor");
                traceScope.Done();
                return color;
            }
        }

        /// <summary>
        /// Returns the annotation subtype, e.g. Textfield or Action
        /// </summary>
        /// <param name="i">Annotation number</param>
        /// <returns></returns>
        public string GetAnnotationSubType(int i)
        {
            using (var traceScope = new TraceScope(OpCodes.GdPicturePdfWrapperModule.GetAnnotationSubType, "GdPicturePdfWrapper GetAnnotationSubType", Array.Empty<int>()))
            {
                // The subtype name is returned as the library reports it, with no mapping to other
                // values.
                var subType = _gdPicturePdf.GetAnnotationSubType(i);
                CheckStat("GetAnnotationSubType");
                traceScope.Done();
                return subType;
            }
        }

        /// <summary>
        /// Returns the number of embedded files in the PDF
        /// </summary>
        /// <returns></returns>
        public int GetEmbeddedFileCount()
        {
            using (var traceScope = new TraceScope(OpCodes.GdPicturePdfWrapperModule.GetEmbeddedFileCount, "GdPicturePdfWrapper GetEmbeddedFileCount", Array.Empty<int>()))
            {
                // Embedded-file indices for the methods below run from 0 to this count minus one.
                var count = _gdPicturePdf.GetEmbeddedFileCount();
                CheckStat("GetEmbeddedFileCount");
                traceScope.Done();
                return count;
            }
        }

        /// <summary>
        /// Returns the embedded file name
        /// </summary>
        /// <param name="i">Embedded file number</param>
        /// <returns></returns>
        public string GetEmbeddedFileName(int i)
        {
            using (var traceScope = new TraceScope(OpCodes.GdPicturePdfWrapperModule.GetEmbeddedFileName, "GdPicturePdfWrapper GetEmbeddedFileName", Array.Empty<int>()))
            {
                var name = _gdPicturePdf.GetEmbeddedFileName(i);
                CheckStat("GetEmbeddedFileName");
                traceScope.Done();
                return name;
            }
        }

        /// <summary>
        /// Returns the embedded file content
        /// </summary>
        /// <param name="i">Embedded file number</param>
        /// <returns></returns>
        public byte[] ExtractEmbeddedFile(int i)
        {
            using (var traceScope = new TraceScope(OpCodes.GdPicturePdfWrapperModule.ExtractEmbeddedFile, "#Analyze GdPicturePdfWrapper  _gdPicturePdf.ExtractEmbeddedFile returns fileContent as bytes array ", Array.Empty<int>()))
            {
                // Starts as an empty array only because a ref argument needs a value;
                // ExtractEmbeddedFile replaces it with the attachment's bytes, which are then
                // snapshotted and returned.
                var data = new byte[0];
                var status = _gdPicturePdf.ExtractEmbeddedFile(i, ref data);
                CheckStat("ExtractEmbeddedFile", status);
                ConversionProcessProblemAnalyzerInService.SaveFileToTemp(data, "GdPicturePdfWrapper.ExtractEmbeddedFile", "bytes of pdf");
                traceScope.Done();
                return data;
            }
        }

        /// <summary>
        /// Returns the embedded file's modification date
        /// </summary>
        /// <param name="i">Embedded file number</param>
        /// <returns></returns>
        public string GetEmbeddedFileModificationDate(int i)
        {
            using (var traceScope = new TraceScope(OpCodes.GdPicturePdfWrapperModule.GetEmbeddedFileModificationDate, "GdPicturePdfWrapper GetEmbeddedFileModificationDate", Array.Empty<int>()))
            {
                // The modification date comes back as the library's string and is not parsed or
                // validated here.
                var date = _gdPicturePdf.GetEmbeddedFileModificationDate(i);
                CheckStat("GetEmbeddedFileModificationDate");
                traceScope.Done();
                return date;
            }
        }

        /// <summary>
        /// Returns the embedded file description
        /// </summary>
        /// <param name="i">Embedded file number</param>
        /// <returns></returns>
        public string GetEmbeddedFileDescription(int i)
        {
            using (var traceScope = new TraceScope(OpCodes.GdPicturePdfWrapperModule.GetEmbeddedFileDescription, "GdPicturePdfWrapper GetEmbeddedFileDescription", Array.Empty<int>()))
            {
                var description = _gdPicturePdf.GetEmbeddedFileDescription(i);
                CheckStat("GetEmbeddedFileDescription");
                traceScope.Done();
                return description;
            }
        }

        /// <summary>
        /// Sets the printer settings for later printing
        /// </summary>
        /// <param name="printerSettings">Printer</param>
        /// <returns></returns>
        public IGdPicturePdfWrapper PrintSetPrinterSettings(System.Drawing.Printing.PrinterSettings printerSettings)
        {
            using (var traceScope = new TraceScope(OpCodes.GdPicturePdfWrapperModule.PrintSetPrinterSettings, "GdPicturePdfWrapper PrintSetPrinterSettings", Array.Empty<int>()))
            {
                // The settings are only stored for the later PrintFit call; no status is checked
                // at this step.
                _gdPicturePdf.PrintSetPrinterSettings(printerSettings);
                traceScope.Done();
                return this;
            }
        }

        /// <summary>
        /// Sets the page range for later printing
        /// </summary>
        /// <param name="fromPage">Start</param>
        /// <param name="toPage">End</param>
        /// <returns></returns>
        public IGdPicturePdfWrapper PrintSetFromToPage(int fromPage, int toPage)
        {
            using (var traceScope = new TraceScope(OpCodes.GdPicturePdfWrapperModule.PrintSetFromToPage, "GdPicturePdfWrapper PrintSetFromToPage", Array.Empty<int>()))
            {
                // The range, like the printer settings, takes effect only when PrintFit runs, so
                // both must be set before it.
                _gdPicturePdf.PrintSetFromToPage(fromPage, toPage);
                traceScope.Done();
                return this;
            }
        }

        /// <summary>
        /// Starts the printing
        /// </summary>
        public IGdPicturePdfWrapper PrintFit()
        {
            using (var traceScope = new TraceScope(OpCodes.GdPicturePdfWrapperModule.PrintFit, "#Analyze GdPicturePdfWrapper  _gdPicturePdf.PrintFit", Array.Empty<int>()))
            {
                // Automatic rotation is switched on before every print so pages whose orientation
                // differs from the paper are turned to fit; PrintFit's returned status is then
                // checked.
                _gdPicturePdf.PrintSetAutoRotation(true);
                var status = _gdPicturePdf.PrintFit();
                CheckStat("PrintFit", status);
                traceScope.Done();
                return this;
            }
        }

        /// <summary>
        /// Adds a preloaded gdpictureimage to the pdfwrapper
        /// </summary>
        /// <param name="gdPictureImagingWrapper"></param>
        /// <returns></returns>
        public IGdPicturePdfWrapper AddImageFromGdPictureImage(IGdPictureImagingWrapper gdPictureImagingWrapper)
        {
            using (var traceScope = new TraceScope(OpCodes.GdPicturePdfWrapperModule.AddImageFromGdPictureImage, "#Analyze GdPicturePdfWrapper  _gdPicturePdf.AddImageFromGdPictureImage", Array.Empty<int>()))
            {
                // With the last flag true, the library adds a page holding the image itself; the
                // return value is ignored and the outcome is checked through GetStat.
                _gdPicturePdf.AddImageFromGdPictureImage(gdPictureImagingWrapper.GetImageId(), false, true);
                CheckStat("AddImageFromGdPictureImage");
                ConversionProcessProblemAnalyzerInService.SaveFileToTemp(_gdPicturePdf, "GdPicturePdfWrapper.AddImageFromGdPictureImage");
                traceScope.Done();
                return this;
            }
        }

        public void Dispose()
        {
            using (var traceScope = new TraceScope(OpCodes.GdPicturePdfWrapperModule.Dispose, $"GdPicturePdfWrapper Dispose", Array.Empty<int>()))
            {
                // The document is closed and its status reported before the instance is disposed;
                // after this call neither this wrapper nor an object obtained through
                // GetGdPicturePdf may be used.
                var status = _gdPicturePdf.CloseDocument();
                CheckStat("CloseDocument", status);
                _gdPicturePdf.Dispose();
                traceScope.Done();
            }
        }

        public IGdPicturePdfWrapper SetMeasurementUnitToPoint()
        {
            using (var traceScope = new TraceScope(OpCodes.GdPicturePdfWrapperModule.SetMeasurementUnitToPoint, $"#Analyze GdPicturePdfWrapper  _gdPicturePdf.SetMeasurementUnit to Point", Array.Empty<int>()))
            {
                // With points as the unit, coordinates passed to DrawImage are in 1/72 inch, so a
                // width of 144 draws the image two inches wide.
                _gdPicturePdf.SetMeasurementUnit(PdfMeasurementUnit.PdfMeasurementUnitPoint);
                traceScope.Done();
                return this;
            }
        }

        public IGdPicturePdfWrapper SetOriginTopLeft()
        {
            using (var traceScope = new TraceScope(OpCodes.GdPicturePdfWrapperModule.SetOriginTopLeft, $"#Analyze GdPicturePdfWrapper  _gdPicturePdf.SetOrigin SetOriginTopLeft", Array.Empty<int>()))
            {
                // With the origin at the top left, DrawImage's dstY counts downward from the top
                // edge, so a dstY of 0 puts the image against the top of the page.
                _gdPicturePdf.SetOrigin(PdfOrigin.PdfOriginTopLeft);
                traceScope.Done();
                return this;
            }
        }

        /// <summary>
        /// Draws the bitmap into the rectangle dstX, dstY, width, height on the selected page, read
        /// in the unit and origin set beforehand, and snapshots the document after each stage.
        /// </summary>
        public IGdPicturePdfWrapper DrawImage(System.Drawing.Bitmap bitmap, float dstX, float dstY, float width, float height)
        {
            using (var traceScope = new TraceScope(OpCodes.GdPicturePdfWrapperModule.DrawImage, $"#Analyze GdPicturePdfWrapper  _gdPicturePdf.AddPageRotation", Array.Empty<int>()))
            {
                // The bitmap is turned into a temporary GdPicture image that is released when this
                // block ends, after the PDF has embedded it.
                using (var gdImage = GdPictureImagingWrapper.FromBitmap(bitmap))

                {
                    // A page reporting 90 degrees gets AddPageRotation(-90) and ends at 0, so the
                    // drawing coordinates address the page unrotated; NormalizePage follows before
                    // anything is added.
                    var rotation = _gdPicturePdf.GetPageRotation();
                    _gdPicturePdf.AddPageRotation(-rotation);
                    _gdPicturePdf.NormalizePage();
                    // Snapshots are taken after normalizing, after adding the image and after
                    // drawing, so the document at each stage can be inspected separately.
                    ConversionProcessProblemAnalyzerInService.SaveFileToTemp(_gdPicturePdf, "GdPicturePdfWrapper.DrawImage", "bitmap to pdf");

                    using (new TraceScope(OpCodes.GdPicturePdfWrapperModule.DrawImage, $"#Analyze GdPicturePdfWrapper  _gdPicturePdf.AddImageFromGdPictureImage", Array.Empty<int>()))
                    {
                        // With the last flag false, the image is only registered in the PDF; the
                        // returned identifier is what the following DrawImage places on the page.
                        var drawImageId = _gdPicturePdf.AddImageFromGdPictureImage(gdImage.GetImageId(), false, false);
                        CheckStat("AddImageFromGdPictureImage");
                        ConversionProcessProblemAnalyzerInService.SaveFileToTemp(_gdPicturePdf, "GdPicturePdfWrapper.DrawImage", "AddImageFromGdPictureImage");

                        using (new TraceScope(OpCodes.GdPicturePdfWrapperModule.DrawImage, "#Analyze GdPicturePdfWrapper  _gdPicturePdf.DrawImage", Array.Empty<int>()))
                        {
                            _gdPicturePdf.DrawImage(drawImageId, dstX, dstY, width, height);
                            CheckStat("DrawImage");
                            ConversionProcessProblemAnalyzerInService.SaveFileToTemp(_gdPicturePdf, "GdPicturePdfWrapper.DrawImage", "DrawImage");
                        }
                    }
                }
                // Done for the outer scope is recorded only after both nested scopes have closed.
                traceScope.Done();
                return this;
            }
        }

        /// <summary>
        /// Supplies the base class's CheckStat with the library's status for the last call made on
        /// this instance.
        /// </summary>
        protected override GdPictureStatus GetStat()
        {
            return _gdPicturePdf.GetStat();
        }
    }
}
