/*
 * Drives the main activation screen. From the overall state of the activation report it builds one
 * of several screen configurations and stores it in State, rebuilding it when the work item is
 * built up and on every report change. Pressing the activate button sends the action key
 * ActivateDms back through ExecuteAction. That path shows a checking screen and stops if classic
 * users are still working; otherwise it refreshes the delta migration report and offers a delta
 * migration dialog when documents remain. Only with no active user and no remaining document does
 * it start activation directly, and IsMittelstand picks between two variants of the description
 * texts.
 */
namespace PeldeRel.Migration.Wizard.Workflow
{
    using System.Collections.Generic;
    using System.Drawing;
    using System.Globalization;
    using System.Linq;

    using PeldeRel.Base.Interface.Infrastructure.Environment;
    using PeldeRel.HelperLibrary.Controls.Winforms.Presentation.Common;
    using PeldeRel.HelperLibrary.Interface.Recorder;
    using PeldeRel.HelperLibrary.Interface.Recorder.Implementation;
    using PeldeRel.Migration.Wizard.Interface.BusinessObjects;
    using PeldeRel.Migration.Wizard.Interface.Services;
    using PeldeRel.Migration.Wizard.Interface.Workflow;
    using PeldeRel.Migration.Wizard.Presentation.Common;
    using PeldeRel.Migration.Wizard.Workflow.Implementation.Actions;
    using PeldeRel.OpCodes;
    using Torderel.Framework.ResourceDataModel;
    using Torderel.Framework.Windows.Forms;

    public class ActivatePeldeRelWorkItem : SmartPartWorkItemBase
    {
        #region Fields

        /// <summary>
        /// Cached lazily by the properties below and resolved on first use.
        /// </summary>
        private IResourceDataManager _resourceDataManager;
        private IPlatformManager _platformManager;

        #endregion Fields

        #region Properties

        private IResourceDataManager ResourceDataManager => _resourceDataManager ??= Services.Get<IResourceDataManager>(true);
        private IPlatformManager PlatformManager => _platformManager ??= Services.Get<IPlatformManager>(true);


        /// <summary>
        /// Not cached: every access asks the resource manager again, so each configuration that
        /// uses it gets the image afresh.
        /// </summary>
        private Image WaitingImage => ResourceDataManager.Get<Image>("Uhr_24x24_animation", "PeldeRel.Migration.Wizard.Resources");

        protected override string SmartPartKey => "PeldeRel.Migration.Wizard.Presentation.ActivatePeldeRelView";

        #endregion Properties

        #region Methods

        /// <summary>
        /// Base handling runs first, then the screen is rebuilt from the changed report.
        /// </summary>
        protected override void OnActivationReportChanged(ActivationReport activationReport)
        {
            base.OnActivationReportChanged(activationReport);

            UpdateUiConfiguration();
        }

        public override void OnBuiltUp(string id)
        {
            base.OnBuiltUp(id);
            // Subscribing before the first UpdateUiConfiguration gives the view a configuration
            // right away. After that, report changes keep it current through
            // OnActivationReportChanged.
            SubscribeToReportChanges(ActivationReportWorkItem);
            UpdateUiConfiguration();
        }

        public override void ExecuteAction(
            string actionKey,
            object parameter)
        {
            // Only ActivateDms is handled here. Every other key goes to the base implementation,
            // including ShowActiveDmsClassicUsers, which this class sends itself.
            switch (actionKey)
            {
                case "ActivateDms":
                    ActivateDms();
                    break;

                default:
                    base.ExecuteAction(actionKey, parameter);
                    break;
            }
        }

        private void SetConfiguration(ActivatePeldeRelConfiguration activatePeldeRelConfiguration)
        {
            // Each call replaces the whole configuration under the view's state key; nothing is
            // merged with the previous one.
            State["PeldeRel.Migration.Wizard.Presentation.StateKeys.ActivatePeldeRelView.Configuration"] = activatePeldeRelConfiguration;
        }

        private void UpdateUiConfiguration()
        {
            // Finished shows the active screen, Running the waiting screen, Error and Manual the
            // failed screen, and CheckMigrationResult the checking screen. Any other state,
            // Ignored included, falls back to the screen with the activate button.
            switch (ActivationReportWorkItem.Report.ActivationState)
            {
                case ActivationState.Finished:
                    SetConfiguration(GetDmsIsActiveConfiguration());
                    break;

                case ActivationState.Running:
                    SetConfiguration(CreateWaitingConfiguration());
                    break;

                case ActivationState.Error:
                case ActivationState.Manual:
                    SetConfiguration(CreateActivationFailedConfiguration());
                    break;

                case ActivationState.CheckMigrationResult:
                    SetConfiguration(CreateCheckMigrationResultConfiguration());
                    break;

                default:
                    SetConfiguration(GetActivateDmsConfiguration());
                    break;
            }
        }

