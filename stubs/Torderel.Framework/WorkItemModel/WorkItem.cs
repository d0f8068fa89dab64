// Stand-in for the framework's work item: a node of the work-item tree holding its services.
namespace Torderel.Framework.WorkItemModel
{
    public class WorkItem
    {
        public WorkItem()
        {
            Services = new ServiceCollection(this);
        }

        public WorkItem Parent { get; set; }

        public WorkItem RootWorkItem => Parent == null ? this : Parent.RootWorkItem;

        public ServiceCollection Services { get; }
    }
}
