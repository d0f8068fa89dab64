// Stand-in for the vendor framework's help request: the work item that asks for help.
namespace Torderel.Framework.PresentationModel.Help
{
    using Torderel.Framework.WorkItemModel;

    public class HelpObjectInfo
    {
        public HelpObjectInfo(WorkItem workItem)
        {
            this.WorkItem = workItem;
        }

        public WorkItem WorkItem { get; }
    }
}
