/*
 * Scans through WIA with a GdPicture imaging object and keeps at most one source open at a time:
 * the Open overloads and SelectSource close any open source before opening another. CurrentSource
 * is rebuilt from the library's current source ID on every read. Acquire clears ScanResult,
 * applies the scan properties through SetScanProperties, shows the driver setup dialog unless it
 * is hidden, and then runs a TIFF or PDF acquisition loop. Both loops fetch images until the
 * library's last WIA status is no longer WiaErrorNone, and that same status later sets the result
 * code and message. Source names are built as WIA- followed by the driver's name, and lookups by
 * name compare against that form.
 */
using PeldeRel.Extensions.Scanning.Processing.Diagnostics;
using PeldeRel.Extensions.Scanning.Processing.Interface;
using TorderelGdPicture;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Threading;

namespace PeldeRel.Extensions.Scanning.Processing.GdPicture
{
    /// <summary>
    /// Implements IScanProperties itself, so reads and writes of feeder, duplex, pixel type and
    /// resolution go straight to the open WIA source through Imaging; nothing is cached in this
    /// class.
    /// </summary>
    public class ScanWiaGdPicture : ScanGdPictureBase, IScanProcessing, IScanProperties
    {
        /// <summary>
        /// Cached ScanSource for the last source ID seen; SetCurrentSource reuses it while the ID
        /// is unchanged and replaces or clears it otherwise.
        /// </summary>
        private ScanSource currentSource = null;
        /// <summary>
        /// Stays 0 until the first Dispose(true) swaps in 1 with Interlocked.Exchange, so the
        /// managed cleanup runs at most once even when calls overlap.
        /// </summary>
        private int disposingManagedObjectsFlag;
        /// <summary>
        /// Set only at the end of the managed branch of Dispose; a Dispose(false) call leaves it
        /// false.
        /// </summary>
        private bool disposed;

        /// <summary>
        /// Reopens whatever source the library reports as current, read through the CurrentSource
        /// getter; when there is none, an empty ID is passed to WiaOpenSource. The outcome is
        /// stored in IsOpen and also returned.
        /// </summary>
        public bool Open()
        {
            Tracer.Verbose(Namespace.TraceCategory, "--> ScanWiaGdPicture::Open");
            // Closing first keeps at most one WIA source open at a time; the other Open overloads
            // and SelectSource do the same.
            if (IsOpen)
            {
                Close();
            }
            IsOpen = Imaging.WiaOpenSource(CurrentSource != null ? CurrentSource.Id : string.Empty);
            Tracer.Verbose(Namespace.TraceCategory, "<-- ScanWiaGdPicture::Open");
            return IsOpen;
        }

        /// <summary>
        /// Compares the name case-insensitively against the names from GetSources, which carry the
        /// WIA- prefix, so a caller must pass that form. A blank or unmatched name falls back to
        /// Open(), which reopens the library's current source.
        /// </summary>
        public bool Open(string scanSourceName)
        {
            Tracer.Verbose(Namespace.TraceCategory, "--> ScanWiaGdPicture::Open " + scanSourceName);
            ScanSource scanSource = null;
            if (!string.IsNullOrWhiteSpace(scanSourceName))
            {
                foreach (ScanSource source in GetSources())
                {
                    // There is no break, so if several sources share the name, the last one listed
                    // wins.
                    if (string.Compare(source.Name, scanSourceName, StringComparison.OrdinalIgnoreCase) == 0)
                    {
                        scanSource = source;
                    }
                }
            }
            if (scanSource != null)
            {
                return Open(scanSource);
            }
            else
            {
                var result = Open();
                Tracer.Verbose(Namespace.TraceCategory, "<-- ScanWiaGdPicture::Open");
                return result;
            }
        }

