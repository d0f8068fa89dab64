/*
 * Turns a document part into page views from a temporary copy, an input stream, a local file or a
 * web address, and keeps Pages showing a placeholder, the built pages or an error page. LoadPart
 * starts the chain. An existing temp file wins; otherwise a stream is written to a file first, a
 * file is loaded by path, and an address starts an asynchronous download whose completion handler
 * loads the downloaded file. Page building and attachment extraction are queued on the current
 * dispatcher, so Pages changes after LoadPart returns.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Net;
using System.Windows;
using System.Windows.Threading;
using Torderel.DocumentViewer.Contracts;
using Torderel.DocumentViewer.Contracts.Enums;
using Torderel.DocumentViewer.Contracts.Interfaces;
using Torderel.DocumentViewer.Contracts.RealTimeTracing;
using Torderel.DocumentViewer.Model.Pages;
using Torderel.DocumentViewer.Utils;

namespace Torderel.DocumentViewer.Model.DocumentParts
{
    public abstract class DownloadableDocumentPart : DocumentPartBase, IDocumentDownloader
    {
        private LoadingPage _loadingPage;
        private LoadingPage _loadingPageWithoutProgressBar;
        private AsyncDocumentDownloader _documentDownloader;

        private readonly IStreamDownloader _streamDownloader;
        private double _downloadProgress;

        /// <summary>
        /// Derived parts build pages from a file on disk. Returning null, returning an empty
        /// collection and throwing all end in the error page.
        /// </summary>
        protected abstract ObservableCollection<IPage> CreatePagesFromDocument(FileType fileType, string filePath);

        /// <summary>
        /// Created on first access and then reused, so DownloadProgress writes to the same instance
        /// that LoadDocumentFromUri puts into Pages.
        /// </summary>
        protected LoadingPage LoadingPage => _loadingPage ?? (_loadingPage = new LoadingPage
        {
            PageIndex = -2,
            ProgressBarVisibility = Visibility.Visible
        });

        protected LoadingPage LoadingPageWithoutProgressBar => _loadingPageWithoutProgressBar ?? (_loadingPageWithoutProgressBar = new LoadingPage
        {
            PageIndex = -2,
            ProgressBarVisibility = Visibility.Collapsed
        });

        private AsyncDocumentDownloader DocumentDownloader
        {
            get
            {
                // Created lazily from FileUrl and TempFilePath, with both handlers attached once.
                // Any access creates it, including the check in GetDocumentPartStream.
                if (_documentDownloader == null)
                {
                    _documentDownloader = new AsyncDocumentDownloader(FileDefinition.FileUrl, TempFilePath);
                    _documentDownloader.DownloadCompleted += AsyncDownloadCompleted;
                    _documentDownloader.ProgressChanged += DownloadProgressChanged;
                } 
                
                return _documentDownloader;
            }
        }

        /// <summary>
        /// Creates an instance of DownloadableDocumentPart
        /// </summary>
        /// <param name="ownerDocument">The owner document.</param>
        protected DownloadableDocumentPart(DocumentBase ownerDocument) : this(ownerDocument, new StreamDownloader())
        {
        }

        /// <summary>
        /// Creates an instance of DownloadableDocumentPart
        /// </summary>
        /// <param name="ownerDocument">The owner document.</param>
        /// <param name="streamDownloader"></param>
        protected DownloadableDocumentPart(DocumentBase ownerDocument, IStreamDownloader streamDownloader) : base(ownerDocument)
        {
            _streamDownloader = streamDownloader;
        }

        /// <summary>
        /// mark the part status as loaded and set IsLoaded to true
        /// also discibes how the document part should be loaded
        /// </summary>
        protected override void LoadPart()
        {
            // Without a FileDefinition the method returns before IsLoaded is set, so the part
            // stays unloaded.
            if(FileDefinition == null)
            {
                return;
            }

            LoadDocument(FileDefinition);
            // IsLoaded becomes true once loading has started, not finished; Pages may still hold a
            // loading page.
            IsLoaded = true;
        }

        /// <summary>
        /// World class unload mechanism. Releases pages from memory
        /// </summary>
        protected override void UnloadPart()
        {
            // Only BitmapPage instances are released. Their markers lose ImageArea whether or not
            // the page is loaded; loaded pages are also virtualized with container, source and OCR
            // fields before the base unload runs.
            foreach (var page in Enumerable.OfType<BitmapPage>(Pages))
            {
                foreach (var markerBase in Enumerable.OfType<MarkerBase>(page.Markers))
                {
                    markerBase.ImageArea = null;
                }

                if (page.IsLoaded)
                {
                    page.Virtualize(RequestedFields.Container | RequestedFields.Source | RequestedFields.Ocr);
                }
            }
            
            base.UnloadPart();
        }

        public override Stream GetDocumentPartStream()
        {
            // For address sources the downloaded file's stream is returned once downloading is
            // done; before that, and for every other source, the base implementation decides.
            if (FileDefinition.FileSourceType == FileSourceType.Url && DocumentDownloader.IsDownloaded)
            {
                return DocumentDownloader.GetFileStream();
            }

            return base.GetDocumentPartStream();
        }

        /// <summary>
        /// analyzes the file source type of the the document part and sends appropriate loading request
        /// </summary>
        /// <param name="fileDefinition"></param>
        private void LoadDocument(FileDefinition fileDefinition)
        {
            // A file already at TempFilePath is loaded directly, and the defined source is not
            // read again, whatever its type.
            if (File.Exists(TempFilePath))
            {
                LoadDocumentFromFile(TempFilePath);
                return;
            }

            switch (fileDefinition.FileSourceType)
            {
                case FileSourceType.Stream:
                    LoadDocumentFromStream(fileDefinition.InputStream, TempFilePath);
                    break;
                case FileSourceType.Filesystem:
                    LoadDocumentFromFile(fileDefinition.FileUrl.OriginalString);
                    break;
                case FileSourceType.Url:
                    LoadDocumentFromUri(fileDefinition.FileUrl);
                    break;
                default:
                    return;
            }
        }

        /// <summary>
        /// we do not want to corrupt original files. 
        /// we copy files to the Temp folder if the function is called for the first time.
        /// from then on, every request will be handled with the copied file. 
        /// </summary>
        /// <param name="filePath"></param>
        private void LoadDocumentFromFile(string filePath)
        {
            // A missing path ends in the error page instead of an attempt to build pages.
            if (!File.Exists(filePath))
            {
                using (var scope = new DispatchedTraceScope(OpCodes.DownloadableDocumentPartModule.LoadDocumentFromFile, $"filePath: {filePath}"))
                {
                    scope.TraceInfo($"Can't open file file: {FileDefinition.FileName}.");
                }
                SetErrorPage();
                return;
            }
            
            LoadDocument(filePath);
        }

        /// <summary>
        /// loads document from streams. because pages cannot be created of streams directly,
        /// we copy the streams to a file then call the relevant file loading method
        /// </summary>
        /// <param name="stream"></param>
        /// <param name="tempFileName"></param>
        private void LoadDocumentFromStream(Stream stream, string tempFileName)
        {
            // The stream is written to a file named by TempFilePath, so the page builder always
            // works on a file.
            var filePath = _streamDownloader.LoadDocumentFromStreamToFile(stream, tempFileName);
            LoadDocumentFromFile(filePath);
        }

        public virtual void ExtractAttachments(FileType fileType, string filePath)
        {
            // The base version only installs an empty AttachmentsModel on the owner document;
            // derived parts can override it.
            this.OwnerDocument.Attachments = new AttachmentsModel();
        }

        private void LoadDocument(string filePath)
        {
            using (var scope = new DispatchedTraceScope(OpCodes.DownloadableDocumentPartModule.LoadDocument, "Pages cannot created of file " + filePath))
            {
                 // create Pages of document 
                 Action<Dispatcher> createPages = dispatcher =>
                 {
                     ObservableCollection<Contracts.Interfaces.IPage> pages = null;
                     // An exception from the builder is traced and then treated like an empty
                     // result.
                     try
                     {
                           pages = CreatePagesFromDocument(FileDefinition.FileType, filePath);
                     }
                     catch (Exception ex)
                     {
                           scope.TraceError(ex);
                     }

                     if (null == pages || pages.Count == 0)
                     {
                           // Both outcomes are posted with BeginInvoke, so even the immediate call
                           // below changes Pages only after the current dispatcher work item ends.
                           dispatcher.BeginInvoke(new Action(SetErrorPage));
                     }
                     else
                     {
                            dispatcher.BeginInvoke(new Action(() => { Pages = pages; }));
                     }

                     return;
                 };

                 // xps/oxps documents cannot are loaded asynchronously due to they are handled with threads
                 if(this is XpsDocumentPart)
                 {
                    // For XpsDocumentPart, pages are built at once with no loading page, and the
                    // method returns before attachment extraction is queued.
                    createPages(Dispatcher.CurrentDispatcher);
                    return;
                 }
                 
                 Pages = new ObservableCollection<IPage> { this.LoadingPageWithoutProgressBar };
                 
                // Queued on the calling thread's dispatcher, so the build runs later on that same
                // thread, and its results are posted back there.
                Dispatcher.CurrentDispatcher.BeginInvoke(DispatcherPriority.Normal, new Action(() =>
                     {
                         // load page images asynchronously
                         createPages(Dispatcher.CurrentDispatcher);
                     }));

                 // When FileDefinitonContainsConvertedXml() is true, attachments come from the
                 // local path of OriginalFileUrl, not from the file the pages use.
                 var filePathForAttachments = FileDefinitonContainsConvertedXml() ? FileDefinition.OriginalFileUrl.LocalPath : filePath;

                 // extract attachments from the document 
                 Dispatcher.CurrentDispatcher.BeginInvoke(new Action(() =>
                   {
                       try
                       {
                           ExtractAttachments(FileDefinition.FileType, filePathForAttachments);
                       }
                       catch (Exception ex)
                       {
                           using (var s = new DispatchedTraceScope(OpCodes.DownloadableDocumentPartModule.LoadDocument, "Attachments cannot be extracted"))
                           {
                               s.TraceError(ex);
                           }
                       }
                   }));
            }
        }

        /// <summary>
        /// it is not possible to fetch the document from here, so we return a page that initiates the fetching process.
        /// </summary>
        /// <param name="fileUri"></param>
        private void LoadDocumentFromUri(Uri fileUri)
        {
            // This method only shows the progress page; AsyncDownloadCompleted loads the document.
            DocumentDownloader.BeginDownload();

            LoadingPage.FileName = FileDefinition.FileName;
            LoadingPage.Host = fileUri.Host;
            Pages = new ObservableCollection<IPage> { LoadingPage };
        }

        private void DownloadProgressChanged(object sender, DownloadProgressChangedEventArgs e)
        {
            DownloadProgress = e.ProgressPercentage;
        }

        public double DownloadProgress
        {
            get { return _downloadProgress; }
            private set
            {
                _downloadProgress = value;
                // Forwarded to the shared LoadingPage so the visible progress bar follows the
                // download.
                LoadingPage.DownloadProgress = value;
                RaisePropertyChanged(() => DownloadProgress);
            }
        }

        public event EventHandler DownloadCompleted;

        private void AsyncDownloadCompleted(object sender, AsyncCompletedEventArgs e)
        {
            // The completion arguments are not read, so whether a page build or the error page
            // follows depends only on whether a file exists at LocalPath. DownloadCompleted is
            // raised once page building has been queued, not when it has finished.
            LoadDocumentFromFile(DocumentDownloader.LocalPath);

            DownloadCompleted?.Invoke(this, new EventArgs());
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                foreach (var disposable in Pages.OfType<IDisposable>())
                {
                    disposable.Dispose();
                }

                if (_documentDownloader != null)
                {
                    _documentDownloader.DownloadCompleted -= AsyncDownloadCompleted;
                    _documentDownloader.ProgressChanged -= DownloadProgressChanged;
                }

                if (FileDefinition?.InputStream != null)
                {
                    // A caller-supplied stream source stays open and is rewound to position 0,
                    // while streams of other source types are closed here. Seek throws
                    // NotSupportedException if the stream cannot seek.
                    if (FileDefinition.FileSourceType != FileSourceType.Stream)
                    {
                        FileDefinition.InputStream.Close();
                        FileDefinition.InputStream.Dispose();
                    }
                    else
                    {
                        FileDefinition.InputStream.Seek(0, SeekOrigin.Begin);
                    }
                }
            }

            base.Dispose(disposing);
        }
    }
}
