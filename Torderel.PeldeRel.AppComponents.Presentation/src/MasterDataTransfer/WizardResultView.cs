/*
 * Fills a results page of the master data transfer wizard from values held by the
 * WizardResultController in Controller. When the control is created, only the info banner is
 * filled. The per-category rows, the ID assignment notice and the log link are filled when the
 * DataTransferResult state changes. That handler disables the shell's main window, fills
 * everything through InitControls, and hooks Application.Idle so the window is enabled again and
 * brought to the front once pending messages are handled. Each step runs inside a recorder scope
 * and wraps unexpected failures in DmsAppComponentsPresentationException, while system exceptions
 * and already wrapped ones pass through unchanged.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Torderel.PeldeRel.AppComponents.PrivateInterface.Exceptions;
using Torderel.PeldeRel.Shared.Interfaces;
using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;
using Torderel.Framework;
using Torderel.Framework.ApplicationModel;
using Torderel.Framework.EventModel;
using Torderel.Framework.Interop.WinApi.WindowsMgt;
using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.PresentationModel;
using Torderel.Framework.PresentationModel.SmartParts;
using Torderel.Framework.PresentationModel.Workspaces;
using Torderel.Framework.StateModel;
using Torderel.Framework.WorkItemModel;

namespace Torderel.PeldeRel.AppComponents.Presentation.MasterDataTransfer
{
    /// <summary>
    /// The WizardResultView class implements the user control for the result view of the wizard. 
    /// </summary>
    [SmartPart("Torderel.PeldeRel.AppComponents.Presentation.MasterDataTransfer.WizardResultView")]
    public partial class WizardResultView : UserControl
    {
        #region datamember

        /// <summary>
        /// Set through the Controller property. Every Init method and the MainForm lookup read it
        /// without a null check, so it has to be set before the control is created or a state
        /// change arrives.
        /// </summary>
        private WizardResultController controller;
        /// <summary>
        /// Cache for the shell's main window. It stays null until MainForm resolves it, and it also
        /// stays null if any lookup step fails, in which case the lookup runs again on the next
        /// access.
        /// </summary>
        private Control mainForm;

        #endregion

        #region ctor

        /// <summary>
        /// Initializes a new instance of the class WizardResultView.
        /// </summary>
        /// <exception cref="DmsAppComponentsPresentationException">If the initialization fails.</exception>
        public WizardResultView()
        {
            // The recorder scope covers the whole constructor, so the catch below records the
            // failure inside that scope before deciding how to rethrow.
            using (DmsRecorder.RecordScope(Reasons.StartFunction, OpCodes.WizardResultViewModule.Constructor,
                null, Namespace.TraceCategory, this))
            {
                try
                {
                    InitializeComponent();
                }
                catch (Exception ex)
                {
                    DmsRecorder.RecordError(Reasons.TechnicalException, OpCodes.WizardResultViewModule.Constructor,
                        Namespace.TraceCategory, ex);

                    // System exceptions, and exceptions that already are
                    // DmsAppComponentsPresentationException, are rethrown as they are and keep
                    // their stack. Only other exceptions are wrapped, so a failure passing up
                    // through nested methods that all use this pattern is wrapped once, not again
                    // at each level.
                    if (ex.IsSystemException())
                    {
                        throw;
                    }

                    if (ex.IsOfType<DmsAppComponentsPresentationException>())
                    {
                        throw;
                    }

                    // The original exception becomes the inner exception, so callers can still
                    // reach the real cause.
                    throw new DmsAppComponentsPresentationException("Initializing WizardResultView failed!", ex);
                }
            }
        }

        #endregion

        #region properties

        #region Controller

        /// <summary>
        /// Gets / sets the Controller.
        /// </summary>
        [CreateNew]
        public WizardResultController Controller
        {
            get
            {
                return this.controller;
            }
            set
            {
                // No check is made here: a null value is stored and only fails later, when an Init
                // method or MainForm dereferences it.
                this.controller = value;
            }
        }

        #endregion

        #region MainForm

        /// <summary>
        /// Resolves the main window in several steps. It goes from the controller's work item to
        /// the root work item as a UIWorkItem, takes its "ShellWorkspace" workspace as an
        /// ISdiWorkspace, and casts the platform object of that workspace's main window to a
        /// Control. Each step uses as, so any mismatch makes the property return null rather than
        /// throw, and callers check for null before touching Enabled.
        /// </summary>
        private Control MainForm
        {
            get
            {
                // Only a successful lookup is cached; a failed one leaves the field null so a
                // later access tries again.
                if (this.mainForm == null)
                {
                    UIWorkItem uiWorkItem = Controller.WorkItem.RootWorkItem as UIWorkItem;

                    if (uiWorkItem != null)
                    {
                        ISdiWorkspace sdiWorkspace = uiWorkItem.Workspaces["ShellWorkspace"] as ISdiWorkspace;

                        if (sdiWorkspace != null)
                        {
                            this.mainForm = sdiWorkspace.MainWindow.PlatformObject as Control;
                        }
                    }
                }

                return this.mainForm;
            }
        }
        #endregion

        #endregion

        #region methods

        #region protected

        /// <summary>
        /// Creates the control.
        /// </summary>
        protected override void OnCreateControl()
        {
            // Only the info banner is filled here. The result rows are filled later by
            // DataTransferResultReceived, so until then they keep the designer's empty content.
            using (DmsRecorder.RecordScope(Reasons.StartFunction, OpCodes.WizardResultViewModule.OnCreateControl,
                null, Namespace.TraceCategory, this))
            {
                try
                {
                    // The base call comes first so that the UserControl's own creation handling,
                    // including its Load event, runs before the banner is set.
                    base.OnCreateControl();
                    InitInfoLabel();
                }
                catch (Exception ex)
                {
                    // Same record-then-rethrow pattern as the constructor; the wrapping message
                    // names this step so the wrapped exception shows where creation failed.
                    DmsRecorder.RecordError(Reasons.TechnicalException, OpCodes.WizardResultViewModule.OnCreateControl,
                        Namespace.TraceCategory, ex);

                    if (ex.IsSystemException())
                    {
                        throw;
                    }

                    if (ex.IsOfType<DmsAppComponentsPresentationException>())
                    {
                        throw;
                    }

                    throw new DmsAppComponentsPresentationException("Creating WizardResultView failed!", ex);
                }
            }
        }

        #endregion

        #region private

        /// <summary>
        /// Initializes the controls.
        /// </summary>
        private void InitControls()
        {
            // Fills the parts in the order they appear on screen, top to bottom, ending with the
            // log panel. There is no catch here because each Init method records and wraps its own
            // failure. The first failure stops the remaining steps, so later parts keep their
            // earlier content, and the exception goes on to DataTransferResultReceived.
            using (DmsRecorder.RecordScope(Reasons.StartFunction, OpCodes.WizardResultViewModule.InitControls,
                null, Namespace.TraceCategory, this))
            {
                InitGuidIdCalibrationMessage();
                InitCompaniesAndStructuresResult();
                InitClientsResult();
                InitPfbResult();
                InitOrdersResult();
                InitCaseFilesResult();
                InitLogMessage();
            }
        }

        /// <summary>
        /// Initializes the info label.
        /// </summary>
        /// <exception cref="DmsAppComponentsPresentationException">If the initialization fails.</exception>
        private void InitInfoLabel()
        {
            using (DmsRecorder.RecordScope(Reasons.StartFunction, OpCodes.WizardResultViewModule.InitInfoLabel,
                null, Namespace.TraceCategory, this))
            {
                try
                {
                    // An opaque gray (alpha 255, each channel 190) replaces the Transparent
                    // background the designer gives this label, so the banner sits on a solid
                    // band.
                    this.LabelInfoText.BackColor = Color.FromArgb(255, 190, 190, 190);
                    this.LabelInfoText.Text = Controller.InfoText;
                }
                catch (Exception ex)
                {
                    DmsRecorder.RecordError(Reasons.TechnicalException, OpCodes.WizardResultViewModule.InitInfoLabel,
                        Namespace.TraceCategory, ex);

                    if (ex.IsSystemException())
                    {
                        throw;
                    }

                    if (ex.IsOfType<DmsAppComponentsPresentationException>())
                    {
                        throw;
                    }

                    throw new DmsAppComponentsPresentationException("Initializing InfoLabel failed!", ex);
                }
            }
        }

        /// <summary>
        /// Initializes controls for the GuidIdAssignmentMessage.
        /// </summary>
        /// <exception cref="DmsAppComponentsPresentationException">If the initialization fails.</exception>
        private void InitGuidIdCalibrationMessage()
        {
            using (DmsRecorder.RecordScope(Reasons.StartFunction, OpCodes.WizardResultViewModule.InitGuidIdCalibrationMessage,
                null, Namespace.TraceCategory, this))
            {
                try
                {
                    // The icon and the label share one visibility flag, so the notice appears
                    // whole or not at all; image and text are assigned even when it is hidden.
                    this.PictureBoxResultGuidIdAssignment.Visible = Controller.GuidIdAssignmentMessageVisible;
                    this.PictureBoxResultGuidIdAssignment.Image = Controller.GuidIdAssignmentMessageIndicator;

                    this.LabelGuidIdAssignment.Visible = Controller.GuidIdAssignmentMessageVisible;
                    this.LabelGuidIdAssignment.Text = Controller.GuidIdAssignmentMessage;
                }
                catch (Exception ex)
                {
                    DmsRecorder.RecordError(Reasons.TechnicalException, OpCodes.WizardResultViewModule.InitGuidIdCalibrationMessage,
                        Namespace.TraceCategory, ex);

                    if (ex.IsSystemException())
                    {
                        throw;
                    }

                    if (ex.IsOfType<DmsAppComponentsPresentationException>())
                    {
                        throw;
                    }

                    throw new DmsAppComponentsPresentationException("Initializing GuidIdCalibrationMessage failed!", ex);
                }
            }
        }

        /// <summary>
        /// Initializes the controls for the CompaniesAndStructures result.
        /// </summary>
        /// <exception cref="DmsAppComponentsPresentationException">If the initialization fails.</exception>
        private void InitCompaniesAndStructuresResult()
        {
            using (DmsRecorder.RecordScope(Reasons.StartFunction, OpCodes.WizardResultViewModule.InitCompaniesAndStructuresResult,
                null, Namespace.TraceCategory, this))
            {
                try
                {                   
                    // The icon and the category title follow the visibility flag in both branches
                    // below. Only the count cells and the message label depend on whether a
                    // message is present.
                    this.PictureBoxResultCompaniesAndStructures.Visible = Controller.CompaniesAndStructuresResultVisible;
                    this.PictureBoxResultCompaniesAndStructures.Image = Controller.CompaniesAndStructuresResultIndicator;

                    this.LabelCompaniesAndStructures.Visible = Controller.CompaniesAndStructuresResultVisible;
                    this.LabelCompaniesAndStructures.Text = Controller.CompaniesAndStructures;

                    // A message replaces the count. Example: a null or "" message shows Amount, Of
                    // and Total, each visible per CompaniesAndStructuresResultVisible, and hides
                    // the message label. A message "x" hides all three and shows the message
                    // label, which is made visible even if CompaniesAndStructuresResultVisible is
                    // false.
                    if(string.IsNullOrEmpty(Controller.CompaniesAndStructuresResultMessage))
                    {
                        this.LabelCompaniesAndStructuresResultAmount.Visible = Controller.CompaniesAndStructuresResultVisible;
                        this.LabelCompaniesAndStructuresResultAmount.Text = Controller.CompaniesAndStructuresResultAmount;

                        this.LabelCompaniesAndStructuresResultOf.Visible = Controller.CompaniesAndStructuresResultVisible;
                        this.LabelCompaniesAndStructuresResultOf.Text = Controller.CompaniesAndStructuresResultOf;

                        this.LabelCompaniesAndStructuresResultTotal.Visible = Controller.CompaniesAndStructuresResultVisible;
                        this.LabelCompaniesAndStructuresResultTotal.Text = Controller.CompaniesAndStructuresResultTotal;

                        // The message label is hidden explicitly because this handler can run
                        // again on a later state change; otherwise a message shown earlier would
                        // stay over the counts.
                        this.LabelCompaniesAndStructuresMessage.Visible = false;
                    }
                    else
                    {
                        this.LabelCompaniesAndStructuresResultOf.Visible = false;
                        this.LabelCompaniesAndStructuresResultTotal.Visible = false;
                        this.LabelCompaniesAndStructuresResultAmount.Visible = false;

                        // The message label spans seven columns starting at the column before the
                        // counts, covering the Amount, Of and Total cells, which is why those
                        // three are hidden in this branch.
                        this.LabelCompaniesAndStructuresMessage.Text = Controller.CompaniesAndStructuresResultMessage;
                        this.LabelCompaniesAndStructuresMessage.Visible = true;
                    }
                }
                catch (Exception ex)
                {
                    DmsRecorder.RecordError(Reasons.TechnicalException, OpCodes.WizardResultViewModule.InitCompaniesAndStructuresResult,
                        Namespace.TraceCategory, ex);

                    if (ex.IsSystemException())
                    {
                        throw;
                    }

                    if (ex.IsOfType<DmsAppComponentsPresentationException>())
                    {
                        throw;
                    }

                    throw new DmsAppComponentsPresentationException("Initializing CompaniesAndStructuresResult failed!", ex);
                }
            }
        }

        /// <summary>
        /// Initializes the controls for the Clients result.
        /// </summary>
        /// <exception cref="DmsAppComponentsPresentationException">If the initialization fails.</exception>
        private void InitClientsResult()
        {
            using (DmsRecorder.RecordScope(Reasons.StartFunction, OpCodes.WizardResultViewModule.InitClientsResult,
                null, Namespace.TraceCategory, this))
            {
                try
                {
                    // Same scheme as the companies row, for the fourth table row: icon and title
                    // follow ClientsResultVisible, and a non-empty ClientsResultMessage swaps the
                    // three count labels for the message label.
                    this.PictureBoxResultClients.Visible = Controller.ClientsResultVisible;
                    this.PictureBoxResultClients.Image = Controller.ClientsResultIndicator;

                    this.LabelClients.Visible = Controller.ClientsResultVisible;
                    this.LabelClients.Text = Controller.Clients;

                    if(string.IsNullOrEmpty(Controller.ClientsResultMessage))
                    {
                        this.LabelClientsResultAmount.Visible = Controller.ClientsResultVisible;
                        this.LabelClientsResultAmount.Text = Controller.ClientsResultAmount;

                        this.LabelClientsResultOf.Visible = Controller.ClientsResultVisible;
                        this.LabelClientsResultOf.Text = Controller.ClientsResultOf;

                        this.LabelClientsResultTotal.Visible = Controller.ClientsResultVisible;
                        this.LabelClientsResultTotal.Text = Controller.ClientsResultTotal;

                        // Reset on every run so a message from an earlier result doesn't linger
                        // beside the new counts.
                        this.LabelClientsMessage.Visible = false;
                    }
                    else
                    {
                        this.LabelClientsResultOf.Visible = false;
                        this.LabelClientsResultTotal.Visible = false;
                        this.LabelClientsResultAmount.Visible = false;

                        this.LabelClientsMessage.Text = Controller.ClientsResultMessage;
                        this.LabelClientsMessage.Visible = true;
                    }
                }
                catch (Exception ex)
                {
                    DmsRecorder.RecordError(Reasons.TechnicalException, OpCodes.WizardResultViewModule.InitClientsResult,
                        Namespace.TraceCategory, ex);

                    if (ex.IsSystemException())
                    {
                        throw;
                    }

                    if (ex.IsOfType<DmsAppComponentsPresentationException>())
                    {
                        throw;
                    }

                    throw new DmsAppComponentsPresentationException("Initializing ClientsResult failed!", ex);
                }
            }
        }

        /// <summary>
        /// Initializes the controls for the Pfb result.
        /// </summary>
        /// <exception cref="DmsAppComponentsPresentationException">If the initialization fails.</exception>
        private void InitPfbResult()
        {
            using (DmsRecorder.RecordScope(Reasons.StartFunction, OpCodes.WizardResultViewModule.InitPfbResult,
                null, Namespace.TraceCategory, this))
            {
                try
                {
                    // The fifth table row uses the same scheme with the Pfb values from the
                    // controller.
                    this.PictureBoxResultPfb.Visible = Controller.PfbResultVisible;
                    this.PictureBoxResultPfb.Image = Controller.PfbResultIndicator;

                    this.LabelPfb.Visible = Controller.PfbResultVisible;
                    this.LabelPfb.Text = Controller.Pfb;

                    // Null and empty both count as no message, so an empty string from the
                    // controller shows the count rather than a blank message.
                    if(string.IsNullOrEmpty(Controller.PfbResultMessage))
                    {
                        this.LabelPfbResultAmount.Visible = Controller.PfbResultVisible;
                        this.LabelPfbResultAmount.Text = Controller.PfbResultAmount;

                        this.LabelPfbResultOf.Visible = Controller.PfbResultVisible;
                        this.LabelPfbResultOf.Text = Controller.PfbResultOf;

                        this.LabelPfbResultTotal.Visible = Controller.PfbResultVisible;
                        this.LabelPfbResultTotal.Text = Controller.PfbResultTotal;

                        this.LabelPfbMessage.Visible = false;
                    }
                    else
                    {
                        this.LabelPfbResultOf.Visible = false;
                        this.LabelPfbResultTotal.Visible = false;
                        this.LabelPfbResultAmount.Visible = false;

                        this.LabelPfbMessage.Text = Controller.PfbResultMessage;
                        this.LabelPfbMessage.Visible = true;
                    }
                }
                catch (Exception ex)
                {
                    DmsRecorder.RecordError(Reasons.TechnicalException, OpCodes.WizardResultViewModule.InitPfbResult,
                        Namespace.TraceCategory, ex);

                    if (ex.IsSystemException())
                    {
                        throw;
                    }

                    if (ex.IsOfType<DmsAppComponentsPresentationException>())
                    {
                        throw;
                    }

                    throw new DmsAppComponentsPresentationException("Initializing PfbResult failed!", ex);
                }
            }
        }

        /// <summary>
        /// Initializes the controls for the Orders result.
        /// </summary>
        /// <exception cref="DmsAppComponentsPresentationException">If the initialization fails.</exception>
        private void InitOrdersResult()
        {
            using (DmsRecorder.RecordScope(Reasons.StartFunction, OpCodes.WizardResultViewModule.InitOrdersResult,
                null, Namespace.TraceCategory, this))
            {
                try
                {
                    // The sixth table row, same scheme with the Orders values.
                    this.PictureBoxResultOrders.Visible = Controller.OrdersResultVisible;
                    this.PictureBoxResultOrders.Image = Controller.OrdersResultIndicator;

                    this.LabelOrders.Visible = Controller.OrdersResultVisible;
                    this.LabelOrders.Text = Controller.Orders;

                    if(string.IsNullOrEmpty(Controller.OrdersResultMessage))
                    {
                        this.LabelOrdersResultAmount.Visible = Controller.OrdersResultVisible;
                        this.LabelOrdersResultAmount.Text = Controller.OrdersResultAmount;

                        this.LabelOrdersResultOf.Visible = Controller.OrdersResultVisible;
                        this.LabelOrdersResultOf.Text = Controller.OrdersResultOf;

                        this.LabelOrdersResultTotal.Visible = Controller.OrdersResultVisible;
                        this.LabelOrdersResultTotal.Text = Controller.OrdersResultTotal;

                        this.LabelOrdersMessage.Visible = false;
                    }
                    else
                    {
                        // All three count cells are hidden together so no part of the count stays
                        // visible under the message.
                        this.LabelOrdersResultOf.Visible = false;
                        this.LabelOrdersResultTotal.Visible = false;
                        this.LabelOrdersResultAmount.Visible = false;

                        this.LabelOrdersMessage.Text = Controller.OrdersResultMessage;
                        this.LabelOrdersMessage.Visible = true;
                    }
                }
                catch (Exception ex)
                {
                    DmsRecorder.RecordError(Reasons.TechnicalException, OpCodes.WizardResultViewModule.InitOrdersResult,
                        Namespace.TraceCategory, ex);

                    if (ex.IsSystemException())
                    {
                        throw;
                    }

                    if (ex.IsOfType<DmsAppComponentsPresentationException>())
                    {
                        throw;
                    }

                    throw new DmsAppComponentsPresentationException("Initializing OrdersResult failed!", ex);
                }
            }
        }

        /// <summary>
        /// Initializes the controls for the CaseFiles result.
        /// </summary>
        /// <exception cref="DmsAppComponentsPresentationException">If the initialization fails.</exception>
        private void InitCaseFilesResult()
        {
            using (DmsRecorder.RecordScope(Reasons.StartFunction, OpCodes.WizardResultViewModule.InitCaseFilesResult,
                null, Namespace.TraceCategory, this))
            {
                try
                {
                    // The last data row, same scheme with the CaseFiles values.
                    this.PictureBoxResultCaseFiles.Visible = Controller.CaseFilesResultVisible;
                    this.PictureBoxResultCaseFiles.Image = Controller.CaseFilesResultIndicator;

                    this.LabelCaseFiles.Visible = Controller.CaseFilesResultVisible;
                    this.LabelCaseFiles.Text = Controller.CaseFiles;

                    // A message made only of spaces is not empty, so it still replaces the count,
                    // leaving a line that looks blank.
                    if (string.IsNullOrEmpty(Controller.CaseFilesResultMessage))
                    {
                        this.LabelCaseFilesResultAmount.Visible = Controller.CaseFilesResultVisible;
                        this.LabelCaseFilesResultAmount.Text = Controller.CaseFilesResultAmount;

                        this.LabelCaseFilesResultOf.Visible = Controller.CaseFilesResultVisible;
                        this.LabelCaseFilesResultOf.Text = Controller.CaseFilesResultOf;

                        this.LabelCaseFilesResultTotal.Visible = Controller.CaseFilesResultVisible;
                        this.LabelCaseFilesResultTotal.Text = Controller.CaseFilesResultTotal;

                        this.LabelCaseFilesMessage.Visible = false;
                    }
                    else
                    {
                        this.LabelCaseFilesResultOf.Visible = false;
                        this.LabelCaseFilesResultTotal.Visible = false;
                        this.LabelCaseFilesResultAmount.Visible = false;

                        this.LabelCaseFilesMessage.Text = Controller.CaseFilesResultMessage;
                        this.LabelCaseFilesMessage.Visible = true;
                    }
                }
                catch (Exception ex)
                {
                    DmsRecorder.RecordError(Reasons.TechnicalException, OpCodes.WizardResultViewModule.InitCaseFilesResult,
                        Namespace.TraceCategory, ex);

                    if (ex.IsSystemException())
                    {
                        throw;
                    }

                    if (ex.IsOfType<DmsAppComponentsPresentationException>())
                    {
                        throw;
                    }

                    throw new DmsAppComponentsPresentationException("Initializing CaseFilesResult failed!", ex);
                }
            }
        }

        /// <summary>
        /// Initializes the controls for the LogMessage.
        /// </summary>
        /// <exception cref="DmsAppComponentsPresentationException">If the initialization fails.</exception>
        private void InitLogMessage()
        {
            using (DmsRecorder.RecordScope(Reasons.StartFunction, OpCodes.WizardResultViewModule.InitLogMessage,
                null, Namespace.TraceCategory, this))
            {
                try
                {
                    // The link covers the end of LogMessage, so LogLinkPath has to be the final
                    // part of that text. Example: message "See run.log" (11 characters) and path
                    // "run.log" (7) give Start 4 and Length 7, so only "run.log" is underlined.
                    // LinkData carries the path for OnLogFileLinkClicked to open. The link is made with the
                    // constructor: Mono's Start and Length setters fail on a link not yet in a LinkLabel.
                    var link = new LinkLabel.Link(
                                   Controller.LogMessage.Length - Controller.LogLinkPath.Length,
                                   Controller.LogLinkPath.Length,
                                   Controller.LogLinkPath);
                    // The link's range refers to character positions in the text set on the next
                    // line, so both must be taken from the same LogMessage value.
                    LinkLabelLogMessage.Links.Clear();
                    LinkLabelLogMessage.Links.Add(link);

                    LinkLabelLogMessage.Text = Controller.LogMessage;
                    // The link label and its icon share LogMessageVisible, so the log panel shows
                    // both or neither.
                    LinkLabelLogMessage.Visible = Controller.LogMessageVisible;

                    PictureBoxLogMessage.Image = Controller.LogMessageIndicator;
                    PictureBoxLogMessage.Visible = Controller.LogMessageVisible;
                }
                catch (Exception ex)
                {
                    DmsRecorder.RecordError(Reasons.TechnicalException, OpCodes.WizardResultViewModule.InitLogMessage,
                        Namespace.TraceCategory, ex);

                    if (ex.IsSystemException())
                    {
                        throw;
                    }

                    if (ex.IsOfType<DmsAppComponentsPresentationException>())
                    {
                        throw;
                    }

                    throw new DmsAppComponentsPresentationException("Initializing LogMessage failed!", ex);
                }
            }
        }
        #endregion

        #region eventhandling.method

        /// <summary>
        /// Handles the data transfer result received.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">StateChangedEventArgs</param>
        [StateChanged("Torderel.PeldeRel.AppComponents.MasterDataTransfer.StateKeys.MasterDataTransferWizardWorkItem.DataTransferResult",
             ThreadOption.UserInterface)]
        public void DataTransferResultReceived(object sender, StateChangedEventArgs e)
        {
            // The StateChanged attribute binds this handler to the DataTransferResult state key
            // with ThreadOption.UserInterface, which is why it can set control properties
            // directly.
            using (DmsRecorder.RecordScope(Reasons.StartFunction, OpCodes.WizardResultViewModule.DataTransferResultReceived,
                null, Namespace.TraceCategory, this))
            {
                try
                {
                    if (MainForm != null)
                    {
                        // The main window is disabled while the rows are being filled and stays
                        // disabled until the idle handler enables it again.
                        MainForm.Enabled = false;
                    }
                   
                    // Removing before adding leaves exactly one subscription, even if the state
                    // changes again before the application goes idle; two subscriptions would make
                    // the idle handler run twice.
                    Application.Idle -= OnApplicationIdleLoaded;
                    Application.Idle += OnApplicationIdleLoaded;

                    // The controls are filled after the idle hook is in place, so the window is
                    // enabled again only once the message queue has emptied after these updates.
                    InitControls();
                }
                catch (Exception)
                {
                    // If an exception has occurred, there is no reason any more to wait for the application idle.
                    if (MainForm != null)
                    {
                        MainForm.Enabled = true;
                    }
                    // A bare throw keeps the original stack. Failures from InitControls have
                    // already been recorded and, where needed, wrapped by the Init method that
                    // raised them.
                    throw;
                }                
            }
        }

        /// <summary>
        /// Application.Idle is raised every time the message queue becomes empty. The handler
        /// therefore detaches itself first, so it runs once for each subscription made in
        /// DataTransferResultReceived.
        /// </summary>
        private void OnApplicationIdleLoaded(object sender, EventArgs e)
        {
            using (var source = DmsRecorder.RecordScope(Reasons.StartFunction, OpCodes.WizardResultViewModule.OnApplicationIdleLoaded,
                null, Namespace.TraceCategory, this))
            {
                Application.Idle -= OnApplicationIdleLoaded;

                // MainForm can still be null if the shell lookup failed; then only the foreground
                // call below runs.
                if (MainForm != null)
                {
                    MainForm.Enabled = true;
                }

                // Brings the process's main window to the front. The boolean result is only
                // recorded; a false result changes nothing else.
                bool result = Windowing.SetForegroundWindow(CurrentProcessInfo.Process.MainWindowHandle);
                source.RecordInformation("SetForegroundWindow Result: {0} ", result);
            }
        }

        /// <summary>
        /// Wired to LinkClicked in the designer. A click on a link whose LinkData isn't a string,
        /// such as a link without data, does nothing.
        /// </summary>
        private void OnLogFileLinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            using (DmsRecorder.RecordScope(Reasons.StartFunction, OpCodes.WizardResultViewModule.OnLogFileLinkClicked,
                null, Namespace.TraceCategory, this))
            {
                // if linkdata exists, open it
                if (e.Link != null && e.Link.LinkData is string)
                {
                    // Process.Start with a path hands it to the shell, which opens the file with
                    // the program registered for its type. The call does not wait for that program
                    // to finish.
                    System.Diagnostics.Process.Start((string)e.Link.LinkData);
                }
            }
        }
        #endregion
        #endregion
    }
}
