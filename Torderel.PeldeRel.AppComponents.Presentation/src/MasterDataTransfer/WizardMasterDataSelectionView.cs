/*
 * Builds the master-data selection page of a wizard and keeps it in step with a
 * WizardMasterDataSelectionController that holds the choices. When the control is created,
 * OnCreateControl first attaches the change handlers. It then shows, labels and preselects the
 * options the controller enables, binds the four check boxes through the controller, and realigns
 * an info text label it finds in the hosting wizard. After that, each group check box enables or
 * disables its own options, and each radio button or year selection writes its state straight into
 * a controller property. Every step runs inside a recorder scope, and failures are recorded and
 * then rethrown.
 */
namespace Torderel.PeldeRel.AppComponents.Presentation.MasterDataTransfer {
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    using Torderel.PeldeRel.AppComponents.Presentation.MasterDataTransfer.OpCodes;
    using Torderel.PeldeRel.AppComponents.PrivateInterface.Exceptions;
    using Torderel.PeldeRel.Shared.Interfaces;
    using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;
    using Torderel.Framework.ObjectBuilder;
    using Torderel.Framework.PresentationModel.SmartParts;
    using Torderel.Framework.Windows.Forms.Visualizers;
    using Torderel.Framework.Windows.Controls;

    /// <summary>
    ///     Class WizardMasterDataSelectionView
    /// </summary>
    [SmartPart("Torderel.PeldeRel.AppComponents.Presentation.MasterDataTransfer.WizardMasterDataSelectionView")]
    public partial class WizardMasterDataSelectionView : UserControl {
        #region Private fields

        /// <summary>
        ///     The controller
        /// </summary>
        private WizardMasterDataSelectionController controller;

        /// <summary>
        ///     The info text label
        /// </summary>
        private TransparentLabel labelInfoText;

        #endregion

        #region Constructor

        /// <summary>
        ///     Initializes a new instance of the <see cref="WizardMasterDataSelectionView"/> class.
        /// </summary>
        [InjectionConstructor]
        public WizardMasterDataSelectionView()
        {
            // Only the designer controls are built here and the controller is not touched, so it
            // can be assigned after construction; it is first read in OnCreateControl.
            using (DmsRecorder.RecordScope(
                Reasons.StartUp 
                | Reasons.Presentation, 
                WizardMasterDataSelectionViewModule.Constructor, 
                null, 
                Namespace.TraceCategory, 
                this))
            {
                try
                {
                    this.InitializeComponent();
                }
                catch (Exception exception)
                {
                    // The failure is recorded before anything else, so even exceptions that are
                    // rethrown unchanged leave a trace.
                    DmsRecorder.RecordError(Reasons.Error | Reasons.Presentation, WizardMasterDataSelectionViewModule.Constructor, Namespace.TraceCategory, exception);

                    // System exceptions and exceptions that are already
                    // DmsAppComponentsPresentationException pass through unchanged. Only other
                    // exceptions are wrapped, so an error raised in a nested step is never wrapped
                    // a second time.
                    if (exception.IsSystemException())
                    {
                        throw;
                    }

                    if (exception.IsOfType<DmsAppComponentsPresentationException>())
                    {
                        throw;
                    }

                    // The original exception becomes the inner exception of the wrapper, so its
                    // type and stack trace are kept.
                    throw new DmsAppComponentsPresentationException("Initializing WizardMasterDataSelectionView failed!", exception);
                }
            }
        }

        #endregion

        #region Public properties

        /// <summary>
        ///     Gets or sets the Controller.
        /// </summary>
        /// <value>
        ///     The Controller.
        /// </value>
        [CreateNew]
        public WizardMasterDataSelectionController Controller
        {
            // Must be assigned before the control is created, because InitControls,
            // InitDataBindings and every handler read it without a null check.
            get
            {
                return this.controller;
            }
            set
            {
                this.controller = value;
            }
        }
        
        #endregion

        #region Private properties

