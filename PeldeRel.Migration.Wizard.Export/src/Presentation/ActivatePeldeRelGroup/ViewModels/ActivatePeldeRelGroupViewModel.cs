/*
 * Turns a configuration of per-machine activation states into a bindable list of rows, each
 * holding a status image, a toggle button caption and the click arguments that button will raise.
 * The constructor loads all captions and images once from the resource manager. SetConfiguration
 * must run before UpdateState has rows to work on, because it rebuilds MachineStates from the
 * configuration. UpdateState records the chosen action per machine in StatesToChange and rewrites
 * the matching row: excluding shows the ignored look, and including restores the machine's
 * original state. In read-only mode every row gets an empty toggle caption.
 */
namespace PeldeRel.Migration.Wizard.Export.Presentation.ActivatePeldeRelGroup.ViewModels
{
    using System.Collections.Generic;
    using Dms = global::PeldeRel;
    using System.ComponentModel;
    using System.Drawing;
    using System.Linq;

    using PeldeRel.HelperLibrary.Interface.Recorder.Implementation;
    using PeldeRel.Migration.Wizard.Base.Interface.Presentation;
    using PeldeRel.Migration.Wizard.Base.Presentation.Common;
    using PeldeRel.Migration.Wizard.Export.Interface.BusinessObjects;
    using PeldeRel.Migration.Wizard.Export.Interface.Workflow;
    using Torderel.Framework.ResourceDataModel;
    using Torderel.Framework.Windows.Forms;

    public class ActivatePeldeRelGroupViewModel : ViewModelBase
    {
        private readonly IResourceDataManager _resourceDataManager;
        private readonly INavigationStateWorkItem _navigationStateWorkItem;

        private Image WaitingStateImage { get; set; }

        private Image ManualStateImage { get; set; }

        private Image SuccessStateImage { get; set; }

        private Image ErrorStateImage { get; set; }

        private Image IgnoreStateImage { get; set; }

        private string IgnoreButtonText { get; set; }

        private string IncludeButtonText { get; set; }

        public ActivatePeldeRelGroupConfiguration Configuration { get; private set; }

        public string HeadlineText { get; private set; }

        public string InstructionText { get; private set; }

        public bool InstructionVisible { get; private set; }

        public string ButtonOkText { get; private set; }

        public string ButtonCancelText { get; private set; }

        public bool ButtonCancelVisible { get; private set; }


        /// <summary>
        /// Keyed by machine name, so the last action for a machine wins. This class never clears
        /// it, so entries survive a later SetConfiguration.
        /// </summary>
        public IDictionary<string, string> StatesToChange { get; } = new Dictionary<string, string>();

        /// <summary>
        /// A BindingList, so Clear, Add and ResetItem raise ListChanged for any control bound to
        /// it.
        /// </summary>
        public BindingList<UiMachineActivationState> MachineStates { get; } = new BindingList<UiMachineActivationState>();

        public ActivatePeldeRelGroupViewModel(IResourceDataManager resourceDataManager, INavigationStateWorkItem navigationStateWorkItem)
        {
            using (DmsRecorder.RecordScope(Reasons.Default, Dms.OpCodes.ActivateDmsGroupPresentationModule.ViewModelConstructor,
                string.Empty))
            {
                _resourceDataManager = resourceDataManager;
                _navigationStateWorkItem = navigationStateWorkItem;

                // Texts and images are loaded here, before any row is built, because GetStateImage
                // and GetIgnoreButtonText only read these cached values.
                SetStaticTexts();
                SetStaticImages();
            }
        }

        public void SetConfiguration(ActivatePeldeRelGroupConfiguration activatePeldeRelGroupConfiguration)
        {
            Configuration = activatePeldeRelGroupConfiguration;
            UpdateContent();
        }

