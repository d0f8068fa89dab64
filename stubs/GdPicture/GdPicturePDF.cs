// Stand-in for GdPicture's PDF engine while unlicensed: no document is loaded or created, every call is refused with
// InvalidLicense, and queries answer as for an empty document (no pages, no metadata, no embedded files).
using System;
using System.IO;

namespace TorderelGdPicture
{
    public class GdPicturePDF : IDisposable
    {
        private static GdPictureStatus Refuse(string function) => LicenseManager.Refuse(function);

        public GdPictureStatus LoadFromFile(string fileName, bool loadInMemory) => Refuse(nameof(LoadFromFile));
        public GdPictureStatus LoadFromStream(Stream stream) => Refuse(nameof(LoadFromStream));
        public GdPictureStatus NewPDF() => Refuse(nameof(NewPDF));
        public GdPictureStatus ClonePage(GdPicturePDF source, int page) => Refuse(nameof(ClonePage));
        public GdPictureStatus MergeDocuments(string[] fileNames, string destination) => Refuse(nameof(MergeDocuments));
        public GdPictureStatus SetMeasurementUnit(PdfMeasurementUnit unit) => Refuse(nameof(SetMeasurementUnit));
        public GdPictureStatus SelectPage(int page) => Refuse(nameof(SelectPage));
        public GdPictureStatus RotatePage(int angle) => Refuse(nameof(RotatePage));
        public GdPictureStatus SaveToFile(string fileName) => Refuse(nameof(SaveToFile));
        public GdPictureStatus SaveToStream(Stream stream) => Refuse(nameof(SaveToStream));
        public GdPictureStatus ExtractEmbeddedFile(int index, ref byte[] data) => Refuse(nameof(ExtractEmbeddedFile));
        public GdPictureStatus GetPageImageSize(int imageIndex, ref int width, ref int height) => Refuse(nameof(GetPageImageSize));
        public GdPictureStatus GetPageImageResolution(int imageIndex, ref float horizontal, ref float vertical) => Refuse(nameof(GetPageImageResolution));
        public GdPictureStatus IsPortFolio(ref bool isPortFolio, ref int defaultObjectIndex, ref PdfPortFolioType type) => Refuse(nameof(IsPortFolio));
        public GdPictureStatus CloseDocument() => GdPictureStatus.OK;

        public int GetPageCount() { Refuse(nameof(GetPageCount)); return 0; }
        public PdfAFormat GetPDFAConformance() { Refuse(nameof(GetPDFAConformance)); return PdfAFormat.PdfAFormat_None; }
        public int GetEmbeddedFileCount() { Refuse(nameof(GetEmbeddedFileCount)); return 0; }
        public string GetEmbeddedFileName(int index) { Refuse(nameof(GetEmbeddedFileName)); return string.Empty; }
        public int GetEmbeddedFileSize(int index) { Refuse(nameof(GetEmbeddedFileSize)); return 0; }
        public string GetMetadata() { Refuse(nameof(GetMetadata)); return string.Empty; }
        public bool IsPageImage() { Refuse(nameof(IsPageImage)); return false; }
        public float GetPageWidth() { Refuse(nameof(GetPageWidth)); return 0; }
        public float GetPageHeight() { Refuse(nameof(GetPageHeight)); return 0; }
        public bool IsEncrypted() { Refuse(nameof(IsEncrypted)); return false; }
        public int GetSignatureCount() { Refuse(nameof(GetSignatureCount)); return 0; }
        public int GetFormFieldsCount() { Refuse(nameof(GetFormFieldsCount)); return 0; }
        public bool GetRight(PdfRight rights) { Refuse(nameof(GetRight)); return false; }

        public void Dispose()
        {
        }
    }
}