        /// <summary>
        ///     Gets the info text label of the hosting wizard.
        /// </summary>
        private TransparentLabel LabelInfoText
        {
            get
            {
                // The label is looked up lazily and cached only once it is found. While the field
                // stays null, every access walks the parent chain again, so a view that is not yet
                // placed in the wizard can still find the label later.
                if (this.labelInfoText == null)
                {
                    Control parent = this.Parent;
                    // Climbs from the direct parent upwards until it meets a container named
                    // tableLayoutPanel4. If there is none, the loop ends with null and the
                    // property returns null without recording anything.
                    while (parent != null && parent.Name != "tableLayoutPanel4")
                    {
                        parent = parent.Parent;
                    }

                    if (parent != null)
                    {
                        try
                        {
                            // A control collection's string indexer returns null for a missing
                            // name. If extendedPanel or tableLayoutPanelInfoText is absent, the
                            // next .Controls access therefore throws NullReferenceException. A
                            // control named infoText that is not a TransparentLabel gives null
                            // through as, with no warning.
                            this.labelInfoText = parent.Controls["extendedPanel"].Controls["tableLayoutPanelInfoText"].Controls["infoText"] as TransparentLabel;
                        }
                        catch (NullReferenceException)
                        {
                            // A broken path is recorded only as a warning, and the field stays
                            // null, so the page keeps working without adjusting the info text.
                            DmsRecorder.RecordWarning(Reasons.Error | Reasons.Presentation, WizardMasterDataSelectionViewModule.GetLabelInfoText, Namespace.TraceCategory, "LabelInfoText could not be found!");
                        }
                    }
                }

                return this.labelInfoText;
            }
        }

        #endregion
        
        #region Protected methods

        /// <summary>
        ///     Raises the <see cref="M:System.Windows.Forms.Control.CreateControl"/> method.
        /// </summary>
        protected override void OnCreateControl()
        {
            using (DmsRecorder.RecordScope(
                Reasons.StartUp 
                | Reasons.Presentation, 
                WizardMasterDataSelectionViewModule.OnCreateControl, 
                null, 
                Namespace.TraceCategory, 
                this))
            {
                try
                {
                    base.OnCreateControl();

                    // Handlers are attached before InitControls on purpose. When InitControls
                    // checks the initial radio button, its handler already runs and writes that
                    // choice into the controller. For example, if an order change date exists,
                    // ChangedOrders becomes true without any user input.
                    this.InitEventSubscriptions();
                    this.InitControls();
                    // Bindings are added after the controls are set up and their handlers
                    // attached. If a binding changes CheckBoxOrders or CheckBoxCaseFiles, that
                    // box's CheckedChanged handler enables or disables the group's radio buttons
                    // to match.
                    this.InitDataBindings();

                    // Realigns the hosting wizard's info text to this page's layout. This step is
                    // quietly skipped when the label cannot be found.
                    this.SetInfoTextAlignment(ContentAlignment.MiddleLeft);
                }
                catch (Exception exception)
                {
                    DmsRecorder.RecordError(Reasons.Error | Reasons.Presentation, WizardMasterDataSelectionViewModule.OnCreateControl, Namespace.TraceCategory, exception);

                    if (exception.IsSystemException())
                    {
                        throw;
                    }

                    if (exception.IsOfType<DmsAppComponentsPresentationException>())
                    {
                        throw;
                    }

                    throw new DmsAppComponentsPresentationException("Creating WizardMasterDataSelectionView failed!", exception);
                }
            }
        }

