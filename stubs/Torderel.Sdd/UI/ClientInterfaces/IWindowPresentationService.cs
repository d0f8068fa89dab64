// Stand-in for the Sdd user interface's window service: shows a browsing (a selection window of master data) for a
// work item and fills the BrowsingInfo with the result; true when the browsing was shown.
namespace Torderel.Sdd.UI.ClientInterfaces
{
    using Torderel.Framework.WorkItemModel;

    public interface IWindowPresentationService
    {
        bool ShowBrowsing(BrowsingInfo browsingInfo, WorkItem workItem);
    }
}
