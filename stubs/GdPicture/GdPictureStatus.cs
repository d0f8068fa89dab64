// Stand-in for GdPicture's status codes.
namespace TorderelGdPicture
{
    public enum GdPictureStatus
    {
        OK = 0,
        GenericError = 1,
        InvalidParameter = 2,
        InvalidLicense = 3
    }
}