        /// <summary>
        /// Opens the given source.
        /// </summary>
        /// <param name="scanSource">Instance of a source</param>
        /// <returns><code>TRUE</code> if the source is openend, else <code>FALSE</code></returns>
        public bool Open(ScanSource scanSource)
        {
            Tracer.Verbose(Namespace.TraceCategory, "--> ScanWiaGdPicture::Open " + scanSource);
            Guard.ArgumentNotNull(scanSource, "scanSource");
            if (IsOpen)
            {
                Close();
            }
            // Later reads go through the getter, which rebuilds the source from the library's
            // current source ID rather than returning this value directly.
            CurrentSource = scanSource;
            IsOpen = Imaging.WiaOpenSource(scanSource.Id);
            Tracer.Verbose(Namespace.TraceCategory, "<-- ScanWiaGdPicture::Open");
            return IsOpen;
        }

        /// <summary>
        /// API call tracing is not supported for WIA; this method does nothing.
        /// </summary>
        /// <param name="tracerWrapper">Instance of the wrapper class for tracing</param>
        /// <param name="logPathGdPictureTwain">Path for the log file</param>
        public void EnableTracing(ITracerWrapper tracerWrapper, string logPathGdPictureTwain)
        {
        }

        /// <summary>
        /// Selects a new source for scanning.
        /// </summary>
        /// <returns><code>TRUE</code> if the source could be selected and opened, else <code>FALSE</code></returns>
        public bool SelectSource()
        {
            Tracer.Verbose(Namespace.TraceCategory, "--> ScanWiaGdPicture::SelectSource");
            if (IsOpen)
            {
                Close();
            }
            string id = Imaging.WiaSelectSource(WiaSourceType.WIA_SOURCE_ALL_TYPES); //allow selecting other drivers than WIA v2.0
            // Only a non-empty ID is opened, including the one already current, and it
            // becomes the current source only when opening succeeds. Otherwise the current source
            // is cleared and IsOpen stays false, because any open source was closed above.
            if (!string.IsNullOrEmpty(id))
            {
                IsOpen = Imaging.WiaOpenSource(id);
                SetCurrentSource(IsOpen ? id : null);
            }
            else
            {
                SetCurrentSource(null);
            }
            var result = IsOpen;
            Tracer.Verbose(Namespace.TraceCategory, "<-- ScanWiaGdPicture::SelectSource");
            return result;
        }

        /// <summary>
        /// Acquires using the <see cref="ScanProperties"/>.
        /// </summary>
        /// <param name="scanProperties">Instance of the current scan properties</param>
        /// <returns>Instance of the current <see cref="ScanResult"/></returns>
        public ScanResult Acquire(ScanProperties scanProperties)
        {
            Tracer.Verbose(Namespace.TraceCategory, "--> ScanWiaGdPicture::Acquire");
            Guard.ArgumentNotNull(scanProperties, "scanProperties");
            try
            {
                // Cleared first, before the properties are applied, so everything written to
                // ScanResult below belongs to this call.
                ScanResult.Clear();
                // The properties are applied before the optional setup dialog, which is shown only
                // when HideSetupDialog is false.
                SetScanProperties(scanProperties, this);
                if (!scanProperties.HideSetupDialog)
                {
                    Imaging.WiaShowSetupDialogSource();
                }
                // A format other than TIFF or PDF acquires nothing and only logs a warning; the
                // finally block still sets the result code from the last WIA status.
                if (scanProperties.FormatTyp == FormatTyp.TIFF)
                {
                    AcquireTiff(scanProperties);
                }
                else
                if (scanProperties.FormatTyp == FormatTyp.PDF)
                {
                    AcquirePdf(scanProperties);
                }
                else
                {
                    Tracer.Warning(Namespace.TraceCategory, "Invalid formattyp: " + scanProperties.FormatTyp.ToString());
                }
            }
            catch (System.Exception ex)
            {
                Tracer.Verbose(Namespace.TraceCategory, "ScanWiaGdPicture::Acquire:Exception: " + ex.Message);
                // No exception tracing here, for error handling see ScanInstance.cs
                throw;
            }
            finally
            {
                // Runs on success and on exception alike, so ScanResult always gets a code and
                // message from WiaGetLastError before the method returns or rethrows.
                TraceScanResult();
                SetScanResultCode();
                Tracer.Verbose(Namespace.TraceCategory, "<-- ScanWiaGdPicture::Acquire");
            }
            return ScanResult;
        }