        /// <summary>
        ///     Initializes the controls.
        /// </summary>
        private void InitControls()
        {
            using (DmsRecorder.RecordScope(
                Reasons.StartUp 
                | Reasons.Presentation, 
                WizardMasterDataSelectionViewModule.InitControls, 
                null, 
                Namespace.TraceCategory, 
                this))
            {
                try
                {
                    // Visibility follows the controller flags. A hidden check box or group still
                    // exists and is still bound in InitDataBindings; only its texts and initial
                    // selection below are skipped.
                    this.CheckBoxClients.Visible = this.Controller.ClientsEnabled;
                    this.CheckBoxPFB.Visible = this.Controller.PfbEnabled;
                    this.GroupBoxOrders.Visible = this.Controller.OrdersEnabled;
                    this.GroupBoxCaseFiles.Visible = this.Controller.CaseFilesEnabled;

                    if (this.Controller.ClientsEnabled)
                    {
                        this.CheckBoxClients.Text = this.Controller.CheckBoxClientsText;
                    }

                    if (this.Controller.PfbEnabled)
                    {
                        this.CheckBoxPFB.Text = this.Controller.CheckBoxPfbText;
                    }

                    if (this.Controller.OrdersEnabled)
                    {
                        this.CheckBoxOrders.Text = this.Controller.CheckBoxOrdersText;
                        this.RadioButtonAllOrders.Text = this.Controller.RadioButtonAllOrdersText;
                        this.RadioButtonOrdersByYear.Text = this.Controller.RadioButtonOrdersByYearText;
                        this.RadioButtonChangedOrders.Text = this.Controller.RadioButtonChangedOrdersText;
                        // The offered years come only from the controller.
                        // ComboBoxOrderYear_SelectedValueChanged later hands the chosen item back
                        // as int?, so an item that is not an int reaches the controller as null.
                        this.ComboBoxOrderYear.Items.AddRange(this.Controller.OrderYears.ToArray());
                        // The year box stays disabled here because neither initial choice below is
                        // the by-year option. It becomes enabled only through
                        // RadioButtonOrdersByYear_CheckedChanged.
                        this.ComboBoxOrderYear.Enabled = false;

                        // Do not set the initial selected item here as the ControllerManager will set the selected item after the OnCreateControl call
                        if (this.Controller.OrderChangeDateExists)
                        {
                            // Setting Checked raises RadioButtonChangedOrders_CheckedChanged, so
                            // the controller receives ChangedOrders = true at this point. The
                            // three order radio buttons share one parent panel, so checking one
                            // clears the others, and their handlers report false.
                            this.RadioButtonChangedOrders.Checked = true;
                        }
                        else
                        {
                            this.RadioButtonAllOrders.Checked = true;
                        }
                    }

                    if (this.Controller.CaseFilesEnabled)
                    {
                        this.CheckBoxCaseFiles.Text = this.Controller.CheckBoxCaseFilesText;
                        this.RadioButtonAllCaseFiles.Text = this.Controller.RadioButtonAllCaseFilesText;
                        this.RadioButtonOnlyActiveCaseFiles.Text = this.Controller.RadioButtonOnlyActiveCaseFilesText;
                        this.RadioButtonChangedCaseFiles.Text = this.Controller.RadioButtonChangedCaseFilesText;

                        // Do not set the initial selected item here as the ControllerManager will set the selected item after the OnCreateControl call
                        if (this.Controller.CaseFileChangeDateExists)
                        {
                            // Same pattern as for orders: the matching case file handler runs at
                            // once and stores the initial choice in the controller.
                            this.RadioButtonChangedCaseFiles.Checked = true;
                        }
                        else
                        {
                            this.RadioButtonAllCaseFiles.Checked = true;
                        }
                    }
                }
                catch (Exception exception)
                {
                    DmsRecorder.RecordError(Reasons.Error | Reasons.Presentation, WizardMasterDataSelectionViewModule.InitControls, Namespace.TraceCategory, exception);

                    if (exception.IsSystemException())
                    {
                        throw;
                    }

                    if (exception.IsOfType<DmsAppComponentsPresentationException>())
                    {
                        throw;
                    }

                    throw new DmsAppComponentsPresentationException("Initializing controls failed!", exception);
                }
            }
        }

        /// <summary>
        ///     Initializes the event subscriptions.
        /// </summary>
        private void InitEventSubscriptions()
        {
            // This method has no catch of its own; a failure here propagates to OnCreateControl,
            // which records and wraps it.
            using (DmsRecorder.RecordScope(
                Reasons.StartUp 
                | Reasons.Presentation, 
                WizardMasterDataSelectionViewModule.InitEventSubscriptions, 
                null, 
                Namespace.TraceCategory, 
                this))
            {
                // Each handler is removed before it is added. If this method runs again, a handler
                // is therefore never attached twice, and removing a handler that is not attached
                // has no effect.
                this.CheckBoxOrders.CheckedChanged -= this.CheckBoxOrders_CheckedChanged;
                this.CheckBoxOrders.CheckedChanged += this.CheckBoxOrders_CheckedChanged;

                this.RadioButtonAllOrders.CheckedChanged -= this.RadioButtonAllOrders_CheckedChanged;
                this.RadioButtonAllOrders.CheckedChanged += this.RadioButtonAllOrders_CheckedChanged;

                this.RadioButtonOrdersByYear.CheckedChanged -= this.RadioButtonOrdersByYear_CheckedChanged;
                this.RadioButtonOrdersByYear.CheckedChanged += this.RadioButtonOrdersByYear_CheckedChanged;

                this.ComboBoxOrderYear.SelectedValueChanged -= this.ComboBoxOrderYear_SelectedValueChanged;
                this.ComboBoxOrderYear.SelectedValueChanged += this.ComboBoxOrderYear_SelectedValueChanged;

                this.RadioButtonChangedOrders.CheckedChanged -= this.RadioButtonChangedOrders_CheckedChanged;
                this.RadioButtonChangedOrders.CheckedChanged += this.RadioButtonChangedOrders_CheckedChanged;

                this.CheckBoxCaseFiles.CheckedChanged -= this.CheckBoxCaseFiles_CheckedChanged;
                this.CheckBoxCaseFiles.CheckedChanged += this.CheckBoxCaseFiles_CheckedChanged;

                this.RadioButtonAllCaseFiles.CheckedChanged -= this.RadioButtonAllCaseFiles_CheckedChanged;
                this.RadioButtonAllCaseFiles.CheckedChanged += this.RadioButtonAllCaseFiles_CheckedChanged;

                this.RadioButtonOnlyActiveCaseFiles.CheckedChanged -= this.RadioButtonOnlyActiveCaseFiles_CheckedChanged;
                this.RadioButtonOnlyActiveCaseFiles.CheckedChanged += this.RadioButtonOnlyActiveCaseFiles_CheckedChanged;

                this.RadioButtonChangedCaseFiles.CheckedChanged -= this.RadioButtonChangedCaseFiles_CheckedChanged;
                this.RadioButtonChangedCaseFiles.CheckedChanged += this.RadioButtonChangedCaseFiles_CheckedChanged;
            }
        }

