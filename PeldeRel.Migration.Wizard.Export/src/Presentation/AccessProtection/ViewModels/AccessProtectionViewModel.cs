/*
 * Holds the display state for the access-protection step: localized texts, images, and the
 * checked, enabled and visible flags of the confirmation checkboxes. The factory builds it and
 * calls SetStaticTexts and SetStaticImages once. After that, SetRequirementsReport supplies the
 * report and recomputes every dynamic flag through UpdateContent, and
 * UpdateEditAccessProtectionMode repeats that recomputation for the stored report. Checkbox states
 * are read from the report's confirmations by key. Whether a checkbox is enabled depends on both
 * the application-wide read-only mode and the report's own mode. The two click setters only record
 * flags that the next recomputation reads.
 */
namespace PeldeRel.Migration.Wizard.Export.Presentation.AccessProtection.ViewModels
{
    using System.Drawing;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using PeldeRel.Migration.Wizard.Base.Presentation.Common;
    using PeldeRel.Migration.Wizard.Export.Interface.Business;
    using PeldeRel.Migration.Wizard.Export.Interface.BusinessObjects;
    using PeldeRel.Migration.Wizard.Export.Interface.Workflow;
    using Torderel.Framework.Diagnostics;
    using Torderel.Framework.Windows.Forms;

    public class AccessProtectionViewModel : ViewModelBase
    {
        private readonly IMigrationWizardResourceManager _resourceManager;
        private readonly INavigationStateWorkItem _navigationStateWorkItem;
        private readonly ICommunicationWorkItem _communicationWorkItem;

        /// <summary>
        /// Only ever changes from false to true, because the property setter ORs the new value in;
        /// a later false assignment has no effect.
        /// </summary>
        private bool _accessProtectionVisibility;

        /// <summary>
        /// Starts true and can only be cleared, because the property setter ANDs the new value in;
        /// once the hint is hidden, no later update on this instance shows it again.
        /// </summary>
        private bool _showInformationAgainVisibility = true;

        /// <summary>
        /// Set by SetCheckboxDoNotShowAgainClicked; while true, UpdateContent ignores the persisted
        /// do-not-show choice from the report.
        /// </summary>
        private bool _checkboxDoNotShowAgainClicked;
        /// <summary>
        /// Set by SetButtonShowFurtherAccessProtectionInformationClicked; once true, every later
        /// UpdateContent computes the information hint as hidden.
        /// </summary>
        private bool _buttonShowFurtherAccessProtectionInformationClicked;

        /// <summary>
        /// Must be non-null before UpdateContent runs, since every dynamic flag is read from it;
        /// SetRequirementsReport guards against null, this public setter does not.
        /// </summary>
        public RequirementsReport RequirementsReport { get; set; }

        public string DescriptionText { get; set; }

        public Image AllRequirementsFulfilledImage { get; set; }

        /// <summary>
        /// Read by UpdateContent to choose the warning icon: true selects the disabled variant.
        /// </summary>
        public bool NotAllRequirementsFulfilledVisible { get; set; }

        public string CaptionAllRequirementsFulfilledText { get; set; }

        public string HintAccessProtectionText { get; set; }

        public string ClientProtectionCheckBoxText { get; set; }

        public string ExportTransferFolderProtectionCheckBoxText { get; set; }

        public bool ClientProtectionCheckBoxIsChecked { get; set; }

        public bool ExportTransferFolderProtectionCheckBoxIsChecked { get; set; }

        public bool ClientProtectionCheckBoxIsEnabled { get; set; }

        public bool ExportTransferFolderProtectionCheckBoxIsEnabled { get; set; }

        public Image WarningImage { get; set; }

        public string CaptionTransferArp { get; set; }

        public string ButtonText { get; set; }

        public Image WaitingImage { get; set; }

        public string WaitingText { get; set; }

        public Image SuccessfullyArpTransferredImage { get; set; }

        public string ArpProtectionOverviewHintText { get; set; }

