/*
 * Watches a configured folder and stores every file that arrives in a document tray database, one
 * record per page. StartObservation builds the parameter set in order: configuration first, caller
 * overrides second, then normalisation. It then hands ProcessDocument to a DirectoryWorker, which
 * is driven by either a file system watcher or a poller. The method blocks on a shared
 * ManualResetEvent until that event is signalled. For each file, ProcessDocument reads or splits
 * the pages and optionally creates a container. Imported pre-assignment data, when present, is
 * stored with the pages; otherwise each page is stored, announced by message and, if its type is
 * analysable, sent for analysis.
 */
namespace PeldeRel.Pea.FileSystemWatcher.PlugIn.Workflow
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.IO;
    using System.Linq;
    using System.Reflection;
    using System.Threading;
    using System.Xml;
    using System.Xml.Schema;

    using PeldeRel.Pea.FileSystemWatcher.Interface;
    using PeldeRel.Pea.FileSystemWatcher.Interface.OpCodes;
    using PeldeRel.Pea.FileSystemWatcher.PlugIn.Business;
    using PeldeRel.Pea.Client.Base.InternalInterface.Business;
    using PeldeRel.Pea.Client.Base.InternalInterface.BusinessObjects;

    using PeldeRel.Recognition;
    using PeldeRel.Recognition.Business;
    using PeldeRel.Recognition.ServiceContracts.Business;
    using PeldeRel.Recognition.ServiceContracts.BusinessObjects;
    using PeldeRel.Recognition.ServiceContracts.Interfaces;

    using PeldeRel.Pea.DocTrayData;
    using PeldeRel.Indi.Interface.Business;
    using PeldeRel.Indi.Interface.Exceptions;

    using PeldeRel.Imaging.ImageProcessing;

    using Torderel.Framework.ConfigurationModel;
    using Torderel.Framework.Diagnostics;
    using Torderel.Framework.Diagnostics.RealTimeTracing;
    using Torderel.Framework.EventModel;
    using Torderel.Framework.RemoteServices.Messaging;
    using Torderel.Framework.WorkItemModel;
    using Torderel.Framework.PresentationModel;

    /// <summary>
    /// Work item that runs the observation loop and turns each incoming file into document tray
    /// entries. The lazily resolved services below are cached in their backing fields after first
    /// use.
    /// </summary>
    [WorkItem(typeof(IFileSystemWatcherWorkItem))]
    public class FileSystemWatcherWorkItem : UIWorkItem, IFileSystemWatcherWorkItem
    {
        private IRecognitionServices recognitionService;
        private IClientHelper clientHelper;
        private IImageFileManager imageFileManager;
        private IDocTrayController docTrayController;
        private IMessagingService messagingService;
        private FileSystemWatcherParameter parameter;
        /// <summary>
        /// Shared by StartObservation, which waits on it, and the DirectoryWorker, which receives
        /// the same instance. Observation lasts until it is signalled.
        /// </summary>
        private ManualResetEvent manualResetEvent;

        /// <summary>
        /// Guards the paired creation and teardown of DirectoryWorker and DirectoryObserver. Stop
        /// can run from OnDisposed while StartObservation is still setting them up.
        /// </summary>
        private readonly object directoryWorkerObserverLock = new object();

        private IPeaAnalyseManager peaAnalyseManager;
        private IImportManager importManager;
        /// <summary>
        /// Resolved on first access and kept for the life of the work item. The accessors below
        /// follow the same pattern.
        /// </summary>
        private IPeaAnalyseManager PeaAnalyseManager => peaAnalyseManager ?? (peaAnalyseManager = Services.Get<IPeaAnalyseManager>(true));

        /// <summary>
        /// Delegates to GetRecognitionService on every read, which itself caches the first instance
        /// obtained from ClientHelper.
        /// </summary>
        private IRecognitionServices RecognitionService => GetRecognitionService();
        private IClientHelper ClientHelper => clientHelper ?? (clientHelper = RemoteServices.Get<IClientHelper>());
        private IImageFileManager ImageFileManager => imageFileManager ?? (imageFileManager = Services.Get<IImageFileManager>());
        private IDocTrayController DocTrayController => docTrayController ?? (docTrayController = Services.Get<IDocTrayController>());
        private IMessagingService MessagingService => messagingService ?? (messagingService = Services.Get<IMessagingService>());
        private IImportManager ImportManager => importManager ?? (importManager = Services.Get<IImportManager>());
        /// <summary>
        /// Falls back to an empty parameter object that ParseAppConfig and ParseStartParameter then
        /// fill in. Every later step reads only this merged set.
        /// </summary>
        private FileSystemWatcherParameter Parameter => parameter ?? (parameter = new FileSystemWatcherParameter());

        /// <summary>
        /// Filled in StartObservation by splitting AnalyseFileTypes on ';'. It must be set before
        /// ProcessDocument runs, because IsDocumentAnalysable reads it without a null check.
        /// </summary>
        private string[] AnalyseFileTypesArray { get; set; }

        /// <summary>
        /// Caller-supplied overrides taken from Start or StartAsync. These are laid over the
        /// configuration values in ParseStartParameter; null means none.
        /// </summary>
        private FileSystemWatcherParameter CustomParameter { get; set; }

        private IDirectoryObserver DirectoryObserver { get; set; }

        private DirectoryWorker DirectoryWorker { get; set; }
        private ManualResetEvent ManualResetEvent => manualResetEvent ?? (manualResetEvent = new ManualResetEvent(false));

        /// <summary>
        /// Synchronous run hook. When SupportsAsyncRun is set, it returns at once and leaves the
        /// blocking observation to OnRunStartedAsync, so the loop never runs twice.
        /// </summary>
        protected override void OnRunStarted()
        {
            using (Tracer.TraceMethod(Level.Debug2, Namespace.TraceCategory, this, null))
            {
                base.OnRunStarted();

                if (SupportsAsyncRun)
                {
                    return;
                }

                // StartObservation blocks until the reset event is signalled, so Stopped is raised
                // only after observation has ended and the observers are torn down.
                StartObservation();
                FireStopped();
            }
        }

        /// <summary>
        /// Asynchronous run hook selected by StartAsync. It performs the same blocking observation
        /// and then raises Stopped.
        /// </summary>
        protected override void OnRunStartedAsync()
        {
            using (Tracer.TraceMethod(Level.Debug2, Namespace.TraceCategory, this, null))
            {
                base.OnRunStartedAsync();

                StartObservation();
                FireStopped();
            }
        }

        /// <summary>
        /// Stops worker and observer before base disposal, so no further files are handed to
        /// ProcessDocument once disposal proceeds.
        /// </summary>
        protected override void OnDisposed()
        {
            Stop();
            Thread.Sleep(100);

            base.OnDisposed();
        }

        /// <summary>
        /// Raised once per stored page on the pre-assignment path only; ProcessPage announces pages
        /// by message instead.
        /// </summary>
        [EventPublication("topics://PeldeRel.Dokumentekorb.Business.OnNewDocTrayInformation", PublicationScope.Global)]
        public event EventHandler NewTrayInformationReceived;

        /// <summary>
        /// Stores the overrides and clears SupportsAsyncRun before Run, so OnRunStarted performs
        /// the observation rather than returning early.
        /// </summary>
        public void Start(FileSystemWatcherParameter fileSystemWatcherParameter)
        {
            using (Tracer.TraceMethod(Level.Debug2, Namespace.TraceCategory, this, null))
            {
                CustomParameter = fileSystemWatcherParameter;

                SupportsAsyncRun = false;

                Run();
            }
        }

        /// <summary>
        /// Same as Start, but sets SupportsAsyncRun so the observation runs in OnRunStartedAsync.
        /// </summary>
        public void StartAsync(FileSystemWatcherParameter fileSystemWatcherParameter)
        {
            using (Tracer.TraceMethod(Level.Debug2, Namespace.TraceCategory, this, null))
            {
                CustomParameter = fileSystemWatcherParameter;

                SupportsAsyncRun = true;

                Run();
            }
        }

        /// <summary>
        /// Stops and releases the worker first, then the observer, under the shared lock. A second
        /// call finds both null and does nothing, so it can run from both StartObservation and
        /// OnDisposed.
        /// </summary>
        public void Stop()
        {
            using (Tracer.TraceMethod(Level.Debug2, Namespace.TraceCategory, this, null))
            {
                lock (this.directoryWorkerObserverLock)
                {
                    if (DirectoryWorker != null)
                    {
                        DirectoryWorker.Stop();
                        DirectoryWorker = null;
                    }

                    if (DirectoryObserver != null)
                    {
                        DirectoryObserver.Stop();
                        DirectoryObserver = null;
                    }
                }
            }
        }

        /// <summary>
        /// True from the start of StartObservation until the wait ends and Stop has run.
        /// </summary>
        public bool IsRunning { get; private set; }

        /// <summary>
        /// Occurs when the process stopped to run.
        /// </summary>
        public event EventHandler Stopped;

        private void FireStopped()
        {
            Stopped?.Invoke(this, EventArgs.Empty);
        }

        private void FireNewTrayInformationReceived()
        {
            NewTrayInformationReceived?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Builds the parameter set, creates the worker and observer, and then blocks the calling
        /// thread until the shared event is signalled.
        /// </summary>
        private void StartObservation()
        {
            using (Tracer.TraceMethod(Level.Debug2, Namespace.TraceCategory, this, null))
            {
                // Clears any signal left from an earlier run; otherwise WaitOne below would return
                // at once and observation would stop immediately.
                ManualResetEvent.Reset();

                IsRunning = true;

                // Order matters here. Caller overrides must be applied after the configuration
                // values, and the trailing backslash must be added after both, so it also covers
                // an overridden directory.
                ParseAppConfig();
                ParseStartParameter(CustomParameter);
                CheckParameter();
                PrintParameterSet();
                // Entries are not trimmed and are compared with extensions as Path.GetExtension
                // returns them, leading dot included. For example, ".pdf;.tif" matches "scan.TIF",
                // while ".pdf; .tif" leaves " .tif" unmatched.
                AnalyseFileTypesArray = Parameter.AnalyseFileTypes.Split(';');

                // Resolves and caches the recognition service up front. ProcessDocument later
                // guards on it being non-null.
                GetRecognitionService();

                lock (directoryWorkerObserverLock)
                {
                    DirectoryWorker = new DirectoryWorker(Parameter, ProcessDocument, ManualResetEvent);

                    // A null ForcePolling does not equal false, so only an explicit false allows
                    // the watcher. Even then the watcher is used only if the test on the observed
                    // directory succeeds; every other case uses the poller.
                    if (Parameter.ForcePolling == false && DirectoryWatcher.TestDirectoryWatcher(Parameter.ObservedDirectory))
                    {
                        DirectoryObserver = new DirectoryWatcher(DirectoryWorker);
                    }
                    else
                    {
                        DirectoryObserver = new DirectoryPoller(DirectoryWorker);
                    }

                    DirectoryObserver.Start();
                }

                // Wait until the process is terminating
                ManualResetEvent.WaitOne();

                // Stop observer 
                Stop();

                // Reached only after the event is signalled and Stop has released the worker and
                // observer.
                IsRunning = false;
            }
        }

        /// <summary>
        /// Ensures ObservedDirectory ends with a backslash. For example, "C:\In" becomes "C:\In\"
        /// and "C:\In\" stays unchanged.
        /// </summary>
        private void CheckParameter()
        {
            if (!Parameter.ObservedDirectory.EndsWith("\\"))
            {
                Parameter.ObservedDirectory += "\\";
            }
        }

        /// <summary>
        /// Copies every setting from the plug-in's configuration section into Parameter. This forms
        /// the base that ParseStartParameter may later override.
        /// </summary>
        private void ParseAppConfig()
        {
            using (Tracer.TraceMethod(Level.Debug2, Namespace.TraceCategory, null, null))
            {
                IConfigurationManager configurationManager = Services.Get<IConfigurationManager>();
                IConfigurationContext context = configurationManager.GetConfigurationContext("PeldeRel.Pea.FileSystemWatcher.PlugIn");
                ApplicationSettings config = configurationManager.Read<ApplicationSettings>(context);

                // Parse configuration data
                Parameter.ObservedDirectory = config.ObservedDirectory;

                Parameter.ExcludedFileTypes = config.ExcludedFileTypes;
                Parameter.IncludedFileTypes = config.IncludedFileTypes;
                Parameter.ObserveSubDirectories = config.ObserveSubDirectories;
                Parameter.ExcludedSubDirectories = config.ExcludedSubDirectories;
                Parameter.DeleteEmptySubDirectories = config.DeleteEmptySubDirectories;
                Parameter.TimeToDeleteEmptySubDirectories = config.MinSubDirectoryAgeForDeleting;

                Parameter.MinFileAgeInSeconds = config.MinFileAgeBeforeAnalyzing;
                Parameter.MaxTriesBeforeBlacklisting = config.MaxTriesBeforeBlacklisting;
                Parameter.MaxWaitTimeAfterFailure = config.MaxWaitTimeAfterFailure;
                Parameter.WaitTimeAfterFailure = config.WaitTimeAfterFailure;
                Parameter.WaitTimeBetweenDocuments = config.WaitTimeBetweenDocuments;

                Parameter.RecognitionCategory = config.RecognitionCategory;
                Parameter.UserName = config.Username;

                Parameter.PreProcessor = config.PreProcessor;
                Parameter.PreProcessorBreakOnError = config.PreProcessorBreakOnError;

                Parameter.Validator = config.Validator;
                Parameter.ValidatorBreakOnError = config.ValidatorBreakOnError;

                Parameter.Listener = config.Listener;
                Parameter.ListenerBreakOnError = config.ListenerBreakOnError;

                Parameter.ForcePolling = config.ForcePolling;
                Parameter.PollingInterval = config.PollingInterval;

                Parameter.SplitTiffs = config.SplitTiffs;
                Parameter.CreateContainers = config.CreateContainers;

                Parameter.ParentProcessId = config.ParentProcessId;
                Parameter.ParentCheckInterval = config.ParentCheckInterval;

                Parameter.DocumentCurrentDate = config.DocumentCurrentDate;
                Parameter.DocumentMaxTimeSpan = config.DocumentMaxTimeSpan;

                Parameter.AnalyseFileTypes = config.AnalyseFileTypes;

                // Define path to the database file
                if (!string.IsNullOrEmpty(config.DatabaseFilename))
                {
                    Parameter.DatabaseFilename = config.DatabaseFilename;
                }
                else
                {
                    // Without a configured database file name, the data path reported by
                    // ClientHelper for the given component id is used instead.
                    Parameter.DatabaseFilename = this.ClientHelper.GetDataPathOfComponent("K0005210");
                }
            }
        }

        /// <summary>
        /// Copies each public instance property of the caller's parameter object onto Parameter,
        /// but only where the value is not null. A null property, such as SplitTiffs left unset,
        /// keeps the value read from configuration.
        /// </summary>
        private void ParseStartParameter(FileSystemWatcherParameter fileSystemWatcherParameter)
        {
            using (Tracer.TraceMethod(Level.Debug2, Namespace.TraceCategory, null, null))
            {
                if (fileSystemWatcherParameter == null)
                {
                    return;
                }

                // Get all properties
                PropertyInfo[] propertyInfoArray = typeof(FileSystemWatcherParameter).GetProperties(BindingFlags.Public | BindingFlags.Instance);
                foreach (PropertyInfo propertyInfo in propertyInfoArray)
                {
                    object value = propertyInfo.GetValue(fileSystemWatcherParameter, null);

                    if (value != null)
                    {
                        propertyInfo.SetValue(Parameter, value, null);
                    }
                }
            }
        }

        /// <summary>
        /// Fetches the recognition service from ClientHelper on first use and returns the cached
        /// instance afterwards.
        /// </summary>
        private IRecognitionServices GetRecognitionService()
        {
            using (Tracer.TraceMethod(Level.Debug2, Namespace.TraceCategory, this, null))
            {
                return recognitionService ?? (recognitionService = ClientHelper.GetRecognitionService());
            }
        }

        /// <summary>
        /// Callback handed to DirectoryWorker for each file. It returns false when the pages cannot
        /// be obtained; otherwise it returns the store result from the chosen processing path.
        /// </summary>
        private bool ProcessDocument(string fileName)
        {
            using (IMethodTrace methodTrace = Tracer.TraceMethod(Level.Debug2, Namespace.TraceCategory, this, new object[] { fileName }))
            {
                Guard.ArgumentNotNull(RecognitionService, "RecognitionService");

                // An empty or null configured user name falls back to the user reported by
                // ClientHelper.
                string userId = string.IsNullOrEmpty(Parameter.UserName) ?
                                ClientHelper.GetUser() :
                                Parameter.UserName;

                string extension = Path.GetExtension(fileName);

                bool analyseDocument = IsDocumentAnalysable(extension);

                // Get pages to be analysed
                IList<byte[]> pages = GetPagesToAnalyse(fileName, analyseDocument, extension);
                // Null comes only from a failed TIFF split. Nothing is stored in that case, not
                // even a container.
                if (pages == null)
                {
                    Tracer.SetMethodReturnValue(methodTrace, false);
                    return false;
                }

                // Stays -1 when containers are disabled. It is passed unchanged to every
                // StoreNewDocument call for this file.
                int? containerId = -1;
                DataPathInformation dataPathInformationDocTray = CreateDataPathInformationDocTray();

                // An unset CreateContainers counts as enabled; only an explicit false skips the
                // container.
                if (Parameter.CreateContainers ?? true)
                {
                    containerId = DocTrayController.StoreNewContainer(dataPathInformationDocTray, fileName, userId);
                }

                // Pre-assignment data is looked up by the file's name and directory. Whether any
                // is found decides between storing it as delivered and the analysis path.
                string analyserDataXml = ImportAnalyserDataWithIndi(fileName);

                bool bResult;
                if (CheckForIndiPreassignment(analyserDataXml))
                {
                    bResult = ProcessDocumentWithIndi(fileName, pages, userId, dataPathInformationDocTray, containerId, analyserDataXml);
                }
                else
                {
                    bResult = ProcessDocumentWithPea(fileName, pages, userId, analyseDocument, dataPathInformationDocTray, containerId);
                }

                // Return result
                Tracer.SetMethodReturnValue(methodTrace, bResult);
                return bResult;
            }
        }

        private string ImportAnalyserDataWithIndi(string fileName)
        {
            try
            {
                // With no import manager registered, the null-conditional call yields null, which
                // CheckForIndiPreassignment treats as no pre-assignment.
                return ImportManager?.ImportAnalyserData(Path.GetFileNameWithoutExtension(fileName),
                                                               Path.GetDirectoryName(fileName),
                                                               true,
                                                               string.Empty);
            }
            catch (Exception exc) when (exc is ReadOnlyException 
                                     || exc is XmlException 
                                     || exc is XmlSchemaException)
            {
                // Only read-only and XML or schema errors are caught here; any other exception
                // propagates to the caller. The caught cases are replaced by an analysing-error
                // state string, which then goes through the pre-assignment check like imported
                // data.
                Tracer.Error(Namespace.TraceCategory, exc);
                return DocumentStateManager.GenerateAnalyseResultState(DocumentState.AnalysingError, ErrorType.AnalyseIndiError);
            }
        }

        /// <summary>
        /// Empty or whitespace data means no pre-assignment. Otherwise the XML is deserialized, and
        /// the check succeeds if it carries at least one item or any state other than None.
        /// </summary>
        private bool CheckForIndiPreassignment(string analyserDataXml)
        {
            if (string.IsNullOrWhiteSpace(analyserDataXml))
            {
                return false;
            }

            AnalyserData analyserData = AnalyserDataManager.DeserializeAnalyserData(analyserDataXml, false);

            // && binds tighter than ||, so this reads as (Item is non-null and non-empty) or
            // (State is not None).
            if (analyserData.Item != null && analyserData.Item.Any() || analyserData.State != DocumentState.None)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Stores each page through ProcessPage with page numbers starting at 1. The returned value
        /// is the store result of the last page only; for an empty list it stays false.
        /// </summary>
        private bool ProcessDocumentWithPea(string fileName, IList<byte[]> pages, string userId, bool analyseDocument, DataPathInformation dataPathInformationDocTray, int? containerId)
        {
            bool result = false;
            int pageNumber = 1;
            foreach (byte[] documentData in pages)
            {
                DateTime documentCreationTime = GetDocumentCreationTime(fileName);

                DocumentMetaData documentMetaData = CreateDocumentMetaData(fileName, pages, userId, pageNumber);
                result = ProcessPage(documentMetaData, documentCreationTime, documentData, analyseDocument, dataPathInformationDocTray, containerId);

                ++pageNumber;
            }

            return result;
        }

        /// <summary>
        /// Stores each page with the imported analyser data attached and raises
        /// NewTrayInformationReceived per page. No message is sent and no analysis is started on
        /// this path. As with the analysis path, the returned value is the last page's store
        /// result.
        /// </summary>
        private bool ProcessDocumentWithIndi(string fileName, IList<byte[]> pages, string userId, DataPathInformation dataPathInformationDocTray, int? containerId, string analyserData)
        {
            bool result = false;
            int pageNumber = 1;
            foreach (byte[] documentData in pages)
            {
                DateTime documentCreationTime = GetDocumentCreationTime(fileName);

                DocumentMetaData documentMetaData = CreateDocumentMetaData(fileName, pages, userId, pageNumber);

                DocumentInput documentInput = new DocumentInput { Document = documentData };

                result = DocTrayController.StoreNewDocument(dataPathInformationDocTray, documentMetaData, documentInput, documentCreationTime, containerId, analyserData);
                FireNewTrayInformationReceived();

                ++pageNumber;
            }

            return result;
        }

        /// <summary>
        /// Gives every page a new Guid; UpdateAnalyseResultByGuid later uses it to find the stored
        /// record.
        /// </summary>
        private static DocumentMetaData CreateDocumentMetaData(string fileName, IList<byte[]> pages, string userId, int pageNumber)
        {
            string uncFileName = GetUncFileName(fileName, pages, pageNumber);

            DocumentMetaData documentMetaData = new DocumentMetaData
            {
                Guid = Guid.NewGuid(),
                UncPath = uncFileName,
                UserId = userId
            };

            return documentMetaData;
        }

        /// <summary>
        /// A single page keeps the original path. For multiple pages, a page suffix goes before the
        /// extension: "C:\In\scan.tif", page 2, becomes "C:\In\scan_2.tif", and a bare "scan.tif"
        /// becomes "scan_2.tif".
        /// </summary>
        private static string GetUncFileName(string fileName, IList<byte[]> pages, int pageNumber)
        {
            string uncFileName;

            if (pages.Count == 1)
            {
                uncFileName = fileName;
            }
            else
            {
                string directoryName = Path.GetDirectoryName(fileName);
                if (string.IsNullOrEmpty(directoryName))
                {
                    uncFileName = Path.GetFileNameWithoutExtension(fileName) + "_" + pageNumber + Path.GetExtension(fileName);
                }
                else
                {
                    uncFileName = Path.Combine(directoryName, Path.GetFileNameWithoutExtension(fileName) + "_" + pageNumber + Path.GetExtension(fileName));
                }
            }

            return uncFileName;
        }

        /// <summary>
        /// Stores one page, publishes a message for it and, for analysable types, starts analysis.
        /// The result reflects only whether the page was stored, not whether analysis succeeded.
        /// </summary>
        private bool ProcessPage(DocumentMetaData documentMetaData, DateTime documentCreationTime, byte[] page, bool analyseDocument, DataPathInformation dataPathInformationDocTray, int? containerId)
        {
            DocumentInput documentInput = new DocumentInput { Document = page };

            // Analysable pages are stored with an initial state of no document type and no error;
            // other pages are stored with an empty analyser string.
            string analyserData = analyseDocument ? DocumentStateManager.GenerateAnalyseResultState(DocumentState.NoDocumentType, ErrorType.NoError) : string.Empty;

            bool documentStoredInDocTray = DocTrayController.StoreNewDocument(dataPathInformationDocTray, documentMetaData, documentInput, documentCreationTime, containerId, analyserData);

            // The message is sent whether or not the store succeeded, and SendMessage never
            // throws.
            SendMessage(documentMetaData);

            if (documentStoredInDocTray && analyseDocument)
            {
                TraceEvent.Trace(OpCodes.PerfAnalyzerModule.Interaction, "Client.DocTray.Actions.AnalyseDocument.FileSystemWatcher");

                AnalyseParameter analyseParameter = new AnalyseParameter
                {
                    DocumentMetaData = documentMetaData,
                    ComponentId = "K0005210",
                    DataBaseName = "DOCTRAY.MDF"
                };

                // If analysis cannot be started, the stored page is found again by its Guid and
                // its state is changed to an analysing error. The store result returned below
                // stays true.
                if (!PeaAnalyseManager.AnalyseDocument(analyseParameter))
                {
                    Tracer.Error(Namespace.TraceCategory, "Analyse document failed");
                    analyserData = DocumentStateManager.GenerateAnalyseResultState(DocumentState.AnalysingError, ErrorType.AnalyseError);
                    DocTrayController.UpdateAnalyseResultByGuid(dataPathInformationDocTray, documentMetaData.Guid, analyserData);
                }
            }

            return documentStoredInDocTray;
        }

        /// <summary>
        /// Uses the file's last write time. A time before the fixed cutoff is replaced by the
        /// current time; this also covers the placeholder that File.GetLastWriteTime returns for a
        /// missing file.
        /// </summary>
        private static DateTime GetDocumentCreationTime(string fileName)
        {
            DateTime documentCreationTime = File.GetLastWriteTime(fileName);
            DateTime deadline = new DateTime(1970, 1, 1);
            if (documentCreationTime < deadline)
            {
                documentCreationTime = DateTime.Now;
            }

            return documentCreationTime;
        }

        /// <summary>
        /// Returns one entry per page to store. TIFFs are split only when splitting is not
        /// explicitly disabled and the type is analysable. Every other file is read whole as a
        /// single page. Null is returned only when the split fails.
        /// </summary>
        private IList<byte[]> GetPagesToAnalyse(string fileName, bool analyseDocument, string extension)
        {
            IList<byte[]> pages;

            // An unset SplitTiffs counts as enabled.
            if ((Parameter.SplitTiffs ?? true) && analyseDocument)
            {
                if (string.Compare(extension, ".tiff", StringComparison.InvariantCultureIgnoreCase) == 0 ||
                    string.Compare(extension, ".tif", StringComparison.InvariantCultureIgnoreCase) == 0)
                {
                    bool bOk = SplitTiff(fileName, out pages);
                    if (!bOk)
                    {
                        return null;
                    }
                }
                else
                {
                    pages = new List<byte[]> { File.ReadAllBytes(fileName) };
                }
            }
            else
            {
                pages = new List<byte[]> { File.ReadAllBytes(fileName) };
            }

            return pages;
        }

        /// <summary>
        /// Built once per file and shared by all of its pages. The configured database file name is
        /// converted to a UNC path.
        /// </summary>
        private DataPathInformation CreateDataPathInformationDocTray()
        {
            DataPathInformation data = new DataPathInformation
            {
                ApplicationName = "TORDEREL Dokumentenanalyse (FSW)",
                ConnectionKey = "PeldeRel.Pea.FileSystemWatcher.Connection",
                DatabaseFilename = ClientHelper.ConvertToUncPath(Parameter.DatabaseFilename),
                User = "D_DOT_PGM"
            };

            return data;
        }

        /// <summary>
        /// Traces an import event by file category (TIFF, PDF or other), then reports whether the
        /// extension appears in AnalyseFileTypesArray, ignoring case. A missing extension is traced
        /// as other and is never analysable.
        /// </summary>
        private bool IsDocumentAnalysable(string extension)
        {
            bool result = false;

            if (!string.IsNullOrEmpty(extension))
            {
                switch (extension.ToLower())
                {
                    case ".tif":
                    case ".tiff":
                        TraceEvent.Trace(OpCodes.PerfAnalyzerModule.Interaction, "Client.DocTray.FileSystemWatcher.Import.Tif");
                        break;
                    case ".pdf":
                        TraceEvent.Trace(OpCodes.PerfAnalyzerModule.Interaction, "Client.DocTray.FileSystemWatcher.Import.Pdf");
                        break;

                    default:
                        TraceEvent.Trace(OpCodes.PerfAnalyzerModule.Interaction, "Client.DocTray.FileSystemWatcher.Import.Other");
                        break;
                }

                // The comparison is exact apart from case, so entries must carry the leading dot
                // that Path.GetExtension includes.
                result = AnalyseFileTypesArray.Any(fileType => fileType.ToUpperInvariant() == extension.ToUpperInvariant());
            }
            else
            {
                TraceEvent.Trace(OpCodes.PerfAnalyzerModule.Interaction, "Client.DocTray.FileSystemWatcher.Import.Other");
            }

            return result;
        }

        /// <summary>
        /// Publishes the page's Guid and user id as a system topic message. Any failure is only
        /// traced, so messaging problems never stop a page from being stored or analysed.
        /// </summary>
        private void SendMessage(DocumentMetaData documentMetaData)
        {
            Dictionary<string, string> messageContent = new Dictionary<string, string>
            {
                { "GUID", documentMetaData.Guid.ToString() },
                { "USERID", documentMetaData.UserId }
            };
            try
            {
                ITopicMessage message = MessagingServiceFactory.CreateTableTopicMessage(MessageType.System, "LAN:/torderel/dms/recognition/documentpreprocessed", messageContent);

                MessagingService.PublishMessage(message);

                Tracer.Information(Namespace.TraceCategory, "Message with topic {0} was sent", "LAN:/torderel/dms/recognition/documentpreprocessed");
            }
            catch (Exception exc)
            {
                Tracer.Error(Namespace.TraceCategory, exc);
            }
        }

        /// <summary>
        /// Writes the effective parameter set to the trace, but only when Debug1 tracing is
        /// enabled.
        /// </summary>
        private void PrintParameterSet()
        {
            using (Tracer.TraceMethod(Level.Debug2, Namespace.TraceCategory, this, null))
            {
                if (!Tracer.ShouldTrace(Level.Debug1))
                {
                    return;
                }

                Tracer.Information(Namespace.TraceCategory, "Observed directory: {0}", Parameter.ObservedDirectory);
                Tracer.Information(Namespace.TraceCategory, "File filter: {0}", Parameter.ExcludedFileTypes);
                Tracer.Information(Namespace.TraceCategory, "Recognition category: {0}", Parameter.RecognitionCategory);
                Tracer.Information(Namespace.TraceCategory, "Preprocessor: {0}", Parameter.PreProcessor);
                Tracer.Information(Namespace.TraceCategory, "Preprocessor break on error: {0}", Parameter.PreProcessorBreakOnError);
                Tracer.Information(Namespace.TraceCategory, "Validator: {0}", Parameter.Validator);
                Tracer.Information(Namespace.TraceCategory, "Validator break on error: {0}", Parameter.ValidatorBreakOnError);
                Tracer.Information(Namespace.TraceCategory, "Listener: {0}", Parameter.Listener);
                Tracer.Information(Namespace.TraceCategory, "Listener break on error: {0}", Parameter.ListenerBreakOnError);
                Tracer.Information(Namespace.TraceCategory, "Username: {0}", Parameter.UserName);
                Tracer.Information(Namespace.TraceCategory, "Database filename: {0}", Parameter.DatabaseFilename);
                Tracer.Information(Namespace.TraceCategory, "Min file age before analyzing: {0}", Parameter.MinFileAgeInSeconds);
                Tracer.Information(Namespace.TraceCategory, "Max tries before blacklisting: {0}", Parameter.MaxTriesBeforeBlacklisting);
                Tracer.Information(Namespace.TraceCategory, "Wait time after failure: {0}", Parameter.WaitTimeAfterFailure);
                Tracer.Information(Namespace.TraceCategory, "Max wait time after failure: {0}", Parameter.MaxWaitTimeAfterFailure);
                Tracer.Information(Namespace.TraceCategory, "Wait time between documents: {0}", Parameter.WaitTimeBetweenDocuments);
                Tracer.Information(Namespace.TraceCategory, "Delete empty subdirectories: {0}", Parameter.DeleteEmptySubDirectories);
                Tracer.Information(Namespace.TraceCategory, "Min subdirectory age for deleting: {0}", Parameter.TimeToDeleteEmptySubDirectories);
                Tracer.Information(Namespace.TraceCategory, "Force polling: {0}", Parameter.ForcePolling);
                Tracer.Information(Namespace.TraceCategory, "Polling interval: {0}", Parameter.PollingInterval);
                Tracer.Information(Namespace.TraceCategory, "Split Tiffs: {0}", Parameter.SplitTiffs);
                Tracer.Information(Namespace.TraceCategory, "Create containers: {0}", Parameter.CreateContainers);
                Tracer.Information(Namespace.TraceCategory, "Parent process ID: {0}", Parameter.ParentProcessId);
                Tracer.Information(Namespace.TraceCategory, "Parent check interval: {0}", Parameter.ParentCheckInterval);
                Tracer.Information(Namespace.TraceCategory, "Document current date: {0}", Parameter.DocumentCurrentDate);
                Tracer.Information(Namespace.TraceCategory, "Document max time span: {0}", Parameter.DocumentMaxTimeSpan);
            }
        }

        /// <summary>
        /// Splits the given Tiff image into single pages
        /// </summary>
        private bool SplitTiff(string fileName, out IList<byte[]> tiffPages)
        {
            using (IMethodTrace methodTrace = Tracer.TraceMethod(Level.Debug2, Namespace.TraceCategory, null, new object[] { fileName }))
            {
                try
                {
                    // The image manager splits the file in memory. Any exception it throws is
                    // traced, and the method returns false with null pages, which makes
                    // ProcessDocument skip the file.
                    tiffPages = ImageFileManager.SplitImageInMemory(fileName);
                    return true;
                }
                catch (Exception exc)
                {
                    Tracer.Error(Namespace.TraceCategory, exc);
                    tiffPages = null;
                    Tracer.SetMethodReturnValue(methodTrace, false);
                    return false;
                }
            }
        }
    }
}