        /// <summary>
        ///     Initializes the data bindings.
        /// </summary>
        private void InitDataBindings()
        {
            using (DmsRecorder.RecordScope(
                Reasons.StartUp 
                | Reasons.Presentation, 
                WizardMasterDataSelectionViewModule.InitDataBindings, 
                null, 
                Namespace.TraceCategory, 
                this))
            {
                // Bindings of the whole control tree are removed first. Windows Forms rejects a
                // second binding to the same property of a control, so clearing lets this method
                // run repeatedly without failing.
                this.ClearDataBindings(this.Controls);
                // The second argument is the member name passed to the controller for that check
                // box. All four boxes are bound whether or not InitControls made them visible.
                this.Controller.AddCheckBoxBinding(this.CheckBoxClients, "Clients");
                this.Controller.AddCheckBoxBinding(this.CheckBoxPFB, "Pfb");
                this.Controller.AddCheckBoxBinding(this.CheckBoxOrders, "Orders");
                this.Controller.AddCheckBoxBinding(this.CheckBoxCaseFiles, "CaseFiles");
            }
        }

        /// <summary>
        ///     Clears the data bindings.
        /// </summary>
        /// <param name="controls">
        ///     The controls.
        /// </param>
        private void ClearDataBindings(Control.ControlCollection controls)
        {
            // Walks the subtree depth first, clearing each control's own bindings and then those
            // of its children; an empty collection ends the recursion.
            foreach (Control control in controls)
            {
                control.DataBindings.Clear();
                this.ClearDataBindings(control.Controls);
            }
        }

        /// <summary>
        ///     Sets the info text alignment.
        /// </summary>
        /// <param name="alignment">
        ///     The alignment.
        /// </param>
        private void SetInfoTextAlignment(ContentAlignment alignment)
        {
            using (DmsRecorder.RecordScope(
                Reasons.StartUp 
                | Reasons.Presentation,
                WizardMasterDataSelectionViewModule.SetInfoTextAlignment, 
                null, 
                Namespace.TraceCategory, 
                this))
            {
                // LabelInfoText is read twice here, but a label found on the first read is cached,
                // so the parent walk is not repeated.
                if (this.LabelInfoText != null)
                {
                    this.LabelInfoText.TextAlign = alignment;
                    // The 22-pixel left margin equals the absolute first column of
                    // TableLayoutPanelMasterDataSelection, so the info text starts at the same x
                    // position (22) as this page's check boxes.
                    this.LabelInfoText.Margin = new Padding(22, 0, 0, 0);
                }
            }
        }

        /// <summary>
        ///     Checkboxes the orders 
        ///     _checked changed.
        /// </summary>
        /// <param name="sender">
        ///     The sender.
        /// </param>
        /// <param name="e">
        ///     The <see cref="EventArgs"/> instance containing the event data.
        /// </param>
        private void CheckBoxOrders_CheckedChanged(object sender, EventArgs e)
        {
            using (DmsRecorder.RecordScope(
                Reasons.StartUp 
                | Reasons.Presentation, 
                WizardMasterDataSelectionViewModule.CheckBoxOrdersCheckedChanged, 
                null, 
                Namespace.TraceCategory, 
                this))
            {
                // When the sender is not a CheckBox, as yields null and the handler leaves every
                // control unchanged.
                CheckBox checkBox = sender as CheckBox;
                if (checkBox == null)
                {
                    return;
                }

                // Unchecking the orders box disables the radio buttons but keeps their Checked
                // state. No radio handler fires, so the controller's AllOrders, OrdersByYear and
                // ChangedOrders keep their values.
                this.RadioButtonAllOrders.Enabled = checkBox.Checked;
                this.RadioButtonOrdersByYear.Enabled = checkBox.Checked;
                // The year box needs both conditions. With by-year selected and orders checked it
                // is enabled; unchecking orders disables it. Checking orders again re-enables it,
                // because the radio button kept its state.
                this.ComboBoxOrderYear.Enabled = this.RadioButtonOrdersByYear.Checked && checkBox.Checked;
                this.RadioButtonChangedOrders.Enabled = checkBox.Checked;
            }
        }