        /// <summary>
        /// Acquires pages one at a time into a GdPicturePDF that is disposed when the loop ends.
        /// Without MultiTiff, each page gets its own fresh document, saved under its own number.
        /// With MultiTiff, all pages go into one document that is saved once after the loop.
        /// </summary>
        private void AcquirePdf(ScanProperties scanProperties)
        {
            Tracer.Verbose(Namespace.TraceCategory, "--> ScanWiaGdPicture::AcquirePdf");
            Guard.ArgumentNotNull(scanProperties, "scanProperties");
            using (GdPicturePDF pdf = new GdPicturePDF())
            {
                // pagecounter is incremented before each save, so the first page gets
                // FileCounterBegin + 1; with FileCounterBegin 0, the pages are numbered 1, 2, 3.
                int pagecounter = scanProperties.FileCounterBegin;
                bool isFirstImage = true;
                // Keeps acquiring while the library's last WIA status is WiaErrorNone; any other
                // status, such as WiaErrorPaperEmpty, ends the loop after the current pass.
                do
                {
                    // A zero ID means no image came back on this pass; only the loop condition
                    // decides whether to try again.
                    int imageId = Imaging.WiaAcquireToGdPictureImage();
                    if (imageId != 0)
                    {
                        pagecounter++;
                        // MultiTiff also controls PDF output here: false means one file per page.
                        if (scanProperties.MultiTiff == false)
                        {
                            // NewPDF resets the shared PDF object, so each file holds only its own
                            // page.
                            pdf.NewPDF();
                            AddImageFromGdPictureImage(pdf, imageId);
                            SaveFileAsPdf(scanProperties, pdf, pagecounter);
                            // The GdPicture image is released right after it has been added and
                            // saved, so only one scanned image is held at a time.
                            Imaging.ReleaseGdPictureImage(imageId);
                        }
                        else
                        {
                            if (isFirstImage) // first page (must be done before the image object is released
                            {
                                pdf.NewPDF();
                                AddImageFromGdPictureImage(pdf, imageId);
                                Imaging.ReleaseGdPictureImage(imageId);
                                isFirstImage = false;
                            }
                            else
                            {
                                AddImageFromGdPictureImage(pdf, imageId);
                                Imaging.ReleaseGdPictureImage(imageId);
                            }
                        }
                    }
                } while (Imaging.WiaGetLastError() == WiaStatus.WiaErrorNone);
                // Close the pdf file and save it on the file system
                if (scanProperties.MultiTiff)
                {
                    // The combined file takes FileCounterBegin + 1, the number its first page got,
                    // rather than the final pagecounter.
                    SaveFileAsPdf(scanProperties, pdf, scanProperties.FileCounterBegin + 1);
                }
            }
            Tracer.Verbose(Namespace.TraceCategory, "<-- ScanWiaGdPicture::AcquirePdf");
        }

