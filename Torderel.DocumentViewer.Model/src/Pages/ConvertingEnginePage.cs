/*
 * Renders one page of a file to an image on a BackgroundWorker through a converting engine and
 * passes the result to the PageBase image slots. LoadPageContent starts Convert on the worker.
 * Convert picks resolution and quality from RequestedFields and calls the engine under a lock.
 * ConvertCompleted runs back on the starting thread: it turns the bytes into image sources, loads
 * TIFF pages straight from the file where needed, and copies PDF annotations. Size changes from
 * the view restart a one-second timer whose tick calls RealizeAgain. The first bytes received stay
 * in _imageBytes as the cropping source and as the sign that later conversions may ask for the
 * view's pixel size.
 */
using Torderel.DocumentViewer.Contracts.Enums;
using Torderel.DocumentViewer.Contracts.RealTimeTracing;
using Torderel.DocumentViewer.IConverterService;
using Torderel.DocumentViewer.Utils;
using Torderel.DocumentViewer.Utils.Configuration;
using Torderel.DocumentViewer.Utils.Extensions;
using Torderel.Framework.Diagnostics.RealTimeTracing;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;

namespace Torderel.DocumentViewer.Model.Pages
{
    public class ConvertingEnginePage : PageBase
    {
        private readonly FileType _sourceFileType;
        private readonly string _fileName;
        private readonly Converting.IConvertingEngine _convertEngine;
        private readonly BackgroundWorker _backgroundWorker;
        private readonly DispatcherTimer _timer;
        private Size _availablePageSize;
        private byte[] _imageBytes;
        private readonly Action _pageConversionErrorCallback;

        public ConvertingEnginePage(Action<Contracts.Interfaces.IPage, int> pageRotationCallback, string fileName, Converting.IConvertingEngine convertEngine,
                                    FileType sourceFileType, int requestedDpi, Action pageConversionErrorCallback)
            : base(pageRotationCallback, requestedDpi)
        {
            _sourceFileType = sourceFileType;
            // These defaults apply until the owner sets the properties: quality 90 and JPG output.
            // PdfConversionFormat and TiffConversionMethod keep their enum defaults.
            ConversionQuality = 90;
            ConvertingOptimizations = Enumerable.Empty<KeyValuePair<ConfigurationSubOptionKeys, object>>();
            ConversionFormat = FileType.Jpeg;
            _convertEngine = convertEngine;
            _fileName = fileName;
            // CancelAsync only sets CancellationPending, and Convert never reads it. Early exit
            // depends on the RequestedFields checks in Convert and ConvertCompleted.
            _backgroundWorker = new BackgroundWorker { WorkerSupportsCancellation = true };
            _backgroundWorker.DoWork += Convert;
            _backgroundWorker.RunWorkerCompleted += ConvertCompleted;
            // The timer is bound to the dispatcher of the constructing thread, so Callback runs
            // there at Send priority one second after the last restart.
            _timer = new DispatcherTimer(TimeSpan.FromSeconds(1), DispatcherPriority.Send, Callback,
                Dispatcher.CurrentDispatcher)
                .Stopped();
            SizeOfPageChangedCommand = new SimpleRelayCommand<Size>(ReloadPageAfterZoom);
            _pageConversionErrorCallback = pageConversionErrorCallback;

        }

        /// <summary>
        /// These settings have private getters because only Convert reads them, on the worker
        /// thread. They must be set before a conversion starts for it to use them.
        /// </summary>
        public IEnumerable<KeyValuePair<ConfigurationSubOptionKeys, object>> ConvertingOptimizations { private get; set; }

        public int ConversionQuality { private get; set; }

        public FileType ConversionFormat { private get; set; }

        public FileType PdfConversionFormat { private get; set; }

        public TiffConversionMethod TiffConversionMethod { private get; set; }

        /// <summary>
        /// Decodes _imageBytes again on every access. The bytes are the first converted image, or
        /// the whole source file on the TIFF paths, and UnloadFullImageOverride drops them.
        /// </summary>
        public override ImageSource ImageSourceForImagePartCreationAkaImageCropping => _imageBytes.GetBitmapImageFromDispatcher();

