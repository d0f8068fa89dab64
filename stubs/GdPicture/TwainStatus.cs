// Stand-in for GdPicture.NET's TWAIN session states (TWAIN states 1 to 7).
namespace TorderelGdPicture
{
    public enum TwainStatus
    {
        PreSession = 1,
        SourceManagerLoaded = 2,
        SourceManagerOpened = 3,
        SourceOpened = 4,
        CapabilityNegotiated = 4,
        SourceEnabled = 5,
        TransferReady = 6,
        Transferring = 7
    }
}
