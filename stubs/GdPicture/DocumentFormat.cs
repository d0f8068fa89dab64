// Stand-in for GdPicture's document formats.
namespace TorderelGdPicture
{
    public enum DocumentFormat
    {
        DocumentFormatUNKNOWN = 0,
        DocumentFormatJPEG = 1,
        DocumentFormatTIFF = 2,
        DocumentFormatPDF = 3
    }
}