        /// <summary>
        /// Uses the same acquisition loop as AcquirePdf, but TIFF output works on GdPicture image
        /// IDs. In MultiTiff mode the first acquired image becomes the multi-page file's ID, and
        /// every later page is appended to it.
        /// </summary>
        private void AcquireTiff(ScanProperties scanProperties)
        {
            Tracer.Verbose(Namespace.TraceCategory, "--> ScanWiaGdPicture::AcquireTiff");
            Guard.ArgumentNotNull(scanProperties, "scanProperties");
            int multiPageGdPicImageId = 0;
            // As in AcquirePdf, the first page is numbered FileCounterBegin + 1. In MultiTiff mode
            // only that first number names the file, so FileCounterBegin 5 gives one file numbered
            // 6 whatever the page count.
            int pagecounter = scanProperties.FileCounterBegin;
            bool isFirstImage = true;
            // Loops until the last WIA status leaves WiaErrorNone, as in AcquirePdf.
            do
            {
                int imageId = Imaging.WiaAcquireToGdPictureImage();
                if (imageId != 0)
                {
                    pagecounter++;
                    if (scanProperties.MultiTiff == false)
                    {
                        multiPageGdPicImageId = imageId;
                        SaveFileAsTiff(scanProperties, pagecounter, multiPageGdPicImageId);
                        Imaging.TiffCloseMultiPageFile(multiPageGdPicImageId);
                        Imaging.ReleaseGdPictureImage(imageId);
                    }
                    else
                    {
                        // when in multitif mode, create a multipage image
                        if (isFirstImage) // first page
                        {
                            multiPageGdPicImageId = imageId; // currently, the imageId is the multipagetiff id, thus we have first imports into the multipageimageId
                            // The first page is saved straight away; later pages are added to this
                            // already saved multi-page image.
                            SaveFileAsTiff(scanProperties, pagecounter, multiPageGdPicImageId);
                            isFirstImage = false;
                        }
                        else
                        {
                            Imaging.TiffAddToMultiPageFile(multiPageGdPicImageId, imageId); // add the image for all the other pages
                            Imaging.ReleaseGdPictureImage(imageId);
                        }
                    }
                }
            } while (Imaging.WiaGetLastError() == WiaStatus.WiaErrorNone);
            // Finishes the multi-page file after the last page has been acquired.
            Imaging.TiffCloseMultiPageFile(multiPageGdPicImageId);
            if (scanProperties.MultiTiff)
            {
                Imaging.ReleaseGdPictureImage(multiPageGdPicImageId);
            }

            Tracer.Verbose(Namespace.TraceCategory, "<-- ScanWiaGdPicture::AcquireTiff");
        }

        /// <summary>
        /// Closes the current source.
        /// </summary>
        public void Close()
        {
            // Calls WiaCloseSource unconditionally, even when IsOpen is already false, and then
            // clears IsOpen.
            Tracer.Verbose(Namespace.TraceCategory, "--> ScanWiaGdPicture::Close");
            Imaging.WiaCloseSource();
            IsOpen = false;
            Tracer.Verbose(Namespace.TraceCategory, "<-- ScanWiaGdPicture::Close");
        }

        // Properties

        /// <summary>
        /// <code>TRUE</code> if the feeder is activated. <code>FALSE</code>, if not activated or not supported by scanner type
        /// </summary>
        public bool FeederEnabled
        {
            get
            {
                return Imaging.WiaIsFeederSelected();
            }
            set
            {
                Imaging.WiaSelectFeeder(value);
            }
        }

        /// <summary>
        /// Returns the supported resolution in DPI.
        /// </summary>
        public int Resolution
        {
            // Reports only the horizontal resolution; the vertical value set below is not read
            // back here.
            get
            {
                return Imaging.WiaGetHorizontalResolution();
            }
            set
            {
                // Rounds the request up to the first listed horizontal resolution at or above it,
                // in the driver's list order. If none qualifies or the list is empty, the request
                // is set unchanged. With a list of 100, 200, 300: 250 becomes 300, 200 stays 200,
                // and 600 stays 600.
                int horizontalResolution = value;
                int[] resolutiosX = GetResolutionValuesX();
                int verticalResolution;
                int[] resolutiosY;
                for (int i = 0; i < resolutiosX.Length; i++)
                {
                    if (resolutiosX[i] >= horizontalResolution)
                    {
                        horizontalResolution = resolutiosX[i];
                        break;
                    }
                }
                Imaging.WiaSetHorizontalResolution(horizontalResolution);
                verticalResolution = value;
                resolutiosY = GetResolutionValuesY();
                for (int i = 0; i < resolutiosY.Length; i++)
                {
                    if (resolutiosY[i] >= verticalResolution)
                    {
                        verticalResolution = resolutiosY[i];
                        break;
                    }
                }
                Imaging.WiaSetVerticalResolution(verticalResolution);
            }
        }