        /// <summary>
        /// Only an action equal to the IncludeMachineInActivation name counts as include; any other
        /// string is treated as exclude and gives Ignored. Example: a row with OriginalState Error
        /// and the include action gets the error image, the ignore caption and exclude click
        /// arguments. Only Image, ButtonText and ButtonEventArgs change; the row's State property
        /// keeps its old value. If no row has this name, the dictionary is still updated but no row
        /// changes.
        /// </summary>
        public void UpdateState(string machine, string action)
        {
            StatesToChange[machine] = action;
            foreach (var machineItem in MachineStates)
            {
                if (machineItem.Name == machine)
                {
                    var state = (ActivationState)(action == nameof(Conductors.ActivatePeldeRelGroupConductor.ActivatePeldeRelGroupViewModelState.IncludeMachineInActivation) ? (int)machineItem.OriginalState : (int)ActivationState.Ignored);

                    machineItem.Image = GetStateImage(state);
                    machineItem.ButtonText = GetIgnoreButtonText(state);
                    machineItem.ButtonEventArgs = CreateButtonEventArgs(machine, state);

                    // ResetItem raises a ListChanged for this index, so bound controls redraw the
                    // row whose properties were just replaced. The return stops at the first row
                    // with a matching name.
                    int index = MachineStates.IndexOf(machineItem);
                    MachineStates.ResetItem(index);
                    return;
                }
            }
        }

        /// <summary>
        /// Copies texts from the configuration and then rebuilds the rows, so Configuration must
        /// not be null here.
        /// </summary>
        private void UpdateContent()
        {
            this.HeadlineText = Configuration.HeadlineText;
            this.InstructionText = Configuration.InstructionText;
            // Null and empty instruction text both hide the instruction.
            this.InstructionVisible = !string.IsNullOrEmpty(this.InstructionText);
            // Cancel is shown only while no machine is Finished. For an empty machine list All
            // returns true, so Cancel stays visible.
            this.ButtonCancelVisible = Configuration.MachineActivationStates.All(x => x.State != ActivationState.Finished);
            this.UpdateMachineStates();

            this.FirePropertyChanged(nameof(this.HeadlineText));
            this.FirePropertyChanged(nameof(this.InstructionText));
            this.FirePropertyChanged(nameof(this.InstructionVisible));
            this.FirePropertyChanged(nameof(this.ButtonCancelVisible));
        }

        private void UpdateMachineStates()
        {
            using (DmsRecorder.RecordScope(Reasons.Default, Dms.OpCodes.ActivateDmsGroupPresentationModule.ViewModelUpdateMachineStates,
                string.Empty))
            {
                // The full list is built first and then swapped into MachineStates.
                var machineStates = this.CreateUiMachineStates();

                this.SetUiMachineActivationGroups(machineStates);
            }
        }

        private IEnumerable<UiMachineActivationState> CreateUiMachineStates()
        {
            var machineStates = new List<UiMachineActivationState>();
            // One row per configuration entry, in the same order.
            foreach (var machineActivationState in Configuration.MachineActivationStates)
            {
                UiMachineActivationState state = CreateUiMachineActivationState(machineActivationState);
                machineStates.Add(state);
            }

            return machineStates;
        }

        /// <summary>
        /// OriginalState is copied so that UpdateState can bring back the pre-exclusion state when
        /// the machine is included again.
        /// </summary>
        private UiMachineActivationState CreateUiMachineActivationState(MachineActivationState machineActivationState)
        {
            return new UiMachineActivationState
            {
                Image = this.GetStateImage(machineActivationState.State),
                Name = machineActivationState.Name,
                State = machineActivationState.State,
                OriginalState = machineActivationState.OriginalState,
                ButtonText = this.GetIgnoreButtonText(machineActivationState.State),
                ButtonEventArgs = CreateButtonEventArgs(machineActivationState.Name, machineActivationState.State)
            };
        }

        private void SetUiMachineActivationGroups(IEnumerable<UiMachineActivationState> machineActivationStates)
        {
            // Clearing first makes repeated SetConfiguration calls replace the rows instead of
            // appending to them.
            this.MachineStates.Clear();

            foreach (var machineActivationState in machineActivationStates)
            {
                this.MachineStates.Add(machineActivationState);
            }
        }

        private Image GetStateImage(ActivationState activationState)
        {
            using (DmsRecorder.RecordScope(Reasons.Default, Dms.OpCodes.ActivateDmsGroupPresentationModule.ViewModelGetStateImage,
                string.Empty))
            {
                switch (activationState)
                {
                    case ActivationState.Error:
                    {
                        return this.ErrorStateImage;
                    }

                    case ActivationState.Running:
                    {
                        return this.WaitingStateImage;
                    }

                    case ActivationState.Manual:
                    {
                        return this.ManualStateImage;
                    }

                    case ActivationState.Ignored:
                    {
                        return this.IgnoreStateImage;
                    }

                    case ActivationState.Finished:
                    {
                        return this.SuccessStateImage;
                    }

                    // Any state without a case here, for example one that is neither error,
                    // running, manual, ignored nor finished, gets no icon.
                    default:
                    {
                        return null;
                    }
                }
            }
        }