        private void ActivateDms()
        {
            DmsRecorder.Record(Reasons.Method, WizardTelemetryModule.UiInteraction, "ActivateDms.ActivateClicked");
            // The checking screen replaces the current one before the checks run. In the branch
            // that starts activation it is not replaced here, so it stays until a report change
            // calls UpdateUiConfiguration.
            SetConfiguration(CreateCheckIfActivationIsPossibleConfiguration());
            var activeDmsClassicUsers = CommunicationWorkItem.GetActiveDmsClassicUsers();
            // Any active classic user blocks activation: the list of users is shown instead and
            // nothing is activated.
            if (activeDmsClassicUsers.Any())
            {
                ShowActiveDmsUserView(activeDmsClassicUsers);
                // Restores the screen that matches the report, undoing the checking screen set
                // above.
                UpdateUiConfiguration();
            }
            else
            {
                // Refreshed before DocumentCount is read so that the decision uses the current
                // count rather than an earlier one.
                DeltaMigrationReportWorkItem.UpdateReport();
                // For example, a count of 3 opens the delta migration dialog, while a count of 0
                // goes straight to activation.
                if (DeltaMigrationReportWorkItem.Report.DocumentCount > 0)
                {
                    ShowDeltaMigrationView();
                    // Runs whatever the dialog returned, again replacing the checking screen.
                    UpdateUiConfiguration();
                }
                else
                {
                    // Reached only when there is no active classic user and no remaining document.
                    CommunicationWorkItem.ActivatePeldeRel();
                }
            }
        }

        private ActivatePeldeRelConfiguration GetActivateDmsConfiguration()
        {
            // Starting screen with a greyed program image and a button whose key ActivateDms leads
            // back to ExecuteAction. The button is disabled while
            // NavigationStateWorkItem.IsApplicationInReadOnlyMode is true.
            return new ActivatePeldeRelConfiguration
                   {
                       BackgroundImage = ResourceDataManager.Get<Image>("DNA_Backdrop_grau_dms", "PeldeRel.Migration.Wizard.Resources"),
                       ProgramImage = DpiDrawUtil.GetScaledImageFromIcon(ResourceDataManager.Get<Icon>("PI_Dokumentenorganisation_ImageIcon_disable", "PeldeRel.Migration.Wizard.Resources"), new(96, 96)),
                       HeadlineText = ResourceDataManager.Get<string>("BeforeActivationPeldeRelViewHeadlineText", "PeldeRel.Migration.Wizard.Resources"),
                       HeadlineColor = TorderelColors.Petrol,
                       DescriptionText = IsMittelstand()
                                             ? ResourceDataManager.Get<string>("BeforeActivationPeldeRelForUnternehmenViewDescriptionText", "PeldeRel.Migration.Wizard.Resources")
                                             : ResourceDataManager.Get<string>("BeforeActivationPeldeRelViewDescriptionText", "PeldeRel.Migration.Wizard.Resources"),
                       ButtonText = ResourceDataManager.Get<string>("BeforeActivationPeldeRelViewButtonText", "PeldeRel.Migration.Wizard.Resources"),
                       ButtonKey = "ActivateDms",
                       ButtonImage = DpiDrawUtil.GetScaledImageFromIcon(ResourceDataManager.Get<Icon>("PI_Dokumentenorganisation_ImageIcon", "PeldeRel.Migration.Wizard.Resources")),
                       ButtonEnabled = !NavigationStateWorkItem.IsApplicationInReadOnlyMode
                   };
        }

        private ActivatePeldeRelConfiguration GetDmsIsActiveConfiguration()
        {
            // Shown once activation has finished: green backdrop, enabled program image, the
            // attached report and the ignore button. Its button key OpenPeldeRel has no case in
            // this class's ExecuteAction.
            var activatePeldeRelConfiguration = new ActivatePeldeRelConfiguration
                                                {
                                                    BackgroundImage = ResourceDataManager.Get<Image>("DNA_Backdrop_gruen_dms", "PeldeRel.Migration.Wizard.Resources"),
                                                    ProgramImage = DpiDrawUtil.GetScaledImageFromIcon(ResourceDataManager.Get<Icon>("PI_Dokumentenorganisation_ImageIcon", "PeldeRel.Migration.Wizard.Resources"), new(96, 96)),
                                                    HeadlineText = ResourceDataManager.Get<string>("AfterActivationPeldeRelViewHeadlineText", "PeldeRel.Migration.Wizard.Resources"),
                                                    HeadlineColor = TorderelColors.Petrol,
                                                    DescriptionText = IsMittelstand()
                                                                          ? ResourceDataManager.Get<string>("AfterActivationPeldeRelForUnternehmenViewDescriptionText", "PeldeRel.Migration.Wizard.Resources")
                                                                          : ResourceDataManager.Get<string>("AfterActivationPeldeRelViewDescriptionText", "PeldeRel.Migration.Wizard.Resources"),
                                                    ButtonText = ResourceDataManager.Get<string>("AfterActivationPeldeRelViewButtonText", "PeldeRel.Migration.Wizard.Resources"),
                                                    ButtonKey = "OpenPeldeRel",
                                                    ButtonImage = DpiDrawUtil.GetScaledImageFromIcon(ResourceDataManager.Get<Icon>("PI_Dokumentenorganisation_ImageIcon", "PeldeRel.Migration.Wizard.Resources")),
                                                    Report = ActivationReportWorkItem.Report,
                                                    IgnoreButtonVisible = true
                                                };

            // The hint is added only when the delta migration report counts documents; the waiting
            // and failed screens apply the same test.
            if (DeltaMigrationReportWorkItem.Report.DocumentCount > 0)
            {
                AddDeltaMigrationSuccessHint(activatePeldeRelConfiguration);
            }

            return activatePeldeRelConfiguration;
        }


