// Stand-in for the vendor framework's work item status.
namespace Torderel.Framework.WorkItemModel
{
    public enum WorkItemStatus
    {
        Inactive,
        Active,
        Terminating,
        Terminated,
        Running,
    }
}
