// Stand-in for the vendor framework's status bar host: the status bars of a window by key (made on first request).
namespace Torderel.Framework.PresentationModel.StatusBars
{
    public interface IStatusBarHost
    {
        string Key { get; }

        IStatusBar GetStatusBar(string key);
    }
}
