// Stand-in for the vendor framework's application: Run makes the root work item, lets the configuration profile
// register its services and load its plug-ins, then calls OnRootWorkItemInitialized and Start.
namespace Torderel.Framework.ApplicationModel
{
    using System.Threading;
    using Torderel.Framework.ConfigurationModel;
    using Torderel.Framework.WorkItemModel;

    public abstract class ApplicationBase<TWorkItem>
        where TWorkItem : WorkItem, new()
    {
        public TWorkItem RootWorkItem { get; protected set; }

        public IConfigurationProfile ConfigurationProfile { get; set; }

        public string[] Arguments { get; set; } = new string[0];

        public virtual void Run()
        {
            this.Init();
            this.Start();
        }

        /// <summary>Makes and runs the root work item with the profile's services and plug-ins (Run without Start).</summary>
        protected void Init()
        {
            this.RootWorkItem = new TWorkItem();
            this.RootWorkItem.MainSynchronizationContext = SynchronizationContext.Current;
            this.ConfigurationProfile?.AddServices(this.RootWorkItem);
            this.OnRootWorkItemInitialized();
            this.RootWorkItem.Run();
        }

        /// <summary>Ends the root work item and its services.</summary>
        protected void Terminate()
        {
            this.RootWorkItem?.Terminate();
        }

        protected virtual void OnRootWorkItemInitialized()
        {
        }

        protected virtual void Start()
        {
        }
    }
}
