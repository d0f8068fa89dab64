/*
 * Wraps one GdPicturePDF document that is created lazily per instance. It reports page geometry,
 * resolution, security, signatures, forms, PDF standards and embedded files, and it extracts,
 * rotates and saves pages. The static factories load from a file or stream and switch measurement
 * to points, so non-image page sizes come out in points. MergeFiles works on its own short-lived
 * document instead. Every construction path first runs RegisterLicense, which registers the key
 * once per process on a shared LicenseManager, and each instance owns its document until Dispose.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using TorderelGdPicture;

namespace PeldeRel.Imaging.ImageProcessing
{
    public class PdfFile : IPdfFile
    {
        /// <summary>
        /// Backing field for GdPicturePdf; it stays null until first use, so the library object is
        /// only created when something touches it.
        /// </summary>
        private GdPicturePDF _gdPicturePdf;
        /// <summary>
        /// Guards the one-time creation of the shared _licenseManager across threads.
        /// </summary>
        private static readonly object LicenseLockObject = new object();

        private GdPicturePDF GdPicturePdf => _gdPicturePdf ?? (_gdPicturePdf = new GdPicturePDF());
        /// <summary>
        /// Shared by all instances; a non-null value tells RegisterLicense that the key was already
        /// registered.
        /// </summary>
        private static LicenseManager _licenseManager;
        /// <summary>
        /// Cache for MetaData, filled on first read so the several metadata-based standard checks
        /// query the library only once per instance.
        /// </summary>
        private string _metaData;

        /// <summary>
        /// Every instance registers the licence before its document is used, including the empty
        /// instances made by the factories and GetPageAsPdf.
        /// </summary>
        public PdfFile()
        {
            RegisterLicense();
        }

        public static IPdfFile FromFile(string fileName, bool loadInMemory)
        {
            var pdfFile = new PdfFile();
            pdfFile.GdPicturePdf.LoadFromFile(fileName, loadInMemory);
            // Points make GetPageWidth and GetPageHeight consistent with the fixed 72 DPI reported
            // for non-image pages, since a point is 1/72 inch.
            pdfFile.GdPicturePdf.SetMeasurementUnit(PdfMeasurementUnit.PdfMeasurementUnitPoint);
            return pdfFile;
        }

        public static IPdfFile FromStream(Stream stream)
        {
            var pdfFile = new PdfFile();
            var status = pdfFile.GdPicturePdf.LoadFromStream(stream);
            if (status != GdPictureStatus.OK)
            {
                pdfFile.Dispose();
                throw new IOException("Could not load PDF stream: " + status);
            }
            pdfFile.GdPicturePdf.SetMeasurementUnit(PdfMeasurementUnit.PdfMeasurementUnitPoint);
            return pdfFile;
        }

        /// <summary>
        /// Joins the listed PDFs, in list order, into destinationFileName. Any status other than OK
        /// becomes UnknownError, so the specific library status is not passed on.
        /// </summary>
        public static MergeResult MergeFiles(IList<string> fileNames, string destinationFileName)
        {
            // Needed here because no PdfFile instance is constructed on this path.
            RegisterLicense();
            using (var gdPicturePdf = new GdPicturePDF())
            {
                var status = gdPicturePdf.MergeDocuments(fileNames.ToArray(), destinationFileName);

                if (status != GdPictureStatus.OK)
                {
                    return MergeResult.UnknownError;
                }

                return MergeResult.Success;
            }
        }

        public int PageCount => GdPicturePdf.GetPageCount();

        public int PdfAConformance => (int)GdPicturePdf.GetPDFAConformance();
        public int EmbeddedFileCount => GdPicturePdf.GetEmbeddedFileCount();
        public string MetaData => _metaData ?? (_metaData = GdPicturePdf.GetMetadata());

        public string GetEmbeddedFileName(int index)
        {
            return GdPicturePdf.GetEmbeddedFileName(index);
        }

        public int GetEmbeddedFileSize(int index)
        {
            return GdPicturePdf.GetEmbeddedFileSize(index);
        }

        /// <summary>
        /// The library fills data through the ref argument; the bool only says whether the status
        /// was OK, so data is meaningful only when it is true.
        /// </summary>
        public bool ExtractEmbeddedFile(int index, ref byte[] data)
        {
            return GdPicturePdf.ExtractEmbeddedFile(index, ref data) == GdPictureStatus.OK;
        }

        /// <summary>
        /// Returns a new, separately disposable one-page document. An empty PDF is created and the
        /// page at pageIndex is cloned into it from this document, which is left unchanged; the
        /// caller owns and disposes the result.
        /// </summary>
        public IPdfFile GetPageAsPdf(int pageIndex)
        {
            var pdfFile = new PdfFile();
            pdfFile.GdPicturePdf.NewPDF();
            pdfFile.GdPicturePdf.ClonePage(GdPicturePdf, pageIndex);
            return pdfFile;
        }

        public void Stream(Stream outputStream)
        {
            GdPicturePdf.SaveToStream(outputStream);
        }

        /// <summary>
        /// For a page that is a single image, the pixel height of image 0 is returned instead of
        /// the page height in points, so the unit differs between the two cases.
        /// </summary>
        public float Height
        {
            get
            {
                if (!GdPicturePdf.IsPageImage())
                {
                    return GdPicturePdf.GetPageHeight();
                }

                var imageWidth = 0;
                var imageHeight = 0;
                GdPicturePdf.GetPageImageSize(0, ref imageWidth, ref imageHeight);
                
                return imageHeight;
            }
        }

        public float Width
        {
            get
            {
                if (!GdPicturePdf.IsPageImage())
                {
                    return GdPicturePdf.GetPageWidth();
                }

                var imageWidth = 0;
                var imageHeight = 0;
                GdPicturePdf.GetPageImageSize(0, ref imageWidth, ref imageHeight);

                return imageWidth;
            }
        }

        /// <summary>
        /// Non-image pages report a fixed 72, matching point units; image pages report the embedded
        /// image's own DPI, so a 300 DPI scan gives 300.
        /// </summary>
        public float HorizontalResolution
        {
            get
            {
                if (!GdPicturePdf.IsPageImage())
                {
                    return 72.0f;
                }

                float imageVerticalResolution = 0f;
                float imageHorizontalResolution = 0f;
                GdPicturePdf.GetPageImageResolution(0, ref imageHorizontalResolution, ref imageVerticalResolution);

                return imageHorizontalResolution;
            }
        }

        public float VerticalResolution
        {
            get
            {
                if (!GdPicturePdf.IsPageImage())
                {
                    return 72.0f;
                }

                float imageVerticalResolution = 0f;
                float imageHorizontalResolution = 0f; 
                GdPicturePdf.GetPageImageResolution(0, ref imageHorizontalResolution, ref imageVerticalResolution);

                return imageVerticalResolution;
            }
        }

        public bool IsPageImage => GdPicturePdf.IsPageImage();

        public bool IsEncrypted => GdPicturePdf.IsEncrypted();

        /// <summary>
        /// Selects page and rotates it by the angle taken from rotationAngle. On failure
        /// rotationInfoLog receives the reason, and it is left untouched on success. A page number
        /// above PageCount is rejected before selection; other bad numbers surface as the
        /// SelectPage status text.
        /// </summary>
        public bool RotatePage(int page, RotateFlipType rotationAngle, ref string rotationInfoLog)
        {
            if (page > PageCount)
            {
                rotationInfoLog = "Page out of Range";
                return false;
            }

            var selectPageResult = GdPicturePdf.SelectPage(page);
            if (selectPageResult != GdPictureStatus.OK)
            {
                rotationInfoLog = selectPageResult.ToString();
                return false;
            }

            // Checked after selection, so a no-op request still fails when the page cannot be
            // selected.
            if (rotationAngle == RotateFlipType.RotateNoneFlipNone)
            {
                rotationInfoLog = "nothing to do";
                return true;
            }

            // The flip component is dropped here, so for example Rotate90FlipX rotates by 90
            // without mirroring.
            var angle = GetDegreeFromRotationAngleEnum(rotationAngle); 
            var rotatePageResult = GdPicturePdf.RotatePage(angle);
            if (rotatePageResult != GdPictureStatus.OK)
            {
                rotationInfoLog = rotatePageResult.ToString();
                return false;
            }

            return true;
        }

        public bool SaveAs(string targetFileName)
        {
            return GdPicturePdf.SaveToFile(targetFileName) == GdPictureStatus.OK;
        }

        public bool IsSigned => GdPicturePdf.GetSignatureCount() > 0;
        public bool IsForm => GdPicturePdf.GetFormFieldsCount() > 0;
        /// <summary>
        /// Detected from the metadata text as plain substring matches: both the identification
        /// element name and its namespace must appear.
        /// </summary>
        public bool IsPdfX => MetaData.Contains("pdfxid")
                              && MetaData.Contains("http://www.npes.org/pdfx/ns/id/");
        public bool IsPdfVt => MetaData.Contains("pdfvtid")
                               && MetaData.Contains("http://www.npes.org/pdfvt/ns/id/");
        public bool IsPdfE => MetaData.Contains("pdfeid")
                              && MetaData.Contains("http://www.aiim.org/pdfe/ns/id/");
        /// <summary>
        /// Relies on the order of PdfAFormat values: any conformance at or after PdfAFormat_Ua1
        /// counts as PDF/UA.
        /// </summary>
        public bool IsPdfUa => GdPicturePdf.GetPDFAConformance() >= PdfAFormat.PdfAFormat_Ua1;
        /// <summary>
        /// True when the library reports that the combined set of permissions is not granted. The
        /// set covers assembling, printing, extracting, editing content and annotations, and
        /// filling forms.
        /// </summary>
        public bool IsSecured => !GdPicturePdf.GetRight(PdfRight.PdfRightASSEMBLE | PdfRight.PdfRighDEGRADEDPRINT | PdfRight.PdfRightEXTRACT | PdfRight.PdfRightEDITANNOT | PdfRight.PdfRightEDITANNOTFORM | PdfRight.PdfRightEDITCONTENT | PdfRight.PdfRightEXTRACTACCESSIBILITY | PdfRight.PdfRightFILLIN | PdfRight.PdfRighPRINT);
        /// <summary>
        /// Counts as a portfolio only when the query succeeds and reports one; a failed query
        /// yields false rather than an error.
        /// </summary>
        public bool IsPortfolio { get { bool isPortFolio = false; int defaultObjIndex = -1; PdfPortFolioType pdfPortFolioType = PdfPortFolioType.PdfPortFolioType_Details;
            return GdPicturePdf.IsPortFolio(ref isPortFolio, ref defaultObjIndex, ref pdfPortFolioType) == GdPictureStatus.OK && isPortFolio; } }

        public void Dispose()
        {
            if (_gdPicturePdf == null)
            {
                return;
            }

            _gdPicturePdf.CloseDocument();
            _gdPicturePdf.Dispose();
            _gdPicturePdf = null;
        }

        /// <summary>
        /// Double-checked locking: the unlocked test skips the lock once the manager exists. The
        /// test inside the lock stops two threads that both saw null from each creating and
        /// registering a manager.
        /// </summary>
        private static void RegisterLicense()
        {
            if (_licenseManager != null)
            {
                return;
            }

            lock (LicenseLockObject)
            {
                if (_licenseManager == null)
                {
                    _licenseManager = new LicenseManager();
                    ImagingLicenseManager.SetKeys(_licenseManager);
                }
            }
        }

        /// <summary>
        /// Returns the rotation part of the value in degrees, and anything unlisted gives 0. The
        /// FlipY members share numeric values with FlipX members, so RotateNoneFlipY, equal to
        /// Rotate180FlipX, yields 180.
        /// </summary>
        private int GetDegreeFromRotationAngleEnum(RotateFlipType rotationAngle)
        {
            switch((int)rotationAngle)
            {
                case (int)RotateFlipType.RotateNoneFlipNone:
                    return 0;
                case (int)RotateFlipType.Rotate90FlipNone:
                    return 90;
                case (int)RotateFlipType.Rotate180FlipNone:
                    return 180;
                case (int)RotateFlipType.Rotate270FlipNone:
                    return 270;
                case (int)RotateFlipType.RotateNoneFlipX:
                    return 0;
                case (int)RotateFlipType.Rotate90FlipX:
                    return 90;
                case (int)RotateFlipType.Rotate180FlipX:
                    return 180;
                case (int)RotateFlipType.Rotate270FlipX:
                    return 270;
                default:
                    return 0;
            }
        }
    }
}
