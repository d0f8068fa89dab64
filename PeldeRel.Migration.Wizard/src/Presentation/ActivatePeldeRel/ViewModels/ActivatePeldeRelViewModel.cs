/*
 * Turns an ActivatePeldeRelConfiguration into the values the install dialog binds to:
 * background and program images, headline, description, hints, the main button, and a list of
 * workstation groups with one entry per activation state that has at least one machine. The
 * constructor loads all state texts and images from the resource manager once. SetConfiguration is
 * the only public entry point. It runs UpdateContent, which copies the configuration into
 * properties, derives visibility flags and then rebuilds MachineStateGroups through
 * UpdateMachineStates, CreateUiMachineStateGroups and CreateUiMachineActivationGroup. The rebuild
 * is bracketed by SuspendLayout notifications, and HeadlineText is announced last.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using PeldeRel.Base.Interface;
using PeldeRel.HelperLibrary.Interface;
using PeldeRel.HelperLibrary.Interface.Recorder.Implementation;
using PeldeRel.Migration.Wizard.Base.Presentation.Common;
using PeldeRel.Migration.Wizard.Interface.BusinessObjects;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.ResourceDataModel;
using Torderel.Framework.Windows.Forms;

namespace PeldeRel.Migration.Wizard.Presentation.ActivatePeldeRel.ViewModels
{
    /// <summary>
    /// Die Hilfsklasse für den Dialog ActivatePeldeRel.
    /// </summary>
    public class ActivatePeldeRelViewModel : ViewModelBase
    {
        /// <summary>
        /// Der Name der Ressourcen.
        /// </summary>
        private const string ResourceName = "PeldeRel.Migration.Wizard.Resources";

        /// <summary>
        /// Initialisiert eine neue Instanz der <see cref="ActivatePeldeRelViewModel"/>-Klasse.
        /// </summary>
        /// <param name="resourceDataManager">Der Ressource-Manager.</param>
        public ActivatePeldeRelViewModel(IResourceDataManager resourceDataManager)
        {
            // Each step of this class runs inside a DmsRecorder scope tagged with its own op code.
            using (DmsRecorder.RecordScope(Reasons.Info, OpCodes.ActivateDmsPresentationModule.ViewModelConstructor, string.Empty))
            {
                // The manager must be stored before SetStaticTexts and SetStaticImages run,
                // because both read _resourceDataManager. Both run here so that every state text
                // and image exists before the first SetConfiguration builds groups from them.
                _resourceDataManager = resourceDataManager;
                SetStaticTexts();
                SetStaticImages();
            }
        }

        /// <summary>
        /// Stellt den Präsentationstext für den aktuellen Status "Warten "bereit.
        /// </summary>
        private string WaitingStateSingleFormatText { get; set; }

        /// <summary>
        /// Stellt den Präsentationstext für den aktuellen Status "Warten bereit.
        /// </summary>
        private string WaitingStateMultipleFormatText { get; set; }

        /// <summary>
        /// Stellt den Präsentationstext für den aktuellen Status "manuell" bereit.
        /// </summary>
        private string ManualStateSingleFormatText { get; set; }

        /// <summary>
        /// Stellt den Präsentationstext für den aktuellen Status "manuell" bereit.
        /// </summary>
        private string ManualStateMultipleFormatText { get; set; }

        /// <summary>
        /// Stellt den Präsentationstext für den aktuellen Status "Erfolg" bereit.
        /// </summary>
        private string SuccessStateSingleFormatText { get; set; }

        /// <summary>
        /// Stellt den Präsentationstext für den aktuellen Status "Erfolg" bereit.
        /// </summary>
        private string SuccessStateMultipleFormatText { get; set; }

        /// <summary>
        /// Stellt den Präsentationstext für den aktuellen Status "Fehler" bereit.
        /// </summary>
        private string ErrorStateSingleFormatText { get; set; }

        /// <summary>
        /// Stellt den Präsentationstext für den aktuellen Status "Fehler" bereit.
        /// </summary>
        private string ErrorStateMultipleFormatText { get; set; }

        /// <summary>
        /// Stellt den Präsentationstext für den aktuellen Status "Ignorieren" bereit.
        /// </summary>
        private string IgnoreStateSingleFormatText { get; set; }

        /// <summary>
        /// Stellt den Präsentationstext für den aktuellen Status "Ignorieren" bereit.
        /// </summary>
        private string IgnoreStateMultipleFormatText { get; set; }

        /// <summary>
        /// Stellt das Präsentations-Image für den aktuellen Status "Warten" bereit.
        /// </summary>
        private Image WaitingStateImage { get; set; }

        /// <summary>
        /// Stellt das Präsentations-Image für den aktuellen Status "Manuell" bereit.
        /// </summary>
        private Image ManualStateImage { get; set; }

        /// <summary>
        /// Stellt das Präsentations-Image für den aktuellen Status "Erfolg" bereit.
        /// </summary>
        private Image SuccessStateImage { get; set; }

        /// <summary>
        /// Stellt das Präsentations-Image für den aktuellen Status "Fehler" bereit.
        /// </summary>
        private Image ErrorStateImage { get; set; }

        /// <summary>
        /// Stellt das Präsentations-Image für den aktuellen Status "Ignorieren" bereit.
        /// </summary>
        private Image IgnoreStateImage { get; set; }

        /// <summary>
        /// Stellt den Text für den Button bereit, so dass für jede Zeile der Button einseitig gesetzt ist.
        /// </summary>
        private string OpenGroupListButtonText { get; set; }

        /// <summary>
        /// Stellt den Bearbeitungszustand der <see cref="UiMachineActivationGroup"/> für die Übersicht der Arbeitsplätze bereit.
        /// </summary>
        public ActivatePeldeRelConfiguration ActivatePeldeRelConfiguration { get; set; }

        /// <summary>
        /// Stellt ein Liste mit den zusammengefassten Details zur Migration bereit.
        /// Wird Beim Anzeigen der Arbeitsplatzübersicht verwendet.
        /// </summary>
        public BindingList<UiMachineActivationGroup> MachineStateGroups { get; } = new BindingList<UiMachineActivationGroup>();

        /// <summary>
        /// Stellt die Präsentations-Datei der Hintergrundgrafik für diesen Dialog bereit.
        /// </summary>
        public Image BackgroundImage { get; private set; }

        /// <summary>
        /// Stellt die Präsentations-Datei der Hauptgrafik für diesen Dialog bereit.
        /// </summary>
        public Image ProgramImage { get; private set; }

        /// <summary>
        /// Stellt einen Wert bereit, der konfiguriert, ob das Hinweis-Steuerelement über dem Hauptüberschrifts-Steuerelement angezeigt wird.
        /// </summary>
        public bool HintAboveHeadlineVisible { get; private set; }

        /// <summary>
        /// Stellt die Grafik des Hinweises über dem Hauptüberschrifts-Steuerelement bereit.
        /// </summary>
        public Image HintAboveHeadlineImage { get; private set; }

        /// <summary>
        /// Stellt den Text für den Hinweis über dem Hauptüberschrifts-Steuerelement bereit.
        /// </summary>
        public string HintAboveHeadlineText { get; private set; }

        /// <summary>
        /// Stellt einen Wert bereit, der konfiguriert, ob das Hauptüberschrifts-Steuerelement angezeigt wird.
        /// </summary>
        public bool HeadlineImageVisible { get; private set; }

        /// <summary>
        /// Stellt die Grafik für das Hauptüberschrifts-Steuerelement bereit.
        /// </summary>
        public Image HeadlineImage { get; private set; }

        /// <summary>
        /// Stellt den Text für das Hauptüberschrifts-Steuerelement bereit.
        /// </summary>
        public string HeadlineText { get; private set; }

        /// <summary>
        /// Stellt die Farbe für das Hauptüberschrifts-Steuerelement bereit.
        /// </summary>
        public Color HeadlineColor { get; private set; }

        /// <summary>
        /// Stellt die Grafik des Beschreibungs-Steuerelement bereit.
        /// </summary>
        public Image DescriptionImage { get; private set; }

        /// <summary>
        /// Stellt einen Wert bereit, der konfiguriert, ob die Grafik des Beschreibungs-Steuerelement angezeigt wird.
        /// </summary>
        public bool DescriptionImageVisible { get; private set; }

        /// <summary>
        /// Stellt den Text für das Beschreibungs-Steuerelement bereit.
        /// </summary>
        public string DescriptionText { get; private set; }

        /// <summary>
        /// Stellt einen Wert bereit, der konfiguriert, ob der Text des Beschreibungs-Steuerelement angezeigt wird.
        /// </summary>
        public bool DescriptionTextVisible { get; private set; }

        /// <summary>
        /// Stellt den Text für das Hinweis-Steuerelement der ungefähren Laufzeitdauer bereit.
        /// </summary>
        public string DurationHintText { get; private set; }

        /// <summary>
        /// Stellt einen Wert bereit, der konfiguriert, ob der Text des Hinweises zu ungefähren Laufzeitdauer angezeigt wird.
        /// </summary>
        public bool DurationHintTextVisible { get; private set; }

        /// <summary>
        /// Stellt einen Wert bereit, der eine Aktion für den Hauptbutton konfiguriert.
        /// </summary>
        public string ButtonKey { get; private set; }

        /// <summary>
        /// Stellt einen WErt bereit, der konfiguriert, ob der Hauptbutton enabled ist.
        /// </summary>
        public bool ButtonEnabled { get; private set; }

        /// <summary>
        /// Stellt einen Wert bereit, der konfiguriert, wie der Text des Menüelements ausgerichtet werden soll.
        /// </summary>
        public ContentAlignment TextAlignment { get; private set; }

        /// <summary>
        /// Stellt einen Wert bereit, der konfiguriert, ob der Hauptbutton angezeigt wird.
        /// </summary>
        public bool ButtonVisible { get; private set; }

        /// <summary>
        /// Stellt den Text des Hauptbuttons bereit.
        /// </summary>
        public string ButtonText { get; private set; }

        /// <summary>
        /// Stellt die Grafik des Hauptbuttons bereit.
        /// </summary>
        public Image ButtonImage { get; set; }

        /// <summary>
        /// Stellt einen Wert bereit, der konfiguriert, ob die ZustandsGruppen ein- bzw. ausgeblendet werden soll.
        /// </summary>
        public bool MachineStatesVisible { get; private set; }

        /// <summary>
        /// Stellt einen Wert bereit, der konfiguriert, ob die ZustandsGruppen ein- bzw. ausgeblendet werden soll.
        /// ZustandsGruppe ist eine Kurzhilfe für das Image und den Text der Maschinenübersicht im Dialog
        /// "DMS Desktop-App installieren".
        /// </summary>
        public bool MachineStatesClockVisible { get; private set; }

        /// <summary>
        /// Stellt das Image des großen Hinweises zur Maschinenübersicht im Dialog "DMS Desktop-App installieren" bereit.
        /// </summary>
        public Image MachineOverviewHintImage { get; private set; }

        /// <summary>
        /// Stellt den Text des großen Hinweises zur Maschinenübersicht im Dialog "DMS Desktop-App installieren" bereit.
        /// </summary>
        public string MachineOverviewHintText { get; private set; }

        /// <summary>
        /// Stellt einen Wert bereit, der den Dialog DMS Desktop-App installieren aktualisiert, so dass die Arbeitsplatzübersicht
        /// korrekt aufgebaut ist.
        /// Dadurch ist der Dialog blockiert. Muss nach dem Schreiben auf diesen Wert wieder auf "FALSE" gesetzt werden.
        /// </summary>
        public bool SuspendLayout { get; set; }

        /// <summary>
        /// IResourceDataManager.
        /// </summary>
        private readonly IResourceDataManager _resourceDataManager;

        /// <summary>
        /// Aktualisiert die Übersicht der Arbeitsplätze.
        /// </summary>
        private void UpdateMachineStates()
        {
            using (DmsRecorder.RecordScope(Reasons.Info, OpCodes.ActivateDmsPresentationModule.ViewModelUpdateMachineStates, string.Empty))
            {
                // SuspendLayout is set to true and announced before MachineStateGroups is touched.
                // Both exits below set it back to false and announce it again, so listeners get a
                // true/false pair around every change to the list, including the Clear on the
                // early exit.
                SuspendLayout = true;
                FirePropertyChanged(nameof(SuspendLayout));

                // The overview is hidden when there is no report or when every machine is
                // Finished. All returns true on an empty sequence, so a report without machines
                // also takes this path. Example: {Finished, Finished} clears the groups and hides
                // the overview, while {Finished, Error} goes on to build groups.
                if (ActivatePeldeRelConfiguration.Report == null
                    || ActivatePeldeRelConfiguration.Report.MachineActivationStates.All(x => x.State == ActivationState.Finished))
                {
                    MachineStateGroups.Clear();
                    // The groups are cleared rather than left as they were, so a hidden overview
                    // never keeps rows from an earlier configuration.
                    MachineStatesVisible = false;

                    SuspendLayout = false;
                    FirePropertyChanged(nameof(SuspendLayout));
                    return;
                }

                MachineStatesVisible = true;
                // The clock is shown while some machine is in a state other than Finished or
                // Ignored. Example: {Finished, Ignored, Ignored} shows the overview, because not
                // all are Finished, but no clock. Adding one Running or Error machine turns the
                // clock on.
                MachineStatesClockVisible = ActivatePeldeRelConfiguration.Report.MachineActivationStates.Any(x => x.State != ActivationState.Finished && x.State != ActivationState.Ignored);

                // The groups are built into a separate sequence first and then copied into
                // MachineStateGroups, which is cleared and refilled in
                // SetUiMachineActivationGroups.
                var machineActivationGroups = CreateUiMachineStateGroups();
                SetUiMachineActivationGroups(machineActivationGroups);

                SuspendLayout = false;
                FirePropertyChanged(nameof(SuspendLayout));
            }
        }

        /// <summary>
        /// Erstellt die Präsentationsdaten.
        /// </summary>
        /// <returns>Die Präsentationsdaten.</returns>
        private IEnumerable<UiMachineActivationGroup> CreateUiMachineStateGroups()
        {
            // Builds the groups by walking every defined ActivationState value and counting the
            // report entries in that state. This makes one pass over the report for each state.
            var result = new List<UiMachineActivationGroup>();

            // Enum.GetValues covers every defined ActivationState, including any state that has no
            // case in GetGroupImage or GetGroupText. Such a state still gets a group if machines
            // are in it, with a null image and an empty text.
            foreach (ActivationState activationState in Enum.GetValues(typeof(ActivationState)).Cast<ActivationState>().Distinct()) // a state once, not once per name
            {
                int machineCount = ActivatePeldeRelConfiguration.Report.MachineActivationStates.Count(x => x.State == activationState);

                // States with no machines get no group, so GetGroupText is never reached with a
                // count of 0. Example: {Running, Running, Error} yields two groups, Running with
                // count 2 and Error with count 1.
                if (machineCount > 0)
                {
                    UiMachineActivationGroup uiMachineActivationGroup = CreateUiMachineActivationGroup(activationState, machineCount);

                    result.Add(uiMachineActivationGroup);
                }                
            }

            return result.OrderBy(x => x.State);
        }

        /// <summary>
        /// Erstellt einen Datensatz mit dem Zustand <see cref="ActivationState"/>-Klasse.
        /// </summary>
        /// <param name="activationState">Der statistische Status.</param>
        /// <param name="machineCount">Die Anzahl der Systeme.</param>
        /// <returns>Der Datensatz mit dem Status.</returns>
        private UiMachineActivationGroup CreateUiMachineActivationGroup(ActivationState activationState, int machineCount)
        {
            // Combines the state image and the count-dependent text. The row button text is
            // OpenGroupListButtonText only when the configuration's IgnoreButtonVisible is set;
            // otherwise it is empty, which is the value MachineEntryControl uses to hide its
            // button. Click arguments carrying the group's state are created for every group,
            // whether or not the button is shown.
            UiMachineActivationGroup result = new UiMachineActivationGroup()
            {
                Image = GetGroupImage(activationState),
                Text = GetGroupText(activationState, machineCount),
                ButtonText = ActivatePeldeRelConfiguration.IgnoreButtonVisible ? OpenGroupListButtonText : string.Empty,
                ButtonEventArgs = CreateShowSystemsButtonEventArgs(activationState)
            };

            return result;
        }

        /// <summary>
        /// Holt sich die Datei (<see cref="Image"/>) für den Zustand.
        /// </summary>
        /// <param name="activationState">Der Zustand.</param>
        /// <returns>Die Datei.</returns>
        private Image GetGroupImage(ActivationState activationState)
        {
            // Running is shown with the waiting (clock) image. Every other known state maps to its
            // own image loaded in SetStaticImages.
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

                // A state without a case gets a null image instead of an exception.
                default:
                    return null;
            }
        }

        /// <summary>
        /// Holt sich den Text für den Zustand der Arbeitsplatz in Abhängigkeit der Anzahl.
        /// </summary>
        /// <param name="activationState">Der Zustand.</param>
        /// <param name="machineCount">Die Anzahl der Systeme.</param>
        /// <returns>Der Text der Arbeitsplatz.</returns>
        private string GetGroupText(ActivationState activationState, int machineCount)
        {
            // Picks the Single or Multiple format text for the state and inserts the count.
            // Exactly 1 selects the Single text; any other count selects the Multiple text.
            // Example: Error with 1 machine uses ErrorStateSingleFormatText, while Error with 4
            // machines uses ErrorStateMultipleFormatText with 4 as argument {0}.
            string formatText;

            switch (activationState)
            {
                case ActivationState.Running:
                    formatText = machineCount == 1 ? WaitingStateSingleFormatText : WaitingStateMultipleFormatText;
                    break;
                case ActivationState.Error:
                    formatText = machineCount == 1 ? ErrorStateSingleFormatText : ErrorStateMultipleFormatText;
                    break;
                case ActivationState.Finished:
                    formatText = machineCount == 1 ? SuccessStateSingleFormatText : SuccessStateMultipleFormatText;
                    break;
                case ActivationState.Ignored:
                    formatText = machineCount == 1 ? IgnoreStateSingleFormatText : IgnoreStateMultipleFormatText;
                    break;
                case ActivationState.Manual:
                    formatText = machineCount == 1 ? ManualStateSingleFormatText : ManualStateMultipleFormatText;
                    break;

                default:
                    // An unknown state returns an empty text at once and never reaches
                    // string.Format.
                    return string.Empty;
            }

            // The count is formatted with invariant culture rules, independent of the current UI
            // culture. The only argument is {0}. A resource text that uses {1} or higher makes
            // string.Format throw a FormatException, and so does a null format text.
            return string.Format(CultureInfo.InvariantCulture, formatText, machineCount);
        }

        /// <summary>
        /// Setzt die Präsentationsdaten.
        /// </summary>
        /// <param name="machineActivationGroups">Die Präsentationsdaten.</param>
        private void SetUiMachineActivationGroups(IEnumerable<UiMachineActivationGroup> machineActivationGroups)
        {
            // The list is cleared and refilled item by item because MachineStateGroups is a
            // get-only BindingList and cannot be replaced. Each Clear and each Add raises its own
            // ListChanged event.
            MachineStateGroups.Clear();

            foreach (var uiMachineActivationGroup in machineActivationGroups)
            {
                MachineStateGroups.Add(uiMachineActivationGroup);
            }
        }

        /// <summary>
        /// Erstellt ein EventArgs für den Button.
        /// </summary>
        /// <param name="activationState">Der Zustand.</param>
        /// <returns>Der Button-EventArgs.</returns>
        private static Base.Interface.Presentation.ActionClickedEventArgs CreateShowSystemsButtonEventArgs(ActivationState activationState)
        {
            // The constant key "ShowMachineActivationGroup" tells a receiver which action was
            // requested, and the state parameter tells it which group the row stands for.
            return new Base.Interface.Presentation.ActionClickedEventArgs("ShowMachineActivationGroup", activationState);
        }

        /// <summary>
        /// Holt sich alle statischen Texte aus dem RessourceManager.
        /// </summary>
        private void SetStaticTexts()
        {
            using (DmsRecorder.RecordScope(Reasons.Info, OpCodes.ActivateDmsPresentationModule.ViewModelSetStaticTexts, string.Empty))
            {
                // Every text comes from the same resource set, ResourceName. The Single and
                // Multiple texts for each state are format strings used by GetGroupText, and
                // OpenGroupListButtonText becomes the row button label in
                // CreateUiMachineActivationGroup.
                MachineOverviewHintText = _resourceDataManager.Get<string>("ActivateDmsMachineOverviewHintText", ResourceName);
                OpenGroupListButtonText = _resourceDataManager.Get<string>("ActivateDmsOpenGroupListButtonText", ResourceName);
                WaitingStateSingleFormatText = _resourceDataManager.Get<string>("ActivateDmsWaitingStateSingleText", ResourceName);
                WaitingStateMultipleFormatText = _resourceDataManager.Get<string>("ActivateDmsWaitingStateMultipleText", ResourceName);
                ManualStateSingleFormatText = _resourceDataManager.Get<string>("ActivateDmsManualStateSingleText", ResourceName);
                ManualStateMultipleFormatText = _resourceDataManager.Get<string>("ActivateDmsManualStateMultipleText", ResourceName);
                ErrorStateSingleFormatText = _resourceDataManager.Get<string>("ActivateDmsErrorStateSingleText", ResourceName);
                ErrorStateMultipleFormatText = _resourceDataManager.Get<string>("ActivateDmsErrorStateMultipleText", ResourceName);
                SuccessStateSingleFormatText = _resourceDataManager.Get<string>("ActivateDmsSuccessStateSingleText", ResourceName);
                SuccessStateMultipleFormatText = _resourceDataManager.Get<string>("ActivateDmsSuccessStateMultipleText", ResourceName);
                IgnoreStateSingleFormatText = _resourceDataManager.Get<string>("ActivateDmsIgnoreStateSingleText", ResourceName);
                IgnoreStateMultipleFormatText = _resourceDataManager.Get<string>("ActivateDmsIgnoreStateMultipleText", ResourceName);
            }            
        }

        /// <summary>
        /// Holt sich alle statischen Bilder aus dem RessourceManager.
        /// </summary>
        private void SetStaticImages()
        {
            using (DmsRecorder.RecordScope(Reasons.Info, OpCodes.ActivateDmsPresentationModule.ViewModelSetStaticImages, string.Empty))
            {
                // The overview hint and the Running group use the same clock resource, loaded by
                // two separate Get calls.
                MachineOverviewHintImage = _resourceDataManager.Get<Image>("Uhr_16x16", ResourceName);
                WaitingStateImage = _resourceDataManager.Get<Image>("Uhr_16x16", ResourceName);
                // The other state images come from icon resources and pass through
                // DpiDrawUtil.GetScaledImageFromIcon, while the clock is requested as an Image
                // directly.
                ManualStateImage = DpiDrawUtil.GetScaledImageFromIcon(_resourceDataManager.Get<Icon>("FI_Stellwerk_ImageIcon", ResourceName));
                ErrorStateImage = DpiDrawUtil.GetScaledImageFromIcon(_resourceDataManager.Get<Icon>("FI_Fehler_ImageIcon", ResourceName));
                SuccessStateImage = DpiDrawUtil.GetScaledImageFromIcon(_resourceDataManager.Get<Icon>("FI_Ok_ImageIcon", ResourceName));
                IgnoreStateImage = DpiDrawUtil.GetScaledImageFromIcon(_resourceDataManager.Get<Icon>("FI_Checklistenpunkt_entfaellt_ImageIcon", ResourceName));
            }            
        }

        /// <summary>
        /// Stellt die Konfigurationsdaten bereit.
        /// </summary>
        /// <param name="activatePeldeRelConfiguration">Die Konfigurationsdaten.</param>
        public void SetConfiguration(ActivatePeldeRelConfiguration activatePeldeRelConfiguration)
        {
            using (DmsRecorder.RecordScope(Reasons.Info, OpCodes.ActivateDmsPresentationModule.ViewModelSetConfiguration, string.Empty))
            {
                // The configuration is stored before UpdateContent runs, because UpdateContent
                // reads only this property. Passing null stores null and leaves every displayed
                // value as it was.
                ActivatePeldeRelConfiguration = activatePeldeRelConfiguration;
                UpdateContent();
            }
        }

        /// <summary>
        /// Aktualisiert die Anzeige.
        /// </summary>
        private void UpdateContent()
        {
            using (DmsRecorder.RecordScope(Reasons.Info, OpCodes.ActivateDmsPresentationModule.ViewModelUpdateContent, string.Empty))
            {
                if (ActivatePeldeRelConfiguration == null)
                {
                    return;
                }

                BackgroundImage = ActivatePeldeRelConfiguration.BackgroundImage;
                ProgramImage = ActivatePeldeRelConfiguration.ProgramImage;
                HintAboveHeadlineImage = ActivatePeldeRelConfiguration.HintAboveHeadlineImage;
                HintAboveHeadlineText = ActivatePeldeRelConfiguration.HintAboveHeadlineText;
                // Visibility flags are derived from the copied values. A text counts as present
                // only if it contains a non-whitespace character, so " " hides the hint just like
                // null does.
                HintAboveHeadlineVisible = !string.IsNullOrWhiteSpace(HintAboveHeadlineText);

                // Image flags only test for null.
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
                // The main button is shown only when its text is not blank. Its image, key and
                // enabled flag are copied either way.
                ButtonVisible = !string.IsNullOrWhiteSpace(ButtonText);
                TextAlignment = ActivatePeldeRelConfiguration.TextAlignment;
                DurationHintText = ActivatePeldeRelConfiguration.DurationHintText;
                DurationHintTextVisible = !string.IsNullOrWhiteSpace(DurationHintText);

                // The groups are rebuilt after the header values are set. UpdateMachineStates
                // reads Report and IgnoreButtonVisible from the configuration stored in
                // SetConfiguration.
                UpdateMachineStates();

                // Only HeadlineText gets a change notification here, and it is raised after every
                // property and the group list are in place. None of the other copied properties
                // raise their own notification.
                FirePropertyChanged(nameof(HeadlineText));
            }
        }
    }
}
