// Stand-in for the framework's application: Run builds the root work item with the framework services and those of the
// configuration profile, then calls Start.
using Torderel.Framework.ConfigurationModel;
using Torderel.Framework.PlugInModel;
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
            RootWorkItem.Services.Add<IConfigurationManager>(new ConfigurationModel.ConfigurationManager());
            RootWorkItem.Services.Add<IPlugInManager>(new PlugInManager(RootWorkItem));
            ConfigurationProfile?.AddServices(RootWorkItem);
            Start();
        }

        protected virtual void Start()
        {
        }
    }
}
