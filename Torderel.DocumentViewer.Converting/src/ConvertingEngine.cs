/*
 * Runs conversion requests against a converter host process and talks to it over a WCF named-pipe
 * channel. Start saves the host settings and a connection id, builds the endpoint address from
 * that id and launches the host through IServiceHostProcessManager. Until Start succeeds, and
 * after Stop, every call returns its default: null, 0 or false. Each remote call opens a new
 * channel from ChannelFactory and runs through ServiceClientExecutor.CallService under the single
 * Lock. It also passes CallService a callback that starts the host again with the saved settings.
 * Each operation writes one trace entry before and one after the call, giving the elapsed time.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.ServiceModel;
using System.ServiceModel.Channels;
using Torderel.DocumentViewer.Contracts;
using Torderel.DocumentViewer.Contracts.Enums;
using Torderel.DocumentViewer.Contracts.RealTimeTracing;
using Torderel.DocumentViewer.IConverterService;
using Torderel.DocumentViewer.OpCodes;
using Torderel.DocumentViewer.Utils;
using Torderel.DocumentViewer.Utils.Extensions;
using Torderel.DocumentViewer.Utils.FileManagement;

namespace Torderel.DocumentViewer.Converting
{
    // ReSharper disable once InconsistentNaming

    /// <summary>
    /// Run convert processes.
    /// </summary>
    public sealed class ConvertingEngine : IConvertingEngine
    {
        /// <summary>
        /// Guards only the lazy creation of the shared instance, separate from Lock, which
        /// serializes the engine's work.
        /// </summary>
        private static readonly object SingletonLock = new object();
        private static IConvertingEngine _instance;
        /// <summary>
        /// Server timeout used when Start is given the default TimeSpan.
        /// </summary>
        private static readonly TimeSpan MyDefaultTimeSpan = TimeSpan.FromMinutes(10);
        /// <summary>
        /// Held for every remote call and for Start and Stop, so calls run one at a time, and a
        /// long conversion delays Stop and every other request.
        /// </summary>
        private static readonly object Lock = new object();

        /// <summary>
        /// Gets an instance of IConvertingEngine using system binding configuration
        /// </summary>
        /// <returns></returns>
        public static IConvertingEngine GetInstance()
        {
            lock (SingletonLock)
            {
                // The first caller creates the instance with a new process manager and the binding
                // from WcfBindingFactory; every later call returns that same object.
                return _instance ?? (_instance = new ConvertingEngine(new ServiceHostProcessManager(), WcfBindingFactory.Binding));
            }
        }

        /// <summary>
        /// Base pipe address; the connection id is appended directly to form the endpoint of one
        /// host process.
        /// </summary>
        private static readonly string NetPipeConverterserviceAdress = WcfBindingFactory.BaseAddress;
        private readonly IServiceHostProcessManager _serviceHostProcessManager;
        private readonly Binding _binding;

        private TimeSpan _serverTimeout;
        private string _converterServiceHostApplication;
        private string _connectionId;
        private bool _isStarted;
        private string _pathToLogFile;
        private readonly ServiceClientExecutor<IImageConverterChannel> _serviceClientExecuter;

        /// <summary>
        /// Lets a process manager and binding be supplied directly; both must be non-null, and the
        /// engine starts in the stopped state.
        /// </summary>
        internal ConvertingEngine(
            IServiceHostProcessManager serviceHostProcessManager,
            Binding binding)
        {
            ThrowsAnExceptionIfInstanceIsNull(serviceHostProcessManager);
            ThrowsAnExceptionIfInstanceIsNull(binding);
            _serviceHostProcessManager = serviceHostProcessManager;
            _binding = binding;
            _isStarted = false;
            _serviceClientExecuter = new ServiceClientExecutor<IImageConverterChannel>();
        }

        /// <summary>
        /// Set by Start and cleared by Stop, so it is null whenever the engine is not started.
        /// </summary>
        internal EndpointAddress _endpointAddress;

        internal Func<IImageConverterChannel> ChannelFactory
        {
            get
            {
                // The default factory starts the host again if it has ended (its idle time passed;
                // Mono's net.tcp channel connects as it is created), then builds a new channel on
                // every invocation and reads _endpointAddress at that moment, so it follows the
                // address set by the most recent Start. A factory assigned through the setter replaces it.
                return _channelFactory ?? (_channelFactory = new Func<IImageConverterChannel>(() =>
                {
                    _serviceHostProcessManager.Start(_connectionId, _converterServiceHostApplication, _pathToLogFile, _fileRemover, _serverTimeout);
                    return ChannelFactory<IImageConverterChannel>.CreateChannel(_binding, _endpointAddress);
                }));
            }
            set { _channelFactory = value; }
        }
        static ConvertedPage ToNullIfIncomplete(ConvertedPage convertedPage)
        {
            // A result counts as incomplete when it, or its JPEG bytes, are null or empty; a page
            // with zero bytes is reported as null, not as an empty image.
            return convertedPage == null || convertedPage.JpegBytes == null || convertedPage.JpegBytes.Length == 0 ? null : convertedPage;
        }

        private static void ThrowsAnExceptionIfInstanceIsNull<TInstance>(TInstance instance) where TInstance : class
        {
            if (instance == null)
            {
                // The reported parameter name is always "instance", not the name used by the
                // caller.
                throw new ArgumentNullException(nameof(instance));
            }
        }

        /// <summary>
        /// Set by Start to a PrefixFileRemover for the current connection id and handed to the
        /// process manager on every start.
        /// </summary>
        private Action _fileRemover;
        private Func<IImageConverterChannel> _channelFactory;

        /// <summary>
        /// cast a specific file page to a JPG image
        /// </summary>
        /// <param name="convertParameter"></param>
        /// <returns>the JPG image</returns>
        public ConvertedPage ConvertToImage(ConvertParameter convertParameter)
        {

            // The trace scope is closed right away; it only logs that the request begins.
            using (var scope = new DispatchedTraceScope(ConvertingEngineModule.ConvertToImage, $"convertParameter: {convertParameter}"))
            {
                scope.TraceInfo($"Try to convert pagenumber {convertParameter.PageNumber} of {convertParameter.PageParameter.FileName} to Jpeg and start stopwatch");
            }

            var stopwatch = Stopwatch.StartNew();

            ConvertedPage convertedPage = null;
            // _isStarted is read under the lock, so a concurrent Stop can't clear the settings
            // while this call uses them.
            lock (Lock)
            {
                if (_isStarted)
                {
                    // Besides the new channel and the remote call, CallService gets a callback
                    // that starts the host with the saved id, application, log path, file remover
                    // and timeout.
                    convertedPage = ToNullIfIncomplete(_serviceClientExecuter.CallService(ChannelFactory(), channelFactory => channelFactory.ConvertToImage(convertParameter),
                        s => _serviceHostProcessManager.Start(_connectionId, _converterServiceHostApplication, _pathToLogFile, _fileRemover, _serverTimeout)));
                }
            }


            using (var scope = new DispatchedTraceScope(ConvertingEngineModule.ConvertToImage, $"convertParameter: {convertParameter}"))
            {
                scope.TraceInfo(
                    $"Conversion of page {convertParameter.PageNumber} of {convertParameter.PageParameter.FileName} returned after {stopwatch.ElapsedMilliseconds} ms"
                );
            }

            return convertedPage;
        }

        /// <summary>
        /// determine the document page count
        /// </summary>
        /// <param name="pageParameter"></param>
        /// <returns>the page count</returns>
        public int GetPageCount(PageParameter pageParameter)
        {
            using (var scope = new DispatchedTraceScope(ConvertingEngineModule.GetPageCount, $"pageParameter: {pageParameter}"))
            {
                scope.TraceInfo("Try to get page count of document: " + pageParameter.FileName + " and start stopwatch");
            }

            var stopwatch = Stopwatch.StartNew();

            // Stays 0 when the engine is not started, the same as for a document reported with no
            // pages.
            int count = 0;
            lock (Lock)
            {
                if (_isStarted)
                {
                    count = _serviceClientExecuter.CallService(ChannelFactory(), channelFactory => channelFactory.GetPageCount(pageParameter),
                       s => _serviceHostProcessManager.Start(_connectionId, _converterServiceHostApplication, _pathToLogFile, _fileRemover, _serverTimeout));
                }
            }

            using (var scope = new DispatchedTraceScope(ConvertingEngineModule.GetPageCount, $"pageParameter: {pageParameter}"))
            {
                scope.TraceInfo(
                    $"Get page count of document {pageParameter.FileName} returned after {stopwatch.ElapsedMilliseconds} ms: {@count} pages"
                );
            }

            return count;
        }

        /// <summary>
        /// Extracts attachment from a file which can contain attachments (eg. EMail file or PDF file).
        /// </summary>
        /// <param name="containerFile">The file containing the attachment.</param>
        /// <param name="fileType">Type of the file.</param>
        /// <returns>
        /// A <see cref="ExtractAttachmentsResult" />
        /// </returns>
        public ExtractAttachmentsResult ExtractAttachments(string containerFile, FileType fileType)
        {
            using (var scope = new DispatchedTraceScope(ConvertingEngineModule.ExtractAttachments, $"containerFile: {containerFile} fileType: {fileType}"))
            {
                scope.TraceInfo("Try to extract attachments of document: " + containerFile + " and start stopwatch");
            }

            var stopwatch = Stopwatch.StartNew();


            // Stays null when the engine is not started, so callers must check for null before
            // reading the result.
            ExtractAttachmentsResult extractAttachmentsResult = null;
            lock (Lock)
            {
                if (_isStarted)
                {
                    extractAttachmentsResult = _serviceClientExecuter.CallService(ChannelFactory(), channelFactory => channelFactory.ExtractAttachments(containerFile, fileType),
                       s => _serviceHostProcessManager.Start(_connectionId, _converterServiceHostApplication, _pathToLogFile, _fileRemover, _serverTimeout));
                }
            }

            using (var scope = new DispatchedTraceScope(ConvertingEngineModule.ExtractAttachments, $"containerFile: {containerFile} fileType: {fileType}"))
            {
                scope.TraceInfo($"extract attachments of document {containerFile} returned after {stopwatch.ElapsedMilliseconds} ms");
            }

            return extractAttachmentsResult;
        }

        /// <summary>
        /// Converts a XInvoice/ZUGFeRD XML file to HTML.
        /// </summary>
        /// <param name="filePath">The file path to the XML file which contains XInvoice</param>
        /// <param name="outputFilePath">File path where the generated HTML should be saved</param>
        /// <returns>
        /// Conversion successful or failed
        /// </returns>
        public bool ConvertXmlInvoiceToHtml(string filePath, string outputFilePath)
        {
            using (var scope = new DispatchedTraceScope(
                ConvertingEngineModule.ConvertXmlInvoiceToHtml,
                "filePath: " + filePath + " outputFilePath: " + outputFilePath))
            {
                scope.TraceInfo("Try to convert potential XInvoice XML to HTML: " + filePath + " and start stopwatch");
            }

            var stopwatch = Stopwatch.StartNew();

            // False means either that the engine is not started or that the host reported a failed
            // conversion; the caller can't tell these apart.
            var isConverted = false;

            lock (Lock)
            {
                if (_isStarted)
                {
                    isConverted = _serviceClientExecuter.CallService(ChannelFactory(), channelFactory => channelFactory.ConvertXmlInvoiceToHtml(filePath, outputFilePath),
                       s => _serviceHostProcessManager.Start(_connectionId, _converterServiceHostApplication, _pathToLogFile, _fileRemover, _serverTimeout));
                }
            }

            stopwatch.Stop();

            using (var scope = new DispatchedTraceScope(
                ConvertingEngineModule.ConvertXmlInvoiceToHtml,
                "filePath: " + filePath + " outputFilePath: " + outputFilePath))
            {
                scope.TraceInfo($"Convert of XML {filePath} returned after {stopwatch.ElapsedMilliseconds} ms");
            }

            stopwatch.Reset();

            return isConverted;
        }

        /// <summary>
        /// Gets a value indicating whether XInvoice to HTML conversion is supported.
        /// </summary>
        /// <value>
        ///   <c>true</c> if supported; otherwise, <c>false</c>.
        /// </value>
        public bool XInvoiceToHtmlSupported
        {
            get
            {
                using (var scope = new DispatchedTraceScope(ConvertingEngineModule.XInvoiceToHtmlSupported))
                {
                    scope.TraceInfo("Check for XInvoice to HTML is supported and start stopwatch");
                }

                var stopwatch = Stopwatch.StartNew();

                var isSupported = false;

                lock (Lock)
                {
                    if (_isStarted)
                    {
                        // Every read of this property is a remote call made under the lock, and it
                        // returns false while the engine is not started.
                        isSupported = _serviceClientExecuter.CallService(ChannelFactory(), channelFactory => channelFactory.XInvoiceToHtmlSupported(),
                            s => _serviceHostProcessManager.Start(_connectionId, _converterServiceHostApplication, _pathToLogFile, _fileRemover, _serverTimeout));
                    }
                }

                stopwatch.Stop();

                using (var scope = new DispatchedTraceScope(ConvertingEngineModule.XInvoiceToHtmlSupported))
                {
                    scope.TraceInfo($"check for supported XInvoice to HTML returned after {stopwatch.ElapsedMilliseconds} ms");
                }

                stopwatch.Reset();

                return isSupported;
            }
        }

        /// <summary>
        ///  shutdown the service host process
        /// </summary>
        public void Stop()
        {
            using (var scope = new DispatchedTraceScope(ConvertingEngineModule.Stop))
            {
                scope.TraceInfo($"Try to stop service host process on endpoint: {_endpointAddress}");
            }


            lock (Lock)
            {

                // Stop does nothing on an engine that is not started, so calling it twice is
                // harmless.
                if (!_isStarted)
                {
                    return;
                }

                try
                {
                    // The saved settings are cleared only after the host has stopped, so a failing
                    // Stop leaves them as they were.
                    _serviceHostProcessManager.Stop();
                    _fileRemover = null;
                    _connectionId = null;
                    _endpointAddress = null;
                    _converterServiceHostApplication = null;
                    _serverTimeout = default(TimeSpan);
                    _pathToLogFile = null;
                    _isStarted = false;
                }
                catch (Exception)
                {
                    // After a failed Stop the engine stays marked as started, so its calls keep
                    // going to the existing host, and the exception goes on to the caller.
                    _isStarted = true;
                    throw;
                }
            }

        }

        /// <summary>
        ///  start the service host process
        /// </summary>
        public void Start(
            string converterServiceHostApplication,
            string pathToLogFile,
            TimeSpan serverTimeout = default(TimeSpan),
            string connectionId = null)
        {

            using (var scope = new DispatchedTraceScope(ConvertingEngineModule.Start,
                $"converterServiceHostApplication: {converterServiceHostApplication} pathToLogFile: {pathToLogFile}" +
                $"serverTimeout: {serverTimeout} " +
                $"connectionId: {connectionId}"))
            {
                scope.TraceInfo("Try to start service host process");
            }

            lock (Lock)
            {
                // A second Start while running is ignored, including any different application,
                // log path, timeout or connection id; Stop must come first to change them.
                if (_isStarted)
                {
                    return;
                }

                try
                {
                    // A default TimeSpan means no timeout was given, so ten minutes is used
                    // instead.
                    _serverTimeout = serverTimeout == default(TimeSpan) ? MyDefaultTimeSpan : serverTimeout;
                    _converterServiceHostApplication = converterServiceHostApplication;
                    // Without a supplied id a new Guid is turned into the id, giving each host its
                    // own pipe endpoint and its own file prefix for the file remover.
                    _connectionId = connectionId ?? Guid.NewGuid().ToTwentyDigitString();
                    _endpointAddress = new EndpointAddress(NetPipeConverterserviceAdress + _connectionId);
                    var prefixFileRemover = new PrefixFileRemover(_connectionId);
                    _fileRemover = prefixFileRemover.DeleteFiles;
                    _pathToLogFile = pathToLogFile;
                    _serviceHostProcessManager.Start(_connectionId, converterServiceHostApplication, _pathToLogFile, _fileRemover, _serverTimeout);
                    // The engine is marked as started only after the host process has been
                    // launched without error.
                    _isStarted = true;
                }
                catch (Exception)
                {
                    // On failure the engine stays stopped, but the settings assigned above are
                    // kept until the next Start overwrites them.
                    _isStarted = false;
                    throw;
                }
            }

        }
    }
}
