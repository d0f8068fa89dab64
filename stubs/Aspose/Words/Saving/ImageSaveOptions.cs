// Stand-in for Aspose.Words.Saving.ImageSaveOptions.
namespace Aspose.Words.Saving
{
    public class ImageSaveOptions : SaveOptions
    {
        /// <summary>
        /// Takes Pdf too; Aspose.Words accepts image formats only.
        /// </summary>
        public ImageSaveOptions(SaveFormat saveFormat)
        {
            SaveFormat = saveFormat;
        }

        public SaveFormat SaveFormat { get; }
        public TiffCompression TiffCompression { get; set; }
        public ImagePixelFormat PixelFormat { get; set; }
        public float Resolution { get; set; }
    }
}
