/*
 * The main work item of the master-data transfer wizard (started by the content manager with the wizard's start page,
 * the frame with the page workspace and the Back/Next/Finish/Close buttons). Once the start page hands it the page
 * workspace it runs the wizard work item with its selection, summary and result pages, activates its action context and shows
 * the selection page. Next shows the summary, Back the selection again; Finish runs the transfer of the picked kinds
 * (MasterDataTransferWizardWorkItem.TransferSelectedMasterData) and shows the result page; Close ends the program by
 * closing the shell. The buttons' states are asked again whenever the page or the wizard's state changes.
 */
namespace Torderel.PeldeRel.AppComponents.Workflow.MasterDataTransfer
{
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using Torderel.Framework.ActionModel;
    using Torderel.Framework.EventModel;
    using Torderel.Framework.PresentationModel;
    using Torderel.Framework.PresentationModel.SmartParts;
    using Torderel.Framework.PresentationModel.Workspaces;
    using Torderel.PeldeRel.AppComponents.PrivateInterface.Business.MasterDataTransfer;
    using Torderel.PeldeRel.AppComponents.PrivateInterface.Exceptions.MasterDataTransfer;
    using Torderel.PeldeRel.AppComponents.PrivateInterface.Workflow.MasterDataTransfer;
    using Torderel.PeldeRel.AppComponents.Workflow.MasterDataTransfer.OpCodes;
    using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;

    public class MainWorkItem : UIWorkItem, IMasterDataTransferMainWorkItem
    {
        public const string WizardSummaryViewKey = "Torderel.PeldeRel.AppComponents.Presentation.MasterDataTransfer.WizardSummaryView";

        public const string WizardResultViewKey = "Torderel.PeldeRel.AppComponents.Presentation.MasterDataTransfer.WizardResultView";

        private const string SelectedOptionsStateKey = "Torderel.PeldeRel.AppComponents.MasterDataTransfer.StateKeys.MasterDataTransferWizardWorkItem.SelectedOptions";

        private readonly Dictionary<Page, object> pages = new Dictionary<Page, object>();
        private IWorkspace pageWorkspace;
        private MasterDataTransferWizardWorkItem wizard;
        private MainActionContext actionContext;

        public enum Page
        {
            None,
            Selection,
            Summary,
            Result,
        }

        [EventPublication("topic://IActionManager/ActivateActionContext")]
        public event EventHandler<ActionContextEventArgs> ActivateActionContext;

        public Page CurrentPage { get; private set; }

        public bool AnythingSelected
            => this.wizard?.State[SelectedOptionsStateKey] is DataTransferOptions options && (options.Clients || options.Pfb || options.Orders || options.CaseFiles);

        public void StartWizard(IWorkspace pageWorkspace)
        {
            using (DmsRecorder.RecordScope(Reasons.StartUp, MainWorkItemModule.StartWizard, null, Namespace.TraceCategory, this))
            {
                this.pageWorkspace = pageWorkspace;
                var actionManager = this.Services.Get<IActionManager>(true);
                foreach (var key in new[] { MainActionContext.BackActionKey, MainActionContext.NextActionKey, MainActionContext.FinishActionKey, MainActionContext.CloseActionKey })
                {
                    if (actionManager.GetAction(key) == null)
                    {
                        actionManager.AddNewAction(key);
                    }
                }

                this.wizard = this.WorkItems.AddNew<MasterDataTransferWizardWorkItem>();
                this.wizard.Run();
                this.wizard.State.StateChanged += (sender, e) => actionManager.QueryStatus(this.actionContext);
                this.actionContext = this.Items.AddNew<MainActionContext>();
                this.ActivateActionContext?.Invoke(this, new ActionContextEventArgs(this.actionContext, true, true));
                var smartParts = this.Services.Get<ISmartPartManager>(true);
                this.pages[Page.Selection] = smartParts.AddNewSmartPart(ContentManager.WizardMasterDataSelectionViewKey, ContentManager.WizardMasterDataSelectionViewKey, this.wizard).PlatformObject;
                // The summary and result pages follow the wizard's state from now on (their texts come as state changes).
                this.pages[Page.Summary] = smartParts.AddNewSmartPart(WizardSummaryViewKey, WizardSummaryViewKey, this.wizard).PlatformObject;
                this.pages[Page.Result] = smartParts.AddNewSmartPart(WizardResultViewKey, WizardResultViewKey, this.wizard).PlatformObject;
                this.ShowPage(Page.Selection);
            }
        }

        public void ShowPage(Page page)
        {
            using (DmsRecorder.RecordScope(Reasons.Event, MainWorkItemModule.ShowPage, null, Namespace.TraceCategory, this))
            {
                this.CurrentPage = page;
                this.pageWorkspace.Show(this.pages[page]);
                this.Services.Get<IActionManager>(true).QueryStatus(this.actionContext);
            }
        }

        /// <summary>Runs the transfer of the picked kinds and shows its result.</summary>
        public void Transfer()
        {
            using (DmsRecorder.RecordScope(Reasons.BusinessOperations, MainWorkItemModule.Transfer, null, Namespace.TraceCategory, this))
            {
                try
                {
                    Cursor.Current = Cursors.WaitCursor;
                    this.wizard.TransferSelectedMasterData();
                    this.ShowPage(Page.Result);
                }
                catch (Exception ex)
                {
                    DmsMasterDataTransferUnhandledExceptionHandler.HandleException(ex, null, this, MainWorkItemModule.Transfer, Namespace.TraceCategory);
                }
                finally
                {
                    Cursor.Current = Cursors.Default;
                }
            }
        }

        public void Close()
        {
            using (DmsRecorder.RecordScope(Reasons.Event, MainWorkItemModule.Close, null, Namespace.TraceCategory, this))
            {
                (this.Services.Get<IShellWorkspace>(false)?.MainWindow.PlatformObject as Form)?.Close();
            }
        }
    }
}
