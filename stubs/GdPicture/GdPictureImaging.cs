// Stand-in for GdPicture's imaging engine while unlicensed: every call is refused (no image is created, status
// InvalidLicense, GetStat reports it, measurements are 0).
using System;
using System.IO;

namespace TorderelGdPicture
{
    public class GdPictureImaging : IDisposable
    {
        private GdPictureStatus lastStatus = GdPictureStatus.OK;

        private GdPictureStatus Refuse(string function) => lastStatus = LicenseManager.Refuse(function);

        public GdPictureStatus GetStat() => lastStatus;

        public int CreateGdPictureImageFromFile(string fileName) { Refuse(nameof(CreateGdPictureImageFromFile)); return 0; }
        public int CreateGdPictureImageFromStream(Stream stream) { Refuse(nameof(CreateGdPictureImageFromStream)); return 0; }
        public int CreateClonedGdPictureImage(int imageId) { Refuse(nameof(CreateClonedGdPictureImage)); return 0; }
        public GdPictureStatus ReleaseGdPictureImage(int imageId) => Refuse(nameof(ReleaseGdPictureImage));
        public int GetWidth(int imageId) { Refuse(nameof(GetWidth)); return 0; }
        public int GetHeight(int imageId) { Refuse(nameof(GetHeight)); return 0; }
        public float GetHorizontalResolution(int imageId) { Refuse(nameof(GetHorizontalResolution)); return 0; }
        public float GetVerticalResolution(int imageId) { Refuse(nameof(GetVerticalResolution)); return 0; }
        public int GetBitDepth(int imageId) { Refuse(nameof(GetBitDepth)); return 0; }
        public TiffCompression GetTiffCompression(int imageId) { Refuse(nameof(GetTiffCompression)); return TiffCompression.TiffCompressionDefault; }
        public bool TiffIsMultiPage(int imageId) { Refuse(nameof(TiffIsMultiPage)); return false; }
        public int TiffGetPageCount(int imageId) { Refuse(nameof(TiffGetPageCount)); return 0; }
        public GdPictureStatus TiffSelectPage(int imageId, int page) => Refuse(nameof(TiffSelectPage));
        public int TiffCreateMultiPageFromGdPictureImage(int imageId) { Refuse(nameof(TiffCreateMultiPageFromGdPictureImage)); return 0; }
        public GdPictureStatus TiffAppendPageFromGdPictureImage(int multiPageId, int imageId) => Refuse(nameof(TiffAppendPageFromGdPictureImage));
        public GdPictureStatus TiffSaveAsMultiPageFile(int imageId, string fileName, TiffCompression compression) => Refuse(nameof(TiffSaveAsMultiPageFile));
        public GdPictureStatus TiffAddToMultiPageFile(int multiPageId, int imageId) => Refuse(nameof(TiffAddToMultiPageFile));
        public GdPictureStatus TiffCloseMultiPageFile(int multiPageId) => Refuse(nameof(TiffCloseMultiPageFile));
        public GdPictureStatus Rotate(int imageId, System.Drawing.RotateFlipType rotation) => Refuse(nameof(Rotate));
        public GdPictureStatus SaveAsJPEG(int imageId, string fileName) => Refuse(nameof(SaveAsJPEG));
        public GdPictureStatus SaveAsJPEG(int imageId, string fileName, int quality) => Refuse(nameof(SaveAsJPEG));
        public GdPictureStatus SaveAsTIFF(int imageId, string fileName, TiffCompression compression) => Refuse(nameof(SaveAsTIFF));
        public GdPictureStatus SaveAsStream(int imageId, Stream stream, DocumentFormat format, int encoderParameter) => Refuse(nameof(SaveAsStream));

        public void Dispose()
        {
        }
    }
}
