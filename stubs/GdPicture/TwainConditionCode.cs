// Stand-in for GdPicture.NET's TWAIN condition codes.
namespace TorderelGdPicture
{
    public enum TwainConditionCode
    {
        Success = 0,
        Bummer = 1,
        LowMemory = 2,
        NoDataSource = 3,
        MaxConnections = 4,
        OperationError = 5,
        BadCap = 6,
        SeqError = 7,
        BadValue = 8,
        PaperJam = 20
    }
}
