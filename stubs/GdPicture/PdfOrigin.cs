// Stand-in for GdPicture.NET: origin of PDF coordinates.
namespace TorderelGdPicture
{
    public enum PdfOrigin
    {
        PdfOriginTopLeft,
        PdfOriginBottomLeft,
    }
}
