/*
 * Shows the master data transfer start page and the wizard page where the user picks what to
 * transfer. StartPageView is a user control that only hosts a DeckWorkspace; when it loads, it
 * passes that workspace to its StartPageController. The controller reads a ShowHelp flag from its
 * work item state and asks the content manager to fill the workspace with either the command-line
 * help or the transfer wizard. WizardMasterDataSelectionController serves the wizard's check boxes
 * and radio buttons: it supplies localized captions and a list of years. It maps each binding onto
 * one lazily created DataTransferOptions object and passes that object to the wizard work item
 * whenever it changes. Failures are recorded through DmsRecorder and then rethrown, wrapped or
 * handed to an exception handler, depending on where they occur.
 */
namespace Torderel.PeldeRel.AppComponents.Presentation.MasterDataTransfer
{
    #region Dervied Namespaces
    using System;
    using System.Collections.Generic;
    using Torderel.Framework.ObjectBuilder;
    using Torderel.Framework.PresentationModel;
    using Torderel.Framework.PresentationModel.Workspaces;
    using Torderel.Framework.WorkItemModel;
    using Torderel.PeldeRel.AppComponents.PrivateInterface.Business.MasterDataTransfer;
    using Torderel.PeldeRel.AppComponents.PrivateInterface.Exceptions;
    using Torderel.PeldeRel.AppComponents.PrivateInterface.Exceptions.MasterDataTransfer;
    using Torderel.PeldeRel.AppComponents.PrivateInterface.Workflow.MasterDataTransfer;
    using Torderel.PeldeRel.Shared.Interfaces;
    using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;
    #endregion

    #region StartPageController

    /// <summary>
    /// Reaches its services and state only through the base Controller's WorkItem and State, so
    /// StartUi can only work once those are in place; the view calls it from OnLoad.
    /// </summary>
    public sealed class StartPageController : Torderel.Framework.PresentationModel.Controller, System.ComponentModel.INotifyPropertyChanged
    {
        #region INotifyPropertyChanged Member

        /// <summary>
        /// Event is used for data bindings.
        /// This event is raised when a property was changed.
        /// </summary>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        #endregion

        #region Properties

        public IContentManager ContentManager
        {
            // Resolved from the work item's services on every access rather than cached, so each
            // call to StartUi looks it up again.
            get { return WorkItem.Services.Get<IContentManager>(true); }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Decides what the host workspace shows; both branches hand the same workspace to the
        /// content manager, which places the content in it.
        /// </summary>
        internal void StartUi(Torderel.Framework.PresentationModel.Workspaces.IWorkspace workspace)
        {
            using (DmsRecorder.RecordScope(Reasons.Trace, Torderel.PeldeRel.AppComponents.Presentation.MasterDataTransfer.OpCodes.StartPageControllerModule.StartUi, null, Namespace.TraceCategory, this))
            {
                try
                {
                    bool showHelp = false;

                    // The is-bool test treats a missing key or a value of another type as false,
                    // so the wizard is the default; only a stored true selects the help page.
                    if (this.State["Torderel.PeldeRel.AppComponents.MasterDataTransfer.StateKeys.ContentWorkItem.ShowHelp"] is bool)
                    {
                        showHelp = (bool)this.State["Torderel.PeldeRel.AppComponents.MasterDataTransfer.StateKeys.ContentWorkItem.ShowHelp"];
                    }

                    if (showHelp)
                    {
                        this.ContentManager.StartCommandLineHelp(workspace);
                    }
                    else
                    {
                        this.ContentManager.StartMasterDataTransferWizard(workspace);
                    }
                }
                catch (System.Exception ex)
                {
                    // Recorded before the exception is classified, so every failure is logged once
                    // whether it is rethrown or wrapped.
                    DmsRecorder.RecordError(Reasons.Error, Torderel.PeldeRel.AppComponents.Presentation.MasterDataTransfer.OpCodes.StartPageControllerModule.StartUi, Namespace.TraceCategory, ex);

                    // System exceptions pass through unchanged, and the bare throw keeps their
                    // original stack trace.
                    if (DmsExceptionHelper.IsSystemException(ex))
                    {
                        throw;
                    }

                    // An exception that is already a presentation exception is rethrown as it is,
                    // so it is not wrapped a second time.
                    if (DmsExceptionHelper.IsOfType<DmsAppComponentsPresentationException>(ex))
                    {
                        throw;
                    }

                    // Every other failure is wrapped with the original kept as the inner
                    // exception, so callers see one presentation exception type.
                    throw new DmsAppComponentsPresentationException("Starting UI failed!", ex);
                } 
            }
        }

        #endregion
    }

