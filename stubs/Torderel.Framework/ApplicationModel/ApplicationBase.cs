// Stand-in for the vendor framework's application: Run makes the root work item, lets the configuration profile
// register its services and load its plug-ins, then calls OnRootWorkItemInitialized and Start. Init does the same
// without Start, Terminate ends the root work item; while an application is initialised, EnvironmentSupport names it.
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

        public ApplicationSetup Setup { get; } = new ApplicationSetup();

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
            EnvironmentSupport.DflApplication = this;
            EnvironmentSupport.WorkItem = this.RootWorkItem;
            this.ConfigurationProfile?.AddServices(this.RootWorkItem);
            this.OnRootWorkItemInitialized();
            this.RootWorkItem.Run();
        }

        protected void Terminate()
        {
            this.RootWorkItem?.Terminate();
            if (EnvironmentSupport.DflApplication == this)
            {
                EnvironmentSupport.DflApplication = null;
                EnvironmentSupport.WorkItem = null;
            }
        }

        protected virtual void OnRootWorkItemInitialized()
        {
        }

        protected virtual void Start()
        {
        }
    }
}
