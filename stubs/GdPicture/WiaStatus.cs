// Stand-in for GdPicture.NET's WIA error states.
namespace TorderelGdPicture
{
    public enum WiaStatus
    {
        WiaErrorNone = 0,
        WiaErrorGeneral = 1,
        WiaErrorPaperJam = 2,
        WiaErrorPaperEmpty = 3,
        WiaErrorOffline = 5,
        WiaErrorBusy = 6
    }
}
