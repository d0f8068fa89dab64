// Stand-in for GdPicture.NET's PDF conformance levels of a new PDF.
namespace TorderelGdPicture
{
    public enum PdfConformance
    {
        PDF = 0,
        PDF_A_1a = 1,
        PDF_A_1b = 2
    }
}
