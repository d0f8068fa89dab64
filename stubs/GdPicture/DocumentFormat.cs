// Stand-in for GdPicture.NET: formats an image can be saved in.
namespace TorderelGdPicture
{
    public enum DocumentFormat
    {
        DocumentFormatBMP,
        DocumentFormatJPEG,
        DocumentFormatPNG,
        DocumentFormatTIFF,
        DocumentFormatGIF,
    }
}
