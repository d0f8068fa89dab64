/*
 * Builds Aspose.Words save options that render exactly one page as an LZW-compressed 24-bit RGB
 * TIFF at the given dpi.
 */
using Aspose.Words.Saving;

namespace Torderel.DocumentViewer.ConverterService.OfficeConverters
{
    internal static class ImageSaveOptionsFactory
    {
        internal static ImageSaveOptions CreateImageSaveOptions(int dpi, int pageIndex)
        {
            // PageSet takes a zero-based index, so pageIndex 0 renders only the first page.
            var imageSaveOptions =
                new ImageSaveOptions(Aspose.Words.SaveFormat.Tiff)
                {
                    TiffCompression = TiffCompression.Lzw,
                    PixelFormat = ImagePixelFormat.Format24BppRgb,
                    Resolution = dpi,
                    PageSet = new PageSet(pageIndex)
                };

            // Fields are rendered as stored and the last-saved time is left unchanged, so
            // rendering does not alter the document.
            imageSaveOptions.UpdateFields = false;
            imageSaveOptions.UpdateLastSavedTimeProperty = false;

            return imageSaveOptions;
        }
    }
}