    #endregion

    
    #region StartPageView

    /// <summary>
    /// The SmartPart attribute registers the control under this identifier. Its only child is the
    /// deck workspace, which fills the control and receives the help page or the wizard.
    /// </summary>
    [Torderel.Framework.PresentationModel.SmartParts.SmartPart("Torderel.PeldeRel.AppComponents.Presentation.MasterDataTransfer.StartPageView")]
    public class StartPageView : System.Windows.Forms.UserControl, Torderel.Framework.PresentationModel.SmartParts.ISmartPartInfoProvider
    {
        /// <summary>
        /// Backing field for Controller; it stays null until a value is assigned through the
        /// property, because the constructor never sets it.
        /// </summary>
        private Torderel.PeldeRel.AppComponents.Presentation.MasterDataTransfer.StartPageController controller;

        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Workspace that the controller fills; it is created in InitializeComponent and handed to
        /// StartUi on load.
        /// </summary>
        private Torderel.Framework.Windows.Forms.DeckWorkspace deckWorkspace;

        /// <summary>
        /// Describes how a hosting window should look: no icon, no minimize or maximize box, and a
        /// minimum size of 800 by 600.
        /// </summary>
        private Torderel.Framework.Windows.Forms.WindowSmartPartInfo windowSmartPartInfo1;

        /// <summary>
        /// Holds the smart part info objects that GetSmartPartInfo answers from;
        /// InitializeComponent adds windowSmartPartInfo1 as its only item.
        /// </summary>
        private Torderel.Framework.PresentationModel.SmartParts.SmartPartInfoProvider infoProvider;

        /// <summary>
        /// Marked CreateNew for the object builder; OnLoad depends on this property being set
        /// before the control loads.
        /// </summary>
        [Torderel.Framework.ObjectBuilder.CreateNew]
        public Torderel.PeldeRel.AppComponents.Presentation.MasterDataTransfer.StartPageController Controller
        {
            get { return this.controller; }
            set { this.controller = value; }
        }

        // This constructor is needed for the designer!
        [Torderel.Framework.ObjectBuilder.InjectionConstructor]
        public StartPageView()
        {
            // Only builds the child controls; the controller is not used here, because it arrives
            // later through the Controller property.
            using (DmsRecorder.RecordScope(Reasons.Trace, Torderel.PeldeRel.AppComponents.Presentation.MasterDataTransfer.OpCodes.StartPageViewModule.Constructor, null, Namespace.TraceCategory, this))
            {
                try
                {
                    this.InitializeComponent();
                }
                catch (System.Exception ex)
                {
                    DmsRecorder.RecordError(Reasons.Error, Torderel.PeldeRel.AppComponents.Presentation.MasterDataTransfer.OpCodes.StartPageViewModule.Constructor, Namespace.TraceCategory, ex);

                    // Unlike StartUi, this handler does not check for an exception that is already
                    // a presentation exception; anything not classed as a system exception is
                    // wrapped.
                    if (DmsExceptionHelper.IsSystemException(ex))
                    {
                        throw;
                    }

                    throw new DmsAppComponentsPresentationException("Initializing StartPageView failed!", ex);
                } 
            }
        }

        protected override void OnLoad(System.EventArgs e)
        {
            using (DmsRecorder.RecordScope(Reasons.Trace, Torderel.PeldeRel.AppComponents.Presentation.MasterDataTransfer.OpCodes.StartPageViewModule.OnLoad, null, Namespace.TraceCategory, this))
            {
                try
                {
                    // The base call runs first, so Load handlers see the control before any
                    // content is started in the workspace.
                    base.OnLoad(e);
                    // If no controller was set, this throws a NullReferenceException, and the
                    // catch below handles it like any other load failure.
                    this.Controller.StartUi(this.deckWorkspace);
                }
                catch (System.Exception ex)
                {
                    // The work item stays null when the controller is missing, so the handler
                    // below must cope with a null work item.
                    Torderel.Framework.PresentationModel.UIWorkItem workItem = null;

                    if (this.Controller != null)
                    {
                        workItem = this.Controller.WorkItem;
                    }

                    // Hands the failure to the transfer's unhandled-exception handler instead of
                    // rethrowing, so a load error does not propagate out of OnLoad; no owning form
                    // is passed.
                    DmsMasterDataTransferUnhandledExceptionHandler.HandleException(ex, (System.Windows.Forms.Form)null, workItem, Torderel.PeldeRel.AppComponents.Presentation.MasterDataTransfer.OpCodes.StartPageViewModule.OnLoad, Namespace.TraceCategory);
                } 
            }
        }

