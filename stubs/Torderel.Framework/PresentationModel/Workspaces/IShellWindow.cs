// Stand-in for the vendor framework's shell window: PlatformObject is the main window's Form.
namespace Torderel.Framework.PresentationModel.Workspaces
{
    public interface IShellWindow
    {
        object PlatformObject { get; }
    }
}
