/*
 * Maps a quality level and colour mode onto a scan resolution, holds one licensed GdPicture
 * imaging object per instance, and writes scanned pages to PDF or multi-page TIFF files whose
 * names are built from the scan properties. Every save call whose file is written successfully appends
 * the file name to a lazily created ScanResult and marks it as having a scanned document. The
 * imaging object is created in the constructor under a lock shared by all instances and registered
 * with the license key right after creation. It is recreated on demand through the Imaging
 * property and released by Dispose. Derived classes supply the list of acquisition sources and use
 * Imaging and the save methods during acquisition.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using PeldeRel.Extensions.Scanning.Processing.Diagnostics;
using PeldeRel.Extensions.Scanning.Processing.Interface;
using TorderelGdPicture;

namespace PeldeRel.Extensions.Scanning.Processing.GdPicture
{
    /// <summary>
    /// Diese Klasse ist die Basis für alle scan-Typen, die das GdPicture-SDK zum Scannen verwenden.
    /// </summary>
    public abstract class ScanGdPictureBase : IDisposable
    {
        #region Constants and Fields

        /// <summary>
        ///   Auflösung 150 bei RGB
        /// </summary>
        private const int Resolution150 = 150;

        /// <summary>
        ///   Auflösung 200 bei BW
        /// </summary>
        private const int Resolution200 = 200;

        /// <summary>
        ///   Auflösung 300 bei RGB
        /// </summary>
        private const int Resolution300 = 300;

        /// <summary>
        ///   Auflösung 400 bei BW
        /// </summary>
        private const int Resolution400 = 400;

        /// <summary>
        /// Gdpicture- Object
        /// </summary>
        private GdPictureImaging imaging;

        /// <summary>
        /// Das eigentliche ScanResult.
        /// </summary>
        private ScanResult scanResult;

        #endregion Constants and Fields
        #region Abstract Methods

        /// <summary>
        ///   Gibt alle verfügbaren Quellen für die Verwendeten Akquise-Quelle zurück.
        /// </summary>
        /// <returns>
        ///   IList von ScanSource-Objekten
        /// </returns>
        public abstract IList<ScanSource> GetSources();

        #endregion Abstract Methods

        #region Static Methods and Properties

        /// <summary>
        ///   Setzt von ScanProperties definierten Eigenschaften auf das Ziel-Aufnahmegerät
        /// </summary>
        /// <param name = "scanPropertiesSource">ScanProperties</param>
        /// <param name = "scanPropertiesDestination">IScanProperties</param>
        public static void SetScanProperties(ScanProperties scanPropertiesSource, IScanProperties scanPropertiesDestination)
        {
            // If either argument is null the whole call does nothing: the destination keeps all
            // its current settings and nothing is logged.
            if (scanPropertiesSource == null || scanPropertiesDestination == null)
            {
                return;
            }

            // Feeder and pixel type are copied before the resolution is chosen, so they are
            // applied even when the resolution type turns out to be invalid.
            scanPropertiesDestination.FeederEnabled = scanPropertiesSource.FeederEnabled;
            scanPropertiesDestination.PixelType = scanPropertiesSource.PixelType;

            // Resolution (150 - RGB; 200 - BW/ Grayscale ; Fine: 300- RGB, 400-BW/Grayscale)
            if (scanPropertiesSource.ResolutionTyp == ResolutionTyp.Normal)
            {
                // At Standard quality RGB gets 150 dpi, while BW and any other pixel type get 200;
                // for example Standard with BW sets Resolution to 200.
                if (scanPropertiesSource.PixelType == PixelType.RGB)
                {
                    // 150 statt 200, weil bei höheren Auflösungen (400) selektierte RGB-Flows sehr 
                    // sehr lange dauern, bzw. unsinnig sind, weil Dateien größer 25*400kB=10 MB
                    scanPropertiesDestination.Resolution = Resolution150;
                }
                else if (scanPropertiesSource.PixelType == PixelType.BW)
                {
                    scanPropertiesDestination.Resolution = Resolution200;
                }
                else
                {
                    // Any pixel type other than RGB and BW, such as grayscale, lands here and is
                    // treated like BW.
                    scanPropertiesDestination.Resolution = Resolution200;
                }
            }
            else if (scanPropertiesSource.ResolutionTyp == ResolutionTyp.Fine)
            {
                // At Fine quality RGB gets 300, while BW or grayscale gets 400; for example Fine
                // with RGB sets Resolution to 300.
                if (scanPropertiesSource.PixelType == PixelType.RGB)
                {
                    scanPropertiesDestination.Resolution = Resolution300;
                }
                else if (scanPropertiesSource.PixelType == PixelType.BW)
                {
                    scanPropertiesDestination.Resolution = Resolution400;
                }
                else
                {
                    scanPropertiesDestination.Resolution = Resolution400;
                }
            }
            else
            {
                // Any other ResolutionTyp is only logged, the destination keeps its previous
                // Resolution, and the method still goes on to copy duplex.
                Tracer.Error(Namespace.TraceCategory, "SetScanProperties:: scanPropertiesSource.ResolutionTyp is invalid!");
            }

            // Duplex is copied on every path that passed the null check, including the one with an
            // invalid resolution type.
            scanPropertiesDestination.DuplexEnabled = scanPropertiesSource.DuplexEnabled;
        }

        /// <summary>
        ///    Liefert Dateinamen aus ScanProperties.
        /// </summary>
        /// <param name = "scanProperties">ScanProperties</param>
        /// <param name = "imageCount">Anzahl Seiten</param>
        /// <returns></returns>
        private static string FileName(ScanProperties scanProperties, int imageCount)
        {
            // Joins Path with FileName, the count and Extension with no separator, so Extension
            // must carry its own dot; for example Path "scans", FileName "doc", count 3 and
            // Extension ".pdf" give "scans\doc3.pdf". Equal counts produce the same name. Both
            // save methods check scanProperties for null before calling this.
            return
                Path.Combine(
                    scanProperties.Path,
                    scanProperties.FileName + imageCount.ToString() + scanProperties.Extension);
        }

        /// <summary>
        /// Registriert den Produktschlüssel für das GdPicture-SDK.
        /// </summary>
        protected static void Register()
        {
            // Called from CreateGdPictureImaging right after a new imaging object is made and
            // inside the shared lock, so the key is registered once for each imaging object
            // created.
            LicenseManager myLicense = new LicenseManager();
            myLicense.RegisterKEY("YOUR_GDPICTURE_LICENSE_KEY");
        }

        /// <summary>
        /// Hinzufügen der PDF-Datei
        /// </summary>
        /// <param name="oGdPicturePdf">GdPicturePDF</param>
        /// <param name="imageId">ImageId</param>
        protected static void AddImageFromGdPictureImage(GdPicturePDF oGdPicturePdf, int imageId)
        {
            // Entry and exit traces bracket the call, but a null PDF returns before the exit trace
            // is written.
            Tracer.Verbose(Namespace.TraceCategory, "--> ScanTwainGdPicture::AddImageFromGdPictureImage");

            if (oGdPicturePdf == null)
            {
                return;
            }

            /* Add a page to the PDF using a GdPicture image identifier */
            GdPictureStatus status = oGdPicturePdf.AddImageFromGdPictureImage(imageId, PdfAdvancedImageCompression.PdfAdvancedImageCompressionNone);
            // Each image id becomes one new PDF page added without advanced compression; a failing
            // status is only logged as a warning and is not passed back to the caller.
            if (status != GdPictureStatus.OK)
            {
                Tracer.Warning(Namespace.TraceCategory, "AddImageFromGdPictureImage::GdPictureStatus != GdPictureStatus.OK! " + status.ToString());
            }

            Tracer.Verbose(Namespace.TraceCategory, "<-- ScanTwainGdPicture::AddImageFromGdPictureImage");
        }

        /// <summary>
        /// Speichert PDF-Datei in einer bestimmten Datei
        /// </summary>
        /// <param name="scanProperties">ScanProperties</param>
        /// <param name="gdPicturePdf">GdPicturePDF</param>
        /// <param name="imageCount">Anzahl Seiten</param>
        public void SaveFileAsPdf(ScanProperties scanProperties, GdPicturePDF gdPicturePdf, int imageCount)
        {
            // If either argument is null the method returns without saving and without touching
            // ScanResult.
            if (scanProperties == null || gdPicturePdf == null)
            {
                return;
            }

            string filename = FileName(scanProperties, imageCount);

            // Starting at Aborted means a FormatTyp other than PDF writes no file and then logs a
            // warning that carries Aborted.
            GdPictureStatus status = GdPictureStatus.Aborted;
            if (scanProperties.FormatTyp == FormatTyp.PDF)
            {
                status = gdPicturePdf.SaveToFile(filename, true);
            }

            if (status != GdPictureStatus.OK)
            {
                Tracer.Warning(Namespace.TraceCategory,  "SaveFileAsPdf::GdPictureStatus != GdPictureStatus.OK! " + status.ToString());
                return;
            }

            // Result-Objekt kommunizieren
            ScanResult.ScannedFiles.Add(filename);
            // The file name is appended and the flag is set only after a successful save, so
            // ScanResult lists only files that were written.
            ScanResult.HasDocumentScanned = true;
        }

        #endregion Static Methods and Properties
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="ScanGdPictureBase"/> class.
        /// </summary>
        protected ScanGdPictureBase()
        {
            // Creating the imaging object here makes ImagingCreated true right after construction,
            // and it stays true until Dispose.
            this.CreateGdPictureImaging();
        }

        #endregion Constructors
        #region Properties

        /// <summary>
        /// Gets GdPictureImaging.
        /// </summary>
        protected GdPictureImaging Imaging
        {
            get
            {
                // Once Dispose has set the field to null, reading Imaging creates and registers a
                // new imaging object instead of returning null.
                if (this.imaging == null)
                {
                    this.CreateGdPictureImaging();
                }

                return this.imaging;
            }
        }

        /// <summary>
        /// Gets a value indicating whether wurde die Bildverarbeitung bereits einmalig initialisiert.
        /// </summary>
        /// <value>
        ///   <c>true</c>, wenn die Bildverarbeitung bereits einmalig initialisiert wurde, andernfalls <c>false</c>.
        /// </value>
        protected bool ImagingCreated
        {
            get
            {
                // Reads the field directly, so it can be queried without triggering creation
                // through Imaging.
                return this.imaging != null;
            }
        }

        #endregion Properties
        #region Methods

        /// <summary>
        /// Erzeuge die Bildverarbeitung einmalig.
        /// </summary>
        protected void CreateGdPictureImaging()
        {
            // This is double-checked creation: the outer test skips the lock in the common case,
            // and the inner test keeps two threads that both passed the outer test from creating
            // two objects.
            if (this.imaging == null)
            {
                // ImagingLock is static, so creation is serialized across all instances, not just
                // within one.
                lock (ImagingLock)
                {
                    if (this.imaging == null)
                    {
                        this.imaging = new GdPictureImaging();
                        // Registration follows creation while still inside the lock, so no other
                        // thread can enter this block until the key has been registered.
                        ScanGdPictureBase.Register();
                    }
                }
            }
        }

        /// <summary>Speichert aktuelles Bild in einer bestimmten Datei</summary>
        /// <param name="scanProperties">ScanProperties</param>
        /// <param name="imageCount">Anzahl Seiten</param>
        /// <param name="multipageId">ID für die Tiff-Datei</param>
        public void SaveFileAsTiff(ScanProperties scanProperties, int imageCount, int multipageId)
        {
            // A null argument returns before any name is built or ScanResult is touched; unlike
            // the PDF path, no warning is logged.
            if (scanProperties == null) 
            {
                return;
            }

            string filename = FileName(scanProperties, imageCount);

            // For any FormatTyp other than TIFF no file is written, no warning is logged and
            // nothing is recorded.
            if (scanProperties.FormatTyp == FormatTyp.TIFF)
            {
                // multipageId identifies a multi-page TIFF held by Imaging, and the whole page set
                // is written to the file in one call with automatic compression.
                GdPictureStatus status = this.Imaging.TiffSaveAsMultiPageFile(multipageId, filename, TiffCompression.TiffCompressionAUTO);
                if (status != GdPictureStatus.OK)
                {
                    Tracer.Warning(Namespace.TraceCategory, "SaveFileAsTiff::GdPictureStatus != GdPictureStatus.OK! " + status.ToString());
                    return;
                }
            }
            else
            {
                return;
            }

            // Result-Objekt kommunizieren
            this.ScanResult.ScannedFiles.Add(filename);
            // As in SaveFileAsPdf, the name is recorded only after a successful save.
            this.ScanResult.HasDocumentScanned = true;
        }

        /// <summary>
        /// Das Result-Objekt
        /// </summary>
        public ScanResult ScanResult
        {
            get
            {
                // Created on first read so the save methods always have a result to append to;
                // assigning null makes the next read create a fresh, empty result.
                return this.scanResult ?? (this.scanResult = new ScanResult());
            }

            set
            {
                this.scanResult = value;
            }
        }

        #endregion Methods
        #region IDisposable Members

        /// <summary>
        /// Disposes the Object.
        /// </summary>
        public void Dispose()
        {
            // Passes true so the imaging object is released, then suppresses finalization.
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        ///  Concurrency Counter, to protect the DisposeManagedObjects method
        /// </summary>
        private int disposingManagedObjectsFlag;

        /// <summary>
        ///  Indicates an Object State, set by Dispose(true) or Dispose(false)
        /// </summary>
        private bool disposed;

        /// <summary>
        /// Performs application-defined tasks associated with freeing, releasing, or resetting unmanaged resources.
        /// </summary>
        /// <param name="disposing">true: Free or release all unmanaged resources.<c>false</c>
        /// Do not call this method from the Object finalizer. Use only <c>Dispose()</c>.
        /// Avoid multiple calls to <c>Dispose</c> because some MethodCalls of a Disposed Object will throw an Exception otherwise.
        /// </param>
        protected virtual void Dispose(bool disposing)
        {
            // Only Dispose(true) does any work. The Interlocked exchange sets the flag to 1 and
            // lets only the first caller through, so repeated or concurrent calls dispose the
            // imaging object at most once, and Dispose(false) changes nothing.
            if (!this.disposed && disposing && Interlocked.Exchange(ref this.disposingManagedObjectsFlag, 1) == 0)
            {
                // Free the state
                if (this.imaging != null)
                {
                    this.imaging.Dispose();
                    // Clearing the field makes ImagingCreated false afterwards, and a later read
                    // of Imaging would build a new object.
                    this.imaging = null;
                }

                this.disposed = true;
            }
        }

        #endregion
        #region Static Fields

        /// <summary>
        /// Objekt zur Synchronisierung Asynchroner Zugriffe.
        /// </summary>
        private static readonly object ImagingLock = new object();

        #endregion
    }
}
