/*
 * Turns an activation configuration into display-ready properties for the page: hint, headline,
 * description, duration hint, action button and a list of workstation groups. Group texts and
 * images are loaded once in the constructor from the resource manager. SetConfiguration then
 * stores a configuration and copies its values, deriving each visibility flag from whether the
 * matching text or image is present. The report's activation states are counted per state, each
 * state with workstations becomes one UiMachineActivationGroup with icon, count text and optional
 * button, and the BindingList is refilled between raising and lowering SuspendLayout.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using PeldeRel.HelperLibrary.Interface.Recorder.Implementation;
using PeldeRel.Migration.Wizard.Base.Interface.Presentation;
using PeldeRel.Migration.Wizard.Base.Presentation.Common;
using PeldeRel.Migration.Wizard.Export.Interface.BusinessObjects;
using Torderel.Framework.ResourceDataModel;
using Torderel.Framework.Windows.Forms;

namespace PeldeRel.Migration.Wizard.Export.Presentation.ActivatePeldeRel.ViewModels
{
    public class ActivatePeldeRelViewModel : ViewModelBase
    {
        #region Static texts

        /// <summary>
        /// Format strings that receive the workstation count as argument 0; the Single variant is
        /// used for exactly one workstation and the Multiple variant for every other count.
        /// </summary>
        private string WaitingStateSingleFormatText { get; set; }
        private string WaitingStateMultipleFormatText { get; set; }
        private string ManualStateSingleFormatText { get; set; }
        private string ManualStateMultipleFormatText { get; set; }
        private string SuccessStateSingleFormatText { get; set; }
        private string SuccessStateMultipleFormatText { get; set; }
        private string ErrorStateSingleFormatText { get; set; }
        private string ErrorStateMultipleFormatText { get; set; }
        private string IgnoreStateSingleFormatText { get; set; }
        private string IgnoreStateMultipleFormatText { get; set; }

        #endregion Static texts

        #region Static images

        /// <summary>
        /// Group icons, one per activation state; all but the waiting icon are converted from icon
        /// resources in SetStaticImages.
        /// </summary>
        private Image WaitingStateImage { get; set; }
        private Image ManualStateImage { get; set; }
        private Image SuccessStateImage { get; set; }
        private Image ErrorStateImage { get; set; }
        private Image IgnoreStateImage { get; set; }

        #endregion Static images

        #region Test

        /// <summary>
        /// Caption for every group's button when the configuration allows it; otherwise groups get
        /// an empty caption, which hides their button.
        /// </summary>
        private string OpenGroupListButtonText { get; set; }

        #endregion Test

        private readonly IResourceDataManager _resourceDataManager;

        public ActivatePeldeRelConfiguration ActivatePeldeRelConfiguration { get; set; } 

        public Image BackgroundImage { get; private set; }
        public Image ProgramImage { get; private set; }

        public bool HintAboveHeadlineVisible { get; private set; }
        public Image HintAboveHeadlineImage { get; private set; }
        public string HintAboveHeadlineText { get; private set; }

        public bool HeadlineImageVisible { get; private set; }
        public Image HeadlineImage { get; private set; }
        public string HeadlineText { get; private set; }
        public Color HeadlineColor { get; private set; }

        public Image DescriptionImage { get; private set; }
        public bool DescriptionImageVisible { get; private set; }
        public string DescriptionText { get; private set; }
        public bool DescriptionTextVisible { get; private set; }

        public string DurationHintText { get; private set; }
        public bool DurationHintTextVisible { get; private set; }

        public string ButtonKey { get; private set; }
        public bool ButtonEnabled { get; private set; }
        public bool ButtonVisible { get; private set; }
        public string ButtonText { get; private set; }
        public Image ButtonImage { get; set; }

        /// <summary>
        /// Refilled in place rather than replaced, so a binding to this list sees Clear and Add
        /// notifications; the list itself is never null.
        /// </summary>
        public BindingList<UiMachineActivationGroup> MachineStateGroups { get; } = new BindingList<UiMachineActivationGroup>();
        public bool MachineStatesVisible { get; private set; }
        /// <summary>
        /// True while at least one workstation is in a state other than Finished or Ignored.
        /// </summary>
        public bool MachineStatesClockVisible { get; private set; }
        public Image MachineOverviewHintImage { get; private set; }
        public string MachineOverviewHintText { get; private set; }

        /// <summary>
        /// Set to true and announced before the group list changes, then set back to false and
        /// announced again, so a listener can hold off layout while rows are cleared and added.
        /// </summary>
        public bool SuspendLayout { get; set; }
        public ContentAlignment TextAlignment { get; set; } = ContentAlignment.TopLeft;

        public ActivatePeldeRelViewModel(IResourceDataManager resourceDataManager)
        {
            using (PeldeRel.HelperLibrary.Interface.Recorder.Implementation.DmsRecorder.RecordScope(PeldeRel.OpCodes.ActivateDmsPresentationModule.ViewModelConstructor))
            {
                // Stored before the loaders run, because both read every text and image through
                // it.
                _resourceDataManager = resourceDataManager;
                SetStaticTexts();
                SetStaticImages();
            }
        }

        public void SetConfiguration(ActivatePeldeRelConfiguration activatePeldeRelConfiguration)
        {
            using (PeldeRel.HelperLibrary.Interface.Recorder.Implementation.DmsRecorder.RecordScope(PeldeRel.OpCodes.ActivateDmsPresentationModule.ViewModelSetConfiguration))
            {
                // The configuration is kept so UpdateContent and the group builders can read it;
                // passing null leaves all earlier display values unchanged.
                ActivatePeldeRelConfiguration = activatePeldeRelConfiguration;
                UpdateContent();
            }
        }

        private void UpdateContent()
        {
            using (PeldeRel.HelperLibrary.Interface.Recorder.Implementation.DmsRecorder.RecordScope(PeldeRel.OpCodes.ActivateDmsPresentationModule.ViewModelUpdateContent))
            {
                // Without a configuration nothing is updated, including the groups, so the page
                // keeps its current content.
                if (ActivatePeldeRelConfiguration == null)
                {
                    return;
                }
                BackgroundImage = ActivatePeldeRelConfiguration.BackgroundImage;
                ProgramImage = ActivatePeldeRelConfiguration.ProgramImage;
                HintAboveHeadlineImage = ActivatePeldeRelConfiguration.HintAboveHeadlineImage;
                HintAboveHeadlineText = ActivatePeldeRelConfiguration.HintAboveHeadlineText;
                // Visibility follows content: a null, empty or whitespace-only text hides its
                // element, and a null image hides its picture.
                HintAboveHeadlineVisible = !string.IsNullOrWhiteSpace(HintAboveHeadlineText);
                HeadlineImageVisible = ActivatePeldeRelConfiguration.HeadlineImage != null;
                HeadlineImage = ActivatePeldeRelConfiguration.HeadlineImage;
                HeadlineText = ActivatePeldeRelConfiguration.HeadlineText;
                HeadlineColor = ActivatePeldeRelConfiguration.HeadlineColor;
                DescriptionImage = ActivatePeldeRelConfiguration.DescriptionImage;
                DescriptionImageVisible = DescriptionImage != null;
                DescriptionText = ActivatePeldeRelConfiguration.DescriptionText;
                DescriptionTextVisible = !string.IsNullOrWhiteSpace(DescriptionText);
                ButtonText = ActivatePeldeRelConfiguration.ButtonText;
                ButtonImage = ActivatePeldeRelConfiguration.ButtonImage;
                ButtonKey = ActivatePeldeRelConfiguration.ButtonKey;
                ButtonEnabled = ActivatePeldeRelConfiguration.ButtonEnabled;
                // The action button is shown only when it has a caption; ButtonEnabled is taken
                // from the configuration independently of that.
                ButtonVisible = !string.IsNullOrWhiteSpace(ButtonText);
                TextAlignment = ActivatePeldeRelConfiguration.TextAlignment;
                DurationHintText = ActivatePeldeRelConfiguration.DurationHintText;
                DurationHintTextVisible = !string.IsNullOrWhiteSpace(DurationHintText);

                // Groups are rebuilt from the report on every configuration change, after the
                // other values are set.
                UpdateMachineStates();

                // Only this one change notification is raised, after all properties and groups are
                // updated.
                FirePropertyChanged(nameof(HeadlineText));
            }
        }

        private void UpdateMachineStates()
        {
            using (PeldeRel.HelperLibrary.Interface.Recorder.Implementation.DmsRecorder.RecordScope(PeldeRel.OpCodes.ActivateDmsPresentationModule.ViewModelUpdateMachineStates))
            {
            SuspendLayout = true;
            FirePropertyChanged(nameof(SuspendLayout));
            // With no report, or when every workstation is Finished, the group area is emptied and
            // hidden. An empty state list also takes this path, because All returns true when
            // there are no elements.
            if (ActivatePeldeRelConfiguration.Report == null
                || ActivatePeldeRelConfiguration.Report.MachineActivationStates.All(x => x.State == ActivationState.Finished))
            {
                MachineStateGroups.Clear();
                MachineStatesVisible = false;
                SuspendLayout = false;
                FirePropertyChanged(nameof(SuspendLayout));
                // Returning here keeps the group builders from reading a null Report.
                return;
            }

            MachineStatesVisible = true;
            // Example: states Finished, Ignored and Error show the clock because of the Error
            // entry; Finished and Ignored alone do not.
            MachineStatesClockVisible = ActivatePeldeRelConfiguration.Report.MachineActivationStates.Any(x => x.State != ActivationState.Finished && x.State != ActivationState.Ignored);
            // Counting runs here, before the list is cleared; only the final ordering is evaluated
            // while the groups are added.
            IEnumerable<UiMachineActivationGroup> machineActivationGroups = CreateUiMachineStateGroups();
            SetUiMachineActivationGroups(machineActivationGroups);
            SuspendLayout = false;
            FirePropertyChanged(nameof(SuspendLayout));
            }
        }

        /// <summary>
        /// Walks every ActivationState value in ascending value order, counts the report entries
        /// with that state and builds a group only when the count is positive, so states without
        /// workstations get no row. Example: two Running entries and one Error entry give a Running
        /// group with count 2 and an Error group with count 1.
        /// </summary>
        private IEnumerable<UiMachineActivationGroup> CreateUiMachineStateGroups()
        {
            var machineActivationGroups = new List<UiMachineActivationGroup>();
            foreach (ActivationState activationState in Enum.GetValues(typeof(ActivationState)))
            {
                int machineCount = ActivatePeldeRelConfiguration.Report
                                                                .MachineActivationStates
                                                                .Count(x => x.State == activationState);
                if (machineCount <= 0)
                {
                    continue;
                }

                UiMachineActivationGroup machineActivationGroup = CreateUiMachineActivationGroup(activationState, machineCount);
                machineActivationGroups.Add(machineActivationGroup);
            }
            return machineActivationGroups.OrderBy(x => x.State);
        }

        private UiMachineActivationGroup CreateUiMachineActivationGroup(ActivationState activationState,
                                                                        int machineCount)
        {
            // The button's event args carry the state, so a click on the row can tell which group
            // it belongs to.
            var machineActivationGroup = new UiMachineActivationGroup
            {
                Image = GetGroupImage(activationState),
                Text = GetGroupText(activationState, machineCount),
                ButtonText = ActivatePeldeRelConfiguration.IgnoreButtonVisible ? OpenGroupListButtonText : string.Empty,
                ButtonEventArgs = CreateShowSystemsButtonEventArgs(activationState),
            };
            return machineActivationGroup;
        }

        /// <summary>
        /// Maps a state to its icon; Running uses the clock image loaded as the waiting icon, and
        /// any unlisted state gets no icon.
        /// </summary>
        private Image GetGroupImage(ActivationState activationState)
        {
            switch (activationState)
            {
                case ActivationState.Running:
                    return WaitingStateImage;
                case ActivationState.Error:
                    return ErrorStateImage;
                case ActivationState.Finished:
                    return SuccessStateImage;
                case ActivationState.Ignored:
                    return IgnoreStateImage;
                case ActivationState.Manual:
                    return ManualStateImage;
                default:
                    return null;
            }
        }

        /// <summary>
        /// Chooses the single or multiple text by count and formats the count into it with the
        /// invariant culture; an unlisted state returns an empty string without formatting.
        /// Example: Error with count 1 uses ErrorStateSingleFormatText, and with count 4
        /// ErrorStateMultipleFormatText formatted with 4. A count of 0 would pick the multiple
        /// text, though the caller only passes positive counts.
        /// </summary>
        private string GetGroupText(ActivationState activationState,
                                    int machineCount)
        {
            string groupText;
            switch (activationState)
            {
                case ActivationState.Running:
                    groupText = machineCount == 1 ? WaitingStateSingleFormatText : WaitingStateMultipleFormatText;
                    break;
                case ActivationState.Error:
                    groupText = machineCount == 1 ? ErrorStateSingleFormatText : ErrorStateMultipleFormatText;
                    break;
                case ActivationState.Finished:
                    groupText = machineCount == 1 ? SuccessStateSingleFormatText : SuccessStateMultipleFormatText;
                    break;
                case ActivationState.Ignored:
                    groupText = machineCount == 1 ? IgnoreStateSingleFormatText : IgnoreStateMultipleFormatText;
                    break;
                case ActivationState.Manual:
                    groupText = machineCount == 1 ? ManualStateSingleFormatText : ManualStateMultipleFormatText;
                    break;
                default:
                    return string.Empty;
            }

            return string.Format(CultureInfo.InvariantCulture, groupText, machineCount);
        }

        /// <summary>
        /// Clears first so groups from an earlier configuration never remain, then adds each group
        /// in the given order.
        /// </summary>
        private void SetUiMachineActivationGroups(IEnumerable<UiMachineActivationGroup> machineActivationGroups)
        {
            MachineStateGroups.Clear();
            foreach (var machineActivationGroup in machineActivationGroups)
            {
                MachineStateGroups.Add(machineActivationGroup);
            }
        }

        private static ActionClickedEventArgs CreateShowSystemsButtonEventArgs(ActivationState activationState)
        {
            // Every group button uses the same action key and differs only by the state passed
            // with it.
            return new ActionClickedEventArgs("ShowMachineActivationGroup", activationState);
        }

        private void SetStaticTexts()
        {
            using (PeldeRel.HelperLibrary.Interface.Recorder.Implementation.DmsRecorder.RecordScope(PeldeRel.OpCodes.ActivateDmsPresentationModule.ViewModelSetStaticTexts))
            {
                // Every lookup combines this resource base name with a per-text key.
                string resourceBaseName = "PeldeRel.Migration.Wizard.Export.Resources";

                MachineOverviewHintText = _resourceDataManager.Get<string>("ActivateDmsMachineOverviewHintText", resourceBaseName);
                OpenGroupListButtonText = _resourceDataManager.Get<string>("ActivateDmsOpenGroupListButtonText", resourceBaseName);

                WaitingStateSingleFormatText = _resourceDataManager.Get<string>("ActivateDmsWaitingStateSingleText", resourceBaseName);
                WaitingStateMultipleFormatText = _resourceDataManager.Get<string>("ActivateDmsWaitingStateMultipleText", resourceBaseName);
                ManualStateSingleFormatText = _resourceDataManager.Get<string>("ActivateDmsManualStateSingleText", resourceBaseName);
                ManualStateMultipleFormatText = _resourceDataManager.Get<string>("ActivateDmsManualStateMultipleText", resourceBaseName);
                ErrorStateSingleFormatText = _resourceDataManager.Get<string>("ActivateDmsErrorStateSingleText", resourceBaseName);
                ErrorStateMultipleFormatText = _resourceDataManager.Get<string>("ActivateDmsErrorStateMultipleText", resourceBaseName);
                SuccessStateSingleFormatText = _resourceDataManager.Get<string>("ActivateDmsSuccessStateSingleText", resourceBaseName);
                SuccessStateMultipleFormatText = _resourceDataManager.Get<string>("ActivateDmsSuccessStateMultipleText", resourceBaseName);
                IgnoreStateSingleFormatText = _resourceDataManager.Get<string>("ActivateDmsIgnoreStateSingleText", resourceBaseName);
                IgnoreStateMultipleFormatText = _resourceDataManager.Get<string>("ActivateDmsIgnoreStateMultipleText", resourceBaseName);
            }
        }

        private void SetStaticImages()
        {
            using (PeldeRel.HelperLibrary.Interface.Recorder.Implementation.DmsRecorder.RecordScope(PeldeRel.OpCodes.ActivateDmsPresentationModule.ViewModelSetStaticImages))
            {
                string resourceBaseName = "PeldeRel.Migration.Wizard.Export.Resources";

                // The overview hint and the Running group share the same clock image resource.
                MachineOverviewHintImage = _resourceDataManager.Get<Image>("Uhr_16x16", resourceBaseName);

                WaitingStateImage = _resourceDataManager.Get<Image>("Uhr_16x16", resourceBaseName);
                // Icon resources are turned into images through DpiDrawUtil before they serve as
                // group icons.
                ManualStateImage = DpiDrawUtil.GetScaledImageFromIcon(_resourceDataManager.Get<Icon>("FI_Stellwerk_ImageIcon", resourceBaseName));
                ErrorStateImage = DpiDrawUtil.GetScaledImageFromIcon(_resourceDataManager.Get<Icon>("FI_Fehler_ImageIcon", resourceBaseName));
                SuccessStateImage = DpiDrawUtil.GetScaledImageFromIcon(_resourceDataManager.Get<Icon>("FI_Ok_ImageIcon", resourceBaseName));
                IgnoreStateImage = DpiDrawUtil.GetScaledImageFromIcon(_resourceDataManager.Get<Icon>("FI_Checklistenpunkt_entfaellt_ImageIcon", resourceBaseName));
            }
        }
    }
}
