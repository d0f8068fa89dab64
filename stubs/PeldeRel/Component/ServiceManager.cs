// Stand-in for the new DMS: the component's service locator. It hands out the services of the work item it was made
// for (the framework's services: the DMS's managers registered by the plug-in key PeldeRel.Base and the others loaded).
namespace PeldeRel.Component
{
    using Torderel.Framework.PlugInModel;
    using Torderel.Framework.ServiceModel;
    using Torderel.Framework.WorkItemModel;

    [Service(typeof(IServiceManager))]
    public class ServiceManager : IServiceManager
    {
        private readonly WorkItem workItem;

        public ServiceManager([ServiceDependency] WorkItem workItem)
        {
            this.workItem = workItem;
        }

        public T Get<T>(bool ensureExists = false) => (T)this.workItem.Services.Get(typeof(T), ensureExists);
    }
}
