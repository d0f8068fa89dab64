// Stand-in for the vendor framework's work item manager: creates the work items registered with [WorkItem].
namespace Torderel.Framework.WorkItemModel
{
    public interface IWorkItemManager
    {
        /// <summary>A new child of parent of the class registered for T (the one instance, where it is a singleton).</summary>
        T GetWorkItem<T>(WorkItem parent) where T : class;

        object GetWorkItem(WorkItem parent, string key);

        /// <summary>The work item registered as <paramref name="workItemType"/> (by its full name).</summary>
        WorkItem GetWorkItem(WorkItem parent, System.Type workItemType);

        void Register(string key, System.Type workItemType, bool singleton);
    }
}
