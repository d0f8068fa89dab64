// Stand-in for the vendor framework's status bar manager: the status bar hosts of a work item tree.
namespace Torderel.Framework.PresentationModel.StatusBars
{
    using Torderel.Framework.WorkItemModel;

    public interface IStatusBarManager
    {
        IStatusBarHost GetHost(string key, WorkItem workItem);
    }
}