        #region ISmartPartInfoProvider Member

        /// <summary>
        /// Determines the ISmartPartInfo object for the specified smart part.
        /// </summary>
        /// <param name="smartPartInfoType">Type of the SmartPartInfo.</param>
        /// <returns>The <see cref="ISmartPartInfo"/> if found.</returns>
        public Torderel.Framework.PresentationModel.SmartParts.ISmartPartInfo GetSmartPartInfo(System.Type smartPartInfoType)
        {
            // Delegates to the provider filled in InitializeComponent, whose only item is
            // windowSmartPartInfo1, so this is where the window settings reach the host.
            return this.infoProvider.GetSmartPartInfo(smartPartInfoType);
        }

        #endregion

        #region ISmartPartInfoProvider Event

        /// <summary>
        /// Refresh all ISmartPartInfo objects
        /// </summary>
        public event System.EventHandler RefreshSmartPartInfo;

        private void FireRefreshSmartPartInfo()
        {
            if (this.RefreshSmartPartInfo != null)
            {
                this.RefreshSmartPartInfo(this, System.EventArgs.Empty);
            }
        }

        #endregion

        #region IDisposable Member

        /// <summary>
        /// Releases the unmanaged resources used by the UserControl and optionally releases the managed resources.
        /// </summary>
        /// <param name="disposing"><b>true</b> to release both managed and unmanaged resources; <b>false</b> to release only unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            // The designer container is disposed only on an explicit dispose. The base call then
            // disposes the child controls, including the deck workspace.
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        #endregion


        /// <summary>
        /// Builds the control: the deck workspace is docked to fill it, and both start at 800 by
        /// 600, matching the minimum window size given to the window info. The workspace's WorkItem
        /// and WorkspaceManager are set to null here.
        /// </summary>
        private void InitializeComponent()
        {
            this.deckWorkspace = new Torderel.Framework.Windows.Forms.DeckWorkspace();
            this.windowSmartPartInfo1 = new Torderel.Framework.Windows.Forms.WindowSmartPartInfo();
            this.infoProvider = new Torderel.Framework.PresentationModel.SmartParts.SmartPartInfoProvider();
            this.SuspendLayout();
            //
            // deckWorkspace
            //
            this.deckWorkspace.Dock = System.Windows.Forms.DockStyle.Fill;
            this.deckWorkspace.Location = new System.Drawing.Point(0, 0);
            this.deckWorkspace.Name = "deckWorkspace";
            this.deckWorkspace.Size = new System.Drawing.Size(800, 600);
            this.deckWorkspace.TabIndex = 0;
            this.deckWorkspace.TabStop = false;
            this.deckWorkspace.Text = "deckWorkspace";
            this.deckWorkspace.WorkItem = null;
            this.deckWorkspace.WorkspaceManager = null;
            // 
            // windowSmartPartInfo1
            // 
            this.windowSmartPartInfo1.ShowIcon = false;
            this.windowSmartPartInfo1.MinimumSize = new System.Nullable<System.Drawing.Size>(new System.Drawing.Size(800, 600));
            this.windowSmartPartInfo1.MinimizeBox = false;
            this.windowSmartPartInfo1.MaximizeBox = false;
            this.infoProvider.Items.Add(this.windowSmartPartInfo1);
            //
            // StartPageView
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.deckWorkspace);
            this.Name = "StartPageView";
            this.Size = new System.Drawing.Size(800, 600);
            this.ResumeLayout(false);
        }

    }

    #endregion
}

