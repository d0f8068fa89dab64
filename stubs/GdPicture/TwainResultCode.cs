// Stand-in for GdPicture.NET's TWAIN result codes.
namespace TorderelGdPicture
{
    public enum TwainResultCode
    {
        Success = 0,
        Failure = 1,
        CheckStatus = 2,
        Cancel = 3,
        DsEvent = 4,
        NotDsEvent = 5,
        XferDone = 6,
        EndOfList = 7
    }
}
