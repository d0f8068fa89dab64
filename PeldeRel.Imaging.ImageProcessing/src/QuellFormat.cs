/*
 * Source image formats, with NotSpecified as the zero default.
 */
namespace PeldeRel.Imaging.ImageProcessing
{
    public enum QuellFormat
    {
        NotSpecified = 0,
        Jpg = 1,
        Tif = 2,
        Gif = 3,
        Bmp = 4,
        // The names ViewerImageRotate uses.
        UNBEKANNT = NotSpecified,
        JPG = Jpg,
        TIF = Tif,
    }
}