        /// <summary>
        /// Changes the given configuration in place, adding the OK icon and text above the
        /// headline.
        /// </summary>
        private void AddDeltaMigrationSuccessHint(ActivatePeldeRelConfiguration activatePeldeRelConfiguration)
        {
            activatePeldeRelConfiguration.HintAboveHeadlineImage = DpiDrawUtil.GetScaledImageFromIcon(ResourceDataManager.Get<Icon>("FI_Ok_ImageIcon", "PeldeRel.Migration.Wizard.Resources"));
            activatePeldeRelConfiguration.HintAboveHeadlineText = ResourceDataManager.Get<string>("ActivateDmsHintAboveHeadlineDeltaMigrationSuccessfulText", "PeldeRel.Migration.Wizard.Resources");
        }

        private ActivatePeldeRelConfiguration CreateCheckIfActivationIsPossibleConfiguration()
        {
            // Sets no button text or key, so this screen offers no action while the checks run.
            return new ActivatePeldeRelConfiguration
                   {
                       BackgroundImage = ResourceDataManager.Get<Image>("DNA_Backdrop_grau_dms", "PeldeRel.Migration.Wizard.Resources"),
                       ProgramImage = DpiDrawUtil.GetScaledImageFromIcon(ResourceDataManager.Get<Icon>("PI_Dokumentenorganisation_ImageIcon_disable", "PeldeRel.Migration.Wizard.Resources"), new(96, 96)),
                       HeadlineText = ResourceDataManager.Get<string>("ActivateDmsCheckIfActivationIsPossibleHeadlineText", "PeldeRel.Migration.Wizard.Resources"),
                       HeadlineColor = TorderelColors.Petrol,
                       DescriptionImage = WaitingImage
                   };
        }

        private ActivatePeldeRelConfiguration CreateCheckMigrationResultConfiguration()
        {
            // Centred text with a duration hint and the waiting image, used while the report is in
            // the CheckMigrationResult state.
            return new ActivatePeldeRelConfiguration
                   {
                       BackgroundImage = ResourceDataManager.Get<Image>("DNA_Backdrop_grau_dms", "PeldeRel.Migration.Wizard.Resources"),
                       ProgramImage = DpiDrawUtil.GetScaledImageFromIcon(ResourceDataManager.Get<Icon>("PI_Dokumentenorganisation_ImageIcon_disable", "PeldeRel.Migration.Wizard.Resources"), new(96, 96)),
                       HeadlineText = ResourceDataManager.Get<string>("ActivateDmsCheckMigrationResultHeadlineText", "PeldeRel.Migration.Wizard.Resources"),
                       DurationHintText = ResourceDataManager.Get<string>("ActivateDmsCheckMigrationResultDetailText", "PeldeRel.Migration.Wizard.Resources"),
                       TextAlignment = System.Drawing.ContentAlignment.MiddleCenter,
                       HeadlineColor = TorderelColors.Petrol,
                       DescriptionImage = WaitingImage
                   };
        }

        private ActivatePeldeRelConfiguration CreateWaitingConfiguration()
        {
            // The waiting image appears only while the report has no machine states yet. Once the
            // first machine is listed, the image is dropped and the attached report takes its
            // place.
            var activatePeldeRelConfiguration = new ActivatePeldeRelConfiguration
                                                {
                                                    BackgroundImage = ResourceDataManager.Get<Image>("DNA_Backdrop_grau_dms", "PeldeRel.Migration.Wizard.Resources"),
                                                    ProgramImage = DpiDrawUtil.GetScaledImageFromIcon(ResourceDataManager.Get<Icon>("PI_Dokumentenorganisation_ImageIcon_disable", "PeldeRel.Migration.Wizard.Resources"), new(96, 96)),
                                                    HeadlineText = ResourceDataManager.Get<string>("ActivateDmsHeadlineText", "PeldeRel.Migration.Wizard.Resources"),
                                                    HeadlineColor = TorderelColors.Petrol,
                                                    DescriptionImage = ActivationReportWorkItem.Report.MachineActivationStates.Any() ? null : WaitingImage,
                                                    Report = ActivationReportWorkItem.Report
                                                };

            if (DeltaMigrationReportWorkItem.Report.DocumentCount > 0)
            {
                AddDeltaMigrationSuccessHint(activatePeldeRelConfiguration);
            }

            return activatePeldeRelConfiguration;
        }

