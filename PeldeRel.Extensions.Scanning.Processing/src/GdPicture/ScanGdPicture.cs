/*
 * Presents TWAIN and WIA scanners behind one IScanProcessing facade. Each backend is created on
 * first use by a private getter, and every source, open, acquire and close call goes to whichever
 * backend is current. Opening picks the backend from the source's driver type, or, without a
 * source, tries TWAIN and then WIA; switching backends clears the current source. The window
 * handle and the tracer set here are pushed to both backends, and Dispose releases them once.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using TorderelGdPicture;
using PeldeRel.Extensions.Scanning.Processing.Interface;
using PeldeRel.Extensions.Scanning.Processing.Diagnostics;
using System.Windows.Forms;

namespace PeldeRel.Extensions.Scanning.Processing.GdPicture
{
    using Scanning.Processing.Helper;
    using Scanning.Processing.Memory;

    /// <summary>
    /// Scan GdPicture Class.
    /// </summary>
    public class ScanGdPicture : ScanGdPictureBase, IScanProcessing, IDisposable
    {
        #region Member

        /// <summary>
        ///  The scan twain processor backend member
        /// </summary>
        private IScanProcessing scanTwainProcessor;


        ///<summary>
        /// The scan wia processor backend member
        /// </summary>
        private IScanProcessing scanWiaProcessor;

        /// <summary>
        /// The current scan processor backend member
        /// </summary>
        private IScanProcessing currentScanProcessor;

        /// <summary>	
        /// The current source
        /// </summary>
        private ScanSource currentSource;

        /// <summary>
        /// The handle
        /// </summary>
        private int handle = 0;

        /// <summary>
        /// The disposing managed objects flag
        /// </summary>
        private int disposingManagedObjectsFlag = 0;

        /// <summary>
        /// The disposed
        /// </summary>
        private bool disposed = false;
        #endregion

        /// <summary>
        /// Class constructor
        /// </summary>
        public ScanGdPicture() : base()
        {
            this.handle = 0; // Standard (means no valid handle)
            // Calls the base class's static Register on every construction, before any backend
            // exists.
            ScanGdPictureBase.Register();
           
        }

        ///<summary>
        /// Gets the sources.
        /// </summary>
        /// <returns></returns>
        public override IList<ScanSource> GetSources()
        {

            Tracer.Verbose(Namespace.TraceCategory, "--> " + nameof(ScanGdPicture) +"::" + nameof(GetSources), new object[0]);
            // A new list on every call, so callers may change it; each call queries the drivers
            // again.
            IList<ScanSource> scanSources = new List<ScanSource>();

            // The getter creates the TWAIN backend on demand, so TWAIN sources are listed even on
            // a fresh instance.
            if (this.ScanTwainProcessor != null)
            {
                try
                {
                    IList<ScanSource> scanSourcesTwain = ScanTwainProcessor.GetSources();
                    AddRange(scanSources, scanSourcesTwain);
                }
                catch (Exception errWang)
                {
                    // A failing TWAIN query is traced and swallowed, so WIA sources can still be
                    // listed.
                    Tracer.Error(Namespace.TraceCategory, errWang, nameof(GetSources) + ":Error beim Ermitteln der Twain-Quellen: " + errWang.Message);
                }
            }

            // The getter creates the WIA backend on demand, so this test is always true and WIA is
            // always queried.
            if (ScanWiaProcessor != null)
            {
                try
                {
                    IList<ScanSource> scanSourcesWia = ScanWiaProcessor.GetSources();
                    AddRange(scanSources, scanSourcesWia);
                }
                catch (Exception errWia)
                {
                    // A WIA failure likewise loses only the WIA entries; the list may end up empty
                    // but is never null.
                    Tracer.Error(Namespace.TraceCategory, errWia, nameof(GetSources) + ":Error beim Ermitteln der WIA-Quellen: " + errWia.Message);
                }
            }
            Tracer.Verbose(Namespace.TraceCategory, "--> " + nameof(ScanGdPicture) + "::" + nameof(GetSources), new object[0]);
            return scanSources;
        }

        /// <summary>
        /// Adds the range.
        /// </summary>
        /// <param name="scanSources">The scan sources.</param>
        /// <param name="scanSourcetoAdd">The scan sourceto add.</param>
        private static void AddRange(IList<ScanSource> scanSources, IEnumerable<ScanSource> scanSourcetoAdd)
        {
            // Null on either side does nothing. Order is kept, TWAIN entries first, and duplicates
            // are not filtered.
            if (scanSources == null || scanSourcetoAdd == null)
            {
                return;
            }

            foreach (ScanSource cs in scanSourcetoAdd)
            {
                scanSources.Add(cs);
            }
        }

        /// <summary>
        /// Gets the current source object.
        /// </summary>
        /// <value>
        /// The current source object.
        /// </value>
        public ScanSource CurrentSourceObj
        {
            get;
            set;
        }



        /// <summary>
        /// Opens the scan source selector form to let the user select a source
        /// </summary>
        /// <returns>
        /// returns the new opened source, otherwise false
        /// </returns>
        public bool SelectSource()
        {
            // The current backend is closed before the dialog is shown, and a source is opened
            // again afterwards whatever the user does.
            if (this.CurrentScanProcessor != null)
                this.CurrentScanProcessor.Close();


            ScanSource selectedSource = ShowScanSourceSelector();
            if (selectedSource != null)
            {
                // Returns Open's result, which is true only when the chosen backend reports itself
                // open.
                return this.Open(selectedSource);
            }
            // Cancel reopens the previous source. If there was none, Open(null) clears the current
            // backend and this returns false.
            return this.Open(currentSource);

        }

        /// <summary>
        /// Enables the tracing.
        /// </summary>
        /// <param name="tracerWrapper">The tracer wrapper.</param>
        /// <param name="logPathGdPictureTwain">The log path gd picture twain.</param>
        public void EnableTracing( ITracerWrapper tracerWrapper,string logPathGdPictureTwain)
        {
            // Installs the wrapper for every Tracer call in the process, so the last instance to
            // call this decides where all scanning traces go; null switches tracing off.
            Tracer.ExternalTracerWrapper = tracerWrapper;
            // Reading the getters creates both backends if needed, so both always receive the
            // wrapper and log path, even if one is never used for scanning.
            if (this.ScanTwainProcessor != null)
            {
                this.ScanTwainProcessor.EnableTracing(tracerWrapper, logPathGdPictureTwain);
            }
            if (this.ScanWiaProcessor != null)
            {
                this.ScanWiaProcessor.EnableTracing(tracerWrapper, logPathGdPictureTwain);
            }
        }

        /// <summary>
        /// Gets a value indicating whether [feeder supported].
        /// </summary>
        /// <value>
        /// <c>true</c> if [feeder supported]; otherwise, <c>false</c>.
        /// </value>
        public bool FeederSupported
        {
            get
            {
                // False while no backend is current, so this can be asked before any source is
                // opened.
                return (this.CurrentScanProcessor != null && this.CurrentScanProcessor.FeederSupported);
            }
        }

        /// <summary>
        /// Gets a value indicating whether [duplex available].
        /// </summary>
        /// <value>
        /// <c>true</c> if [duplex available]; otherwise, <c>false</c>.
        /// </value>
        public bool DuplexAvailable
        {
            get
            {
                // Same rule as FeederSupported: false without a current backend, otherwise the
                // backend's own answer.
                return (this.CurrentScanProcessor != null && this.CurrentScanProcessor.DuplexAvailable);
            }
        }

        /// <summary>
        /// Acquires the specified scan properties.
        /// </summary>
        /// <param name="scanProperties">The scan properties.</param>
        /// <returns></returns>
        public ScanResult Acquire(ScanProperties scanProperties)
        {
            // Without a current backend, nothing is scanned and a new ScanResult is returned, with
            // HasDocumentScanned false and an empty file list.
            if (this.CurrentScanProcessor != null)
            {
              
                return this.CurrentScanProcessor.Acquire(scanProperties);
            }
            return new ScanResult();
        }

        /// <summary>
        /// Gets the scan result.
        /// </summary>
        /// <value>
        /// The scan result.
        /// </value>
        public ScanResult ScanResult
        {
            get
            {
                // Without a backend, each read returns a new empty object, so anything written to
                // it is lost.
                if (this.CurrentScanProcessor != null)
                {
                    return this.CurrentScanProcessor.ScanResult;
                }
                return new ScanResult();
            }
        }

        /// <summary>
        /// Zeigt den Dialog zur Scanner-Auswahl.
        /// </summary>
        /// <returns></returns>
        private ScanSource ShowScanSourceSelector()
        {
            Tracer.Verbose(Namespace.TraceCategory, "--> " + nameof(ScanGdPicture) +"::" + nameof(ShowScanSourceSelector), new object[0]);

            ScanSource selectedSource = null;
            ScanSourceSelector sssForm = null;
            try
            {
                sssForm = new ScanSourceSelector();
                // Fills the dialog with a fresh GetSources list and the current source.
                sssForm.SetData(GetSources(), this.CurrentSource);

                // The active form becomes the dialog owner only if its handle equals Handle and it
                // belongs to this thread; && binds before ||, so either a handle mismatch or
                // InvokeRequired drops it. While Handle is still 0, no real form matches, and the
                // dialog opens centred on the screen without an owner.
                Form tmpF = Form.ActiveForm;
                // Es muss geprueft werden, ob das aktive Form das Form für der Handle ist (kann sich geaendert haben)
                if (tmpF != null && (int)tmpF.Handle != this.Handle || tmpF?.InvokeRequired == true)
                    tmpF = null;
                if (tmpF != null)
                {
                    sssForm.StartPosition = FormStartPosition.CenterParent;
                }
                else
                {
                    sssForm.StartPosition = FormStartPosition.CenterScreen;
                }
                // ShowDialog blocks until the dialog closes. Only OK takes the selection, so
                // Cancel or closing the window returns null.
                if (sssForm.ShowDialog(tmpF) == DialogResult.OK)
                {
                    selectedSource = sssForm.SelectedSource;
                }
            }
            finally
            {
                // The form is disposed even if filling or showing it throws; that exception then
                // reaches SelectSource.
                if (sssForm != null)
                {
                    sssForm.Dispose();
                    sssForm = null;
                }
            }

            Tracer.Verbose(Namespace.TraceCategory, nameof(ScanGdPicture) + "::" + nameof(ShowScanSourceSelector) + ":selectedSource: " + (selectedSource != null ? selectedSource.Name : string.Empty));
            Tracer.Verbose(Namespace.TraceCategory, "<-- " + nameof(ScanGdPicture) +"::" + nameof(ShowScanSourceSelector), new object[0]);

            return selectedSource;
        }

        /// <summary>
        /// Gets  the Current scan processor.
        /// if the current processor is changed set use the current Source for the scane source object. 
        /// </summary>
        /// <value>
        /// The current scan processor.
        /// </value>
        public IScanProcessing CurrentScanProcessor
        {
            get
            {
                return this.currentScanProcessor;
            }
            set
            {
                // A change of backend clears CurrentSource, since the old source belongs to the
                // other driver; assigning the same backend keeps it. Code that sets both must set
                // the backend first.
                if (this.currentScanProcessor != value)
                {
                    this.currentScanProcessor = value;
                    this.CurrentSource = null;
                }
            }
        }

        /// <summary>
        /// Opens the specified scan source selector.
        /// </summary>
        /// <returns></returns>
        public bool Open()
        {

            Tracer.Verbose(Namespace.TraceCategory, "--> " + nameof(ScanGdPicture) + "::" + nameof(Open), new object[0]);
            // Chooses backend and source automatically, TWAIN first, then opens the chosen backend
            // without passing a source.
            InitCurrentSourceAndProcessor();
            bool isOpen = false;
            if (this.CurrentScanProcessor != null)
            {
                // Returns the backend's own Open result, which is false when neither driver
                // offered a source.
                isOpen = this.CurrentScanProcessor.Open();
            }
            Tracer.Verbose(Namespace.TraceCategory, "<-- " + nameof(ScanGdPicture) + "::" + nameof(Open), new object[0]);
            return isOpen;
        }

        /// <summary>
        /// Opens the specified scan source name.
        /// </summary>
        /// <param name="scanSourceName">Name of the scan source.</param>
        /// <returns></returns>
        public bool Open(string scanSourceName)
        {

            Tracer.Verbose(Namespace.TraceCategory, "--> " + nameof(ScanGdPicture) +"::"+ nameof(Open) + " " + scanSourceName);

            ScanSource foundScanSource = null;
            
            // Blank or whitespace names skip the search and fall through to automatic selection.
            if (string.IsNullOrWhiteSpace(scanSourceName) == false)
            {
                foreach (ScanSource scanSource in GetSources())
                {
                    // Matches the name without regard to case and without a break, so if two
                    // sources share a name, the last one listed wins, WIA after TWAIN.
                    if (string.Compare(scanSource.Name, scanSourceName, StringComparison.OrdinalIgnoreCase) == 0)
                    {
                        foundScanSource = scanSource;
                    }
                }
            }

            if (foundScanSource != null)
            {
                return this.Open(foundScanSource);
            }

            // An unknown name is not an error: the automatic TWAIN-then-WIA choice is opened
            // instead.
            bool isOpen = this.Open();
            Tracer.Verbose(Namespace.TraceCategory, "<-- " + nameof(ScanGdPicture) +"::"+ nameof(Open)+ " ");
            return isOpen;
        }

        /// <summary>
        /// Opens the specified scan source selector.
        /// </summary>
        /// <param name="scanSource">The scan source selector.</param>
        /// <returns></returns>
        public bool Open(ScanSource scanSource)
        {
            Tracer.Verbose(Namespace.TraceCategory, "--> " + nameof(ScanGdPicture) +"::" + nameof(Open) + " " + scanSource?.ToString());
            bool isOpen = false;
            if (scanSource != null)
            {
                // Only the GdPictureWia driver type routes to WIA; every other driver type goes to
                // TWAIN.
                if (scanSource.Drivertyp == ScanSourceDrivertyp.GdPictureWia)
                {
                    // Switching backends through the property also clears CurrentSource, which is
                    // set again below from the open result.
                    this.CurrentScanProcessor = this.ScanWiaProcessor;
                }
                else
                {
                    this.CurrentScanProcessor = this.ScanTwainProcessor;
                }

                // Both getters always create their backend, so this branch runs for every non-null
                // source.
                if (this.CurrentScanProcessor != null)
                {
                    isOpen =  this.CurrentScanProcessor.Open(scanSource);
                    if (isOpen)
                    {
                        // The source is remembered only after a successful open, so SelectSource
                        // can fall back to it later; on failure it is cleared.
                        this.currentSource = scanSource;
                    }
                    else
                    {
                        this.currentSource = null;
                    }

                    // The value returned is the backend's IsOpen state after the call, not the
                    // value Open returned.
                    bool localIsOpen = this.CurrentScanProcessor.IsOpen;
                    Tracer.Verbose(Namespace.TraceCategory, nameof(Open) + ":" + nameof(this.CurrentScanProcessor) + ": " + currentScanProcessor?.ToString());
                    Tracer.Verbose(Namespace.TraceCategory, nameof(Open) + ":" + nameof(this.CurrentSource) + ": " + currentSource?.ToString());
                    Tracer.Verbose(Namespace.TraceCategory, nameof(Open) + ":" + nameof(isOpen) + ": " + localIsOpen.ToString());

                    Tracer.Verbose(Namespace.TraceCategory, "<-- " + nameof(ScanGdPicture) +"::"+ nameof(Open) + " ");
                    return (localIsOpen);

                }
            }
            // Reached for a null source: no backend stays current, so IsOpen, FeederSupported and
            // Acquire all take their no-backend paths.
            this.CurrentScanProcessor = null;
            Tracer.Verbose(Namespace.TraceCategory, nameof(Open) + ":" + nameof(this.CurrentScanProcessor) + ": " + currentScanProcessor?.ToString());
            Tracer.Verbose(Namespace.TraceCategory, nameof(Open) + ":" + nameof(this.CurrentSource) + ": " + currentSource?.ToString());
            Tracer.Verbose(Namespace.TraceCategory, nameof(Open) + ":" + nameof(isOpen) + ": " + false.ToString());

            Tracer.Verbose(Namespace.TraceCategory, "<-- " + nameof(ScanGdPicture) +"::"+ nameof(Open) + " ");
            return false;
        }


        /// <summary>
        /// Closes this instance.
        /// </summary>
        public void Close()
        {
            Tracer.Verbose(Namespace.TraceCategory, "--> " + nameof(ScanGdPicture) +"::" + nameof(Close), new object[0]);

            // Closes only the current backend, which stays current along with CurrentSource; the
            // other backend is not touched.
            if (this.CurrentScanProcessor != null)
            {
                this.CurrentScanProcessor.Close();
            }
            Tracer.Verbose(Namespace.TraceCategory, "<-- " + nameof(ScanGdPicture) +"::" + nameof(Close), new object[0]);
        }

        /// <summary>
        /// Inits the current source and processor.
        /// </summary>
        private void InitCurrentSourceAndProcessor()
        {
            Tracer.Verbose(Namespace.TraceCategory, "--> " + nameof(ScanGdPicture) +"::" + nameof(InitCurrentSourceAndProcessor), new object[0]);
            // TWAIN is tried first, and WIA only when TWAIN left neither a current backend nor a
            // current source, so a backend already current from an earlier open blocks the WIA
            // step.
            this.SetCurrentScanSourceTwain();

            if (this.CurrentScanProcessor == null && this.CurrentSource == null)
            {
                this.SetCurrentScanSourceWia();
            }
            Tracer.Verbose(Namespace.TraceCategory, nameof(InitCurrentSourceAndProcessor) + ":" + nameof(this.CurrentScanProcessor) + ": " + CurrentScanProcessor?.ToString());
            Tracer.Verbose(Namespace.TraceCategory, nameof(InitCurrentSourceAndProcessor) + ":" + nameof(this.CurrentSource) + ": " + CurrentSource?.ToString());

            Tracer.Verbose(Namespace.TraceCategory, "<-- " + nameof(ScanGdPicture) +"::" + nameof(InitCurrentSourceAndProcessor), new object[0]);
        }


        /// <summary>
        /// set the current Scan source obj. from Twain.
        /// </summary>
        private void SetCurrentScanSourceTwain()
        {
            if (this.ScanTwainProcessor != null)
            {
                if (this.ScanTwainProcessor.CurrentSource == null)
                {
                    // Opens the backend without a source when it has none yet; whether a source
                    // results is read back from CurrentSource below.
                    this.ScanTwainProcessor.Open();
                }
                if (this.ScanTwainProcessor.CurrentSource != null)
                {
                    // Backend before source: setting the backend clears CurrentSource, so the
                    // reverse order would lose the source.
                    this.CurrentScanProcessor = this.ScanTwainProcessor;
                    this.CurrentSource = this.ScanTwainProcessor.CurrentSource;
                }
                else
                {
                    // A backend that produced no source is closed again, and the current backend
                    // is left as it was.
                    this.ScanTwainProcessor.Close();
                }
            }
        }

        /// <summary>
        /// Set the current Scan source obj. from WIA.
        /// </summary>
        private void SetCurrentScanSourceWia()
        {
            if (this.ScanWiaProcessor != null)
            {
                if (this.ScanWiaProcessor.CurrentSource == null)
                {
                    // Same open-and-check sequence as for TWAIN.
                    this.ScanWiaProcessor.Open();
                }

                if (this.ScanWiaProcessor.CurrentSource != null)
                {
                    this.CurrentScanProcessor = this.ScanWiaProcessor;
                    this.CurrentSource = this.ScanWiaProcessor.CurrentSource;
                }
                else
                {
                    this.ScanWiaProcessor.Close();
                }
            }
            else
            {
                this.CurrentScanProcessor = null;
                this.CurrentSource = null;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is open.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is open; otherwise, <c>false</c>.
        /// </value>
        public bool IsOpen
        {
            get
            {
                // False while no backend is current; otherwise the backend's own state.
                return (this.CurrentScanProcessor != null) ? this.CurrentScanProcessor.IsOpen : false;
            }
        }

        /// <summary>
        /// Gets or sets the current source.
        /// </summary>
        /// <value>
        /// The current source.
        /// </value>
        public ScanSource CurrentSource
        {
            get
            {
                return this.currentSource;
            }
            set
            {
                // Plain assignment with no check against the backend; the CurrentScanProcessor
                // setter relies on it to clear the source.
                this.currentSource = value;
            }
        }


        /// <summary>
        /// Gets the sources count.
        /// </summary>
        /// <value>
        /// The sources count.
        /// </value>
        public int SourcesCount
        {
            get
            {
                // Each read runs a full GetSources query of the drivers, with its traces, so read
                // it once when the count is needed repeatedly.
                return this.GetSources().Count;
            }
        }

        /// <summary>
        /// Gets or sets the handle.
        /// </summary>
        /// <value>
        /// The handle.
        /// </value>
        public int Handle
        {
            get
            {
                return this.handle;
            }
            set
            {
                // Pushes the handle only when it changes and only to backends that already exist.
                // Backends created later copy it in their getters, so every backend ends up with
                // the same handle.
                if (this.handle != value)
                {
                    this.handle = value;

                    if (this.scanTwainProcessor != null)
                    {
                        this.scanTwainProcessor.Handle = value;
                    }
                    if (this.scanWiaProcessor != null)
                    {
                        this.scanWiaProcessor.Handle = value;
                    }
                }
            }
        }

        /// <summary>
        /// Gets the Twain scanner backend.
        /// </summary>
        /// <value>
        /// The Twain scanner backend.
        /// </value>
        private IScanProcessing ScanTwainProcessor
        {
            get
            {
                // Created lazily, with the handle copied at once so the backend never starts with
                // a different one; creating it does not open it.
                if (this.scanTwainProcessor == null)
                {
                    this.scanTwainProcessor = new ScanTwainGdPicture();
                    this.scanTwainProcessor.Handle = this.Handle;
                }
                return this.scanTwainProcessor;
            }

        }

        /// <summary>
        /// Gets the WIA scanner backend.
        /// </summary>
        /// <value>
        /// The WIA scanner backend.
        /// </value>
        private IScanProcessing ScanWiaProcessor
        {
            get
            {
                // Same lazy pattern as the TWAIN getter. GetSources and EnableTracing reach this
                // getter, so they always create the WIA backend.
                if (this.scanWiaProcessor == null)
                {
                    this.scanWiaProcessor = new ScanWiaGdPicture();
                    this.scanWiaProcessor.Handle = this.Handle;
                }
                return this.scanWiaProcessor;
            }

        }

        /// <summary>
        /// Releases unmanaged and - optionally - managed resources
        /// </summary>
        /// <param name="disposing"><c>true</c> to release both managed and unmanaged resources; <c>false</c> to release only unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            if (!disposed)
            {
                // Interlocked.Exchange lets exactly one call release the managed backends, even if
                // Dispose runs concurrently. A finalizer call with disposing false skips this
                // block.
                if (disposing && Interlocked.Exchange(ref disposingManagedObjectsFlag, 1) == 0)
                {
                    // Clearing the current backend first also clears CurrentSource through the
                    // setter, so nothing points at a backend about to be disposed.
                    this.CurrentScanProcessor = null;

                    if (this.scanTwainProcessor != null)
                    {
                        this.scanTwainProcessor.Dispose();
                        this.scanTwainProcessor = null;
                    }

                    if (this.scanWiaProcessor != null)
                    {
                        this.scanWiaProcessor.Dispose();
                        this.scanWiaProcessor = null;
                    }
                    // Set only inside the managed block, so after a finalizer-only call disposed
                    // stays false; once it is true, later calls skip base.Dispose as well.
                    disposed = true;
                }
                // call base
                base.Dispose(disposing);
            }
        }
    }
}
