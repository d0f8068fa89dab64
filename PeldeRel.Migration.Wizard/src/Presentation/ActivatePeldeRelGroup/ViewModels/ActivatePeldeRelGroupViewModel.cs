/*
 * Turns a configuration of per-machine activation states into a bindable list of rows, each
 * holding a status image, a skip or include button caption and the click arguments that button
 * raises. The constructor loads all captions and images from resources once, so they are ready
 * before SetConfiguration builds rows. SetConfiguration rebuilds the whole list, while UpdateState
 * changes one row in place when the user toggles a machine. StatesToChange keeps the latest action
 * for each machine name, and the navigation work item's read-only mode hides every toggle caption.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;

using PeldeRel.HelperLibrary.Interface.Recorder.Implementation;
using PeldeRel.Migration.Wizard.Base.Interface.Presentation;
using PeldeRel.Migration.Wizard.Base.Presentation.Common;
using PeldeRel.Migration.Wizard.Interface.BusinessObjects;
using PeldeRel.Migration.Wizard.Interface.Workflow;
using PeldeRel.OpCodes;
using Torderel.Framework.ResourceDataModel;
using Torderel.Framework.Windows.Forms;

namespace PeldeRel.Migration.Wizard.Presentation.ActivatePeldeRelGroup.ViewModels
    {
    public class ActivatePeldeRelGroupViewModel : ViewModelBase
	    {
        private readonly IResourceDataManager _resourceDataManager;
        private readonly INavigationStateWorkItem _navigationStateWorkItem;

		/// <summary>
		/// Texts and images are loaded here, before any configuration arrives, because
		/// GetStateImage and GetIgnoreButtonText only read the cached values whenever rows are
		/// built.
		/// </summary>
		public ActivatePeldeRelGroupViewModel(IResourceDataManager resourceDataManager, INavigationStateWorkItem navigationStateWorkItem)
			{
            using (DmsRecorder.RecordScope(Reasons.UserRequest, ActivateDmsGroupPresentationModule.ViewModelConstructor))
                {
                _resourceDataManager = resourceDataManager;
                _navigationStateWorkItem = navigationStateWorkItem;

                SetStaticTexts();
                SetStaticImages();
                }
			}

		public ActivatePeldeRelGroupConfiguration Configuration { get; private set; }
		/// <summary>
		/// Keyed by machine name, so toggling the same machine again overwrites the earlier action
		/// and only the last choice per machine remains.
		/// </summary>
		public IDictionary<string, string> StatesToChange { get; } = new Dictionary<string, string>();
		
		/// <summary>
		/// A BindingList raises list-change notifications for Clear, Add and ResetItem, which lets
		/// bound controls follow both the full rebuild and single-row updates.
		/// </summary>
		public BindingList<UiMachineActivationState> MachineStates { get; } = new BindingList<UiMachineActivationState>();

		public string HeadlineText { get; private set; }
		public string InstructionText { get; private set; }
		public bool InstructionVisible { get; private set; }
		
		private Image WaitingStateImage { get; set; }
		private Image ManualStateImage { get; set; }
		private Image SuccessStateImage { get; set; }
		private Image ErrorStateImage { get; set; }
		private Image IgnoreStateImage { get; set; }
		
		private string IgnoreButtonText { get; set; }
		private string IncludeButtonText { get; set; }
		public string ButtonOkText { get; private set; }
		public string ButtonCancelText { get; private set; }
		
		public bool ButtonCancelVisible { get; private set; }

		/// <summary>
		/// Until this runs, MachineStates is empty and UpdateState can only record actions, because
		/// it finds no row to change.
		/// </summary>
		public void SetConfiguration(ActivatePeldeRelGroupConfiguration activatePeldeRelGroupConfiguration)
			{
			Configuration = activatePeldeRelGroupConfiguration;
			UpdateContent();
			}

		/// <summary>
		/// The action is one of the two strings built by CreateButtonEventArgs. Including restores
		/// the image and caption of the row's OriginalState, and any other action shows the row as
		/// Ignored. Example: excluding a row whose OriginalState is Error gives the ignore image,
		/// the include caption and new args carrying "IncludeMachineInActivation", so the next
		/// click reverses the change.
		/// </summary>
		public void UpdateState(string machine, string action)
			{
			// Recorded before the search, so the action is kept even when no row carries this
			// name.
			StatesToChange[machine] = action;
			foreach (UiMachineActivationState machineState in MachineStates)
				{
				if (machineState.Name != machine)
					{
					continue;
					}

				ActivationState newState = action == "IncludeMachineInActivation" ? machineState.OriginalState : ActivationState.Ignored;

				machineState.Image = GetStateImage(newState);
				machineState.ButtonText = GetIgnoreButtonText(newState);
				machineState.ButtonEventArgs = CreateButtonEventArgs(machine, newState);
				int index = MachineStates.IndexOf(machineState);
				// ResetItem makes the BindingList report this one row as changed, so bound
				// controls redraw it with the new image and caption.
				MachineStates.ResetItem(index);
				// Stops at the first row with this name; any later row with the same name is left
				// unchanged.
				return;
				}
			}

		private void UpdateContent()
			{
            HeadlineText = Configuration.HeadlineText;
			InstructionText = Configuration.InstructionText;
			// The instruction is hidden when the configured text is null or empty.
			InstructionVisible = !string.IsNullOrEmpty(InstructionText);
			// Cancel is offered only while no machine is Finished, so a single finished machine
			// hides it; an empty state list keeps it visible because All returns true when there
			// are no items.
			ButtonCancelVisible = Configuration.MachineActivationStates.All(x => x.State != ActivationState.Finished);

			UpdateMachineStates();
			FirePropertyChanged(nameof(HeadlineText));
			FirePropertyChanged(nameof(InstructionText));
			FirePropertyChanged(nameof(InstructionVisible));
			FirePropertyChanged(nameof(ButtonCancelVisible));
            }

		private void UpdateMachineStates()
			{
            using (DmsRecorder.RecordScope(Reasons.UserRequest, ActivateDmsGroupPresentationModule.ViewModelUpdateMachineStates))
                {
                IEnumerable<UiMachineActivationState> uiMachineActivationStates = CreateUiMachineStates();
                SetUiMachineActivationGroups(uiMachineActivationStates);
                }
			}

		private IEnumerable<UiMachineActivationState> CreateUiMachineStates()
			{
			List<UiMachineActivationState> uiMachineStates = new List<UiMachineActivationState>();
			// Rows keep the order of the configuration's machine list.
			foreach (MachineActivationState machine in Configuration.MachineActivationStates)
				{
				UiMachineActivationState uicMachine = CreateUiMachineActivationState(machine);
				uiMachineStates.Add(uicMachine);
				}

			return uiMachineStates;
			}

		private UiMachineActivationState CreateUiMachineActivationState(MachineActivationState machineActivationState)
			{
			return new UiMachineActivationState
				{
				Image = GetStateImage(machineActivationState.State),
				Name = machineActivationState.Name,
				State = machineActivationState.State,
				OriginalState = machineActivationState.OriginalState,
				ButtonText = GetIgnoreButtonText(machineActivationState.State),
				ButtonEventArgs = CreateButtonEventArgs(machineActivationState.Name, machineActivationState.State)
				};
			}

		private void SetUiMachineActivationGroups(IEnumerable<UiMachineActivationState> machineActivationStates)
			{
			// Clearing first makes a repeated SetConfiguration replace the rows instead of
			// appending to them.
			MachineStates.Clear();
			foreach (UiMachineActivationState machineActivationState in machineActivationStates)
				{
				MachineStates.Add(machineActivationState);
				}
			}

		private Image GetStateImage(ActivationState activationState)
			{
			using (DmsRecorder.RecordScope(Reasons.UserRequest, ActivateDmsGroupPresentationModule.ViewModelGetStateImage))
				{
				switch (activationState)
					{
					case ActivationState.Error:
						return ErrorStateImage;
					case ActivationState.Running:
						return WaitingStateImage;
					case ActivationState.Manual:
						return ManualStateImage;
					case ActivationState.Ignored:
						return IgnoreStateImage;
					case ActivationState.Finished:
						return SuccessStateImage;
					// Any state not listed above gets a null image.
					default:
						return null;
					}
				}
			}

		private string GetIgnoreButtonText(ActivationState activationState)
			{
			// Finished machines and read-only mode get an empty caption. Otherwise the caption
			// offers the opposite of the current state: Ignored shows the include text, and every
			// other state shows the ignore text.
			if (activationState == ActivationState.Finished || _navigationStateWorkItem.IsApplicationInReadOnlyMode)
				{
				return string.Empty;
				}

			return activationState == ActivationState.Ignored ? IncludeButtonText : IgnoreButtonText;
			}

        private static ActionClickedEventArgs CreateButtonEventArgs(string machineName, ActivationState activationState)
			{
            // The args carry the action the next click should perform, and UpdateState later
            // receives that action together with the machine name.
            return new ActionClickedEventArgs(activationState == ActivationState.Ignored ? "IncludeMachineInActivation" : "ExcludeMachineFromActivation", machineName);
			}

		private void SetStaticTexts()
			{
            using (DmsRecorder.RecordScope(Reasons.UserRequest, ActivateDmsGroupPresentationModule.ViewModelSetStaticTexts))
                { 
                IgnoreButtonText = _resourceDataManager.Get<string>("ActivateDmsGroupIgnoreButtonText", "PeldeRel.Migration.Wizard.Resources");
                IncludeButtonText = _resourceDataManager.Get<string>("ActivateDmsGroupIncludeButtonText", "PeldeRel.Migration.Wizard.Resources");
                ButtonOkText = _resourceDataManager.Get<string>("DialogOkText", "PeldeRel.Migration.Wizard.Resources");
                ButtonCancelText = _resourceDataManager.Get<string>("DialogCancelText", "PeldeRel.Migration.Wizard.Resources");
                }
			}

		private void SetStaticImages()
			{
            using (DmsRecorder.RecordScope(Reasons.UserRequest, ActivateDmsGroupPresentationModule.ViewModelSetStaticImages))
                { 
                // The waiting image is used as stored, while the other four come from icons that
                // DpiDrawUtil converts to scaled images.
                WaitingStateImage = _resourceDataManager.Get<Image>("Uhr_16x16", "PeldeRel.Migration.Wizard.Resources");
                ManualStateImage = DpiDrawUtil.GetScaledImageFromIcon(_resourceDataManager.Get<Icon>("FI_Stellwerk_ImageIcon", "PeldeRel.Migration.Wizard.Resources"));
                ErrorStateImage = DpiDrawUtil.GetScaledImageFromIcon(_resourceDataManager.Get<Icon>("FI_Fehler_ImageIcon", "PeldeRel.Migration.Wizard.Resources"));
                SuccessStateImage = DpiDrawUtil.GetScaledImageFromIcon(_resourceDataManager.Get<Icon>("FI_Ok_ImageIcon", "PeldeRel.Migration.Wizard.Resources"));
                IgnoreStateImage = DpiDrawUtil.GetScaledImageFromIcon(_resourceDataManager.Get<Icon>("FI_Checklistenpunkt_entfaellt_ImageIcon", "PeldeRel.Migration.Wizard.Resources"));
                }
			}
		}
	}
