/*
 * Burns serialized annotations into copies of document files. SaveAnnotationsToFile picks a path
 * by file type, opens the input through the injected wrapper factories, and builds a WPF Canvas
 * sized to each page. Each annotation on that page is taken in ascending ZIndex order and turned
 * into a control by a named IAnnotationFactory. The control is laid out on the shared canvas,
 * rendered to a Bitmap with its rotated bounds, and drawn onto the page. The Create*Bitmap helpers
 * write absolute position and reference size back into the annotation objects, and the Apply*
 * helpers read that updated position to place the bitmap. Deserialize loads the input list from
 * XML, checked against a schema embedded in the assembly.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using Torderel.DocumentViewer.AnnotationService.Factories;
using Torderel.DocumentViewer.Contracts;
using Torderel.DocumentViewer.Contracts.Enums;
using Torderel.DocumentViewer.Contracts.Interfaces;
using Torderel.DocumentViewer.ConverterService.ApiWrapper;
using Torderel.DocumentViewer.Model;
using Torderel.DocumentViewer.Model.Annotations;
using Torderel.DocumentViewer.Model.AnnotationService;
using Torderel.DocumentViewer.Utils.Extensions;
using Torderel.Framework.Diagnostics.RealTimeTracing;
using Color = System.Windows.Media.Color;
using ColorConverter = System.Windows.Media.ColorConverter;
using Size = System.Windows.Size;
using Textmarker = Torderel.DocumentViewer.Model.Annotations.Textmarker;

namespace Torderel.DocumentViewer.AnnotationService
{
    /// <summary>
    /// Keeps no per-call state beyond the injected dependencies; page-specific data lives in locals
    /// and in the annotation objects the helpers mutate.
    /// </summary>
    public class AnnotationService : IAnnotationService
    {
        /// <summary>
        /// Looked up by the nameof() of each factory class, so the keys must be exactly
        /// "HaftnotizFactory", "StempelFactory" and "TextmarkerFactory". A missing key throws
        /// KeyNotFoundException on the first page processed, even when that page has no annotation
        /// of that kind.
        /// </summary>
        private readonly Dictionary<string, IAnnotationFactory> _annotationFactories;
        /// <summary>
        /// Both factories take the input file path and return a disposable wrapper; each is invoked
        /// once per file, and its result is disposed when that file's branch ends.
        /// </summary>
        private readonly Func<string,IGdPictureImagingWrapper> _gdPictureImagingWrapperFromFileFactory;
        private readonly Func<string,IGdPicturePdfWrapper> _gdPicturePdfWrapperFromFileFactory;

        /// <summary>
        /// Only stores the given references; the wrapper factories are invoked per file, not here.
        /// </summary>
        public AnnotationService(Dictionary<string, IAnnotationFactory> annotationFactories, Func<string, IGdPicturePdfWrapper> gdPicturePdfWrapperFromFileFactory, Func<string, IGdPictureImagingWrapper> gdPictureImagingWrapperFromFileFactory)
        {
            _annotationFactories = annotationFactories;
            _gdPicturePdfWrapperFromFileFactory = gdPicturePdfWrapperFromFileFactory;
            _gdPictureImagingWrapperFromFileFactory = gdPictureImagingWrapperFromFileFactory;
        }

        /// <summary>
        /// Processes the list in order, one file at a time, reading InputFilePath and writing
        /// OutputFilePath. An exception in one file leaves the loop, so later files are not
        /// processed. printAdditionalInformation is only passed through to the factories'
        /// CreateContentControl.
        /// </summary>
        public void SaveAnnotationsToFile(List<FileWithAnnotations> deserializedFilesWithAnnotations, bool printAdditionalInformation)
        {
          
            foreach (var deserializedAnnotation in deserializedFilesWithAnnotations)
            {
                // A file type other than the six handled below matches no case and writes no
                // output; only the garbage collection step runs for it.
                var fileType = FileTypeHelper.GetFileType(deserializedAnnotation.InputFilePath);
                switch (fileType)
                {
                    case FileType.Pdf:
                        using (var gdPicturePdfWrapper = _gdPicturePdfWrapperFromFileFactory(deserializedAnnotation.InputFilePath))
                        {
                            // Point units and a top-left origin put PDF coordinates in the same
                            // system as the canvas, where Top grows downward from the upper edge.
                            gdPicturePdfWrapper.SetMeasurementUnitToPoint().SetOriginTopLeft();
                            // Without an annotation list the PDF is opened and closed but not
                            // saved, so no output file appears. The TIFF branch behaves the same,
                            // unlike the single-frame image formats.
                            if (deserializedAnnotation.SerializedAnnotations != null)
                            {
                                // Each AnnotationItem selects its own page, so items are applied
                                // in list order and the same page can be drawn on more than once.
                                foreach (var annotationItem in deserializedAnnotation.SerializedAnnotations)
                                {
                                    SaveAnnotationsOnPdf(gdPicturePdfWrapper, annotationItem, printAdditionalInformation);
                                }

                                // Saving happens once per file, after all items are drawn and
                                // while the wrapper is still open.
                                using (var scope = new TraceScope(OpCodes.AnnotationServiceModule.GdPicturePdfSaveToFile, "GdPicturePdf SaveToFile"))
                                {
                                    gdPicturePdfWrapper.SaveToFile(deserializedAnnotation.OutputFilePath);
                                    scope.Done();
                                }
                            }
                        }

                        break;
                    case FileType.Jpeg:
                    case FileType.Png:
                    case FileType.Bmp:
                    case FileType.Gif:
                        // These formats are opened, drawn and saved entirely inside
                        // SaveAnnotationsOnImage, which owns the wrapper's lifetime.
                        SaveAnnotationsOnImage(deserializedAnnotation, fileType, printAdditionalInformation);
                        break;
                    case FileType.Tiff:
                         using (var gdPictureImagingWrapper = _gdPictureImagingWrapperFromFileFactory(deserializedAnnotation.InputFilePath))
                         {
                             if (deserializedAnnotation.SerializedAnnotations != null)
                             {
                                 foreach (var annotationItem in deserializedAnnotation.SerializedAnnotations)
                                 {
                                     // Every item selects its frame in the same open image, so all
                                     // frames are edited in memory before the single save below.
                                     SaveAnnotationsOnTiff(gdPictureImagingWrapper, annotationItem, printAdditionalInformation);
                                 }

                                 // The multipage check picks the writer: SaveAsMultiPageTif keeps
                                 // every frame, while SaveAsTif is used for a one-frame file.
                                 if (gdPictureImagingWrapper.IsMultipageTiff())
                                 {
                                     using (var scope = new TraceScope(OpCodes.AnnotationServiceModule.GdPictureImagingSaveAsMultiPageTif, "GdPictureImaging SaveAsMultiPageTif"))
                                     {
                                         gdPictureImagingWrapper.SaveAsMultiPageTif(deserializedAnnotation.OutputFilePath);
                                         scope.Done();
                                     }
                                 }
                                 else
                                 {
                                     using (var scope = new TraceScope(OpCodes.AnnotationServiceModule.GdPictureImagingSaveAsTif, "GdPictureImaging SaveAsTif"))
                                     {
                                         gdPictureImagingWrapper.SaveAsTif(deserializedAnnotation.OutputFilePath);
                                         scope.Done();
                                     }
                                 }
                             }
                         }
                          break;
                }

                // Runs after the using blocks above have disposed the wrappers, so finalizers
                // queued by that disposal finish before the next file is opened.
                using (var scope = new TraceScope(OpCodes.AnnotationServiceModule.WaitForGargabeCollection, "Force GarbageCollection"))
                {
                    //force garbage collection to let gdpicture release the temporary files
                    GC.Collect();
                    GC.WaitForPendingFinalizers();
                    scope.Done();
                }
            }
        }

        /// <summary>
        /// Returns the whole list in one call; the XML root must map to
        /// List&lt;FileWithAnnotations&gt; through XmlSerializer's default naming.
        /// </summary>
        public List<FileWithAnnotations> Deserialize(string path)
        {
            XmlSerializer deserialize = new XmlSerializer(typeof(List<FileWithAnnotations>));
            // With ValidationType.Schema and no ValidationEventHandler attached, a validation
            // error is raised as an exception while reading, and XmlSerializer passes it out of
            // Deserialize wrapped in an InvalidOperationException.
            var readerSettings = new XmlReaderSettings
            {
                ValidationType = ValidationType.Schema
            };
            // The resource name must match the embedded file's full manifest name. If it does not,
            // the stream is null and no schema is added to the reader settings.
            using (var stream = Assembly.GetExecutingAssembly().GetManifestResourceStream(@"Torderel.DocumentViewer.AnnotationService.SerializedAnnotations.xsd"))
            {
                if (stream != null)
                {
                    // With a null handler, XmlSchema.Read throws on a malformed schema rather than
                    // only reporting it. The stream may be disposed right after, because the
                    // parsed schema object is what the settings keep.
                    var schemac = XmlSchema.Read(stream, null);
                    readerSettings.Schemas.Add(schemac);
                }
            }
            List<FileWithAnnotations> result;
            // The reader is disposed as soon as the object graph is built, so the input file is
            // not held open after this method returns.
            using (var reader = XmlReader.Create(path, readerSettings))
            {
                result = (List<FileWithAnnotations>)deserialize.Deserialize(reader);
            }
            return result;
        }

        /// <summary>
        /// Draws one AnnotationItem onto one frame of an already open TIFF; the caller saves the
        /// file afterwards. Width and height are the selected frame's pixel dimensions and serve
        /// both as canvas size and as the base for relative positions.
        /// </summary>
        private void SaveAnnotationsOnTiff(IGdPictureImagingWrapper gdPictureImagingWrapper, AnnotationItem annotationItem, bool printAdditionalInformation)
        {
            using (var traceScope = new TraceScope(OpCodes.AnnotationServiceModule.SaveAnnotationsOnTiff, "SaveAnnotationsOnTiff"))
            {
                // AnnotationItem.Page is zero-based while the wrapper counts from 1, so Page 0
                // selects the first frame.
                gdPictureImagingWrapper.SelectPage(annotationItem.Page + 1);
                var pageWidth = gdPictureImagingWrapper.GetWidth();
                var pageHeight = gdPictureImagingWrapper.GetHeight();

                // A fresh canvas per item. Every control added by the helpers stays on it until
                // the item is done, so later layout passes also include earlier controls.
                var canvas = CanvasFactory.CreateCanvas(new Size(pageWidth, pageHeight));
                var haftnotizFactory = _annotationFactories[nameof(HaftnotizFactory)];
                var stempelFactory = _annotationFactories[nameof(StempelFactory)];
                var textmarkerFactory = _annotationFactories[nameof(TextmarkerFactory)];

                // All three lists must be non-null, since List.AddRange throws
                // ArgumentNullException on null.
                var additionalInformation = new List<IAnnotation>();
                additionalInformation.AddRange(annotationItem.TextMarker);
                additionalInformation.AddRange(annotationItem.Haftnotizen);
                additionalInformation.AddRange(annotationItem.Stempel);
                // OrderBy is stable and ascending, so a lower ZIndex is drawn first and ends up
                // beneath. Equal values keep insertion order: text markers, then Haftnotizen, then
                // Stempel. Example: ZIndex 3, 1, 1 is drawn as both 1s in insertion order, then
                // the 3.
                var annotations = additionalInformation.OrderBy(x => x.ZIndex).ToList();

                foreach (var annotation in annotations)
                {
                    // Compares exact runtime types, not "is": anything that is not exactly
                    // Textmarker or Haftnotiz goes to the last branch and is cast to
                    // StempelAnnotation.
                    if (annotation.GetType() == typeof(Textmarker))
                    {
                        var textmarker = (Textmarker)annotation;
                        ApplyTextmarkerToGdPictureImage(gdPictureImagingWrapper, textmarker, pageHeight, pageWidth, textmarkerFactory, canvas, printAdditionalInformation);
                    }
                    else if (annotation.GetType() == typeof(Haftnotiz))
                    {
                        var haftnotiz = (Haftnotiz)annotation;
                        ApplyHaftnotizenToGdPictureImage(gdPictureImagingWrapper, haftnotiz, pageHeight, pageWidth, haftnotizFactory, canvas, printAdditionalInformation);
                    }
                    else
                    {
                        var stempel = (StempelAnnotation)annotation;
                        // The stored bytes become a frozen BitmapSource for the stamp's control
                        // and are then cleared, so Image is from here on the only copy of the
                        // picture on that object.
                        stempel.Image = stempel.BitmapBytes.ToBitmapSource().TryFreeze();
                        stempel.BitmapBytes = null;
                        ApplyStempelToGdPictureImage(gdPictureImagingWrapper, stempel, pageHeight, pageWidth, stempelFactory, canvas, printAdditionalInformation);
                    }
                }

                // Records how many annotations were drawn for this frame.
                traceScope.SetIntVal0(annotations.Count);
                traceScope.Done();
            }

        }

        /// <summary>
        /// Handles single-frame formats. Only the first AnnotationItem is used and its Page value
        /// is never read, so further items are ignored. The output is written even when
        /// SerializedAnnotations is null, giving a re-encoded copy of the input.
        /// </summary>
        private void SaveAnnotationsOnImage(FileWithAnnotations deserializedAnnotation, FileType fileType, bool printAdditionalInformation)
        {
            using (var traceScope = new TraceScope(OpCodes.AnnotationServiceModule.SaveAnnotationsOnImage, "SaveAnnotationsOnImage"))
            {
                using (var gdPictureImagingWrapper = _gdPictureImagingWrapperFromFileFactory(deserializedAnnotation.InputFilePath))
                {
                    if (deserializedAnnotation.SerializedAnnotations != null)
                    {
                        // Pixel dimensions of the loaded image, stored as float to fit the shared
                        // helpers' parameters.
                        float pageHeight = gdPictureImagingWrapper.GetHeight();
                        float pageWidth = gdPictureImagingWrapper.GetWidth();
                        var canvas = CanvasFactory.CreateCanvas(new Size(pageWidth, pageHeight));

                        // FirstOrDefault gives null for an empty list; then nothing is drawn, but
                        // the image is still saved below.
                        var annotation = deserializedAnnotation.SerializedAnnotations.FirstOrDefault();
                        if (annotation != null)
                        {
                            var haftnotizFactory = _annotationFactories[nameof(HaftnotizFactory)];
                            var stempelFactory = _annotationFactories[nameof(StempelFactory)];
                            var textmarkerFactory = _annotationFactories[nameof(TextmarkerFactory)];

                            var additionalInformation = new List<IAnnotation>();
                            additionalInformation.AddRange(annotation.TextMarker);
                            additionalInformation.AddRange(annotation.Haftnotizen);
                            additionalInformation.AddRange(annotation.Stempel);
                            var annotations = additionalInformation.OrderBy(x => x.ZIndex).ToList();
                            // Same dispatch as for TIFF frames. The image stays open, so every
                            // bitmap is drawn into the same in-memory raster before saving.
                            foreach (var anno in annotations)
                            {
                                if (anno.GetType() == typeof(Textmarker))
                                {
                                    var textmarker = (Textmarker)anno;
                                    ApplyTextmarkerToGdPictureImage(gdPictureImagingWrapper, textmarker, pageHeight, pageWidth, textmarkerFactory, canvas, printAdditionalInformation);
                                }
                                else if (anno.GetType() == typeof(Haftnotiz))
                                {
                                    var haftnotiz = (Haftnotiz)anno;
                                    ApplyHaftnotizenToGdPictureImage(gdPictureImagingWrapper, haftnotiz, pageHeight, pageWidth, haftnotizFactory, canvas, printAdditionalInformation);
                                }
                                else
                                {
                                    var stempel = (StempelAnnotation)anno;
                                    stempel.Image = stempel.BitmapBytes.ToBitmapSource().TryFreeze();
                                    stempel.BitmapBytes = null;
                                    ApplyStempelToGdPictureImage(gdPictureImagingWrapper, stempel, pageHeight, pageWidth, stempelFactory, canvas, printAdditionalInformation);
                                }
                            }

                            // The count is only recorded when an item exists.
                            traceScope.SetIntVal0(annotations.Count);
                        }
                    }

                    // The writer follows the input's detected type, not the extension of
                    // OutputFilePath.
                    switch (fileType)
                    {
                        case FileType.Jpeg:
                            using (var scope = new TraceScope(OpCodes.AnnotationServiceModule.GdPictureImagingSaveAsJpeg, "GdPictureImaging SaveAsJpeg"))
                            {
                                gdPictureImagingWrapper.SaveAsJpeg(deserializedAnnotation.OutputFilePath, 100);
                                scope.Done();
                            }

                            break;
                        case FileType.Bmp:
                            using (var scope = new TraceScope(OpCodes.AnnotationServiceModule.GdPictureImagingSaveAsBmp, "GdPictureImaging SaveAsBmp"))
                            {
                                gdPictureImagingWrapper.SaveAsBmp(deserializedAnnotation.OutputFilePath);
                                scope.Done();
                            }

                            break;

                        case FileType.Gif:
                            using (var scope = new TraceScope(OpCodes.AnnotationServiceModule.GdPictureImagingSaveAsGif, "GdPictureImaging SaveAsGif"))
                            {
                                gdPictureImagingWrapper.SaveAsGif(deserializedAnnotation.OutputFilePath);
                                scope.Done();
                            }

                            break;
                        case FileType.Png:
                            using (var scope = new TraceScope(OpCodes.AnnotationServiceModule.GdPictureImagingSaveAsPng, "GdPictureImaging SaveAsPng"))
                            {
                                gdPictureImagingWrapper.SaveAsPng(deserializedAnnotation.OutputFilePath);
                                scope.Done();
                            }

                            break;
                    }
                }

                // Closed after the wrapper's using block, so the recorded span includes disposing
                // the image.
                traceScope.Done();
            }
        }

        /// <summary>
        /// Renders a text marker to a bitmap at page pixel size and burns it into the open image.
        /// isTargetDocumentPdf stays false, so the colour from ColorString is used unchanged.
        /// </summary>
        private static void ApplyTextmarkerToGdPictureImage(IGdPictureImagingWrapper gdPictureImagingWrapper, Textmarker textmarker, float pageHeight, float pageWidth, IAnnotationFactory textmarkerFactory, Canvas canvas, bool printAdditionalInformation)
        {
            using (var traceScope = new TraceScope(OpCodes.AnnotationServiceModule.ApplyTextmarkerToGdPictureImage, "ApplyTextmarkerToGdPictureImage"))
            {
                var realTextmarkerHeight = 0f;
                var realTextmarkerWidth = 0f;
                using (var bitmap = CreateTextmarkerBitmap(textmarker, pageHeight, pageWidth, textmarkerFactory, canvas, out realTextmarkerWidth, out realTextmarkerHeight, printAdditionalInformation))
                {
                    //draw image back to image
                    using (var scope = new TraceScope(OpCodes.AnnotationServiceModule.GdPictureImagingDrawGdPictureImage, "GdPictureImaging DrawGdPictureImage"))
                    {
                        // Left and Top were replaced in CreateTextmarkerBitmap by the rotated
                        // box's X and Y, so this places the rotated bounding box. The int casts
                        // truncate: Left 10.7 and width 50.9 draw at x 10 with width 50.
                        gdPictureImagingWrapper.DrawGdPictureImage(bitmap, (int)textmarker.Left, (int)textmarker.Top, (int)realTextmarkerWidth, (int)realTextmarkerHeight, System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic);
                        scope.Done();
                    }
                }

                traceScope.Done();
            }
        }

        /// <summary>
        /// Draws one AnnotationItem onto one PDF page in point units; the caller saves the document
        /// after all items.
        /// </summary>
        private void SaveAnnotationsOnPdf(IGdPicturePdfWrapper gdPicturePdfWrapper, AnnotationItem annotationItem, bool printAdditionalInformation)
        {
            using (var traceScope = new TraceScope(OpCodes.AnnotationServiceModule.SaveAnnotationsOnPdf, "SaveAnnotationsOnPdf"))
            {
                // page counter in gdpicture start with 1
                gdPicturePdfWrapper.SelectPage(annotationItem.Page + 1);

                float pdfHeight;
                float pdfWidth;
                
                // For 90 or 270 degrees the stored width and height are swapped, so the canvas
                // matches the page as displayed. Example: a 595 x 842 page with rotation 90 gives
                // a canvas 842 wide and 595 high. Any other value, including 180, keeps the stored
                // order.
                var pageRotation = gdPicturePdfWrapper.GetPageRotation();
                if (pageRotation == 90 || pageRotation == 270)
                {
                    pdfHeight = gdPicturePdfWrapper.GetPageWidth();
                    pdfWidth = gdPicturePdfWrapper.GetPageHeight();
                }
                else
                {
                    pdfHeight = gdPicturePdfWrapper.GetPageHeight();
                    pdfWidth = gdPicturePdfWrapper.GetPageWidth();
                }

                // As with TIFF frames, one canvas serves all annotations of this item, and their
                // controls accumulate on it.
                var canvas = CanvasFactory.CreateCanvas(new Size(pdfWidth, pdfHeight));
                var haftnotizFactory = _annotationFactories[nameof(HaftnotizFactory)];
                var stempelFactory = _annotationFactories[nameof(StempelFactory)];
                var textmarkerFactory = _annotationFactories[nameof(TextmarkerFactory)];

                var additionalInformation = new List<IAnnotation>();
                additionalInformation.AddRange(annotationItem.TextMarker);
                additionalInformation.AddRange(annotationItem.Haftnotizen);
                additionalInformation.AddRange(annotationItem.Stempel);
                var annotations = additionalInformation.OrderBy(x => x.ZIndex).ToList();

                foreach (var annotation in annotations)
                {
                    if (annotation.GetType() == typeof(Textmarker))
                    {
                        var textmarker = (Textmarker)annotation;
                        // Relative positions are resolved against the swapped size, so on a
                        // rotated page RelativeLeft scales with the displayed width.
                        ApplyTextmarkerToGdPicturePdf(gdPicturePdfWrapper, textmarker, pdfHeight, pdfWidth, textmarkerFactory, canvas, printAdditionalInformation);
                    }
                    else if (annotation.GetType() == typeof(Haftnotiz))
                    {
                        var haftnotiz = (Haftnotiz)annotation;
                        ApplyHaftnotizenToGdPicturePdf(gdPicturePdfWrapper, haftnotiz, pdfHeight, pdfWidth, haftnotizFactory, canvas, printAdditionalInformation);
                    }
                    else
                    {
                        var stempel = (StempelAnnotation)annotation;
                        stempel.Image = stempel.BitmapBytes.ToBitmapSource().TryFreeze();
                        stempel.BitmapBytes = null;
                        ApplyStempelToGdPicturePdf(gdPicturePdfWrapper, stempel, pdfHeight, pdfWidth, stempelFactory, canvas, printAdditionalInformation);
                    }
                }

                traceScope.SetIntVal0(annotations.Count);
                traceScope.Done();
            }
        }

        /// <summary>
        /// Only text markers pass the PDF flag, which raises the colour's alpha before rendering.
        /// </summary>
        private static void ApplyTextmarkerToGdPicturePdf(IGdPicturePdfWrapper gdPicturePdfWrapper, Textmarker textmarker, float pageHeight, float pageWidth, IAnnotationFactory textmarkerFactory, Canvas canvas, bool printAdditionalInformation)
        {
            using (var traceScope = new TraceScope(OpCodes.AnnotationServiceModule.ApplyTextmarkerToGdPicturePdf, "ApplyTextmarkerToGdPicturePdf"))
            {
                var realTextmarkerHeight = 0f;
                var realTextmarkerWidth = 0f;
                using (var bitmap = CreateTextmarkerBitmap(textmarker, pageHeight, pageWidth, textmarkerFactory, canvas, out realTextmarkerWidth, out realTextmarkerHeight, printAdditionalInformation, true))
                {
                    //draw image back to pdf
                    using (var scope = new TraceScope(OpCodes.AnnotationServiceModule.GdPicturePdfDrawImage, "GdPicturePdf DrawImage"))
                    {
                        // The y argument is Top plus the bitmap height, the lower edge of the
                        // rotated box, whereas the image path passes Top itself. Example: Top 100
                        // and height 20 give y 120.
                        gdPicturePdfWrapper.DrawImage(bitmap, (float)textmarker.Left, (float)textmarker.Top + realTextmarkerHeight, realTextmarkerWidth, realTextmarkerHeight);
                        scope.Done();
                    }
                }

                traceScope.Done();
            }
        }

        private static void ApplyHaftnotizenToGdPicturePdf(IGdPicturePdfWrapper gdPicturePdfWrapper, Haftnotiz haftnotiz, float pageHeight, float pageWidth, IAnnotationFactory haftnotizFactory, Canvas canvas, bool printAdditionalInformation)
        {
            using (var traceScope = new TraceScope(OpCodes.AnnotationServiceModule.ApplyHaftnotizenToGdPicturePdf, "ApplyHaftnotizenToGdPicturePdf"))
            {
                var realStempelHeight = 0f;
                var realStempelWidth = 0f;
                using (var bitmap = CreateHaftnotizBitmap(haftnotiz, pageHeight, pageWidth, haftnotizFactory, canvas, out realStempelWidth, out realStempelHeight, printAdditionalInformation))
                {
                    //draw image back to pdf
                    using (var scope = new TraceScope(OpCodes.AnnotationServiceModule.GdPicturePdfDrawImage, "GdPicturePdf DrawImage"))
                    {
                        // Same lower-edge y as for PDF text markers: Top 50 and height 30 give y
                        // 80.
                        gdPicturePdfWrapper.DrawImage(bitmap, (float)haftnotiz.Left, (float)haftnotiz.Top + realStempelHeight, realStempelWidth, realStempelHeight);
                        scope.Done();
                    }
                }

                traceScope.Done();
            }
        }

        private static void ApplyHaftnotizenToGdPictureImage(IGdPictureImagingWrapper gdPictureImagingWrapper, Haftnotiz haftnotiz, float pageHeight, float pageWidth, IAnnotationFactory haftnotizFactory, Canvas canvas, bool printAdditionalInformation)
        {
            using (var traceScope = new TraceScope(OpCodes.AnnotationServiceModule.ApplyHaftnotizenToGdPictureImage, "ApplyHaftnotizenToGdPictureImage"))
            {
                var realStempelHeight = 0f;
                var realStempelWidth = 0f;
                using (var bitmap = CreateHaftnotizBitmap(haftnotiz, pageHeight, pageWidth, haftnotizFactory, canvas, out realStempelWidth, out realStempelHeight, printAdditionalInformation))
                {
                    //draw image back to image
                    using (var scope = new TraceScope(OpCodes.AnnotationServiceModule.GdPictureImagingDrawGdPictureImage, "GdPictureImaging DrawGdPictureImage"))
                    {
                        // The int casts truncate position and size toward zero, as in the text
                        // marker image path.
                        gdPictureImagingWrapper.DrawGdPictureImage(bitmap, (int)haftnotiz.Left, (int)haftnotiz.Top, (int)realStempelWidth, (int)realStempelHeight, System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic);
                        scope.Done();
                    }
                }

                traceScope.Done();
            }
        }

        private static void ApplyStempelToGdPictureImage(IGdPictureImagingWrapper gdPictureImagingWrapper, StempelAnnotation stempel, float pageHeight, float pageWidth, IAnnotationFactory stempelFactory, Canvas canvas, bool printAdditionalInformation)
        {
            using (var traceScope = new TraceScope(OpCodes.AnnotationServiceModule.ApplyStempelToGdPictureImage, "ApplyHaftnotizenToGdPictureImage"))
            {
                var realStempelHeight = 0f;
                var realStempelWidth = 0f;
                using (var bitmap = CreateStempelBitmap(stempel, pageHeight, pageWidth, stempelFactory, canvas, out realStempelWidth, out realStempelHeight, printAdditionalInformation))
                {
                    //draw image back to image
                    using (var scope = new TraceScope(OpCodes.AnnotationServiceModule.GdPictureImagingDrawGdPictureImage, "GdPictureImaging DrawGdPictureImage"))
                    {
                        // Draws at the rotated box's X and Y that CreateStempelBitmap wrote back
                        // into Left and Top.
                        gdPictureImagingWrapper.DrawGdPictureImage(bitmap, (int)stempel.Left, (int)stempel.Top, (int)realStempelWidth, (int)realStempelHeight, System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic);
                        scope.Done();
                    }
                }

                traceScope.Done();
            }
        }

        private static void ApplyStempelToGdPicturePdf(IGdPicturePdfWrapper gdPicturePdfWrapper, StempelAnnotation stempel, float pageHeight, float pageWidth, IAnnotationFactory stempelFactory, Canvas canvas, bool printAdditionalInformation)
        {
            using (var traceScope = new TraceScope(OpCodes.AnnotationServiceModule.ApplyStempelToGdPicturePdf, "ApplyStempelToGdPicturePdf"))
            {
                var realStempelHeight = 0f;
                var realStempelWidth = 0f;
                using (var bitmap = CreateStempelBitmap(stempel, pageHeight, pageWidth, stempelFactory, canvas, out realStempelWidth, out realStempelHeight, printAdditionalInformation))
                {
                    //draw image back to pdf
                    using (var scope = new TraceScope(OpCodes.AnnotationServiceModule.GdPicturePdfDrawImage, "GdPicturePdf DrawImage"))
                    {
                        // Same lower-edge y as the other PDF paths: Top plus the returned height.
                        gdPicturePdfWrapper.DrawImage(bitmap, (float)stempel.Left, (float)stempel.Top + realStempelHeight, realStempelWidth, realStempelHeight);
                        scope.Done();
                    }
                }

                traceScope.Done();
            }
        }

        /// <summary>
        /// Prepares a text marker and returns its bitmap. It mutates the passed object (reference
        /// size, Left, Top, Color) and adds to the shared canvas, so it runs once per marker and
        /// before the caller reads Left and Top. newWidth and newHeight return the rotated box
        /// size, which the caller uses as the draw size.
        /// </summary>
        private static Bitmap CreateTextmarkerBitmap(Textmarker textmarker, float pageHeight, float pageWidth, IAnnotationFactory textmarkerFactory, Canvas canvas, out float newWidth, out float newHeight,bool printAdditionalInformation, bool isTargetDocumentPdf = false)
        {
            // Read before the reference size is assigned. The scale below compares it with Height
            // read afterwards, and it is 1 when Height is unchanged.
            var firstControlHeight = textmarker.Height;
            textmarker.ReferenceHeight = pageHeight;
            textmarker.ReferenceWidth = pageWidth;
            // Relative values are fractions of the page: RelativeLeft 0.25 on an 800-wide page
            // gives Left 200.
            textmarker.Left = textmarker.RelativeLeft * pageWidth; // the document is relative to zero-point in upper left; no vertical mirroring has to be done to mapping
            textmarker.Top = textmarker.RelativeTop * pageHeight; // the textmarker is relative to zero-point in upper left; no vertical mirroring has to be done to mapping
            //when printed on pdf, the colormapping is changed so the textmarker has to be displayed lighter
            if(isTargetDocumentPdf)
            {
                var textmarkerIntColor = (Color)(ColorConverter.ConvertFromString(textmarker.ColorString));
                // Alpha rises by 70 only while the sum still fits in a byte. Alpha 128 becomes 198
                // and 185 becomes 255, while 186 and above stay unchanged, since Convert.ToByte
                // would throw OverflowException above 255.
                if (textmarkerIntColor.A + 70 <= 255)
                    textmarkerIntColor.A = Convert.ToByte(textmarkerIntColor.A + 70);
                textmarker.Color = new SolidColorBrush(textmarkerIntColor);
            }
            else
            {
                // The BrushConverter result is cast to SolidColorBrush, so ColorString has to
                // describe a single solid colour.
                textmarker.Color = (System.Windows.Media.SolidColorBrush)new BrushConverter().ConvertFrom(textmarker.ColorString);
            }
            textmarker.Color.TryFreeze();
            var scale = textmarker.Height / firstControlHeight;
            ContentControl control;
            using (var scope = new TraceScope(OpCodes.AnnotationServiceModule.TextmarkerControlCreated, "TextmarkerFactory CreateTextmarkerControl"))
            {
                // The factory builds the control from the prepared marker and scale; the control
                // lives on the canvas and is handed back to CreateBitmap below.
                control = textmarkerFactory.CreateContentControl(textmarker, scale, printAdditionalInformation);
                scope.Done();
            }
            // Added and never removed, so controls of earlier annotations on the same page stay on
            // the canvas and take part in every later layout pass.
            canvas.Children.Add(control);

            // set render position

            Canvas.SetTop(control, textmarker.Top);
            Canvas.SetLeft(control, textmarker.Left);
            Panel.SetZIndex(control, textmarker.ZIndex);

            //refresh canvas so that the textmarker gets the correct rotation
            canvas.MeasureAndArrange(new Size(pageWidth, pageHeight));
            // get rotated rect with position
            var transformRectWithRotation = new Rect(new System.Windows.Point(textmarker.Left, textmarker.Top), new System.Windows.Size(control.ActualWidth, control.ActualHeight)).TransformRectWithRotation(new System.Windows.Point(0.5, 0.5), textmarker.RotationAngle);
            //refresh canvas so that the position of textmarker gets the correct                                                                                                                                       
            canvas.MeasureAndArrange(new Size(pageWidth, pageHeight));
            //A4 measurements
            var cropImage = pageWidth / 72f <= 8.26772; // biggest width portion for one PDF page 'A4 PAPER SIZE' 
            // ActualWidth and ActualHeight are only set by the layout pass above, which is why
            // that pass precedes building the rect. The rect from Left, Top and that size is
            // turned by RotationAngle around its relative centre (0.5, 0.5). The result supplies
            // both the draw size returned here and the new Left and Top.
            newWidth = (float)transformRectWithRotation.Width;
            newHeight = (float)transformRectWithRotation.Height;

            // textmarker position must be changed to the new values, because the textmarker object is used later to draw the bitmap
            textmarker.Top = transformRectWithRotation.Y;
            textmarker.Left = transformRectWithRotation.X;

            using (var scope = new TraceScope(OpCodes.AnnotationServiceModule.BitmapCreated, "TextmarkerFactory CreateBitmap"))
            {
                // cropImage is true for widths up to about 595.28, that is 8.26772 × 72. A
                // 595-point PDF page gives 8.264 and so true, while a 2480-pixel image gives 34.4
                // and so false.
                var bitmap = textmarkerFactory.CreateBitmap(control, transformRectWithRotation, cropImage);
                scope.Done();
                return bitmap;
            }
        }

        /// <summary>
        /// Follows the same steps as the text marker helper. Here the colour goes to
        /// RtfTextFieldBackground and there is no PDF alpha change. Image must already be set by
        /// the caller from BitmapBytes.
        /// </summary>
        private static Bitmap CreateStempelBitmap(StempelAnnotation stempel, float pageHeight, float pageWidth, IAnnotationFactory stempelFactory, Canvas canvas, out float newWidth, out float newHeight,bool printAdditionalInformation)
        {
            var firstControlHeight = stempel.Height;
            stempel.ReferenceHeight = pageHeight;
            stempel.ReferenceWidth = pageWidth;
            stempel.Left = stempel.RelativeLeft * pageWidth; // the document is relative to zero-point in upper left; no vertical mirroring has to be done to mapping
            stempel.Top = stempel.RelativeTop * pageHeight; // the stempel is relative to zero-point in upper left; no vertical mirroring has to be done to mapping
            // ColorString sets the background of the stamp's text field; the cast requires a solid
            // colour.
            stempel.RtfTextFieldBackground = (SolidColorBrush) new BrushConverter().ConvertFrom(stempel.ColorString);
            stempel.RtfTextFieldBackground.TryFreeze();

            // Same before-and-after Height comparison as for text markers.
            var scale = stempel.Height / firstControlHeight;

            ContentControl control;
            using (var scope = new TraceScope(OpCodes.AnnotationServiceModule.StempelControlCreated, "StempelFactory CreateStempelControl"))
            {
                control = stempelFactory.CreateContentControl(stempel, scale, printAdditionalInformation);
                scope.Done();
            }
            canvas.Children.Add(control);

            // set render position

            Canvas.SetTop(control, stempel.Top);
            Canvas.SetLeft(control, stempel.Left);
            Panel.SetZIndex(control, stempel.ZIndex);

            //refresh canvas so that the stempel gets the correct rotation
            canvas.MeasureAndArrange(new Size(pageWidth, pageHeight));
            // get rotated rect with position
            var transformRectWithRotation = new Rect(new System.Windows.Point(stempel.Left, stempel.Top), new System.Windows.Size(control.ActualWidth, control.ActualHeight)).TransformRectWithRotation(new System.Windows.Point(0.5, 0.5), stempel.RotationAngle);
            //refresh canvas so that the position of stempel gets the correct                                                                                                                                       
            canvas.MeasureAndArrange(new Size(pageWidth, pageHeight));
            //A4 measurements
            var cropImage = pageWidth / 72f <= 8.26772; // biggest width portion for one PDF page 'A4 PAPER SIZE' 
            newWidth = (float)transformRectWithRotation.Width;
            newHeight = (float)transformRectWithRotation.Height;

            // stempel position must be changed to the new values, because the stempel object is used later to draw the bitmap
            stempel.Top = transformRectWithRotation.Y;
            stempel.Left = transformRectWithRotation.X;
            using (var scope = new TraceScope(OpCodes.AnnotationServiceModule.BitmapCreated, "StempelFactory CreateBitmap"))
            {
                // The same width threshold decides cropImage for stamps as for text markers.
                var bitmap = stempelFactory.CreateBitmap(control, transformRectWithRotation, cropImage);
                scope.Done();
                return bitmap;
            }
        }

        /// <summary>
        /// Haftnotizen follow the same steps with their own Color and without the PDF alpha change.
        /// Layout runs once before the rotation transform and once after.
        /// </summary>
        private static Bitmap CreateHaftnotizBitmap(Haftnotiz haftnotiz, float pageHeight, float pageWidth, IAnnotationFactory haftnotizFactory, Canvas canvas, out float newWidth, out float newHeight,bool printAdditionalInformation)
        {
            var firstControlHeight = haftnotiz.Height;
            haftnotiz.ReferenceHeight = pageHeight;
            haftnotiz.ReferenceWidth = pageWidth;
            haftnotiz.Left = haftnotiz.RelativeLeft * pageWidth;
            haftnotiz.Top = haftnotiz.RelativeTop * pageHeight;
            // The cast to SolidColorBrush requires ColorString to describe a single solid colour.
            haftnotiz.Color = (System.Windows.Media.SolidColorBrush)new BrushConverter().ConvertFrom(haftnotiz.ColorString);

            haftnotiz.Color.TryFreeze();
            var scale = haftnotiz.Height / firstControlHeight;
            ContentControl control;
            using (var scope = new TraceScope(OpCodes.AnnotationServiceModule.HaftnotizControlCreated, "HaftnotizFactory Create HaftnotizControl"))
            {
                control = haftnotizFactory.CreateContentControl(haftnotiz, scale, printAdditionalInformation);
                scope.Done();
            }
            canvas.Children.Add(control);

            // set render position
            Panel.SetZIndex(control, haftnotiz.ZIndex);
            Canvas.SetTop(control, haftnotiz.Top);
            Canvas.SetLeft(control, haftnotiz.Left);

            // get rotated rect with position
            canvas.MeasureAndArrange(new Size(pageWidth, pageHeight));
            // Reads the laid-out size of the control and rotates the rect by RotationAngle around
            // its centre, as in the other helpers.
            var transformRectWithRotation = new Rect(new System.Windows.Point(haftnotiz.Left, haftnotiz.Top), new System.Windows.Size(control.ActualWidth, control.ActualHeight)).TransformRectWithRotation(new System.Windows.Point(0.5, 0.5), haftnotiz.RotationAngle);
            //refresh canvas so that the position of haftnotiz gets the correct 
            canvas.MeasureAndArrange(new Size(pageWidth, pageHeight));
            // 8.26772 × 72 is about 595.28, so any page width up to that value sets cropImage.
            var cropImage = pageWidth / 72f <= 8.26772; // biggest width portion for one PDF page 'A4 PAPER SIZE' 
            newWidth = (float)transformRectWithRotation.Width;
            newHeight = (float)transformRectWithRotation.Height;

            // haftnotiz position must be changed to the new values, because the haftnotiz object is used later to draw the bitmap
            haftnotiz.Top = transformRectWithRotation.Y;
            haftnotiz.Left = transformRectWithRotation.X;

            using (var scope = new TraceScope(OpCodes.AnnotationServiceModule.BitmapCreated, "HaftnotizFactory CreateBitmap"))
            {
                // The returned bitmap is disposed by the caller's using block once it has been
                // drawn.
                var bitmap = haftnotizFactory.CreateBitmap(control, transformRectWithRotation, cropImage);
                scope.Done();
                return bitmap;
            }
        }
    }
}