        /// <summary>
        ///     Checkboxes the case files 
        ///     _checked changed.
        /// </summary>
        /// <param name="sender">
        ///     The sender.
        /// </param>
        /// <param name="e">
        ///     The <see cref="EventArgs"/> instance containing the event data.
        /// </param>
        private void CheckBoxCaseFiles_CheckedChanged(object sender, EventArgs e)
        {
            using (DmsRecorder.RecordScope(
                Reasons.StartUp 
                | Reasons.Presentation, 
                WizardMasterDataSelectionViewModule.CheckBoxCaseFilesCheckedChanged, 
                null, 
                Namespace.TraceCategory, 
                this))
            {
                CheckBox checkBox = sender as CheckBox;
                if (checkBox == null)
                {
                    return;
                }

                // Same rule as for orders, but without a year box; the case file radio buttons
                // keep their Checked state while they are disabled.
                this.RadioButtonAllCaseFiles.Enabled = checkBox.Checked;
                this.RadioButtonOnlyActiveCaseFiles.Enabled = checkBox.Checked;
                this.RadioButtonChangedCaseFiles.Enabled = checkBox.Checked;
            }
        }

        /// <summary>
        ///     Radio buttons the all orders 
        ///     _checked changed.
        /// </summary>
        /// <param name="sender">
        ///     The sender.
        /// </param>
        /// <param name="e">
        ///     The <see cref="EventArgs"/> instance containing the event data.
        /// </param>
        private void RadioButtonAllOrders_CheckedChanged(object sender, EventArgs e)
        {
            using (DmsRecorder.RecordScope(
                Reasons.StartUp 
                | Reasons.Presentation, 
                WizardMasterDataSelectionViewModule.RadioButtonAllOrdersCheckedChanged, 
                null, 
                Namespace.TraceCategory, 
                this))
            {
                // Each radio handler runs both when its own button is checked and when a sibling
                // clears it, so the controller flag always mirrors the button. For example,
                // switching from all orders to by year sets AllOrders to false and OrdersByYear to
                // true.
                RadioButton radioButton = sender as RadioButton;
                if (radioButton == null)
                {
                    return;
                }

                this.Controller.AllOrders = radioButton.Checked;
            }
        }

        /// <summary>
        ///     Radio buttons the orders by year 
        ///     _checked changed.
        /// </summary>
        /// <param name="sender">
        ///     The sender.
        /// </param>
        /// <param name="e">
        ///     The <see cref="EventArgs"/> instance containing the event data.
        /// </param>
        private void RadioButtonOrdersByYear_CheckedChanged(object sender, EventArgs e)
        {
            using (DmsRecorder.RecordScope(
                Reasons.StartUp 
                | Reasons.Presentation, 
                WizardMasterDataSelectionViewModule.RadioButtonOrdersByYearCheckedChanged, 
                null, 
                Namespace.TraceCategory, 
                this))
            {
                RadioButton radioButton = sender as RadioButton;
                if (radioButton == null)
                {
                    return;
                }

                // The year box follows this button alone here. The orders check box handler
                // separately disables it while orders are unchecked.
                this.ComboBoxOrderYear.Enabled = radioButton.Checked;
                this.Controller.OrdersByYear = radioButton.Checked;   
            }
        }

