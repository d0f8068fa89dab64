/*
 * Shows a group's machines as a scrollable list of entry controls, under a headline and
 * instruction text, with OK and Cancel buttons, all bound to the injected controller's view model.
 * The constructor builds the designer controls and a connector that mirrors the view model's
 * machine list into the machine table through three callbacks: create, dispose and update. OnLoad
 * does the wiring, so Controller must be set before the control loads. Layout is suspended in the
 * constructor and only resumed at the end of OnLoad. Every step runs inside a recorder scope.
 */
namespace PeldeRel.Migration.Wizard.Presentation.ActivatePeldeRelGroup
{
    using System;
    using System.Windows.Forms;
    using ActivatePeldeRel;
    using Base.Presentation.Common;
    using Torderel.Framework.ObjectBuilder;
    using Torderel.Framework.PresentationModel;
    using Torderel.Framework.PresentationModel.SmartParts;
    using Torderel.Framework.Windows.Controls;
    using HelperLibrary.Controls.Winforms.Presentation;
    using HelperLibrary.Controls.Winforms.Presentation.Common;
    using HelperLibrary.Interface.Recorder.Implementation;
    using Interface.BusinessObjects;
    using OpCodes;

    /// <summary>
    /// View which shows the activation state of the machines of a group.
    /// </summary>
    [SmartPart("PeldeRel.Migration.Wizard.Presentation.ActivatePeldeRelGroupView")]
    public partial class ActivatePeldeRelGroupView : UserControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ActivatePeldeRelGroupView"/> class.
        /// </summary>
        public ActivatePeldeRelGroupView()
        {
            using (DmsRecorder.RecordScope(Reasons.Technical, ActivateDmsGroupPresentationModule.ViewConstructor, string.Empty))
            {
                // This suspend is matched only by the ResumeLayout at the end of OnLoad, so no
                // layout passes run until the bindings are in place.
                SuspendLayout();
                InitializeComponent();

                // initialize custom controls
                BindingListToTableLayoutPanelConnector = new BindingListToTableLayoutPanelConnector<UiMachineActivationState, MachineEntryControl>(
                    _tableLayoutPanelMachines,
                    CreateItemControl,
                    DisposeItemControl,
                    UpdateItemControl);
            }
        }

        /// <summary>
        /// Gets the BindingList to TableLayoutPanel connector.
        /// </summary>
        private BindingListToTableLayoutPanelConnector<UiMachineActivationState, MachineEntryControl> BindingListToTableLayoutPanelConnector { get; }

        /// <summary>
        /// Gets or sets Controller.
        /// </summary>
        [CreateNew]
        public ActivatePeldeRelGroupController Controller { get; set; }

        #region Overrides

        /// <inheritdoc />
        protected override void OnLoad(EventArgs e)
        {
            // The steps run in a fixed order. Fonts are set before bindings fill the list, and
            // ResumeLayout comes last so that all rows are laid out in one pass.
            using (DmsRecorder.RecordScope(Reasons.Technical, ActivateDmsGroupPresentationModule.ViewOnLoad, string.Empty))
            {
                base.OnLoad(e);
                SetFontSize();
                SetOwnerWorkItems();
                ConfigureMachinesTableLayout();
                SetBindings();
                ResumeLayout();
            }
        }