        /// <summary>
        /// Returns the set pixel type.
        /// </summary>
        public PixelType PixelType
        {
            get
            {
                // Only the colour and text intents map to a pixel type; any other intent reads as
                // Unknown.
                WiaImageIntent intent = Imaging.WiaGetImageIntent();
                if (intent == WiaImageIntent.WIA_INTENT_IMAGE_TYPE_COLOR)
                {
                    return PixelType.RGB;
                }
                if (intent == WiaImageIntent.WIA_INTENT_IMAGE_TYPE_TEXT)
                {
                    return PixelType.BW;
                }
                return PixelType.Unknown;
            }
            set
            {
                switch (value)
                {
                    case PixelType.BW:
                        Imaging.WiaSetImageIntent(WiaImageIntent.WIA_INTENT_IMAGE_TYPE_TEXT);
                        break;
                    case PixelType.RGB:
                        Imaging.WiaSetImageIntent(WiaImageIntent.WIA_INTENT_IMAGE_TYPE_COLOR);
                        break;
                    // Unknown, like any other unlisted value, falls back to the text intent, so
                    // setting Unknown and reading it back yields BW.
                    default:
                        Imaging.WiaSetImageIntent(WiaImageIntent.WIA_INTENT_IMAGE_TYPE_TEXT);
                        break;
                }
            }
        }

        /// <summary>
        /// Enables or disabled duplex mode. If duplex mode is not supported, <code>FALSE</code> is returned.
        /// </summary>
        public bool DuplexEnabled
        {
            get
            {
                return Imaging.WiaIsDuplexEnabled();
            }
            set
            {
                Imaging.WiaEnableDuplex(value);
            }
        }

        /// <summary>
        /// <code>TRUE</code> if a source is open else <code>FALSE</code>
        /// </summary>
        public bool IsOpen
        {
            get; set;
        }

        /// <summary>
        /// Instance of the current <see cref="ScanSource"/> object. If no source is selected, this returns <code>NULL</code>
        /// </summary>
        public ScanSource CurrentSource
        {
            get
            {
                // Every read asks the library for its current source ID and re-syncs the cached
                // field. The value can therefore change without any setter call here, and it
                // becomes null when the library reports no ID.
                string sourceId = Imaging.WiaGetCurrentSourceID();
                SetCurrentSource(sourceId);
                return currentSource;
            }
            set
            {
                currentSource = value;
            }
        }

        /// <summary>
        /// Looks for a source, if one was found is checked if it's changed.
        /// If a source was found and the current source has changed, the current source is changed.
        /// </summary>
        /// <param name="newSourceId">New source ID, if string is empty current source will be set null.</param>
        private void SetCurrentSource(string newSourceId)
        {
            if (!string.IsNullOrEmpty(newSourceId))
            {
                // An unchanged ID keeps the cached ScanSource without enumerating the devices
                // again; a different ID triggers a lookup by 1-based index.
                if (currentSource == null || string.Compare(newSourceId, currentSource.Id, StringComparison.Ordinal) != 0)
                {
                    // Cleared first, so an ID that no listed source has leaves CurrentSource null.
                    // For example, with A cached and a new ID B found at index 2, the result is a
                    // ScanSource with ID B and the name generated for index 2.
                    CurrentSource = null;
                    for (int i = 1; i <= Imaging.WiaGetSourceCount(); i++)
                    {
                        string sourceId = Imaging.WiaGetSourceID(i);
                        if (string.Compare(newSourceId, sourceId, StringComparison.Ordinal) == 0)
                        {
                            string name = GenerateSourceName(i);
                            CurrentSource = new ScanSource(newSourceId, name, ScanSourceDrivertyp.GdPictureWia);
                            break;
                        }
                    }
                }
            }
            else
            {
                CurrentSource = null;
            }
        }

