// Stand-in for GdPicture.NET's TWAIN pixel types.
namespace TorderelGdPicture
{
    public enum TwainPixelType
    {
        Bw = 0,
        Gray = 1,
        RGB = 2
    }
}