namespace Torderel.PeldeRel.AppComponents.Presentation.MasterDataTransfer
{
    #region Dervied Namespaces
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Windows.Forms;
    using Torderel.Framework.Diagnostics;
    using Torderel.Framework.PresentationModel;
    using Torderel.Framework.ResourceDataModel;
    using Torderel.Framework.StateModel;
    using Torderel.Framework.Windows.Controls;
    using Torderel.Framework.WorkItemModel;
    using Torderel.PeldeRel.AppComponents.PrivateInterface.Business.MasterDataTransfer;
    using Torderel.PeldeRel.AppComponents.PrivateInterface.Exceptions;
    using Torderel.PeldeRel.AppComponents.PrivateInterface.Exceptions.MasterDataTransfer;
    using Torderel.PeldeRel.AppComponents.PrivateInterface.Workflow.MasterDataTransfer;
    using Torderel.PeldeRel.Shared.Interfaces;
    using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;
    #endregion

    #region WizardMasterDataSelectionController

    /// <summary>
    /// Controller for the views which allow the user to select the master data
    /// which shall be transferred.
    /// </summary>
    public sealed class WizardMasterDataSelectionController : Torderel.Framework.PresentationModel.Controller
    {
        #region Members

        /// <summary>
        /// Specifies the WorkItemClass.
        /// </summary>
        private IMasterDataTransferWizardWorkItem workItemHandler = null;

        /// <summary>
        /// Specifies the ResourceDataManager.
        /// </summary>
        private Torderel.Framework.ResourceDataModel.IResourceDataManager resourceDataManager = null;

        /// <summary>
        /// Member for storing the selected options.
        /// </summary>
        private Torderel.PeldeRel.AppComponents.PrivateInterface.Business.MasterDataTransfer.DataTransferOptions selectedOptions = null;

        #endregion

        #region Properties
        
        /// <summary>
        /// Resolved on first use and cached in the field after that. Only a FrameworkException from
        /// the lookup is wrapped; any other exception propagates unchanged.
        /// </summary>
        private IResourceDataManager ResourceDataManager
        {
            get
            {
                try
                {
                    if (this.resourceDataManager == null)
                    {
                        this.resourceDataManager = this.WorkItem.Services.Get<IResourceDataManager>(true);
                    }

                    return this.resourceDataManager;
                }
                catch (FrameworkException ex)
                {
                    throw new DmsAppComponentsPresentationException("ResourceDataManager could not be created!", ex);
                }
            }
        }

        /// <summary>
        /// Returns the <see cref="IMasterDataTransferWizardWorkItem"/> object from the <see cref="WorkItem"/> object.
        /// </summary>
        public IMasterDataTransferWizardWorkItem WorkItemHandler
        {
            // Uses an as-cast, so if WorkItem does not implement the wizard interface this returns
            // null, and the lookup is tried again on each access; SelectedOptionsOnPropertyChanged
            // checks for that null.
            get
            {
                if (this.workItemHandler == null)
                {
                    this.workItemHandler = this.WorkItem as IMasterDataTransferWizardWorkItem;
                }

                return this.workItemHandler;
            }
        }

        /// <summary>
        /// Each of these auto-properties is tied by the State attribute to a key in the wizard work
        /// item's state; nothing in this controller reads or writes them itself.
        /// </summary>
        [Torderel.Framework.StateModel.State("Torderel.PeldeRel.AppComponents.MasterDataTransfer.StateKeys.MasterDataTransferWizardWorkItem.IsOrderTransferDateAvailable")]
        public bool OrderChangeDateExists
        {
            get;
            set;
        }

        [Torderel.Framework.StateModel.State("Torderel.PeldeRel.AppComponents.MasterDataTransfer.StateKeys.MasterDataTransferWizardWorkItem.IsCaseFileTransferDateAvailable")]
        public bool CaseFileChangeDateExists
        {
            get;
            set;
        }

        [Torderel.Framework.StateModel.State("Torderel.PeldeRel.AppComponents.MasterDataTransfer.StateKeys.MasterDataTransferWizardWorkItem.ClientsSelectable")]
        public bool ClientsEnabled
        {
            get;
            set;
        }

        [Torderel.Framework.StateModel.State("Torderel.PeldeRel.AppComponents.MasterDataTransfer.StateKeys.MasterDataTransferWizardWorkItem.PfbSelectable")]
        public bool PfbEnabled
        {
            get;
            set;
        }

