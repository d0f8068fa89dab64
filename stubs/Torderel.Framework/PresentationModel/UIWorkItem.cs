// Stand-in for the vendor framework's UI work item: a work item of a program with a user interface. Made on the UI
// thread, it gives the work-item tree that thread's context for ThreadOption.UserInterface where the tree has none.
namespace Torderel.Framework.PresentationModel
{
    using System.Threading;
    using System.Windows.Forms;
    using Torderel.Framework.WorkItemModel;

    public class UIWorkItem : WorkItem
    {
        protected override void OnRunStarted()
        {
            if (this.MainSynchronizationContext == null && SynchronizationContext.Current is WindowsFormsSynchronizationContext context)
            {
                this.MainSynchronizationContext = context;
            }

            base.OnRunStarted();
        }
    }
}
