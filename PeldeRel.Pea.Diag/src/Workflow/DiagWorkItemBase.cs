/*
 * Common part of the diagnostics tool's work items: each makes itself resolvable as its workflow interface (the
 * controllers of its view ask WorkItem.Services for it), creates its view when it runs and shows it on the tool's
 * pages (the workspace ToolPagesWorkspace of the tool's root work item).
 */
using System;
using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.PresentationModel;
using Torderel.Framework.PresentationModel.SmartParts;

namespace PeldeRel.Pea.Diag.Workflow
{
    public abstract class DiagWorkItemBase : UIWorkItem
    {
        /// <summary>The workspace of the tool that shows its pages.</summary>
        public const string ToolPagesWorkspace = "PeldeRel.Pea.Diag.ToolPages";

        private readonly Type workflowInterface;
        private readonly string smartPartKey;

        protected DiagWorkItemBase(Type workflowInterface, string smartPartKey)
        {
            this.workflowInterface = workflowInterface;
            this.smartPartKey = smartPartKey;
        }

        public ISmartPart SmartPart { get; private set; }

        protected override void OnInitialized()
        {
            base.OnInitialized();
            this.Services.RegisterDependency(this.workflowInterface, this);
        }

        protected override void OnTerminated()
        {
            this.Services.UnregisterDependency(new DependencyResolutionLocatorKey(this.workflowInterface, null));
            base.OnTerminated();
        }

        protected override void OnRunStarted()
        {
            base.OnRunStarted();
            this.LoadState();
            if (this.smartPartKey != null)
            {
                this.SmartPart = this.Services.Get<ISmartPartManager>(true).AddNewSmartPart(this.smartPartKey, this.smartPartKey, this);
                this.Workspaces[ToolPagesWorkspace]?.Show(this.SmartPart.PlatformObject);
            }
        }

        /// <summary>Fills the state the view shows before it is made.</summary>
        protected virtual void LoadState()
        {
        }
    }
}
