using PeldeRel.HelperLibrary.Controls.Winforms.Presentation;
using PeldeRel.HelperLibrary.Controls.Winforms.Presentation.Common;
using PeldeRel.HelperLibrary.Interface.Recorder.Implementation;
using PeldeRel.Migration.Wizard.Base.Interface.Presentation;
using PeldeRel.Migration.Wizard.Base.Presentation.Common;
using PeldeRel.Migration.Wizard.Export.Presentation.ActivatePeldeRel;
using PeldeRel.OpCodes;
using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.PresentationModel.SmartParts;
using Torderel.Framework.Windows.Controls;
using System.Windows.Forms;

namespace PeldeRel.Migration.Wizard.Export.Presentation.ActivatePeldeRelGroup
{
    [SmartPart("PeldeRel.Migration.Wizard.Export.Presentation.ActivatePeldeRelGroupView")]
    public partial class ActivatePeldeRelGroupView : UserControl
    {
        #region private properties

        private BindingListToTableLayoutPanelConnector<UiMachineActivationState, MachineEntryControl>
            BindingListToTableLayoutPanelConnector { get; }

        #endregion

        #region external services

        /// <summary>
        /// Der zugrunde liegende Controller.
        /// </summary>
        [CreateNew]
        public ActivatePeldeRelGroupController Controller { get; set; }
        #endregion

        #region constructor and destructor

        /// <summary>
        /// Initialisiert die Instanz.
        /// </summary>
        public ActivatePeldeRelGroupView()
        {
            using (DmsRecorder.RecordScope(Reasons.SmartPart, ActivateDmsGroupPresentationModule.ViewConstructor))
            {
                SuspendLayout();
                InitializeComponent();
                BindingListToTableLayoutPanelConnector = new BindingListToTableLayoutPanelConnector<UiMachineActivationState, MachineEntryControl>(
                    _tableLayoutPanelMachines,
                    CreateItemControl,
                    DisposeItemControl,
                    UpdateItemControl);
            }
        }

        /// <inheritdoc />
        protected override void OnLoad(System.EventArgs e)
        {
            using (DmsRecorder.RecordScope(Reasons.SmartPart, ActivateDmsGroupPresentationModule.ViewOnLoad))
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
        /// Gibt die von der Instanz beanspruchten Ressourcen frei.
        /// </summary>
        /// <param name="disposing">true bei vom Nutzer ausgelöstem Aufruf, andernfalls false.</param>
        protected override void Dispose(bool disposing)
        {
            using (DmsRecorder.RecordScope(Reasons.SmartPart, ActivateDmsGroupPresentationModule.ViewDispose))
            {
                if (disposing)
                {
                    _roundedButtonOk.Click -= Controller.OnButtonOkClicked;
                    _roundedButtonCancel.Click -= Controller.OnButtonCancelClicked;

                    components?.Dispose();
                }
                base.Dispose(disposing);
            }
        }

        #endregion

        #region helper methods

        /// <summary>
        /// Setzt die Font-Größe abhängig von den Betriebssystem-Einstellungen.
        /// </summary>
        private void SetFontSize()
        {
            using (DmsRecorder.RecordScope(Reasons.SmartPart, ActivateDmsGroupPresentationModule.ViewSetFontSize))
            {
                GuiHelper.SetFontSize(_tableLayoutPanel);
                _tableLayoutPanel.Font = GuiHelper.Font;
            }
        }

        /// <summary>
        /// Setzt die OwnerWorkItems.
        /// </summary>
        private void SetOwnerWorkItems()
        {
            using (DmsRecorder.RecordScope(Reasons.SmartPart, ActivateDmsGroupPresentationModule.ViewSetOwnerWorkItems))
            {
                _headline.OwnerWorkItem = Controller.WorkItem;
            }
        }

        private void ConfigureMachinesTableLayout()
        {
            using (DmsRecorder.RecordScope(Reasons.SmartPart, ActivateDmsGroupPresentationModule.ViewConfigureMachinesTableLayout))
            {
                _tableLayoutPanelMachines.BorderStyle = BorderStyle.FixedSingle;
            }
        }

        /// <summary>
        /// Setzt die Bindings.
        /// </summary>
        private void SetBindings()
        {
            using (DmsRecorder.RecordScope(Reasons.SmartPart, ActivateDmsPresentationModule.ViewSetBindings))
            {
                BindingListToTableLayoutPanelConnector.Items = Controller.ViewModel.MachineStates;
                _headline.DataBindings.Add("Text", Controller.ViewModel, nameof(Controller.ViewModel.HeadlineText));
                _xmlLabelInstructionText.DataBindings.Add("Text", Controller.ViewModel, nameof(Controller.ViewModel.InstructionText));
                _tableLayoutPanelInstruction.DataBindings.Add("Visible", Controller.ViewModel, nameof(Controller.ViewModel.InstructionVisible));

                _roundedButtonOk.DataBindings.Add("Text", Controller.ViewModel, nameof(Controller.ViewModel.ButtonOkText));
                _roundedButtonCancel.DataBindings.Add("Text", Controller.ViewModel, nameof(Controller.ViewModel.ButtonCancelText));
                _roundedButtonCancel.DataBindings.Add("Visible", Controller.ViewModel, nameof(Controller.ViewModel.ButtonCancelVisible));

                _roundedButtonOk.Click += Controller.OnButtonOkClicked;
                _roundedButtonCancel.Click += Controller.OnButtonCancelClicked;
            }
        }

        private MachineEntryControl CreateItemControl(UiMachineActivationState item)
        {
            using (DmsRecorder.RecordScope(Reasons.SmartPart, ActivateDmsGroupPresentationModule.ViewCreateItemControl))
            {
                var control = new MachineEntryControl
                              {
                                  AutoSize = true,
                                  Dock = DockStyle.Fill,
                                  Text = item.Name,
                                  Image = item.Image,
                                  ButtonText = item.ButtonText,
                                  ButtonEventArgs = item.ButtonEventArgs
                              };

                control.ButtonClicked += Controller.OnMachineEntryIgnoreButtonClicked;

                return control;
            }
        }

        private void DisposeItemControl(MachineEntryControl control)
        {
            using (DmsRecorder.RecordScope(Reasons.SmartPart, ActivateDmsGroupPresentationModule.ViewDisposeItemControl))
            {
                if (control == null)
                {
                    return;
                }

                control.ButtonClicked -= Controller.OnMachineEntryIgnoreButtonClicked;
                control.Dispose();
            }
        }

        private void UpdateItemControl(UiMachineActivationState item, MachineEntryControl control)
        {
            using (DmsRecorder.RecordScope(Reasons.SmartPart, ActivateDmsGroupPresentationModule.ViewUpdateItemControl))
            {
                control.Image = item.Image;
                control.Text = item.Name;
                control.ButtonText = item.ButtonText;
                control.ButtonEventArgs = item.ButtonEventArgs;
            }
        }

        #endregion
    }
}