        private ActivatePeldeRelConfiguration CreateActivationFailedConfiguration()
        {
            // Used for both the Error and the Manual report state. The headline icon and text come
            // from the per-machine states, not from the overall state.
            var activatePeldeRelConfiguration = new ActivatePeldeRelConfiguration
                                                {
                                                    BackgroundImage = ResourceDataManager.Get<Image>("DNA_Backdrop_grau_dms", "PeldeRel.Migration.Wizard.Resources"),
                                                    ProgramImage = DpiDrawUtil.GetScaledImageFromIcon(ResourceDataManager.Get<Icon>("PI_Dokumentenorganisation_ImageIcon_disable", "PeldeRel.Migration.Wizard.Resources"), new(96, 96)),
                                                    HeadlineImage = GetErrorHeadlineImage(),
                                                    HeadlineText = GetErrorHeadline(),
                                                    HeadlineColor = TorderelColors.Petrol,
                                                    Report = ActivationReportWorkItem.Report,
                                                    IgnoreButtonVisible = true
                                                };

            if (DeltaMigrationReportWorkItem.Report.DocumentCount > 0)
            {
                AddDeltaMigrationSuccessHint(activatePeldeRelConfiguration);
            }

            return activatePeldeRelConfiguration;
        }

        private Image GetErrorHeadlineImage()
        {
            // Error wins over Manual. With one Error and two Manual machines the error icon is
            // used; with only Manual machines, the other icon; with neither, including an empty
            // list, there is no image.
            if (ActivationReportWorkItem.Report.MachineActivationStates.Any(x => x.State == ActivationState.Error))
            {
                return DpiDrawUtil.GetScaledImageFromIcon(ResourceDataManager.Get<Icon>("FI_Fehler_ImageIcon", "PeldeRel.Migration.Wizard.Resources"), new(24, 24));
            }

            if (ActivationReportWorkItem.Report.MachineActivationStates.Any(x => x.State == ActivationState.Manual))
            {
                return DpiDrawUtil.GetScaledImageFromIcon(ResourceDataManager.Get<Icon>("FI_Stellwerk_ImageIcon", "PeldeRel.Migration.Wizard.Resources"), new(24, 24));
            }

            return null;
        }

        private string GetErrorHeadline()
        {
            // For example, machine states Error, Manual, Finished, Finished give 2 failed out of 4
            // in total.
            var numberOfFailedCardAccessNumbers = ActivationReportWorkItem.Report.MachineActivationStates.Count(x => x.State == ActivationState.Error || x.State == ActivationState.Manual);
            var totalNumberOfCardAccessNumbers = ActivationReportWorkItem.Report.MachineActivationStates.Count;
            var resourceText = ResourceDataManager.Get<string>("PeldeRelActivationFailedViewHeadlineText", "PeldeRel.Migration.Wizard.Resources");
            // The resource text takes the failed count as placeholder 0 and the total as
            // placeholder 1. The invariant culture keeps the number formatting independent of the
            // user's locale.
            return string.Format(CultureInfo.InvariantCulture, resourceText, numberOfFailedCardAccessNumbers, totalNumberOfCardAccessNumbers);
        }

        private void ShowActiveDmsUserView(IList<DmsClassicUser> activeDmsClassicUsers)
        {
            // This key reaches the base ExecuteAction with the list of active users as its
            // parameter.
            ExecuteAction("ShowActiveDmsClassicUsers", activeDmsClassicUsers);
        }

        private void ShowDeltaMigrationView()
        {
            // A new DeltaMigrationWorkItem is added on each call. Only the result
            // StartDeltaMigration starts the migration together with activation; any other result
            // changes nothing here.
            var dialogResult = WorkItems.AddNew<DeltaMigrationWorkItem>().ShowDialog();
            if (dialogResult == "StartDeltaMigration")
            {
                CommunicationWorkItem.StartDeltaMigrationWithActivation();
            }
        }

        public bool IsMittelstand()
        {
            // True if either component is installed. The result picks which description resource
            // the starting and active screens use.
            return PlatformManager.IsComponentInstalled("K0005035") || PlatformManager.IsComponentInstalled("AK000207");
        }

        #endregion Methods
    }
}