        public ICommand SizeOfPageChangedCommand { get; set; }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (_backgroundWorker != null)
                {
                    _backgroundWorker.DoWork -= Convert;
                    _backgroundWorker.RunWorkerCompleted -= ConvertCompleted;
                    _backgroundWorker.Dispose();
                }
            }

            base.Dispose(disposing);
        }

        protected override void UnloadFullImageOverride()
        {
            base.UnloadFullImageOverride();
            _imageBytes = null;
        }

        protected override void UnloadPageContentOverride()
        {
            base.UnloadPageContentOverride();
            // Only asks the worker to stop. Once RequestedFields is None, ConvertCompleted
            // discards whatever result still arrives.
            _backgroundWorker.CancelAsync();
        }

        protected override void LoadPageContent()
        {
            // A request that arrives while a conversion is running is dropped, not queued. The
            // page receives the running conversion's result.
            if (_backgroundWorker.IsBusy)
            {
                return;
            }

            if (RequestedFields != RequestedFields.None)
            {
                _backgroundWorker.RunWorkerAsync();
            }
        }

        /// <summary>
        /// Stores the new view size for the next conversion and restarts the timer, so a burst of
        /// zoom steps ends in a single reload one second after the last step.
        /// </summary>
        private void ReloadPageAfterZoom(Size size)
        {
            _availablePageSize = size;
            _timer.Restart();
        }

        /// <summary>
        /// Queues RealizeAgain instead of calling it. It then runs after ConvertCompleted has
        /// returned and the worker is no longer busy, so LoadPageContent can start the second
        /// conversion.
        /// </summary>
        private void TriggerReloadForASecondTimeToGetImageMatchingToAvailablePixelSize()
        {
            var dispatcher = Dispatcher.CurrentDispatcher;
            dispatcher.BeginInvoke(DispatcherPriority.Normal, (Action)RealizeAgain);
        }

        private void Callback(object sender, EventArgs eventArgs)
        {
            _timer.Stop();
            RealizeAgain();
        }

        private void Convert(object sender, DoWorkEventArgs e)
        {
            using (new TraceScope(Contracts.RealTimeTracing.Modules.Viewer.ConvertingEnginePageModule.Convert, string.Format("PageNumber:{0}", PageIndex + 1)))
            {
                // External TIFF conversion bypasses the engine. The non-null result sends
                // ConvertCompleted to its branch that decodes the page from the file.
                if (_sourceFileType == FileType.Tiff && TiffConversionMethod == TiffConversionMethod.External)
                {
                    e.Result = true;
                    e.Cancel = false;
                    return;
                }

                // Locking on the engine instance makes conversions that share one engine run one
                // at a time. RequestedFields is checked again inside the lock because the page may
                // have been unloaded while it waited.
                lock (_convertEngine)
                {
                    if (RequestedFields == RequestedFields.None)
                    {
                        e.Cancel = true;
                        return;
                    }

                    // A preview is rendered cheaply at 72 dpi and quality 50. A full image uses
                    // RequestedDpi and ConversionQuality, for example 150 dpi and 90.
                    var dpi = RequestedFields == RequestedFields.PreviewOnly ? 72 : RequestedDpi;
                    var jpegQuality = RequestedFields == RequestedFields.PreviewOnly ? 50 : ConversionQuality;

                    // PageNumber is 1-based, so PageIndex 0 becomes 1. RequestedSize stays
                    // Size.Empty until a first image exists, then follows the size last reported
                    // through SizeOfPageChangedCommand.
                    e.Result = _convertEngine.ConvertToImage(new ConvertParameter
                    {
                        PageParameter = new PageParameter
                        {
                            FileName = _fileName,
                            SourceFileType = _sourceFileType
                        },
                        PageNumber = PageIndex + 1,
                        Dpi = dpi,
                        JpegQuality = jpegQuality,
                        TargetType = ConversionFormat,
                        PdfTargetType = PdfConversionFormat,
                        TiffConversionMethod = TiffConversionMethod,
                        Optimizations = TiffConversionMethod == TiffConversionMethod.External ? null : ConvertingOptimizations,
                        RequestedSize = _imageBytes == null ? Size.Empty : _availablePageSize
                    });


                }

                e.Cancel = false;
            }
        }

        /// <summary>
        /// Runs on the thread that started the worker. Every failure is thrown into the catch below
        /// and only traced, so the page stays without an image.
        /// </summary>
        private void ConvertCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (RequestedFields == RequestedFields.None)
            {
                return;
            }

            using (var traceScope = new DispatchedTraceScope(OpCodes.ConvertingEngineModule.ConvertCompleted, "Image processing error occurs"))
            {
                try
                {
                    // A failed non-TIFF conversion first notifies the owner through the error
                    // callback and is then traced. A failed TIFF conversion falls back to decoding
                    // the page directly from the file at RequestedDpi.
                    if (e.Error != null)
                    {
                        if (_sourceFileType != FileType.Tiff)
                        {
                            _pageConversionErrorCallback();
                            throw e.Error;
                        }

                        var tiffBitmapSource = ImageLoadingHelper.LoadFromPath(_fileName, PageIndex, RequestedDpi);
                        // On the TIFF paths the cropping source is the whole file, read only once.
                        if (_imageBytes == null)
                        {
                            _imageBytes = File.ReadAllBytes(_fileName);
                        }
                        
                        SetImages(() => tiffBitmapSource, tiffBitmapSource, default(Size));
                        return;
                    }

                    if (e.Cancelled)
                    {
                        return;
                    }

                    if (e.Result == null)
                    {
                        throw new ArgumentException("Page could not be rendered");
                    }

                    if (RequestedFields == RequestedFields.None)
                    {
                        return;
                    }

                    if (_sourceFileType == FileType.Tiff && TiffConversionMethod == TiffConversionMethod.External)
                    {
                        var tiffBitmapSource = ImageLoadingHelper.LoadFromPath(_fileName, PageIndex, RequestedDpi);
                        if (_imageBytes == null)
                        {
                            _imageBytes = File.ReadAllBytes(_fileName);
                        }
                        
                        SetImages(() => tiffBitmapSource, tiffBitmapSource, default(Size));
                    }
                    else if (_sourceFileType == FileType.Multitiff && TiffConversionMethod == TiffConversionMethod.External)
                    {
                        // External multi-page TIFF: the engine's bytes are decoded as frame 0 of a
                        // stream, while the cropping source still becomes the whole original file.
                        var stream = new MemoryStream(((ConvertedPage)e.Result).JpegBytes);
                        var tiffBitmapSource = ImageLoadingHelper.LoadFromStream(stream, 0, RequestedDpi);
                        if (_imageBytes == null)
                        {
                            _imageBytes = File.ReadAllBytes(_fileName);
                        }

                        SetImages(() => tiffBitmapSource, tiffBitmapSource,default(Size));
                    }
                    else
                    {
                        var result = (ConvertedPage)e.Result;

                        var bitmapSource = result.JpegBytes.ToBitmapSource();
                        var imageSource2 = result.JpegBytes.GetBitmapImageFromDispatcher();

                        // Only the first result is kept. Once it is set, later conversions send
                        // _availablePageSize as RequestedSize and do not replace these bytes.
                        if (_imageBytes == null)
                        {
                            _imageBytes = result.JpegBytes;
                        }

                        // The first full conversion ran with Size.Empty. While the page is not yet
                        // loaded, a second conversion is queued that asks for the view's pixel
                        // size; previews skip this.
                        if (!IsLoaded && RequestedFields != RequestedFields.PreviewOnly)
                        {
                            TriggerReloadForASecondTimeToGetImageMatchingToAvailablePixelSize();
                        }
                        SetImages(() => imageSource2, bitmapSource, result.OriginalImageSize);

                        if (result.PdfAnnotations != null)
                        {
                            // Annotations are added in the reverse of the engine's order.
                            result.PdfAnnotations.Reverse().ToList().ForEach(annotation => PdfAnnotations.Add(PdfAnnotationBase.FromPdfAnnotation(annotation)));
                        }
                    }
                }
                catch (Exception exception)
                {
                    traceScope.TraceError(exception);
                }
            }
        }
    }
}
