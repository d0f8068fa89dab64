/*
 * Shows one page of an XPS fixed document. A content request is delayed by a 300 ms timer, after
 * which the page's PageContent loads its FixedPage asynchronously. The completion handler lays the
 * page out, renders it to a bitmap at RequestedDpi and hands the images to PageBase. Fixed must be
 * assigned before the first tick. The loaded FixedPage stays in Document until the full image or
 * the content is unloaded.
 */
using Torderel.DocumentViewer.Contracts.Enums;
using Torderel.DocumentViewer.Contracts.RealTimeTracing;
using Torderel.DocumentViewer.Utils.Extensions;
using System;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Threading;

namespace Torderel.DocumentViewer.Model.Pages
{
    public class XpsPage : PageBase
    {
        private FixedPage _document;
        private PageContent _pageContent;
        private readonly DispatcherTimer _delayLoadingTimer;

        public FixedPage Document
        {
            get => _document;
            set
            {
                _document = value;
                RaisePropertyChanged(() => Document);
            }
        }

        /// <summary>
        /// Set by the owner before loading. GetPageRoot reads it only on the first load and caches
        /// it in _pageContent.
        /// </summary>
        internal PageContent Fixed { get; set; }

        public XpsPage(Action<Contracts.Interfaces.IPage, int> pageRotationCallback, int requestedDpi)
            : base(pageRotationCallback, requestedDpi)
        {
            // Created on the current thread's dispatcher, so its ticks run on that thread.
            _delayLoadingTimer = new DispatcherTimer(TimeSpan.FromMilliseconds(300), DispatcherPriority.Normal, DelayLoadingTimerCallback, Dispatcher.CurrentDispatcher);
            _delayLoadingTimer.Stop();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                Fixed = null;
                _delayLoadingTimer.Stop();
                _delayLoadingTimer.Tick -= DelayLoadingTimerCallback;
                if (_pageContent != null)
                {
                    _pageContent.GetPageRootCompleted -= PageContentGetPageRootCompleted;
                    _pageContent = null;
                }

                if (_document != null)
                {
                    // Detaches the page's child elements before dropping the reference.
                    _document.Children.Clear();
                    _document = null;
                }
            }

            base.Dispose(disposing);
        }

        protected override void UnloadFullImageOverride()
        {
            base.UnloadFullImageOverride();
            Document = null;
        }

        protected override void UnloadPageContentOverride()
        {
            base.UnloadPageContentOverride();
            _delayLoadingTimer.Stop();
            Document = null;
        }

        protected override void LoadPageContent()
        {
            // Stop followed by Start restarts the 300 ms interval, so repeated requests within
            // that time end in one load.
            _delayLoadingTimer.Stop();
            _delayLoadingTimer.Start();
        }

        private void DelayLoadingTimerCallback(object sender, EventArgs eventArgs)
        {
            _delayLoadingTimer.Stop();
            GetPageRoot();
        }

        private void GetPageRoot()
        {
            if (_pageContent == null)
            {
                _pageContent = Fixed;
                // Removing the handler before adding it keeps exactly one subscription.
                _pageContent.GetPageRootCompleted -= PageContentGetPageRootCompleted;
                _pageContent.GetPageRootCompleted += PageContentGetPageRootCompleted;
            }

            // forceReload is false, so PageContent may return a page root it already holds.
            _pageContent.GetPageRootAsync(false);
        }

        /// <summary>
        /// Runs when the asynchronous load ends. Errors and a null page are thrown into the catch
        /// and only traced, and an unload (RequestedFields None) discards the result.
        /// </summary>
        private void PageContentGetPageRootCompleted(object sender, GetPageRootCompletedEventArgs e)
        {
            using (
                var traceScope = new DispatchedTraceScope(OpCodes.XpsPageModule.PageContentGetPageRootCompleted, "Image processing error occurs")
                )
            {
                if (RequestedFields == RequestedFields.None)
                {
                    return;
                }

                try
                {
                    if (e.Error != null)
                    {
                        throw e.Error;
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

                    Document = e.Result;

                    // A FixedPage outside a visual tree has no layout yet, so it is measured and
                    // arranged at its own Width and Height before rendering.
                    var size = new Size(Document.Width, Document.Height);
                    Document.MeasureAndArrange(size);

                    var imageSource = Document.RenderBitmap(size.Width, size.Height, RequestedDpi);

                    // The second image is the rendered bitmap round-tripped through JPEG encoding.
                    var imageSource2 = imageSource.ToJpegBytes().ToBitmapSource();

                    SetImages(() => imageSource, imageSource2, new Size(size.Width, size.Height));
                }
                catch (Exception exception)
                {
                    traceScope.TraceError(exception);
                }
            }
        }
    }
}