        [Torderel.Framework.StateModel.State("Torderel.PeldeRel.AppComponents.MasterDataTransfer.StateKeys.MasterDataTransferWizardWorkItem.OrdersSelectable")]
        public bool OrdersEnabled
        {
            get;
            set;
        }

        [Torderel.Framework.StateModel.State("Torderel.PeldeRel.AppComponents.MasterDataTransfer.StateKeys.MasterDataTransferWizardWorkItem.CaseFilesSelectable")]
        public bool CaseFilesEnabled
        {
            get;
            set;
        }

        /// <summary>
        /// Returns the title string for the check box clients.
        /// </summary>
        public string CheckBoxClientsText
        {
            // Each caption is looked up in the resource set on every read, using a fixed key and
            // the same resource set name; nothing is cached.
            get { return this.ResourceDataManager.Get<string>("Torderel_PeldeRel_AppComponents_MasterDataTransfer_MasterDataSelectionClients", "Torderel.PeldeRel.AppComponents.Resources"); }
        }

        /// <summary>
        /// Returns the title string for the check box pfb.
        /// </summary>
        public string CheckBoxPfbText
        {
            get { return this.ResourceDataManager.Get<string>("Torderel_PeldeRel_AppComponents_MasterDataTransfer_MasterDataSelectionPFB", "Torderel.PeldeRel.AppComponents.Resources"); }
        }

        /// <summary>
        /// Returns the title string for the check box orders.
        /// </summary>
        public string CheckBoxOrdersText
        {
            get { return this.ResourceDataManager.Get<string>("Torderel_PeldeRel_AppComponents_MasterDataTransfer_MasterDataSelectionOrders", "Torderel.PeldeRel.AppComponents.Resources"); }
        }

        /// <summary>
        /// Returns the title string for the radio button all orders.
        /// </summary>
        public string RadioButtonAllOrdersText
        {
            get { return this.ResourceDataManager.Get<string>("Torderel_PeldeRel_AppComponents_MasterDataTransfer_FilterCriteriaAllOrders", "Torderel.PeldeRel.AppComponents.Resources"); }
        }

        /// <summary>
        /// Returns the title string for the radio button orders by year.
        /// </summary>
        public string RadioButtonOrdersByYearText
        {
            get { return this.ResourceDataManager.Get<string>("Torderel_PeldeRel_AppComponents_MasterDataTransfer_FilterCriteriaOrdersByYear", "Torderel.PeldeRel.AppComponents.Resources"); }
        }

        /// <summary>
        /// A new list is built on every read, running from four years ahead of the current year
        /// down to twenty years back, 25 entries newest first; for current year Y it is Y+4, Y+3,
        /// and so on down to Y-20. The years are boxed as object values.
        /// </summary>
        public System.Collections.Generic.List<object> OrderYears
        {
            get
            {
                System.Collections.Generic.List<object> orderYears = new System.Collections.Generic.List<object>();

                int start = System.DateTime.Now.Year;

                for (int delta = 4; delta > -21; delta--)
                {
                    orderYears.Add(start + delta);
                }

                return orderYears;
            }
        }

        /// <summary>
        /// Returns the title string for the radio button changed orders.
        /// </summary>
        public string RadioButtonChangedOrdersText
        {
            get { return this.ResourceDataManager.Get<string>("Torderel_PeldeRel_AppComponents_MasterDataTransfer_FilterCriteriaChangedOrders", "Torderel.PeldeRel.AppComponents.Resources"); }
        }

        /// <summary>
        /// Returns the title string for the check box case files.
        /// </summary>
        public string CheckBoxCaseFilesText
        {
            get { return this.ResourceDataManager.Get<string>("Torderel_PeldeRel_AppComponents_MasterDataTransfer_MasterDataSelectionCaseFiles", "Torderel.PeldeRel.AppComponents.Resources"); }
        }

        /// <summary>
        /// Returns the title string for the radio button all caseFiles.
        /// </summary>
        public string RadioButtonAllCaseFilesText
        {
            get { return this.ResourceDataManager.Get<string>("Torderel_PeldeRel_AppComponents_MasterDataTransfer_FilterCriteriaAllCaseFiles", "Torderel.PeldeRel.AppComponents.Resources"); }
        }

