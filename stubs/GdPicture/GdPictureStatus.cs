// Stand-in for GdPicture.NET: the status every call reports.
namespace TorderelGdPicture
{
    public enum GdPictureStatus
    {
        OK = 0,
        GenericError = 1,
        Aborted = 3,
        InvalidParameter = 2,
        FileNotFound = 10,
        UnsupportedFeature = 20,
        LicenseError = 30,
    }
}