        /// <summary>
        /// Returns the current used handle.
        /// </summary>
        public int Handle
        {
            get; set;
        }

        /// <summary>
        /// Returns the number of installed WIA sources.
        /// </summary>
        public int SourcesCount
        {
            get
            {
                return Imaging.WiaGetSourceCount();
            }
        }

        /// <summary>
        /// <code>TRUE</code> if the WIA driver supports a feeder, <code>FALSE</code> if not.
        /// </summary>
        public bool FeederSupported
        {
            get
            {
                return Imaging.WiaHasFeeder();
            }
        }

        /// <summary>
        /// <code>>TRUE</code> if duplex is supported <code>FALSE</code> if not.
        /// </summary>
        public bool DuplexAvailable
        {
            get
            {
                return Imaging.WiaIsDuplexAvailable();
            }
        }

        /// <summary>
        /// Returns a list of all available WIA sources.
        /// </summary>
        /// <returns>List of <see cref="ScanSource"/></returns>
        public override IList<ScanSource> GetSources()
        {
            Tracer.Verbose(Namespace.TraceCategory, "--> ScanWiaGdPicture::GetSources");
            List<ScanSource> wiaSources = new List<ScanSource>();
            // Indices run from 1 to WiaGetSourceCount. Each source gets its ID and a WIA- prefixed
            // name, and it is added to the list even when reading its diagnostic details throws.
            for (int i = 1; i <= Imaging.WiaGetSourceCount(); i++)
            {
                string id = Imaging.WiaGetSourceID(i);
                string name = GenerateSourceName(i);
                ScanSource wiaSource = new ScanSource(id, name, ScanSourceDrivertyp.GdPictureWia);
                // Can cause an exception if a device neads a power source
                try
                {
                    // The detail queries run only when verbose tracing is on. The empty catch
                    // below swallows their failures, so one device that cannot answer does not
                    // stop the listing.
                    if (Tracer.IsTracingEnabled() && Tracer.ShouldTrace(Level.Verbose))
                    {
                        StringBuilder sb = new StringBuilder();
                        sb.AppendLine("ScanWiaGdPicture::GetSources:WiaGetSourceName: " + Imaging.WiaGetSourceName(i));
                        sb.AppendLine("ScanWiaGdPicture::GetSources:WiaGetSourceDescription: " + Imaging.WiaGetSourceDescription(i));
                        sb.AppendLine("ScanWiaGdPicture::GetSources:WiaGetSourceDriverVersion: " + Imaging.WiaGetSourceDriverVersion(i));
                        sb.AppendLine("ScanWiaGdPicture::GetSources:WiaGetSourceID: " + Imaging.WiaGetSourceID(i));
                        sb.AppendLine("ScanWiaGdPicture::GetSources:WiaGetSourceManufacturer: " + Imaging.WiaGetSourceManufacturer(i));
                        sb.AppendLine("ScanWiaGdPicture::GetSources:WiaGetSourceName: " + Imaging.WiaGetSourceName(i));
                        sb.AppendLine("ScanWiaGdPicture::GetSources:WiaGetSourceServer: " + Imaging.WiaGetSourceServer(i));
                        sb.AppendLine("ScanWiaGdPicture::GetSources:WiaGetSourceType: " + Imaging.WiaGetSourceType(i).ToString());
                        sb.AppendLine("ScanWiaGdPicture::GetSources:WiaGetSourceWIAVersion: " + Imaging.WiaGetSourceWIAVersion(i));
                        Tracer.Verbose(Namespace.TraceCategory, sb.ToString());
                    }
                }
                catch (System.Exception)
                {
                }
                wiaSources.Add(wiaSource);
            }
            Tracer.Verbose(Namespace.TraceCategory, "<-- ScanWiaGdPicture::GetSources");
            return wiaSources;
        }