        /// <summary>
        /// Finished rows and read-only mode get an empty caption. Ignored rows offer the include
        /// caption, and every other state offers the ignore caption.
        /// </summary>
        private string GetIgnoreButtonText(ActivationState activationState)
        {
            if (activationState == ActivationState.Finished || this._navigationStateWorkItem.IsApplicationInReadOnlyMode)
            {
                return string.Empty;
            }

            if (activationState == ActivationState.Ignored)
            {
                return this.IncludeButtonText;
            }

            return this.IgnoreButtonText;
        }

        /// <summary>
        /// The action is the reverse of the current state: an Ignored row raises include and every
        /// other row raises exclude. These are the same action names that UpdateState compares
        /// against. The machine name is passed as the second argument.
        /// </summary>
        private static ActionClickedEventArgs CreateButtonEventArgs(string machineName, ActivationState activationState)
        {
            var eventArgs = new ActionClickedEventArgs(
                activationState == ActivationState.Ignored
                    ? nameof(Conductors.ActivatePeldeRelGroupConductor.ActivatePeldeRelGroupViewModelState.IncludeMachineInActivation)
                    : nameof(Conductors.ActivatePeldeRelGroupConductor.ActivatePeldeRelGroupViewModelState.ExcludeMachineFromActivation),
                machineName);
            return eventArgs;
        }

        private void SetStaticTexts()
        {
            using (DmsRecorder.RecordScope(Reasons.Default, Dms.OpCodes.ActivateDmsGroupPresentationModule.ViewModelSetStaticTexts,
                string.Empty))
            {
                // All four captions come from the same resource set and are cached for the life of
                // the view model.
                this.IgnoreButtonText = this._resourceDataManager.Get<string>("ActivateDmsGroupIgnoreButtonText", "PeldeRel.Migration.Wizard.Export.Resources");

                this.IncludeButtonText = this._resourceDataManager.Get<string>("ActivateDmsGroupIncludeButtonText", "PeldeRel.Migration.Wizard.Export.Resources");

                this.ButtonOkText = this._resourceDataManager.Get<string>("DialogOkText", "PeldeRel.Migration.Wizard.Export.Resources");

                this.ButtonCancelText = this._resourceDataManager.Get<string>("DialogCancelText", "PeldeRel.Migration.Wizard.Export.Resources");
            }
        }

        private void SetStaticImages()
        {
             using (DmsRecorder.RecordScope(Reasons.Default, Dms.OpCodes.ActivateDmsGroupPresentationModule.ViewModelSetStaticImages,
            string.Empty))
            {
                // The waiting image is loaded directly as an Image. The other four are loaded as
                // icons and passed through DpiDrawUtil.GetScaledImageFromIcon.
                this.WaitingStateImage = this._resourceDataManager.Get<Image>("Uhr_16x16", "PeldeRel.Migration.Wizard.Export.Resources");
                this.ManualStateImage = DpiDrawUtil.GetScaledImageFromIcon(this._resourceDataManager.Get<Icon>("FI_Stellwerk_ImageIcon", "PeldeRel.Migration.Wizard.Export.Resources"));
                this.ErrorStateImage = DpiDrawUtil.GetScaledImageFromIcon(this._resourceDataManager.Get<Icon>("FI_Fehler_ImageIcon", "PeldeRel.Migration.Wizard.Export.Resources"));
                this.SuccessStateImage = DpiDrawUtil.GetScaledImageFromIcon(this._resourceDataManager.Get<Icon>("FI_Ok_ImageIcon", "PeldeRel.Migration.Wizard.Export.Resources"));
                this.IgnoreStateImage = DpiDrawUtil.GetScaledImageFromIcon(this._resourceDataManager.Get<Icon>("FI_Checklistenpunkt_entfaellt_ImageIcon", "PeldeRel.Migration.Wizard.Export.Resources"));
            }
        }
    }
}
