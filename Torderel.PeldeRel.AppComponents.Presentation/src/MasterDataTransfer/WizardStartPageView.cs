/*
 * The wizard's start page: the frame of the master-data transfer wizard, a deck workspace for its pages above a row of
 * buttons (Back, Next, Finish, Close). When the control is created the controller binds the buttons to the wizard's
 * actions and hands the workspace to the wizard's main work item.
 */
namespace Torderel.PeldeRel.AppComponents.Presentation.MasterDataTransfer
{
    using System;
    using System.Windows.Forms;
    using Torderel.Framework.ObjectBuilder;
    using Torderel.Framework.PresentationModel.SmartParts;
    using Torderel.PeldeRel.AppComponents.Presentation.MasterDataTransfer.OpCodes;
    using Torderel.PeldeRel.AppComponents.PrivateInterface.Exceptions;
    using Torderel.PeldeRel.AppComponents.PrivateInterface.Exceptions.MasterDataTransfer;
    using Torderel.PeldeRel.Shared.Interfaces;
    using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;

    /// <summary>
    /// Marks the view as a smart part under an id equal to its own full type name.
    /// </summary>
    [SmartPart("Torderel.PeldeRel.AppComponents.Presentation.MasterDataTransfer.WizardStartPageView")]
    public class WizardStartPageView : UserControl
    {
        /// <summary>
        /// Created in InitializeComponent and handed to the controller's StartWizard once the
        /// control is created.
        /// </summary>
        private Torderel.Framework.Windows.Forms.DeckWorkspace deckWorkspacePages;
        /// <summary>
        /// Flows right to left, so Close, added first, sits at the right edge and Back, added last,
        /// at the left.
        /// </summary>
        private FlowLayoutPanel flowLayoutPanelButtons;
        private Button buttonBack;
        private Button buttonNext;
        private Button buttonFinish;
        private Button buttonClose;

        /// <summary>
        /// Marks this as the constructor the object builder uses.
        /// </summary>
        [InjectionConstructor]
        public WizardStartPageView()
        {
            using (DmsRecorder.RecordScope(Reasons.Trace, WizardStartPageViewModule.Constructor, null, Namespace.TraceCategory, this))
            {
                try
                {
                    this.InitializeComponent();
                }
                catch (Exception ex)
                {
                    // The failure is recorded first; system exceptions are then rethrown
                    // unchanged, and any other exception is wrapped in a presentation exception
                    // that keeps it as the inner exception.
                    DmsRecorder.RecordError(Reasons.Error, WizardStartPageViewModule.Constructor, Namespace.TraceCategory, ex);
                    if (DmsExceptionHelper.IsSystemException(ex))
                    {
                        throw;
                    }

                    throw new DmsAppComponentsPresentationException("Initializing WizardStartPageView failed!", ex);
                }
            }
        }

        /// <summary>
        /// Set by the object builder with a new controller; OnCreateControl reads it, so it must be
        /// set before the control is created.
        /// </summary>
        [CreateNew]
        public WizardStartPageController Controller { get; set; }

        protected override void OnCreateControl()
        {
            using (DmsRecorder.RecordScope(Reasons.Trace, WizardStartPageViewModule.OnCreateControl, null, Namespace.TraceCategory, this))
            {
                try
                {
                    // The four buttons are bound before the workspace is handed over, so they
                    // already follow their actions when the wizard starts.
                    base.OnCreateControl();
                    this.Controller.AddActionBinding(this.buttonBack, WizardStartPageController.BackActionKey);
                    this.Controller.AddActionBinding(this.buttonNext, WizardStartPageController.NextActionKey);
                    this.Controller.AddActionBinding(this.buttonFinish, WizardStartPageController.FinishActionKey);
                    this.Controller.AddActionBinding(this.buttonClose, WizardStartPageController.CloseActionKey);
                    this.Controller.StartWizard(this.deckWorkspacePages);
                }
                catch (Exception ex)
                {
                    // Errors are not rethrown but passed to the handler with no form and the
                    // controller's work item, which is null when the controller itself is missing.
                    DmsMasterDataTransferUnhandledExceptionHandler.HandleException(ex, (Form)null, this.Controller?.WorkItem, WizardStartPageViewModule.OnCreateControl, Namespace.TraceCategory);
                }
            }
        }

        /// <summary>
        /// Docked controls are laid out from the last added to the first, so the button panel,
        /// added after the deck, takes its 40 pixels at the bottom before the deck fills the rest.
        /// </summary>
        private void InitializeComponent()
        {
            this.deckWorkspacePages = new Torderel.Framework.Windows.Forms.DeckWorkspace();
            this.flowLayoutPanelButtons = new FlowLayoutPanel();
            this.buttonBack = new Button();
            this.buttonNext = new Button();
            this.buttonFinish = new Button();
            this.buttonClose = new Button();
            this.flowLayoutPanelButtons.SuspendLayout();
            this.SuspendLayout();
            this.deckWorkspacePages.Dock = DockStyle.Fill;
            this.deckWorkspacePages.Name = "deckWorkspacePages";
            this.flowLayoutPanelButtons.Dock = DockStyle.Bottom;
            this.flowLayoutPanelButtons.FlowDirection = FlowDirection.RightToLeft;
            this.flowLayoutPanelButtons.Height = 40;
            this.flowLayoutPanelButtons.Padding = new Padding(6);
            this.flowLayoutPanelButtons.Name = "flowLayoutPanelButtons";
            this.flowLayoutPanelButtons.Controls.AddRange(new Control[] { this.buttonClose, this.buttonFinish, this.buttonNext, this.buttonBack });
            this.buttonBack.Name = "buttonBack";
            this.buttonBack.Text = "< Zurück";
            this.buttonBack.Size = new System.Drawing.Size(100, 25);
            this.buttonNext.Name = "buttonNext";
            this.buttonNext.Text = "Weiter >";
            this.buttonNext.Size = new System.Drawing.Size(100, 25);
            this.buttonFinish.Name = "buttonFinish";
            this.buttonFinish.Text = "Fertig stellen";
            this.buttonFinish.Size = new System.Drawing.Size(100, 25);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Text = "Schließen";
            this.buttonClose.Size = new System.Drawing.Size(100, 25);
            this.Controls.Add(this.deckWorkspacePages);
            this.Controls.Add(this.flowLayoutPanelButtons);
            this.Name = "WizardStartPageView";
            this.Size = new System.Drawing.Size(800, 600);
            this.flowLayoutPanelButtons.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