        public string CaptionClientProtectionText { get; set; }

        public string ClientProtectionHintText { get; set; }

        public string OpenOverviewButtonText { get; set; }

        public string ArpProtectionCheckBoxText { get; set; }

        public bool ArpProtectionCheckBoxIsChecked { get; set; }

        public bool ArpProtectionCheckBoxIsEnabled { get; set; }

        public string DocumentProtectionCaptionText { get; set; }
        public string DocumentProtectionText { get; set; }
        public string DocumentProtectionCheckBoxText { get; set; }
        public bool DocumentProtectionIsChecked { get; set; }
        public bool DocumentProtectionIsEnabled { get; set; }

        public bool LawyerFileProtectionIsChecked { get; set; }

        public bool LawyerFileProtectionIsEnabled { get; set; }

        public string LawyerFileProtectionCaptionText { get; set; }

        public string LawyerFileProtectionText { get; set; }

        public string LawyerFileProtectionCheckBoxText { get; set; }

        /// <summary>
        /// True whenever the report contains a confirmation with the lawyer-file key, even if that
        /// confirmation is unchecked.
        /// </summary>
        public bool IsLawyerFileProtectionVisible { get; set; }

        public bool AccessProtectionVisibility
        {
            get { return _accessProtectionVisibility; }
            // OR assignment: assigning false keeps the current value, and assigning true latches
            // it.
            private set { _accessProtectionVisibility |= value; }
        }

        public bool ShowInformationAgainVisibility
        {
            get { return _showInformationAgainVisibility; }
            // AND assignment: assigning true keeps the current value, and assigning false latches
            // it.
            private set { _showInformationAgainVisibility &= value; }
        }

        public string DoNotShowInformationAgainText { get; set; }

        public string DoNotShowInformationAgainButtonText { get; set; }

        public bool DoNotShowInformationAgainCheckBoxIsChecked { get; set; }

        /// <summary>
        /// False until the first UpdateContent, which sets it to true and raises a change
        /// notification for it.
        /// </summary>
        public bool OverviewButtonsEnabled { get; private set; }

        public AccessProtectionViewModel(IMigrationWizardResourceManager resourceManager, INavigationStateWorkItem navigationStateWorkItem, ICommunicationWorkItem communicationWorkItem)
        {
            Guard.ArgumentNotNull(resourceManager, nameof(resourceManager));
            Guard.ArgumentNotNull(navigationStateWorkItem, nameof(navigationStateWorkItem));
            Guard.ArgumentNotNull(communicationWorkItem, nameof(communicationWorkItem));

            _resourceManager = resourceManager;
            _navigationStateWorkItem = navigationStateWorkItem;
            _communicationWorkItem = communicationWorkItem;
        }

        public void SetRequirementsReport(RequirementsReport requirementsReport)
        {
            Guard.ArgumentNotNull(requirementsReport, nameof(requirementsReport));
            RequirementsReport = requirementsReport;

            // Recomputes all dynamic flags at once, so the properties match the new report right
            // away.
            UpdateContent();
        }