        /// <summary>
        /// Frees all managed or unmanaged resources
        /// </summary>
        /// <param name="disposing"><code>TRUE</code> if managed resources are freed too</param>
        protected override void Dispose(bool disposing)
        {
            if (!disposed)
            {
                // Managed cleanup runs only on the first disposing call, guarded by the
                // Interlocked swap, and closes the source only when ImagingCreated is true.
                if (disposing && (Interlocked.Exchange(ref disposingManagedObjectsFlag, 1) == 0))
                {
                    if (ImagingCreated)
                    {
                        try
                        {
                            Close();
                        }
                        catch (System.Exception ex)
                        {
                            // A failing Close is traced and swallowed, so disposal still reaches
                            // base.Dispose.
                            Tracer.Error(Namespace.TraceCategory, ex);
                        }
                    }
                    // Must be last step
                    disposed = true;
                }
            }
            // The base class is disposed on every call, including repeated calls and disposing ==
            // false.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Copies the driver's 1-based list of horizontal resolutions into a 0-based array in the
        /// same order; a count of zero or less yields an empty array.
        /// </summary>
        private int[] GetResolutionValuesX()
        {
            int[] resolutiosX = new int[0];
            int numberOfResolutions = Imaging.WiaGetAvailableHorizontalResolutionCount();
            if (numberOfResolutions > 0)
            {
                resolutiosX = new int[numberOfResolutions];
                for (int i = 1; i <= numberOfResolutions; i++)
                {
                    resolutiosX[i - 1] = Imaging.WiaGetAvailableHorizontalResolutionNo(i);
                }
            }
            return resolutiosX;
        }

        /// <summary>
        /// Vertical counterpart of GetResolutionValuesX, with the same 1-based to 0-based copy and
        /// the same empty array for a count of zero or less.
        /// </summary>
        private int[] GetResolutionValuesY()
        {
            int[] resolutiosY = new int[0];
            int numberOfResolutions = Imaging.WiaGetAvailableVerticalResolutionCount();
            if (numberOfResolutions > 0)
            {
                resolutiosY = new int[numberOfResolutions];
                for (int i = 1; i <= numberOfResolutions; i++)
                {
                    resolutiosY[i - 1] = Imaging.WiaGetAvailableVerticalResolutionNo(i);
                }
            }
            return resolutiosY;
        }

        /// <summary>
        /// Gives the display name used by both GetSources and SetCurrentSource, so Open(string)
        /// must match this prefixed form; i is the library's 1-based source index.
        /// </summary>
        private string GenerateSourceName(int i)
        {
            return string.Format(CultureInfo.CurrentCulture, "WIA-{0}", Imaging.WiaGetSourceName(i));
        }

        private void TraceScanResult()
        {
            Tracer.Verbose(Namespace.TraceCategory, "ExecuteAcquireGdPictureWia: Last Error:  " + Imaging.WiaGetLastError().ToString());
        }

        /// <summary>
        /// WiaErrorNone and WiaErrorPaperEmpty both count as Ok, and any other status is an Error;
        /// in either case the status name becomes the message.
        /// </summary>
        private void SetScanResultCode()
        {
            WiaStatus status = Imaging.WiaGetLastError();
            // WiaErrorPaperEmpty means that no document was loaded in the ADF so it's not a problem if some document have been scanned.
            if (status == WiaStatus.WiaErrorNone || status == WiaStatus.WiaErrorPaperEmpty)
            {
                ScanResult.ResultCode = ScanResultCode.Ok;
            }
            else
            {
                ScanResult.ResultCode = ScanResultCode.Error;
            }
            ScanResult.ResultMessage = status.ToString();
        }
    }
}
