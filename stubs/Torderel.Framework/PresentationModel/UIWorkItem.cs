// Stand-in for the vendor framework's UI work item: a work item of a program with a user interface. Made on the UI
// thread, it gives the work-item tree that thread's context for ThreadOption.UserInterface where the tree has none.
// With SupportsAsyncRun its run goes on in OnRunStartedAsync on a thread of its own, then OnRunCompletedAsync (on the UI
// thread where there is one); OnDisposed is called as it ends.
// Its workspaces are found by name here or in its parents.
namespace Torderel.Framework.PresentationModel
{
    using System.Threading;
    using System.Windows.Forms;
    using Torderel.Framework.PresentationModel.Workspaces;
    using Torderel.Framework.WorkItemModel;

    public class UIWorkItem : WorkItem
    {
        public UIWorkItem()
        {
            this.Terminating += (sender, e) => this.OnDisposed();
            this.Workspaces = new WorkspaceCollection(this);
        }

        public bool SupportsAsyncRun { get; set; }

        /// <summary>The parent as a UI work item (a view's controller walks up the UI tree with it); null above the UI.</summary>
        public new UIWorkItem Parent => base.Parent as UIWorkItem;

        public WorkspaceCollection Workspaces { get; }

        /// <summary>The smart parts (views) this work item holds, by the key they were added under.</summary>
        public Torderel.Framework.PresentationModel.SmartParts.SmartPartCollection SmartParts => new Torderel.Framework.PresentationModel.SmartParts.SmartPartCollection(this);

        protected override void OnRunStarted()
        {
            if (this.MainSynchronizationContext == null && SynchronizationContext.Current is WindowsFormsSynchronizationContext context)
            {
                this.MainSynchronizationContext = context;
            }

            base.OnRunStarted();
            if (this.SupportsAsyncRun)
            {
                new Thread(this.RunAsync) { IsBackground = true, Name = this.GetType().Name }.Start();
            }
        }

        /// <summary>The asynchronous run, then its completion: on the UI thread where the tree has one, else on the run's
        /// thread.</summary>
        private void RunAsync()
        {
            this.OnRunStartedAsync();
            var context = this.MainSynchronizationContext;
            if (context == null)
            {
                this.OnRunCompletedAsync();
            }
            else
            {
                context.Post(state => this.OnRunCompletedAsync(), null);
            }
        }

        protected virtual void OnRunStartedAsync()
        {
        }

        protected virtual void OnRunCompletedAsync()
        {
        }

        protected virtual void OnDisposed()
        {
        }
    }
}