        /// <summary>
        ///     Radio buttons the changed orders 
        ///     _checked changed.
        /// </summary>
        /// <param name="sender">
        ///     The sender.
        /// </param>
        /// <param name="e">
        ///     The <see cref="EventArgs"/> instance containing the event data.
        /// </param>
        private void RadioButtonChangedOrders_CheckedChanged(object sender, EventArgs e)
        {
            using (DmsRecorder.RecordScope(
                Reasons.StartUp 
                | Reasons.Presentation, 
                WizardMasterDataSelectionViewModule.RadioButtonChangedOrdersCheckedChanged, 
                null, 
                Namespace.TraceCategory, 
                this))
            {
                RadioButton radioButton = sender as RadioButton;
                if (radioButton == null)
                {
                    return;
                }

                // Mirrors the button. InitControls may already have set this to true before the
                // user acts, when an order change date exists.
                this.Controller.ChangedOrders = radioButton.Checked;
            }
        }

        /// <summary>
        ///     Comboboxes the order year 
        ///     _selected value changed.
        /// </summary>
        /// <param name="sender">
        ///     The sender.
        /// </param>
        /// <param name="e">
        ///     The <see cref="EventArgs"/> instance containing the event data.
        /// </param>
        private void ComboBoxOrderYear_SelectedValueChanged(object sender, EventArgs e)
        {
            using (DmsRecorder.RecordScope(
                Reasons.StartUp 
                | Reasons.Presentation, 
                WizardMasterDataSelectionViewModule.ComboBoxOrderYearSelectedValueChanged, 
                null, 
                Namespace.TraceCategory, 
                this))
            {
                ExtendedComboBox comboBox = sender as ExtendedComboBox;
                if (comboBox == null)
                {
                    return;
                }

                // SelectedItem as int? gives null when nothing is selected or the item is not a
                // boxed int, so the controller may receive a null year.
                this.Controller.OrderYear = comboBox.SelectedItem as int?;
            }
        }

        /// <summary>
        ///     Radio buttons the show all case files 
        ///     _checked changed.
        /// </summary>
        /// <param name="sender">
        ///     The sender.
        /// </param>
        /// <param name="e">
        ///     The <see cref="EventArgs"/> instance containing the event data.
        /// </param>
        private void RadioButtonAllCaseFiles_CheckedChanged(object sender, EventArgs e)
        {
            using (DmsRecorder.RecordScope(
                Reasons.StartUp 
                | Reasons.Presentation, 
                WizardMasterDataSelectionViewModule.RadioButtonAllCaseFilesCheckedChanged, 
                null, 
                Namespace.TraceCategory, 
                this))
            {
                RadioButton radioButton = sender as RadioButton;
                if (radioButton == null)
                {
                    return;
                }

                // Stores the button's current state. Together with the two sibling case file
                // handlers, this keeps the controller's three case file flags equal to the radio
                // buttons after every switch.
                this.Controller.AllCaseFiles = radioButton.Checked;
            }
        }

        /// <summary>
        ///     Radio buttons the show only 
        ///     active case files 
        ///     _checked changed.
        /// </summary>
        /// <param name="sender">
        ///     The sender.
        /// </param>
        /// <param name="e">
        ///     The <see cref="EventArgs"/> instance containing the event data.
        /// </param>
        private void RadioButtonOnlyActiveCaseFiles_CheckedChanged(object sender, EventArgs e)
        {
            using (DmsRecorder.RecordScope(
                Reasons.StartUp 
                | Reasons.Presentation, 
                WizardMasterDataSelectionViewModule.RadioButtonOnlyActiveCaseFilesCheckedChanged, 
                null, 
                Namespace.TraceCategory, 
                this))
            {
                RadioButton radioButton = sender as RadioButton;
                if (radioButton == null)
                {
                    return;
                }

                // Mirrors the button, both when the user picks it and when a sibling clears it.
                this.Controller.OnlyActiveCaseFiles = radioButton.Checked;
            }
        }

        /// <summary>
        ///     Radio buttons the changed case files 
        ///     _checked changed.
        /// </summary>
        /// <param name="sender">
        ///     The sender.
        /// </param>
        /// <param name="e">
        ///     The <see cref="EventArgs"/> instance containing the event data.
        /// </param>
        private void RadioButtonChangedCaseFiles_CheckedChanged(object sender, EventArgs e)
        {
            using (DmsRecorder.RecordScope(
                Reasons.StartUp 
                | Reasons.Presentation, 
                WizardMasterDataSelectionViewModule.RadioButtonChangedCaseFilesCheckedChanged, 
                null, 
                Namespace.TraceCategory, 
                this))
            {
                RadioButton radioButton = sender as RadioButton;
                if (radioButton == null)
                {
                    return;
                }

                // Mirrors the button. InitControls may already set this to true before the user
                // acts, when a case file change date exists.
                this.Controller.ChangedCaseFiles = radioButton.Checked;
            }
        }
        #endregion
    }
}