        /// <summary>
        /// Returns the title string for the radio button only active caseFiles.
        /// </summary>
        public string RadioButtonOnlyActiveCaseFilesText
        {
            get { return this.ResourceDataManager.Get<string>("Torderel_PeldeRel_AppComponents_MasterDataTransfer_FilterCriteriaOnlyActiveCaseFiles", "Torderel.PeldeRel.AppComponents.Resources"); }
        }

        /// <summary>
        /// Returns the title string for the radio button changed caseFiles.
        /// </summary>
        public string RadioButtonChangedCaseFilesText
        {
            get { return this.ResourceDataManager.Get<string>("Torderel_PeldeRel_AppComponents_MasterDataTransfer_FilterCriteriaChangedCaseFiles", "Torderel.PeldeRel.AppComponents.Resources"); }
        }

        /// <summary>
        /// Created on first access, which is always in the constructor, so every pass-through
        /// property below reads and writes the same options instance.
        /// </summary>
        private DataTransferOptions SelectedOptions
        {
            get
            {
                if (this.selectedOptions == null)
                {
                    this.selectedOptions = new DataTransferOptions();
                }

                return this.selectedOptions;
            }
        }

        /// <summary>
        /// The four selection flags are plain pass-throughs to the options object; writing one
        /// triggers a PropertyChanged event only if DataTransferOptions raises one.
        /// </summary>
        public bool Clients
        {
            get
            {
                return this.SelectedOptions.Clients;
            }

            set
            {
                this.SelectedOptions.Clients = value;
            }
        }

        public bool Pfb
        {
            get
            {
                return this.SelectedOptions.Pfb;
            }

            set
            {
                this.SelectedOptions.Pfb = value;
            }
        }

        public bool Orders
        {
            get
            {
                return this.SelectedOptions.Orders;
            }

            set
            {
                this.SelectedOptions.Orders = value;
            }
        }

        public bool CaseFiles
        {
            get
            {
                return this.SelectedOptions.CaseFiles;
            }

            set
            {
                this.SelectedOptions.CaseFiles = value;
            }
        }

        /// <summary>
        /// These set-only properties are meant for radio-button bindings. A false value is ignored,
        /// so unchecking the old button cannot undo what the newly checked one set, whichever
        /// arrives first.
        /// </summary>
        public bool AllOrders
        {
            set
            {
                if (!value)
                {
                    // Do nothing!
                    return;
                }

                // All orders means NoFilter is true and ChangesSinceLastTransfer is false;
                // FilterOrderYear is left as it was.
                this.SelectedOptions.FilterOrders.NoFilter = true;
                this.SelectedOptions.FilterOrders.ChangesSinceLastTransfer = false;
            }
        }

        public bool OrdersByYear
        {
            set
            {
                if (!value)
                {
                    // Do nothing!
                    return;
                }

                // Filtering by year is expressed by both flags being false; the year itself is set
                // separately through OrderYear and is kept when the user switches to another
                // option.
                this.SelectedOptions.FilterOrders.NoFilter = false;
                this.SelectedOptions.FilterOrders.ChangesSinceLastTransfer = false;
            }
        }

        /// <summary>
        /// Nullable, so no chosen year is stored as null; the value is read and written straight on
        /// the order filter.
        /// </summary>
        public int? OrderYear
        {
            get
            {
                return this.SelectedOptions.FilterOrders.FilterOrderYear;
            }

            set
            {
                this.SelectedOptions.FilterOrders.FilterOrderYear = value;
            }
        }

        public bool ChangedOrders
        {
            set
            {
                if (!value)
                {
                    // Do nothing!
                    return;
                }

                // Changes since the last transfer means NoFilter is false and
                // ChangesSinceLastTransfer is true; the stored year is left untouched.
                this.SelectedOptions.FilterOrders.NoFilter = false;
                this.SelectedOptions.FilterOrders.ChangesSinceLastTransfer = true;
            }
        }

        /// <summary>
        /// The three case-file setters each leave exactly one of NoFilter, OnlyActiveCaseFiles and
        /// ChangesSinceLastTransfer true; for example, checking All sets NoFilter true and the
        /// other two false.
        /// </summary>
        public bool AllCaseFiles
        {
            set
            {
                if (!value)
                {
                    // Do nothing!
                    return;
                }

                this.SelectedOptions.FilterCaseFiles.NoFilter = true;
                this.SelectedOptions.FilterCaseFiles.ChangesSinceLastTransfer = false;
                this.SelectedOptions.FilterCaseFiles.OnlyActiveCaseFiles = false;
            }
        }

