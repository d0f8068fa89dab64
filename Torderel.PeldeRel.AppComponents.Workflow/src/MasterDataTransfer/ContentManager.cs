/*
 * Fills the start page's workspace: the command-line help (a CommandLineHelpWorkItem with its view) or the wizard (its
 * MainWorkItem with the wizard's start page, which hands the main work item its page workspace), each made through the
 * smart-part manager in a work item below the root.
 */
namespace Torderel.PeldeRel.AppComponents.Workflow.MasterDataTransfer
{
    using Torderel.Framework.PlugInModel;
    using Torderel.Framework.PresentationModel.SmartParts;
    using Torderel.Framework.PresentationModel.Workspaces;
    using Torderel.Framework.ServiceModel;
    using Torderel.Framework.WorkItemModel;
    using Torderel.PeldeRel.AppComponents.PrivateInterface.Workflow.MasterDataTransfer;
    using Torderel.PeldeRel.AppComponents.Workflow.MasterDataTransfer.OpCodes;
    using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;

    /// <summary>
    /// Registered under IContentManager, so callers reach this class through that interface.
    /// </summary>
    [Service(typeof(IContentManager))]
    public sealed class ContentManager : IContentManager
    {
        /// <summary>
        /// Keys of the views that the smart-part manager builds. Show passes a key as both of the
        /// first two arguments to AddNewSmartPart.
        /// </summary>
        public const string CommandLineHelpViewKey = "Torderel.PeldeRel.AppComponents.Presentation.MasterDataTransfer.CommandLineHelpView";

        public const string WizardMasterDataSelectionViewKey = "Torderel.PeldeRel.AppComponents.Presentation.MasterDataTransfer.WizardMasterDataSelectionView";

        public const string WizardStartPageViewKey = "Torderel.PeldeRel.AppComponents.Presentation.MasterDataTransfer.WizardStartPageView";

        /// <summary>
        /// Holds the root of the injected work item's tree rather than the injected work item
        /// itself, so every work item started here is a direct child of the root.
        /// </summary>
        private readonly WorkItem rootWorkItem;

        public ContentManager([ServiceDependency] WorkItem rootWorkItem)
        {
            this.rootWorkItem = rootWorkItem.RootWorkItem;
        }

        /// <summary>
        /// Each call adds and runs a new help work item below the root; none is terminated here.
        /// The work item is run before its view is built.
        /// </summary>
        public void StartCommandLineHelp(IWorkspace workspace)
        {
            using (DmsRecorder.RecordScope(Reasons.StartUp, ContentWorkItemModule.StartCommandLineHelp, null, Namespace.TraceCategory, this))
            {
                var workItem = this.rootWorkItem.WorkItems.AddNew<CommandLineHelpWorkItem>();
                workItem.Run();
                this.Show(workItem, CommandLineHelpViewKey, workspace);
            }
        }

        /// <summary>
        /// Same order as the help: a new MainWorkItem is added below the root and run, and then the
        /// wizard's start-page view is built in it.
        /// </summary>
        public void StartMasterDataTransferWizard(IWorkspace workspace)
        {
            using (DmsRecorder.RecordScope(Reasons.StartUp, ContentWorkItemModule.StartMasterDataTransferWizard, null, Namespace.TraceCategory, this))
            {
                var workItem = this.rootWorkItem.WorkItems.AddNew<MainWorkItem>();
                workItem.Run();
                this.Show(workItem, WizardStartPageViewKey, workspace);
            }
        }

        /// <summary>
        /// The view comes from the new work item's own smart-part manager, with that work item as
        /// its owner. Only the view's platform object is handed to the caller's workspace.
        /// </summary>
        private void Show(WorkItem workItem, string viewKey, IWorkspace workspace)
        {
            var view = workItem.Services.Get<ISmartPartManager>(true).AddNewSmartPart(viewKey, viewKey, workItem);
            workspace.Show(view.PlatformObject);
        }
    }
}
