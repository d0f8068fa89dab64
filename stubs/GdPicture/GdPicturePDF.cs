// Stand-in for GdPicture.NET's PDF object: reading and rendering PDF needs GdPicture's PDF engine, which this stand-in does not have; every call reports UnsupportedFeature.
using System;
using System.Drawing;
using System.Drawing.Printing;

namespace TorderelGdPicture
{
    public class GdPicturePDF : IDisposable
    {
        private GdPictureStatus _stat = GdPictureStatus.OK;

        public GdPictureStatus GetStat() => _stat;

        private GdPictureStatus Unsupported() => _stat = GdPictureStatus.UnsupportedFeature;

        private T Unsupported<T>(T value)
        {
            _stat = GdPictureStatus.UnsupportedFeature;
            return value;
        }

        public GdPictureStatus LoadFromFile(string filePath, bool loadInMemory) => Unsupported();
        public GdPictureStatus LoadFromStream(System.IO.Stream stream) => Unsupported();
        public GdPictureStatus SaveToStream(System.IO.Stream stream) => Unsupported();
        public GdPictureStatus RotatePage(int angle) => Unsupported();
        public string GetMetadata() => Unsupported(string.Empty);
        public PdfAFormat GetPDFAConformance() => Unsupported(PdfAFormat.PdfAFormat_None);
        public int GetEmbeddedFileSize(int index) => Unsupported(0);
        public bool IsPageImage() => Unsupported(false);
        public GdPictureStatus GetPageImageSize(int imageIndex, ref int width, ref int height) => Unsupported();
        public GdPictureStatus GetPageImageResolution(int imageIndex, ref float horizontal, ref float vertical) => Unsupported();
        public bool IsEncrypted() => Unsupported(false);
        public int GetSignatureCount() => Unsupported(0);
        public int GetFormFieldsCount() => Unsupported(0);
        public bool GetRight(PdfRight rights) => Unsupported(false);
        public GdPictureStatus IsPortFolio(ref bool isPortFolio, ref int defaultObjectIndex, ref PdfPortFolioType type) => Unsupported();
        public GdPictureStatus NewPDF() => Unsupported();
        public GdPictureStatus MergeDocuments(string[] inputFiles, string outputFile) => Unsupported();
        public GdPictureStatus SaveToFile(string filePath) => Unsupported();
        public GdPictureStatus SaveToFile(string filePath, bool packDocument) => Unsupported();
        public GdPictureStatus NewPDF(PdfConformance conformance) => Unsupported();
        public GdPictureStatus AddImageFromGdPictureImage(int imageId, PdfAdvancedImageCompression compression) => Unsupported();
        public GdPictureStatus CloseDocument() => _stat = GdPictureStatus.OK;
        public GdPictureStatus SelectPage(int pageNumber) => Unsupported();
        public int GetPageCount() => Unsupported(0);
        public float GetPageWidth() => Unsupported(0f);
        public float GetPageHeight() => Unsupported(0f);
        public int GetPageRotation() => Unsupported(0);
        public GdPictureStatus AddPageRotation(int rotation) => Unsupported();
        public GdPictureStatus NormalizePage() => Unsupported();
        public GdPictureStatus SetMeasurementUnit(PdfMeasurementUnit unit) => _stat = GdPictureStatus.OK;
        public GdPictureStatus SetOrigin(PdfOrigin origin) => _stat = GdPictureStatus.OK;
        /// <summary>
        /// Gives image ID 0 in this stub, which GdPicture.NET returns only when rendering fails;
        /// the real call renders the selected page and returns the new image's non-zero ID.
        /// </summary>
        public int RenderPageToGdPictureImage(float dpi, bool renderFormFields) => Unsupported(0);
        public string AddImageFromGdPictureImage(int imageId, bool imageMask, bool drawImage) => Unsupported(string.Empty);
        public GdPictureStatus DrawImage(string imageResName, float dstX, float dstY, float width, float height) => Unsupported();
        public GdPictureStatus ClonePage(GdPicturePDF fromPdf, int pageNumber) => Unsupported();
        public int GetEmbeddedFileCount() => Unsupported(0);
        public string GetEmbeddedFileName(int index) => Unsupported(string.Empty);
        public string GetEmbeddedFileDescription(int index) => Unsupported(string.Empty);
        public string GetEmbeddedFileModificationDate(int index) => Unsupported(string.Empty);
        public GdPictureStatus ExtractEmbeddedFile(int index, ref byte[] data) => Unsupported();
        public int GetAnnotationCount() => Unsupported(0);
        public string GetAnnotationContents(int index) => Unsupported(string.Empty);
        public string GetAnnotationTitle(int index) => Unsupported(string.Empty);
        public string GetAnnotationSubType(int index) => Unsupported(string.Empty);
        public Color GetAnnotationColor(int index) => Unsupported(Color.Empty);
        public GdPictureStatus GetAnnotationRect(int index, ref float left, ref float top, ref float width, ref float height) => Unsupported();
        public GdPictureStatus PrintSetPrinterSettings(PrinterSettings printerSettings) => Unsupported();
        public GdPictureStatus PrintSetFromToPage(int from, int to) => Unsupported();
        public GdPictureStatus PrintSetAutoRotation(bool autoRotation) => Unsupported();
        public GdPictureStatus PrintFit() => Unsupported();

        /// <summary>
        /// Releases nothing in this stub, unlike GdPicture.NET, whose Dispose frees the loaded
        /// document and its resources.
        /// </summary>
        public void Dispose()
        {
        }
    }
}
