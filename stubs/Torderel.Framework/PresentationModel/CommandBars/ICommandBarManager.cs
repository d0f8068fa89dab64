// Stand-in for the vendor framework's command bar manager: creates a work item's command bar host by key.
namespace Torderel.Framework.PresentationModel.CommandBars
{
    using Torderel.Framework.WorkItemModel;

    public interface ICommandBarManager
    {
        ICommandBarHost AddNewHost(WorkItem workItem, string key);
    }
}
