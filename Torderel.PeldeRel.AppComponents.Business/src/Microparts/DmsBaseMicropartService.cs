/*
 * Base of the micropart services (recycle-bin actions, report list, help, multi-index): the work item they are
 * built in and, from its services, the work-item manager (to reach work items by name or contract), the
 * message manager and the type catalog (types registered by key).
 */
namespace Torderel.PeldeRel.AppComponents.Business.Microparts
{
    using Torderel.Framework.Collections;
    using Torderel.Framework.Messages;
    using Torderel.Framework.ServiceModel;
    using Torderel.Framework.WorkItemModel;

    public abstract class DmsBaseMicropartService
    {
        [ServiceDependency]
        public WorkItem WorkItem { get; set; }

        protected IWorkItemManager WorkItemManager => this.WorkItem?.Services.Get<IWorkItemManager>();

        protected IMessageManager MessageManager => this.WorkItem?.Services.Get<IMessageManager>(true);

        protected ITypeCatalog TypeCatalog => this.WorkItem?.Services.Get<ITypeCatalog>(true);
    }
}
