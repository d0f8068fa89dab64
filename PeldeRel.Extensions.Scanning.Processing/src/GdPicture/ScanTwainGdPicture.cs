/*
 * Wraps a GdPicture imaging object to drive a TWAIN scanner: it opens a default, named or
 * user-picked source, reads and writes the scanner's settings, and runs page transfers into TIFF
 * or PDF output. Every open path first closes whatever source is open, and IsOpen is read from the
 * live TWAIN state rather than from a stored flag. Acquire clears the shared ScanResult, applies
 * the settings, and hands off to a format-specific loop that pulls pages while the source stays
 * past capability negotiation. It then sets the result code from the last TWAIN result and
 * condition codes, even when the loop throws. Dispose closes the source and source manager once.
 */
namespace PeldeRel.Extensions.Scanning.Processing.GdPicture
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using System.Threading;
    using TorderelGdPicture;
    using Diagnostics;
    using Interface;

    /// <summary>
    /// Implementation anchor GdPicture Twain
    /// </summary>
    /// <seealso cref="ScanGdPictureBase" />
    public class ScanTwainGdPicture : ScanGdPictureBase, IScanProcessing, IDisposable, IScanProperties
    {
        /// <summary>
        /// The start tracing executed
        /// </summary>
        private bool startTracingExecuted;

        /// <summary>
        /// The current source
        /// </summary>
        private ScanSource currentSource;

        /// <summary>
        /// The disposing managed objects flag
        /// </summary>
        private int disposingManagedObjectsFlag;

        /// <summary>
        /// The disposed
        /// </summary>
        private bool disposed;

        #region Public Methods

        /// <inheritdoc />
        public bool Open()
        {
            Tracer.Verbose(Namespace.TraceCategory, "--> ScanTwainGdPicture::Open");

            // Closing first lets the default source replace any source already open on this
            // handle.
            if (this.IsOpen)
            {
                this.Close();
            }

            // On failure only the TWAIN codes are traced; the caller learns the outcome from the
            // IsOpen check below.
            if (!Imaging.TwainOpenDefaultSource(Handle))
            {
                this.TraceLastResult();
            }

            // The return value comes from the TWAIN state after the call, not from the open call's
            // own result.
            bool retVal = this.IsOpen;
            Tracer.Verbose(Namespace.TraceCategory, "<-- ScanTwainGdPicture::Open");
            return retVal;
        }

        /// <inheritdoc />
        public bool Open(string scanSourceName)
        {
            Tracer.Verbose(Namespace.TraceCategory, "--> ScanTwainGdPicture::Open " + scanSourceName);

            ScanSource scanSource = null;
            if (!string.IsNullOrWhiteSpace(scanSourceName))
            {
                // The loop does not break, so when several names match case-insensitively the last
                // one wins.
                foreach (ScanSource tmpSource in this.GetSources())
                {
                    if (string.Compare(tmpSource.Name, scanSourceName, StringComparison.OrdinalIgnoreCase) == 0)
                    {
                        scanSource = tmpSource;
                    }
                }
            }

            // A blank name, or a name no source matches, falls through to opening the default
            // source instead of failing.
            if (scanSource != null)
            {
                // This path returns directly, so the exit trace comes from the ScanSource
                // overload.
                return this.Open(scanSource);
            }

            bool retVal = this.Open();
            Tracer.Verbose(Namespace.TraceCategory, "<-- ScanTwainGdPicture::Open");
            return retVal;
        }

        /// <inheritdoc />
        public bool Open(ScanSource scanSource)
        {
            Tracer.Verbose(Namespace.TraceCategory, "--> ScanTwainGdPicture::Open " + scanSource);

            // The argument is checked before anything else, so an open source is left untouched
            // when the call is rejected.
            Guard.ArgumentNotNull(scanSource, nameof(scanSource));

            if (this.IsOpen)
            {
                this.Close();
            }

            // Sources are opened by Name; the Id of the passed descriptor is not used.
            if (!Imaging.TwainOpenSource(Handle, scanSource.Name))
            {
                this.TraceLastResult();
            }

            bool retVal = this.IsOpen;
            Tracer.Verbose(Namespace.TraceCategory, "<-- ScanTwainGdPicture::Open");
            return retVal;
        }

        /// <inheritdoc />
        public void EnableTracing(ITracerWrapper tracerWrapper, string logPathGdPictureTwain)
        {
            if (!string.IsNullOrEmpty(logPathGdPictureTwain))
            {
                // The tracer wrapper argument plays no part; logging starts only when a non-empty
                // path is given.
                this.startTracingExecuted = Imaging.TwainLogStart(logPathGdPictureTwain);
            }
        }

        /// <summary>
        /// Stops the tracing if it was started.
        /// </summary>
        private void StopTracing()
        {
            if (this.startTracingExecuted)
            {
                Imaging.TwainLogStop();
            }
        }

        /// <summary>
        /// Displays the dialog an allows to select a source
        /// </summary>
        /// <returns>True in case a source is selected and opend</returns>
        public bool SelectSource()
        {
            Tracer.Verbose(Namespace.TraceCategory, "--> ScanTwainGdPicture::SelectSource");

            if (this.IsOpen)
            {
                this.Close();
            }

            // If the dialog returns false, or the chosen source cannot be opened, the cached
            // source is cleared so CurrentSource does not keep naming a source that is not open.
            if (Imaging.TwainSelectSource(Handle))
            {
                if (this.Open())
                {
                    // The cached descriptor is rebuilt from the name the library reports after
                    // opening, not from anything the dialog returned.
                    this.SetCurrentSource(Imaging.TwainGetCurrentSourceName(Handle));
                }
                else
                {
                    this.SetCurrentSource(null);
                }
            }
            else
            {
                this.SetCurrentSource(null);
            }

            bool retVal = this.IsOpen;
            Tracer.Verbose(Namespace.TraceCategory, "--> ScanTwainGdPicture::SelectSource");
            return retVal;
        }

        /// <inheritdoc />
        public ScanResult Acquire(ScanProperties scanProperties)
        {
            Tracer.Verbose(Namespace.TraceCategory, "--> ScanTwainGdPicture::Acquire");
            Guard.ArgumentNotNull(scanProperties, nameof(scanProperties));

            try
            {
                // Clearing first keeps flags such as HasDocumentScanned from a previous run out of
                // this result.
                this.ScanResult.Clear();

                // SetScanProperties comes from the base class and is handed this instance as the
                // property target, so the setters below (resolution snapping, pixel type fallback,
                // feeder, duplex) apply the requested values.
                SetScanProperties(scanProperties, this);
                Imaging.TwainSetHideUI(scanProperties.HideSetupDialog);

                if (scanProperties.FormatTyp == FormatTyp.TIFF)
                {
                    this.AcquireTiff(scanProperties);
                }
                else if (scanProperties.FormatTyp == FormatTyp.PDF)
                {
                    this.AcquirePdf(scanProperties);
                }
                else
                {
                    // An unknown format only logs a warning; the finally block still derives
                    // ResultCode from whatever TWAIN codes were last set.
                    Tracer.Warning(Namespace.TraceCategory, "Invalid formattyp: " + scanProperties.FormatTyp);
                }
            }
            catch (Exception ex)
            {
                // The exception is logged and rethrown unchanged; the finally block still records
                // the result code before it leaves.
                Tracer.Verbose(Namespace.TraceCategory, "ScanTwainGdPicture::Acquire:Exception: " + ex.Message);
                throw;
            }
            finally
            {
                this.TraceLastResult();
                // Runs in finally so the result code reflects the last TWAIN operation whether the
                // transfer ended normally or by exception.
                this.SetScanResultCode();
                Tracer.Verbose(Namespace.TraceCategory, "<-- ScanTwainGdPicture::Acquire");
            }

            return this.ScanResult;
        }

        /// <summary>
        /// Acquires the PDF.
        /// </summary>
        /// <param name="scanProperties">The scan properties.</param>
        private void AcquirePdf(ScanProperties scanProperties)
        {
            Tracer.Verbose(Namespace.TraceCategory, "--> ScanTwainGdPicture::AcquirePdf");
            Guard.ArgumentNotNull(scanProperties, nameof(scanProperties));

            // One PDF object is reused for every page; in single-file mode NewPDF resets it before
            // each page.
            using (GdPicturePDF scanPdf = new GdPicturePDF())
            {
                // The counter is incremented before each save, so with FileCounterBegin 0 the
                // per-page files get the numbers 1, 2, 3 and so on.
                int fileCounter = scanProperties.FileCounterBegin;
                bool firstImage = true;
                do
                {
                    // A zero id means no image came back from this transfer; the loop then just
                    // rechecks the TWAIN state.
                    int imageId = Imaging.TwainAcquireToGdPictureImage(Handle);
                    if (imageId != 0)
                    {
                        fileCounter++;
                        // The MultiTiff flag also selects multi-page output for PDF.
                        if (!scanProperties.MultiTiff)
                        {
                            scanPdf.NewPDF(PdfConformance.PDF);
                            AddImageFromGdPictureImage(scanPdf, imageId);
                            // Each page is saved as soon as it is added, and its GdPicture image
                            // is released right after.
                            this.SaveFileAsPdf(scanProperties, scanPdf, fileCounter);
                            Imaging.ReleaseGdPictureImage(imageId);
                        }
                        else
                        {
                            // Create 1st PDF
                            if (firstImage)
                            {
                                scanPdf.NewPDF(PdfConformance.PDF);
                                AddImageFromGdPictureImage(scanPdf, imageId);
                                Imaging.ReleaseGdPictureImage(imageId);
                                firstImage = false;
                            }
                            else
                            {
                                AddImageFromGdPictureImage(scanPdf, imageId);
                                Imaging.ReleaseGdPictureImage(imageId);
                            }
                        }
                    }
                }
                while (Convert.ToInt64(Imaging.TwainGetState(), CultureInfo.InvariantCulture) > Convert.ToInt64(TwainStatus.CapabilityNegotiated, CultureInfo.InvariantCulture));

                if (scanProperties.MultiTiff)
                {
                    // The combined document is saved once, under FileCounterBegin + 1, the number
                    // the first page would get in single-file mode.
                    this.SaveFileAsPdf(scanProperties, scanPdf, scanProperties.FileCounterBegin + 1);
                }
            }

            Tracer.Verbose(Namespace.TraceCategory, "<-- ScanTwainGdPicture::AcquirePdf");
        }

        /// <summary>
        /// Acquires the TIFF.
        /// </summary>
        /// <param name="scanProperties">The scan properties.</param>
        private void AcquireTiff(ScanProperties scanProperties)
        {
            Tracer.Verbose(Namespace.TraceCategory, "--> ScanTwainGdPicture::AcquireTiff");
            Guard.ArgumentNotNull(scanProperties, nameof(scanProperties));

            // Settings and the hide-UI flag are applied here as well as in Acquire, so the source
            // gets the same values again just before transfer.
            SetScanProperties(scanProperties, this);

            if (scanProperties.HideSetupDialog)
            {
                Imaging.TwainSetHideUI(true);
            }
            else
            {
                Imaging.TwainSetHideUI(false);
            }

            int imageId = 0;
            int tiffImage = 0;
            // Same numbering as the PDF path: the first page saved gets FileCounterBegin + 1.
            int fileCounter = scanProperties.FileCounterBegin;

            bool firstImage = true;

            do
            {
                imageId = Imaging.TwainAcquireToGdPictureImage(Handle);
                if (imageId != 0)
                {
                    fileCounter++;
                    if (!scanProperties.MultiTiff)
                    {
                        // Für jede Seite eigenes TIFF
                        tiffImage = imageId;
                        // In single-file mode each page image itself is saved as its own TIFF and
                        // then closed and released.
                        this.SaveFileAsTiff(scanProperties, fileCounter, tiffImage);
                        Imaging.TiffCloseMultiPageFile(tiffImage);

                        Imaging.ReleaseGdPictureImage(imageId);
                    }
                    else
                    {
                        // Create 1st TIFF
                        if (firstImage)
                        {
                            // The first page's image becomes the multi-page file handle and is
                            // kept alive, because later pages are appended to it.
                            tiffImage = imageId;
                            this.SaveFileAsTiff(scanProperties, fileCounter, tiffImage);
                            firstImage = false;
                        }
                        else
                        {
                            // Later pages are appended to the file opened from the first image,
                            // then released at once, since the file holds their data.
                            Imaging.TiffAddToMultiPageFile(tiffImage, imageId);
                            Imaging.ReleaseGdPictureImage(imageId);
                        }
                    }
                }
            }
            while (Convert.ToInt64(Imaging.TwainGetState(), CultureInfo.InvariantCulture) > Convert.ToInt64(TwainStatus.CapabilityNegotiated, CultureInfo.InvariantCulture));

            // Closes the multi-page file opened on the first image once the loop has ended.
            Imaging.TiffCloseMultiPageFile(tiffImage);
            if (scanProperties.MultiTiff)
            {
                Imaging.ReleaseGdPictureImage(tiffImage);
            }

            Tracer.Verbose(Namespace.TraceCategory, "<-- ScanTwainGdPicture::AcquireTiff");
        }

        /// <inheritdoc />
        public void Close()
        {
            Tracer.Verbose(Namespace.TraceCategory, "--> ScanTwainGdPicture::Close");
            // The source is closed before its manager, since the manager is what holds it.
            Imaging.TwainCloseSource();

            Imaging.TwainCloseSourceManager(Handle);
            Tracer.Verbose(Namespace.TraceCategory, "<-- ScanTwainGdPicture::Close");
        }
        #endregion

        #region Public Properties

        /// <inheritdoc />
        public bool FeederSupported
        {
            get
            {
                return Imaging.TwainHasFeeder();
            }
        }

        /// <inheritdoc />
        public bool DuplexAvailable
        {
            get
            {
                // The library returns an int mode; 0 means no duplex, 1 or 2 a duplex-capable
                // source, anything else counts as unavailable.
                int duplexMode = Imaging.TwainGetDuplexMode();
                if (duplexMode == 0)
                {
                    return false;
                }

                if (duplexMode == 1 || duplexMode == 2)
                {
                    // A duplex mode only counts when the query that produced it finished with
                    // Success result and condition codes.
                    if ((Imaging.TwainGetLastResultCode() == TwainResultCode.Success) && (Imaging.TwainGetLastConditionCode() == TwainConditionCode.Success))
                    {
                        return true;
                    }
                }

                return false;
            }
        }

        /// <inheritdoc />
        public PixelType PixelType
        {
            get
            {
                // Only black-and-white and RGB are mapped; any other pixel type the source reports
                // reads back as Unknown.
                switch (Imaging.TwainGetPixelType())
                {
                    case TwainPixelType.Bw:
                        return PixelType.BW;

                    case TwainPixelType.RGB:
                        return PixelType.RGB;

                    default:
                        return PixelType.Unknown;
                }
            }
            set
            {
                switch (value)
                {
                    case PixelType.BW:
                        Imaging.TwainSetPixelType(TwainPixelType.Bw);
                        break;

                    case PixelType.RGB:
                        Imaging.TwainSetPixelType(TwainPixelType.RGB);
                        break;

                    // Unknown and any other value fall back to black-and-white, so the setter
                    // always writes a definite pixel type.
                    default:
                        Imaging.TwainSetPixelType(TwainPixelType.Bw);
                        break;
                }
            }
        }

        /// <inheritdoc />
        public bool FeederEnabled
        {
            get
            {
                return Imaging.TwainIsFeederSelected();
            }

            set
            {
                Imaging.TwainSelectFeeder(value);
            }
        }

        /// <inheritdoc />
        public int Resolution
        {
            get
            {
                return Imaging.TwainGetResolution();
            }

            set
            {
                // Snaps the request to the first supported value that is at least as large, in
                // list order; with supported values 100, 200, 300 and 600, a request of 250
                // becomes 300.
                int resolution = value;
                int[] allowedResolutions = this.GetResolutionValues();
                for (int i = 0; i < allowedResolutions.Length; i++)
                {
                    if (allowedResolutions[i] >= resolution)
                    {
                        resolution = allowedResolutions[i];
                        break;
                    }
                }

                // If no supported value is large enough, or the list is empty, the requested value
                // is passed on unchanged; with the list above, 1200 stays 1200.
                Imaging.TwainSetResolution(resolution);
            }
        }

        /// <inheritdoc />
        public bool DuplexEnabled
        {
            get
            {
                return Imaging.TwainIsDuplexEnabled();
            }

            set
            {
                Imaging.TwainEnableDuplex(value);
            }
        }

        /// <inheritdoc />
        public bool IsOpen
        {
            get
            {
                // Only the exact SourceOpened state counts as open; every other state, earlier or
                // later, reads as closed.
                return Imaging.TwainGetState() == TwainStatus.SourceOpened;
            }
        }

        /// <inheritdoc />
        public ScanSource CurrentSource
        {
            get
            {
                // Each read asks the library for the current name, so the cached descriptor is
                // refreshed before it is returned.
                string name = Imaging.TwainGetCurrentSourceName(Handle);
                this.SetCurrentSource(name);
                return this.currentSource;
            }

            set
            {
                // The setter stores the value as given; the next read may replace it with a
                // descriptor built from the library's name.
                this.currentSource = value;
            }
        }

        /// <summary>
        /// Sets the current source.
        /// </summary>
        /// <param name="newSourceName">New name of the source.</param>
        private void SetCurrentSource(string newSourceName)
        {
            if (!string.IsNullOrEmpty(newSourceName))
            {
                // A new descriptor is built only when the name differs from the cached Id,
                // compared case-sensitively, so repeated reads with an unchanged name return the
                // same instance.
                if (this.currentSource == null || string.Compare(newSourceName, this.currentSource.Id, StringComparison.Ordinal) != 0)
                {
                    this.CurrentSource = new ScanSource(newSourceName, newSourceName, ScanSourceDrivertyp.GdPictureTwain);
                }
            }
            else
            {
                // A null or empty name clears the cache, so CurrentSource then returns null.
                this.CurrentSource = null;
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
            // Passed to every source-manager and source call in this class; nothing here assigns
            // it.
            get;
            set;
        }
        #endregion

        #region Public Functions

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
                // Asked from the library on every read, so the count tracks the sources currently
                // registered.
                return Imaging.TwainGetSourceCount(this.Handle);
            }
        }

        /// <inheritdoc />
        public override IList<ScanSource> GetSources()
        {
            Tracer.Verbose(Namespace.TraceCategory, "--> ScanTwainGdPicture::GetSources");
            IList<ScanSource> scanSources = new List<ScanSource>();
            // Source indexes run from 1 to the count inclusive, and the count is asked again on
            // each pass.
            for (int i = 1; i <= Imaging.TwainGetSourceCount(this.Handle); i++)
            {
                string name = Imaging.TwainGetSourceName(this.Handle, i);
                // Name serves as both id and display name, which is also how SetCurrentSource
                // builds descriptors, so Id comparisons line up.
                ScanSource scanSource = new ScanSource(name, name, ScanSourceDrivertyp.GdPictureTwain);
                scanSources.Add(scanSource);
                Tracer.Verbose(Namespace.TraceCategory, "ScanTwainGdPicture::GetSources:TwainGetSourceName" + name);
            }

            Tracer.Verbose(Namespace.TraceCategory, "<-- ScanTwainGdPicture::GetSources");
            return scanSources;
        }
        #endregion

        #region Protected Methods

        /// <inheritdoc />
        protected override void Dispose(bool disposing)
        {
            if (!this.disposed)
            {
                // Managed cleanup runs at most once, even if Dispose is called again or from
                // several threads at once.
                if (disposing && (Interlocked.Exchange(ref this.disposingManagedObjectsFlag, 1) == 0))
                {
                    // Without a created imaging object there is no TWAIN session to close.
                    if (this.ImagingCreated)
                    {
                        try
                        {
                            TwainStatus twainStatus = Imaging.TwainGetState();
                            // The source is closed only in states where it is open; the manager is
                            // closed and unloaded either way.
                            if (twainStatus == TwainStatus.SourceOpened || twainStatus == TwainStatus.CapabilityNegotiated)
                            {
                                Imaging.TwainCloseSource();
                            }

                            Imaging.TwainCloseSourceManager(this.Handle);
                            Imaging.TwainUnloadSourceManager(this.Handle);
                            this.StopTracing();
                        }
                        catch (Exception ex)
                        {
                            // Errors are only traced, so base.Dispose below still runs when TWAIN
                            // cleanup throws.
                            Tracer.Error(Namespace.TraceCategory, ex);
                        }
                    }

                    this.disposed = true;
                }
            }

            base.Dispose(disposing);
        }

        #endregion

        #region privat Functions

        /// <summary>
        /// Get resolution from twain Source
        /// </summary>
        /// <returns>Integer Array with resolution values</returns>
        private int[] GetResolutionValues()
        {
            int[] tempXResolution = new int[0];

            int xresolutionCount = Imaging.TwainGetAvailableXResolutionCount();
            if (xresolutionCount > 0)
            {
                tempXResolution = new int[xresolutionCount];
                // TWAIN lists are 1-based while the array is 0-based, hence the shift by one.
                for (int i = 1; i <= xresolutionCount; i++)
                {
                    tempXResolution[i - 1] = Imaging.TwainGetAvailableXResolutionNo(i);
                }
            }

            int[] tempYResolution = new int[0];
            int yresolutionCount = Imaging.TwainGetAvailableYResolutionCount();

            if (yresolutionCount > 0)
            {
                tempYResolution = new int[yresolutionCount];
                for (int i = 1; i <= yresolutionCount; i++)
                {
                    tempYResolution[i - 1] = Imaging.TwainGetAvailableYResolutionNo(i);
                }
            }

            // Merges the horizontal and vertical lists into one list of usable values.
            return GetResolution(tempXResolution, tempYResolution);
        }

        /// <summary>
        /// Calculate resolution out of A X and Y resolutions
        /// </summary>
        /// <param name="resX">X resolution</param>
        /// <param name="resY">Y resolution</param>
        /// <returns>Integer Array with resolution values</returns>
        private static int[] GetResolution(int[] resX, int[] resY)
        {
            // When both lists exist, only values in both are kept, in X order; with X 100, 200,
            // 300 and Y 200, 300, 600 the result is 200, 300.
            if (resX != null && resX.Length != 0 && resY != null && resY.Length != 0)
            {
                var result = new List<int>();

                foreach (int resolutionX in resX)
                {
                    if (resY.Any(resolutionY => resolutionY == resolutionX))
                    {
                        result.Add(resolutionX);
                    }
                }

                // The result can be empty even though both inputs were not; the Resolution setter
                // then passes requested values through unchanged.
                return result.ToArray();
            }

            // If only one direction reports values, a copy of that list is used as is.
            if (resX != null && resX.Length != 0)
            {
                var result = new int[resX.Length];
                resX.CopyTo(result, 0);
                return result;
            }

            if (resY != null && resY.Length != 0)
            {
                var result = new int[resY.Length];
                resY.CopyTo(result, 0);
                return result;
            }

            // With neither list there are no values, so the setter keeps any requested resolution.
            return new int[0];
        }

        /// <summary>
        /// Traces the last result.
        /// </summary>
        private void TraceLastResult()
        {
            // Reads the codes without changing them, so calling this before SetScanResultCode does
            // not alter the outcome.
            Tracer.Verbose(Namespace.TraceCategory, "TraceLastResult: Result code:  " + Imaging.TwainGetLastResultCode() + " Condition code:  " + Imaging.TwainGetLastConditionCode());
        }

        /// <summary>
        /// Sets the scan result code to ok or error.
        /// </summary>
        private void SetScanResultCode()
        {
            TwainResultCode resultCode = Imaging.TwainGetLastResultCode();
            TwainConditionCode conditionCode = Imaging.TwainGetLastConditionCode();

            // XferDone counts as success as well as Success, but only when the condition code is
            // also Success.
            if ((resultCode == TwainResultCode.Success || resultCode == TwainResultCode.XferDone) &&
                conditionCode == TwainConditionCode.Success)
            {
                this.ScanResult.ResultCode = ScanResultCode.Ok;
            }
            else
            {
                this.ScanResult.ResultCode = ScanResultCode.Error;
            }

            // The message is always the result code's enum name, for errors and for success alike.
            this.ScanResult.ResultMessage = resultCode.ToString();
        }
        #endregion
    }
}
