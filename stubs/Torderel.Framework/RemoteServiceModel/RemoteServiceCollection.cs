// Stand-in for the framework's remote services of a work item: the [RemoteService] classes loaded in this process,
// found through the work item's services (no endpoint of another machine is configured here).
namespace Torderel.Framework.RemoteServiceModel
{
    using Torderel.Framework.WorkItemModel;

    public class RemoteServiceCollection
    {
        private readonly WorkItem owner;

        public RemoteServiceCollection(WorkItem owner)
        {
            this.owner = owner;
        }

        public TService Get<TService>() => this.owner.Services.Get<TService>();

        public TService Get<TService>(bool throwException) => this.owner.Services.Get<TService>(throwException);
    }
}
