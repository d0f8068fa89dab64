/*
 * Base of the micropart work items (the modal browse dialogs): when run it lets the derived work item create its
 * workspaces and then its smart parts through the framework's managers, and when terminating it lets it release them
 * (OnTerminating(CancelEventArgs)). ToSmartPartControl gives a smart part's view control; AsWorkItem gives the work
 * item to callers that hold one of its micropart contracts.
 */
namespace Torderel.PeldeRel.AppComponents.Workflow.Microparts
{
    using System.ComponentModel;
    using System.Windows.Forms;
    using Torderel.Framework.Messages;
    using Torderel.Framework.PresentationModel;
    using Torderel.Framework.PresentationModel.SmartParts;
    using Torderel.Framework.PresentationModel.Workspaces;
    using Torderel.Framework.WorkItemModel;
    using Torderel.PeldeRel.AppComponents.PrivateInterface.Workflow.Microparts;

    public abstract class DmsBaseMicropartWorkItem : UIWorkItem, IDmsMicropartWorkItem
    {
        public WorkItem AsWorkItem() => this;

        protected ISmartPartManager SmartPartManager => this.Services.Get<ISmartPartManager>(true);

        protected IMessageManager MessageManager => this.Services.Get<IMessageManager>(true);

        protected IWorkspaceManager WorkspaceManager => this.Services.Get<IWorkspaceManager>(true);

        protected override void OnRunStarted()
        {
            base.OnRunStarted();
            this.InitializeWorkspaces();
            this.InitializeSmartParts();
        }

        protected virtual void InitializeWorkspaces()
        {
        }

        protected virtual void InitializeSmartParts()
        {
        }

        protected override void OnTerminating()
        {
            this.OnTerminating(new CancelEventArgs());
            base.OnTerminating();
        }

        protected virtual void OnTerminating(CancelEventArgs args)
        {
        }

        protected static Control ToSmartPartControl(ISmartPart smartPart) => smartPart?.PlatformObject as Control;
    }
}
