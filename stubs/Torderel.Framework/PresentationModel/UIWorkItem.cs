// Stand-in for the framework's UI work item: a work item whose run can go on on a thread of its own (an overridden
// OnRunStartedAsync runs there after OnRunStarted, see WorkItem) and that is told when it is disposed.
// Made on the UI thread, it gives the work-item tree that thread's context for ThreadOption.UserInterface where the tree
// has none. Its workspaces are found by name here or in its parents.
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

        public WorkspaceCollection Workspaces { get; }

        protected override void OnRunStarted()
        {
            if (this.MainSynchronizationContext == null && SynchronizationContext.Current is WindowsFormsSynchronizationContext context)
            {
                this.MainSynchronizationContext = context;
            }

            base.OnRunStarted();
        }

        protected virtual void OnDisposed()
        {
        }
    }
}