        /// <summary>
        /// Virtual so a derived model can supply other texts; it needs the communication work item
        /// for the import and export paths used in the description.
        /// </summary>
        public virtual void SetStaticTexts()
        {
            // The resource string gets the import path as argument 0 and the export path as
            // argument 1. The import path is the active data path joined with the folder name
            // import.
            DescriptionText = string.Format(CultureInfo.InvariantCulture, _resourceManager.Get<string>("RequirementsAccessProtectionDescriptionText"), GetImportPath(), GetExportPath());
            CaptionAllRequirementsFulfilledText = _resourceManager.Get<string>("RequirementsAccessProtectionCaptionAllRequirementsNotFulfilledText");
            DoNotShowInformationAgainText = _resourceManager.Get<string>("RequirementsAccessProtectionDoNotShowInformationAgainText");
            DoNotShowInformationAgainButtonText = _resourceManager.Get<string>("RequirementsAccessProtectionDoNotShowInformationAgainButtonText");
            ClientProtectionCheckBoxText = _resourceManager.Get<string>("RequirementsAccessProtectionClientProtectionCheckBoxText");
            ExportTransferFolderProtectionCheckBoxText = _resourceManager.Get<string>("RequirementsAccessProtectionExportTransferFolderProtectionCheckBoxText");
            CaptionTransferArp = _resourceManager.Get<string>("RequirementsAccessProtectionCaptionTransferArpText");
            ArpProtectionCheckBoxText = _resourceManager.Get<string>("RequirementsAccessProtectionArpProtectionCheckBoxText");
            ButtonText = _resourceManager.Get<string>("RequirementsAccessProtectionButtonText");
            CaptionClientProtectionText = _resourceManager.Get<string>("RequirementsAccessProtectionCaptionClientProtectionText");
            ClientProtectionHintText = _resourceManager.Get<string>("RequirementsAccessProtectionClientProtectionHintText");
            OpenOverviewButtonText = _resourceManager.Get<string>("RequirementsAccessProtectionOpenClientProtectionButtonText");
            WaitingText = _resourceManager.Get<string>("MigrationBottomTextStrukturdatenUebernehmen");
            ArpProtectionOverviewHintText = _resourceManager.Get<string>("RequirementsAccessProtectionArpProtectionOverviewHintText");
            DocumentProtectionCaptionText = _resourceManager.Get<string>("RequirementsAccessProtectionDocumentProtectionCaptionText");
            DocumentProtectionText = _resourceManager.Get<string>("RequirementsAccessProtectionDocumentProtectionText");
            DocumentProtectionCheckBoxText = _resourceManager.Get<string>("DocumentProtectionCheckBoxText");
            LawyerFileProtectionCaptionText = _resourceManager.Get<string>("RequirementsAccessProtectionLawyerFileProtectionCaptionText");
            LawyerFileProtectionText = _resourceManager.Get<string>("RequirementsAccessProtectionLawyerFileProtectionText");
            LawyerFileProtectionCheckBoxText = _resourceManager.Get<string>("RequirementsAccessProtectionLawyerFileProtectionCheckBoxText");
        }

        /// <summary>
        /// The icons are scaled for the current DPI and converted to images; the waiting image is
        /// loaded as an image without that scaling.
        /// </summary>
        public virtual void SetStaticImages()
        {
            AllRequirementsFulfilledImage = DpiDrawUtil.GetScaledImageFromIcon(_resourceManager.Get<Icon>("FI_Fehler_ImageIcon"));
            WaitingImage = _resourceManager.Get<Image>("Uhr_24x24_animation");
            SuccessfullyArpTransferredImage = DpiDrawUtil.GetScaledImageFromIcon(_resourceManager.Get<Icon>("FI_Ok_ImageIcon"));
        }

        /// <summary>
        /// Requires SetRequirementsReport to have been called first, because UpdateContent reads
        /// RequirementsReport.
        /// </summary>
        public void UpdateEditAccessProtectionMode()
        {
            UpdateContent();
        }

        /// <summary>
        /// Only records the click. The effect appears at the next UpdateContent, and it cannot make
        /// a hidden hint visible again because ShowInformationAgainVisibility can only be cleared.
        /// </summary>
        public void SetCheckboxDoNotShowAgainClicked()
        {
            _checkboxDoNotShowAgainClicked = true;
        }

        public void SetButtonShowFurtherAccessProtectionInformationClicked()
        {
            _buttonShowFurtherAccessProtectionInformationClicked = true;
        }

        /// <summary>
        /// Returns the enabled warning icon when enabled is true and the disabled variant
        /// otherwise; both are DPI-scaled.
        /// </summary>
        private Bitmap GetWarningImage(bool enabled)
        {
            if (!enabled)
            {
                return DpiDrawUtil.GetScaledImageFromIcon(_resourceManager.Get<Icon>("SI_Warnung_ImageIcon_dis"));
            }

            return DpiDrawUtil.GetScaledImageFromIcon(_resourceManager.Get<Icon>("FI_Warnung_ImageIcon"));
        }