        /// <summary>
        /// Only active case files: both other flags are cleared, so a filter set earlier by Changed
        /// or All does not remain in effect.
        /// </summary>
        public bool OnlyActiveCaseFiles
        {
            set
            {
                if (!value)
                {
                    // Do nothing!
                    return;
                }

                this.SelectedOptions.FilterCaseFiles.NoFilter = false;
                this.SelectedOptions.FilterCaseFiles.ChangesSinceLastTransfer = false;
                this.SelectedOptions.FilterCaseFiles.OnlyActiveCaseFiles = true;
            }
        }

        /// <summary>
        /// Changes since the last transfer for case files also clears OnlyActiveCaseFiles, so the
        /// two filters are never both set by these setters.
        /// </summary>
        public bool ChangedCaseFiles
        {
            set
            {
                if (!value)
                {
                    // Do nothing!
                    return;
                }

                this.SelectedOptions.FilterCaseFiles.NoFilter = false;
                this.SelectedOptions.FilterCaseFiles.ChangesSinceLastTransfer = true;
                this.SelectedOptions.FilterCaseFiles.OnlyActiveCaseFiles = false;
            }
        }

        #endregion

        #region Constructors

        public WizardMasterDataSelectionController()
        {
            using (DmsRecorder.RecordScope(Reasons.Trace, Torderel.PeldeRel.AppComponents.Presentation.MasterDataTransfer.OpCodes.WizardMasterDataSelectionControllerModule.Constructor, null, Namespace.TraceCategory, this))
            {
                // Reading SelectedOptions here creates the options object. Removing the handler
                // before adding it keeps a single subscription; without it, changes would never
                // reach the work item.
                this.SelectedOptions.PropertyChanged -= new PropertyChangedEventHandler(this.SelectedOptionsOnPropertyChanged);
                this.SelectedOptions.PropertyChanged += new PropertyChangedEventHandler(this.SelectedOptionsOnPropertyChanged);
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Creates the bindings for the extended check boxes.
        /// </summary>
        /// <param name="extendedCheckBox">The extended check box which has to own the binding.</param>
        /// <param name="property">The property of the controller to bind to.</param>
        public void AddCheckBoxBinding(ExtendedCheckBox extendedCheckBox, string property)
        {
            // The true argument enables formatting, and OnPropertyChanged writes Checked into the
            // named controller property as soon as it changes, without waiting for validation. The
            // property name must match a controller property; only a FrameworkException is
            // wrapped, and other exceptions propagate as they are.
            using (DmsRecorder.RecordScope(Reasons.Trace, Torderel.PeldeRel.AppComponents.Presentation.MasterDataTransfer.OpCodes.WizardMasterDataSelectionControllerModule.AddCheckBoxBinding, null, Namespace.TraceCategory, this))
            {
                try
                {
                    extendedCheckBox.DataBindings.Add("Checked", this, property, true, DataSourceUpdateMode.OnPropertyChanged);
                }
                catch (FrameworkException ex)
                {
                    throw new DmsAppComponentsPresentationException("Adding databinding to extended checkbox failed!", ex);
                } 
            }
        }

        /// <summary>
        /// Called when a PropertyChanged event is called from the SelectedOptions object.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="propertyChangedEventArgs">The PropertyChangedEventArgs.</param>
        private void SelectedOptionsOnPropertyChanged(object sender, PropertyChangedEventArgs propertyChangedEventArgs)
        {
            using (DmsRecorder.RecordScope(Reasons.Trace, Torderel.PeldeRel.AppComponents.Presentation.MasterDataTransfer.OpCodes.WizardMasterDataSelectionControllerModule.SelectedOptionsOnPropertyChanged, null, Namespace.TraceCategory, this))
            {
                // If the work item is not the wizard work item, the change is dropped without
                // notice.
                if (this.WorkItemHandler != null)
                {
                    // Passes the whole options object, not just the changed property, so the work
                    // item always receives the complete current selection.
                    this.WorkItemHandler.OnMasterDataSelectionChanged(this.SelectedOptions);
                } 
            }
        }

        #endregion
    }

    #endregion
}
