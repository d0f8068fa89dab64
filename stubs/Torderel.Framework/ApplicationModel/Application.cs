// Stand-in for the vendor framework's application of a work item (see ApplicationBase).
namespace Torderel.Framework.ApplicationModel
{
    using Torderel.Framework.WorkItemModel;

    public abstract class Application<TWorkItem> : ApplicationBase<TWorkItem>
        where TWorkItem : WorkItem, new()
    {
    }
}