        private void UpdateContent()
        {
            // Checkboxes are editable only when the application is not read-only and the report
            // grants read-write access; either read-only source disables all five.
            var migrationAllowed = !_navigationStateWorkItem.IsApplicationInReadOnlyMode && RequirementsReport.ReadOnlyMode == ReadOnlyMode.ReadWrite;

            // Looks up the confirmation by key; a missing entry makes ?. yield null, which ??
            // turns into unchecked.
            ExportTransferFolderProtectionCheckBoxIsChecked = RequirementsReport.AccessProtectionConfirmations.FirstOrDefault(x => x.Key == "IsExportTransferFolderProtectionConfigured")?.IsChecked ?? false;
            ExportTransferFolderProtectionCheckBoxIsEnabled = migrationAllowed;

            ClientProtectionCheckBoxIsChecked = RequirementsReport.AccessProtectionConfirmations.FirstOrDefault(x => x.Key == "IsClientProtectionConfigured")?.IsChecked ?? false;
            ClientProtectionCheckBoxIsEnabled = migrationAllowed;

            ArpProtectionCheckBoxIsChecked = RequirementsReport.AccessProtectionConfirmations.FirstOrDefault(x => x.Key == "IsAccessProtectionConfigured")?.IsChecked ?? false;
            ArpProtectionCheckBoxIsEnabled = migrationAllowed;

            DocumentProtectionIsChecked = RequirementsReport.AccessProtectionConfirmations.FirstOrDefault(x => x.Key == "IsDocumentProtectionConfigured")?.IsChecked ?? false;
            DocumentProtectionIsEnabled = migrationAllowed;

            // Visibility uses Any, separately from the checked state, so the lawyer-file section
            // appears whenever the key exists.
            IsLawyerFileProtectionVisible = RequirementsReport.AccessProtectionConfirmations.Any(x => x.Key == "IsLawyerFileProtectionConfigured");
            LawyerFileProtectionIsChecked = RequirementsReport.AccessProtectionConfirmations.FirstOrDefault(x => x.Key == "IsLawyerFileProtectionConfigured")?.IsChecked ?? false;
            LawyerFileProtectionIsEnabled = migrationAllowed;

            // A null DoNotShowInformationForAccessProtectionAgain counts as unchecked.
            DoNotShowInformationAgainCheckBoxIsChecked = RequirementsReport.DoNotShowInformationForAccessProtectionAgain?.IsChecked ?? false;

            // Visible only if the user clicked the do-not-show checkbox on this instance or the
            // persisted choice is unchecked, the further-information button was not clicked, and
            // at least one confirmation is unchecked. Example: persisted choice checked, no
            // clicks, one of two confirmations unchecked gives (false || true→false) && true &&
            // true = false, which then latches. All returns true for an empty list, so a report
            // without confirmations hides the hint.
            ShowInformationAgainVisibility = (_checkboxDoNotShowAgainClicked || !DoNotShowInformationAgainCheckBoxIsChecked) && !_buttonShowFurtherAccessProtectionInformationClicked && !RequirementsReport.AccessProtectionConfirmations.All(x => x.IsChecked);
            // Through the OR setter, this latches to true on the first update.
            AccessProtectionVisibility = true;

            WarningImage = GetWarningImage(!NotAllRequirementsFulfilledVisible);
            OverviewButtonsEnabled = true;
            // Raises a change notification for OverviewButtonsEnabled only; this method raises
            // none for the other properties it sets.
            FirePropertyChanged(nameof(OverviewButtonsEnabled));
        }

        private string GetExportPath()
        {
            return _communicationWorkItem.GetExportPath();
        }

        private string GetImportPath()
        {
            return Path.Combine(_communicationWorkItem.GetActiveDataPath(), "import");
        }
    }
}
