// Stand-in for GdPicture's PDF portfolio views.
namespace TorderelGdPicture
{
    public enum PdfPortFolioType
    {
        PdfPortFolioType_Details = 0,
        PdfPortFolioType_Tile = 1,
        PdfPortFolioType_Hidden = 2
    }
}
