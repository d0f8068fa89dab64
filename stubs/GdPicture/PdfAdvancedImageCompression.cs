// Stand-in for GdPicture.NET's advanced image compression of PDF pages.
namespace TorderelGdPicture
{
    public enum PdfAdvancedImageCompression
    {
        PdfAdvancedImageCompressionNone = 0,
        PdfAdvancedImageCompressionMRC = 1
    }
}
