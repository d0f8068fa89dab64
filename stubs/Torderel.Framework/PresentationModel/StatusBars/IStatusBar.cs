// Stand-in for the vendor framework's status bar: its panels by key (made on first request).
namespace Torderel.Framework.PresentationModel.StatusBars
{
    public interface IStatusBar
    {
        string Key { get; }

        IStatusBarPanel GetPanel(string key);
    }
}
