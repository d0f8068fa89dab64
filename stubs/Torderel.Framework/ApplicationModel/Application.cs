// Stand-in for the framework's application: Run builds the root work item (which answers the framework's services, see
// FrameworkServices) with the services of the configuration profile, then calls Start.
using Torderel.Framework.ConfigurationModel;
using Torderel.Framework.WorkItemModel;

namespace Torderel.Framework.ApplicationModel
{
    public abstract class Application<TWorkItem> where TWorkItem : WorkItem, new()
    {
        public TWorkItem RootWorkItem { get; private set; }

        public IConfigurationProfile ConfigurationProfile { get; set; }

        public void Run()
        {
            RootWorkItem = new TWorkItem();
            ConfigurationProfile?.AddServices(RootWorkItem);
            Start();
        }

        protected virtual void Start()
        {
        }
    }
}
