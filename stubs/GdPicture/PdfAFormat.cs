// Stand-in for GdPicture's PDF/A conformance levels.
namespace TorderelGdPicture
{
    public enum PdfAFormat
    {
        PdfAFormat_None = 0,
        PdfAFormat_1a,
        PdfAFormat_1b,
        PdfAFormat_2a,
        PdfAFormat_2b,
        PdfAFormat_2u,
        PdfAFormat_3a,
        PdfAFormat_3b,
        PdfAFormat_3u,
        PdfAFormat_Ua1
    }
}