        /// <summary>
        /// Releases the unmanaged resources used by the <see cref="ActivatePeldeRelGroupView"/> and optionally releases the managed resources.
        /// </summary>
        /// <param name="disposing"><c>true</c> to release both managed and unmanaged resources; <c>false</c> to release only unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            using (DmsRecorder.RecordScope(Reasons.Technical, ActivateDmsGroupPresentationModule.ViewDispose, string.Empty))
            {
                if (disposing)
                {
                    // detach event handler (even though we should not change control's state now.)
                    _roundedButtonOk.Click -= Controller.OnButtonOkClicked;
                    // This undoes the subscriptions made in SetBindings, so the controller no
                    // longer holds references to this view's buttons.
                    _roundedButtonCancel.Click -= Controller.OnButtonCancelClicked;

                    components?.Dispose();
                }

                // This runs for both the disposing and finalizing paths, as the Dispose pattern
                // requires.
                base.Dispose(disposing);
            }
        }

        #endregion

        private void SetFontSize()
        {
            using (DmsRecorder.RecordScope(Reasons.Technical, ActivateDmsGroupPresentationModule.ViewSetFontSize, string.Empty))
            {
                GuiHelper.SetFontSize(_tableLayoutPanel);

                // adjust layout with fixed height values after font size was adapted
                _tableLayoutPanel.Font = GuiHelper.Font;
            }
        }

        /// <summary>
        /// Sets the used work item.
        /// </summary>
        private void SetOwnerWorkItems()
        {
            using (DmsRecorder.RecordScope(Reasons.Technical, ActivateDmsGroupPresentationModule.ViewSetOwnerWorkItems, string.Empty))
            {
                // The headline is given the controller's work item, which happens before
                // SetBindings binds the headline's text.
                _headline.OwnerWorkItem = Controller.WorkItem;
            }
        }

        private void ConfigureMachinesTableLayout()
        {
            using (DmsRecorder.RecordScope(Reasons.Technical, ActivateDmsGroupPresentationModule.ViewConfigureMachinesTableLayout, string.Empty))
            {
                _tableLayoutPanelMachines.BorderStyle = BorderStyle.FixedSingle;
            }
        }

        /// <summary>
        /// The bindings use property names as strings. Renaming a view model property therefore
        /// fails only at run time, when the binding is added.
        /// </summary>
        private void SetBindings()
        {
            using (DmsRecorder.RecordScope(Reasons.Technical, ActivateDmsPresentationModule.ViewSetBindings, string.Empty))
            {
                // Assigning the list starts the connector's callbacks: CreateItemControl for each
                // entry, and DisposeItemControl and UpdateItemControl as the list changes.
                BindingListToTableLayoutPanelConnector.Items = Controller.ViewModel.MachineStates;
                _headline.DataBindings.Add("Text", Controller.ViewModel, "HeadlineText");
                _xmlLabelInstructionText.DataBindings.Add("Text", Controller.ViewModel, "InstructionText");
                _tableLayoutPanelInstruction.DataBindings.Add("Visible", Controller.ViewModel, "InstructionVisible");
                _roundedButtonOk.DataBindings.Add("Text", Controller.ViewModel, "ButtonOkText");
                _roundedButtonCancel.DataBindings.Add("Text", Controller.ViewModel, "ButtonCancelText");
                // The Cancel button's visibility follows the view model. The OK button is always
                // shown.
                _roundedButtonCancel.DataBindings.Add("Visible", Controller.ViewModel, "ButtonCancelVisible");
                // These event subscriptions are removed again in Dispose.
                _roundedButtonOk.Click += Controller.OnButtonOkClicked;
                _roundedButtonCancel.Click += Controller.OnButtonCancelClicked;
            }
        }

        /// <summary>
        /// Builds one row control for a machine entry. The fill and auto-size settings are applied
        /// only here, while UpdateItemControl later refreshes just the data fields.
        /// </summary>
        private MachineEntryControl CreateItemControl(UiMachineActivationState item)
        {
            using (DmsRecorder.RecordScope(Reasons.Technical, ActivateDmsGroupPresentationModule.ViewCreateItemControl, string.Empty))
            {
                var result = new MachineEntryControl
                {
                    AutoSize = true,
                    Dock = DockStyle.Fill,
                    Text = item.Name,
                    Image = item.Image,
                    ButtonText = item.ButtonText,
                    ButtonEventArgs = item.ButtonEventArgs
                };

                // Every row's ignore button reports to the same controller handler. The
                // ButtonEventArgs copied above identify which entry was clicked.
                result.ButtonClicked += Controller.OnMachineEntryIgnoreButtonClicked;
                return result;
            }
        }

        private void DisposeItemControl(MachineEntryControl control)
        {
            using (DmsRecorder.RecordScope(Reasons.Technical, ActivateDmsGroupPresentationModule.ViewDisposeItemControl, string.Empty))
            {
                // A null control is skipped without any error.
                if (control == null)
                {
                    return;
                }

                // The handler is detached before disposal, so the controller keeps no reference to
                // a disposed row.
                control.ButtonClicked -= Controller.OnMachineEntryIgnoreButtonClicked;
                control.Dispose();
            }
        }

        /// <summary>
        /// Reuses an existing row for changed data. It copies the same four fields as
        /// CreateItemControl, so a new field on UiMachineActivationState has to be added in both
        /// places.
        /// </summary>
        private void UpdateItemControl(UiMachineActivationState item, MachineEntryControl control)
        {
            using (DmsRecorder.RecordScope(Reasons.Technical, ActivateDmsGroupPresentationModule.ViewUpdateItemControl, string.Empty))
            {
                control.Image = item.Image;
                control.Text = item.Name;
                control.ButtonText = item.ButtonText;
                control.ButtonEventArgs = item.ButtonEventArgs;
            }
        }
    }
}
