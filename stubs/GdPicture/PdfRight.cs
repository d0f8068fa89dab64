// Stand-in for GdPicture.NET: PDF permission flags.
namespace TorderelGdPicture
{
    public enum PdfRight
    {
        PDFRightsNONE = 0,
    }
}
