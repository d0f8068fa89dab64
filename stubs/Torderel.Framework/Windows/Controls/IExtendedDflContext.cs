// Stand-in for the vendor framework's controls that belong to a work item: the owner work item they act for.
namespace Torderel.Framework.Windows.Controls
{
    using Torderel.Framework.WorkItemModel;

    public interface IExtendedDflContext
    {
        WorkItem OwnerWorkItem { get; set; }
    }
}
