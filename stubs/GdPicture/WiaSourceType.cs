// Stand-in for GdPicture.NET's WIA source kinds offered in the source selection.
namespace TorderelGdPicture
{
    public enum WiaSourceType
    {
        WIA_SOURCE_ALL_TYPES = 0,
        WIA_SOURCE_SCANNER = 1,
        WIA_SOURCE_CAMERA = 2,
        WIA_SOURCE_VIDEO = 3
    }
}
