// Stand-in for the Sdd user interface's browsing result: how the browsing window was closed.
namespace Torderel.Sdd.UI.ClientInterfaces
{
    public enum BrowsingInfoResult
    {
        Cancel,
        Ok,
    }
}
