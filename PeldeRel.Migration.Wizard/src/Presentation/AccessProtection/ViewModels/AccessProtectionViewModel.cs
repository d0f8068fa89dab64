/*
 * Turns a RequirementsReport into what the access-protection step displays: texts, images,
 * checkbox states, and which of three panels is visible (information, structural data migration,
 * access protection). The factory loads the fixed texts and images first. SetRequirementsReport
 * then stores the report and runs UpdateContent, which derives every dynamic property from the
 * report, the application's read-only flag and two click flags recorded by the view.
 * UpdateEditAccessProtectionMode reruns the same derivation, so a report must already be set. Two
 * visibility properties are sticky: their setters combine the new value with the old one, so
 * updates can move each of them only one way.
 */
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using PeldeRel.Migration.Wizard.Base.Presentation.Common;
using PeldeRel.Migration.Wizard.Interface.Business;
using PeldeRel.Migration.Wizard.Interface.BusinessObjects;
using PeldeRel.Migration.Wizard.Interface.Extensions;
using PeldeRel.Migration.Wizard.Interface.Workflow;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.Windows.Forms;

namespace PeldeRel.Migration.Wizard.Presentation.AccessProtection.ViewModels
{
    /// <summary>
    /// Most properties are plain bindable values that hold meaningful data only after UpdateContent
    /// has run; only OverviewButtonsEnabled is announced explicitly through FirePropertyChanged.
    /// </summary>
    public class AccessProtectionViewModel : ViewModelBase
    {
        private readonly IMigrationWizardResourceManager _resourceManager;
        private readonly INavigationStateWorkItem _navigationStateWorkItem;

        /// <summary>
        /// Backing field for AccessProtectionVisibility. It starts false and, once set true, stays
        /// true for the life of this instance.
        /// </summary>
        private bool _accessProtectionVisibility;
		/// <summary>
		/// Starts true and, once set false, stays false. StructuralDataMigrationVisible reads this
		/// field directly, after the setter has combined the new value with the old one.
		/// </summary>
		private bool _showInformationAgainVisibility = true;

        /// <summary>
        /// Set by SetCheckboxDoNotShowAgainClicked and never reset here. While it is true, the
        /// stored "do not show again" choice no longer hides the information panel.
        /// </summary>
        private bool _checkboxDoNotShowAgainClicked;
        /// <summary>
        /// Once true, the information panel is hidden on every later UpdateContent.
        /// </summary>
        private bool _buttonShowFurtherAccessProtectionInformationClicked;

        public RequirementsReport RequirementsReport { get; set; }

        public string DescriptionText { get; set; }

        public Image AllRequirementsFulfilledImage { get; set; }

        public bool NotAllRequirementsFulfilledVisible { get; set; }

        public Image AreaMappingNotValidImage { get; set; }

        public bool AreaMappingNotValidVisible { get; set; }

        public string CaptionAreaMappingsNotValidText { get; set; }

        public bool StructuralDataMigrationVisible { get; set; }

        public bool AllRequirementsForTransferFulfilled { get; set; }

        public bool ArpTransferred { get; set; }

        public bool ArpNotTransferred { get; set; }

        public string TransferArpHintText { get; set; }

        public string CaptionAllRequirementsFulfilledText { get; set; }

        public string HintAccessProtectionText { get; set; }

        #region Client Protection

        public string ClientProtectionCheckBoxText { get; set; }

        public bool ClientProtectionCheckBoxIsChecked { get; set; }

        public bool ClientProtectionCheckBoxIsEnabled { get; set; }

        #endregion

        public Image WarningImage { get; set; }

        #region Transfer Arp

        public string CaptionTransferArp { get; set; }

        public string TransferArpWarningText { get; set; }

        public string TransferArpWarning2Text { get; set; }

        public string HintAfterStructuralDataMigrationText { get; set; }

        public bool HintAfterStructuralDataMigrationTextVisible { get; set; }

        public string ButtonText { get; set; }

        public bool ButtonTransferArpEnabled { get; set; }

        public bool ButtonTransferArpVisible { get; set; }

        public bool TransferArpInProgress { get; set; }

        public Image WaitingImage { get; set; }

        public string WaitingText { get; set; }

        public Image SuccessfullyArpTransferredImage { get; set; }

        #endregion

        #region ClientProtection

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

		public bool IsLawyerFileProtectionVisible { get; set; }

		#endregion

        #region Visiblity Properties

		        public bool IsDocumentProtectionVisible { get; set; }

        public bool IsMittelstand { get; set; }

        public bool AccessProtectionVisibility
        {
            get { return _accessProtectionVisibility; }
            // OR-assignment: assigning false after true keeps true, so a later update cannot hide
            // the access-protection panel again.
            private set { _accessProtectionVisibility |= value; }
        }

        public bool ShowInformationAgainVisibility
        {
            get { return _showInformationAgainVisibility; }
            // AND-assignment: assigning true after false keeps false, so the information panel
            // cannot reappear once it has been dismissed.
            private set { _showInformationAgainVisibility &= value; }
        }

        #endregion

        #region ShowInformationAgainPanel

        public string DoNotShowInformationAgainText { get; set; }

        public string DoNotShowInformationAgainButtonText { get; set; }

        public bool DoNotShowInformationAgainCheckBoxIsChecked { get; set; }

        /// <summary>
        /// Set true at the end of every UpdateContent and never set false here, so the buttons stay
        /// disabled only until the first report arrives.
        /// </summary>
        public bool OverviewButtonsEnabled { get; private set; }

        #endregion

        /// <summary>
        /// Both dependencies are required; Guard rejects a null before anything is stored.
        /// </summary>
        public AccessProtectionViewModel(IMigrationWizardResourceManager resourceManager, INavigationStateWorkItem navigationStateWorkItem)
        {
            Guard.ArgumentNotNull(resourceManager, "resourceManager");
            Guard.ArgumentNotNull(navigationStateWorkItem, "navigationStateWorkItem");

            _resourceManager = resourceManager;
            _navigationStateWorkItem = navigationStateWorkItem;
        }

        /// <summary>
        /// Rejects null, stores the report and derives all dynamic state from it at once. Passing a
        /// new report recomputes everything, except the two sticky visibility flags, which keep
        /// their one-way history.
        /// </summary>
        public void SetRequirementsReport(RequirementsReport requirementsReport)
        {
            Guard.ArgumentNotNull(requirementsReport, "requirementsReport");

            RequirementsReport = requirementsReport;

            UpdateContent();
        }


		#region Load ViewSettings
        
		/// <summary>
		/// Loads texts that do not depend on the report. It is virtual so a subclass can supply
		/// other resources, and the factory calls it once before any report is set.
		/// </summary>
		public virtual void SetStaticTexts()
        {
            DescriptionText = _resourceManager.Get<string>("RequirementsAccessProtectionDescriptionText");
            CaptionAllRequirementsFulfilledText = _resourceManager.Get<string>("RequirementsAccessProtectionCaptionAllRequirementsNotFulfilledText");
			CaptionAreaMappingsNotValidText = _resourceManager.Get<string>("RequirementsAccessProtectionCaptionAreaMappingsNotValidText");

            DoNotShowInformationAgainText = _resourceManager.Get<string>("RequirementsAccessProtectionDoNotShowInformationAgainText");
            DoNotShowInformationAgainButtonText = _resourceManager.Get<string>("RequirementsAccessProtectionDoNotShowInformationAgainButtonText");

            CaptionTransferArp = _resourceManager.Get<string>("RequirementsAccessProtectionCaptionTransferArpText");
            TransferArpWarningText = _resourceManager.Get<string>("RequirementsAccessProtectionTransferArpWarningText");
            TransferArpWarning2Text = _resourceManager.Get<string>("RequirementsAccessProtectionTransferArpWarning2Text");

            ArpProtectionCheckBoxText = _resourceManager.Get<string>("RequirementsAccessProtectionArpProtectionCheckBoxText");
            ButtonText = _resourceManager.Get<string>("RequirementsAccessProtectionButtonText");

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
        /// The error and success icons are scaled for the current DPI through DpiDrawUtil. The
        /// waiting animation is used as an Image without scaling.
        /// </summary>
        public virtual void SetStaticImages()
        {
            AllRequirementsFulfilledImage = DpiDrawUtil.GetScaledImageFromIcon(_resourceManager.Get<Icon>("FI_Fehler_ImageIcon"));
            AreaMappingNotValidImage = DpiDrawUtil.GetScaledImageFromIcon(_resourceManager.Get<Icon>("FI_Fehler_ImageIcon"));
            WaitingImage = _resourceManager.Get<Image>("Uhr_24x24_animation");
            SuccessfullyArpTransferredImage = DpiDrawUtil.GetScaledImageFromIcon(_resourceManager.Get<Icon>("FI_Ok_ImageIcon"));
        }

        /// <summary>
        /// Only reruns UpdateContent, so RequirementsReport must already be set; without a report,
        /// UpdateContent dereferences null.
        /// </summary>
        public void UpdateEditAccessProtectionMode()
        {
            UpdateContent();
        }

        /// <summary>
        /// Records that the user touched the "do not show again" checkbox in this session; it takes
        /// effect on the next UpdateContent.
        /// </summary>
        public void SetCheckboxDoNotShowAgainClicked()
        {
            _checkboxDoNotShowAgainClicked = true;
        }

        public void SetButtonShowFurtherAccessProtectionInformationClicked()
        {
            _buttonShowFurtherAccessProtectionInformationClicked = true;
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Picks texts that depend on IsLawyerFileProtectionVisible and IsMittelstand, so it must
        /// run after UpdateContent has set both.
        /// </summary>
        private void SetDynamicTexts()
	    {
			HintAfterStructuralDataMigrationText = IsLawyerFileProtectionVisible
												   ? _resourceManager.Get<string>("RequirementsAccessProtectionHintAfterStructuralDataMigrationWhenAktenIsVisibleText")
												   : _resourceManager.Get<string>("RequirementsAccessProtectionHintAfterStructuralDataMigrationText");

            CaptionClientProtectionText = IsMittelstand
													  ? _resourceManager.Get<string>("RequirementsAccessProtectionCaptionClientProtectionText1")
													  : _resourceManager.Get<string>("RequirementsAccessProtectionCaptionClientProtectionText");

            ClientProtectionHintText = IsMittelstand
													  ? _resourceManager.Get<string>("RequirementsAccessProtectionClientProtectionHintText1")
													  : _resourceManager.Get<string>("RequirementsAccessProtectionClientProtectionHintText");

            ClientProtectionCheckBoxText = IsMittelstand
													  ? _resourceManager.Get<string>("RequirementsAccessProtectionUnternehmenProtectionCheckBoxText")
													  : _resourceManager.Get<string>("RequirementsAccessProtectionClientProtectionCheckBoxText");
        }

		/// <summary>
		/// Returns the normal warning icon when enabled is true and the disabled variant otherwise,
		/// both scaled for the current DPI.
		/// </summary>
		private Bitmap GetWarningImage(bool enabled)
        {
            if (!enabled)
            {
                return DpiDrawUtil.GetScaledImageFromIcon(_resourceManager.Get<Icon>("SI_Warnung_ImageIcon_dis"));
            }

            return DpiDrawUtil.GetScaledImageFromIcon(_resourceManager.Get<Icon>("FI_Warnung_ImageIcon"));
        }

        /// <summary>
        /// Writes HintAccessProtectionText only when ArpTransferred is true; otherwise the text
        /// from an earlier update stays unchanged.
        /// </summary>
        private void UpdateTransferredArpHintText()
        {
            if (ArpTransferred)
            {
                // Fills the resource format with the import timestamp as a two-digit day,
                // two-digit month and four-digit year separated by dots. The invariant culture is
                // used, so the date looks the same under every user culture.
                HintAccessProtectionText = string.Format
                (
                    System.Globalization.CultureInfo.InvariantCulture,
                    _resourceManager.Get<string>("RequirementsAccessProtectionTransferArpHintSuccessfulText"),
                    RequirementsReport?.ArpImported?.Timestamp.ToString("dd.MM.yyyy", System.Globalization.CultureInfo.InvariantCulture)
                );
            }
        }

		/// <summary>
		/// True when every inspection either has a migrateable result or has a key outside the
		/// listed ones; only the listed keys can block the transfer. For example, an Error on
		/// "DmsDatapathEmpty" gives false, while an Error on any other key is ignored. An empty
		/// inspection list gives true.
		/// </summary>
		private bool CheckIfRequirementsForArpTransferFulfilled()
        {
            return RequirementsReport.Inspections.All(x => x.Result.IsMigrateable() ||
                                                        (x.Key != "IsDokorgStarted" && // Welt
                                                        x.Key != "DmsClassicAdminRights" && // Rechte
                                                        x.Key != "DmsDatapathEmpty" && // Rechte
                                                        x.Key != "IsBrvHauptadmin" && // BRV
                                                        x.Key != "IsUserSynchronized" &&// BRV
                                                        x.Key != "AreasDmsClassic" &&
                                                        x.Key != "BoAreasDmsClassic" &&
                                                        x.Key != "AreasDmsClassicCount"));
        }

        /// <summary>
        /// Derives every dynamic property in a fixed order, because later steps read earlier
        /// results. Examples are ArpTransferred, the confirmation lookups that feed
        /// SetDynamicTexts, and ShowInformationAgainVisibility, which feeds the two panel flags
        /// after it.
        /// </summary>
        private void UpdateContent()
        {
            // Requires RequirementsReport and its Inspections to be non-null.
            AllRequirementsForTransferFulfilled = CheckIfRequirementsForArpTransferFulfilled();
			// Read once and reused for the transfer button and for the area-mapping warning
			// further down.
			var isAreaMappingValid = RequirementsReport.AreaMappingConfiguration.IsValid;

            #region Transfer ARP

            // Wurden alle ARP Calls erfolgreich übernommen? --> nicht übernommene gibt es zusammenfassend für alle Calls
            ArpTransferred = RequirementsReport.ArpImported.IsChecked;

            // Wurden alle ARP Calls erfolgreich übernommen?
            ArpNotTransferred = !ArpTransferred;

            // Muss der Hinweis angezeigt werden, dass die Strukturdaten zuerst übernommen werden müssen?
            HintAfterStructuralDataMigrationTextVisible = !AllRequirementsForTransferFulfilled && !ArpTransferred;

            // Ist die ARP Übernahme nutzbar? (ReadOnly, Prerequisites erfüllt, ungültiges AreaMapping, Übernahme bereits gestartet)
            ButtonTransferArpEnabled = !_navigationStateWorkItem.IsApplicationInReadOnlyMode && AllRequirementsForTransferFulfilled && isAreaMappingValid && ArpNotTransferred && RequirementsReport.State != RequirementsState.TransferArp;

            // While the report is in the TransferArp state, the start button is hidden, and the
            // condition above also disables it.
            TransferArpInProgress = RequirementsReport.State == RequirementsState.TransferArp;

            // Button zum Starten des Transfers versteckt, wenn Transfer gerade geklaufen ist
            ButtonTransferArpVisible = !TransferArpInProgress;

            #endregion

			// Checkboxes are editable only when both hold: the application is not read-only, and
			// the report itself allows writing.
			bool checkboxesEditableVisibility = !_navigationStateWorkItem.IsApplicationInReadOnlyMode && RequirementsReport.ReadOnlyMode == ReadOnlyMode.ReadWrite;

			#region ClientProtection
            
			// A confirmation missing from the report reads as unchecked.
			ClientProtectionCheckBoxIsChecked = RequirementsReport.AccessProtectionConfirmations.FirstOrDefault(x => x.Key == "IsClientProtectionConfigured")?.IsChecked ?? false;
            ClientProtectionCheckBoxIsEnabled = checkboxesEditableVisibility;

            ArpProtectionCheckBoxIsChecked = RequirementsReport.AccessProtectionConfirmations.FirstOrDefault(x => x.Key == "IsAccessProtectionConfigured")?.IsChecked ?? false;
            ArpProtectionCheckBoxIsEnabled = checkboxesEditableVisibility;

            DocumentProtectionIsChecked = RequirementsReport.AccessProtectionConfirmations.FirstOrDefault((x => x.Key == "IsDocumentProtectionConfigured"))?.IsChecked ?? false;
            DocumentProtectionIsEnabled = checkboxesEditableVisibility;

			// Lawyer-file protection is shown only when the report contains that confirmation at
			// all, whether checked or not.
			IsLawyerFileProtectionVisible = RequirementsReport.AccessProtectionConfirmations.Any(x => x.Key == "IsLawyerFileProtectionConfigured");
			LawyerFileProtectionIsChecked = RequirementsReport.AccessProtectionConfirmations.FirstOrDefault((x => x.Key == "IsLawyerFileProtectionConfigured"))?.IsChecked ?? false;
            LawyerFileProtectionIsEnabled = checkboxesEditableVisibility;
            
            // Must be set before SetDynamicTexts, which chooses texts from it.
            IsMittelstand = RequirementsReport.IsMittelstand;
		    SetDynamicTexts();
            #endregion

            // The stored "do not show again" choice; a missing entry counts as not chosen.
            DoNotShowInformationAgainCheckBoxIsChecked = RequirementsReport.DoNotShowInformationForAccessProtectionAgain?.IsChecked ?? false;

			IsDocumentProtectionVisible = RequirementsReport.IsDocumentProtectionVisible;

			#region Visibility
			// The information panel shows when three things hold: the stored choice is off or was
			// changed in this session, the further-information button was not clicked, and at
			// least one confirmation is still unchecked. An empty confirmation list counts as all
			// checked and hides the panel. The structural panel then shows when the information
			// panel is hidden and rights are not transferred. Access protection shows when neither
			// is visible, ORed with its old value. Example: stored choice on, no click,
			// ArpTransferred false gives information false, structural true, and access protection
			// keeps its earlier value.
			ShowInformationAgainVisibility = (_checkboxDoNotShowAgainClicked || !DoNotShowInformationAgainCheckBoxIsChecked) && 
                                             !_buttonShowFurtherAccessProtectionInformationClicked &&
                                             !RequirementsReport.AccessProtectionConfirmations.All(x => x.IsChecked);

			// StructuralDataMigrationVisible
			StructuralDataMigrationVisible = !_showInformationAgainVisibility && !ArpTransferred;

			// Sind alle Bestaetigungen erfolgt, darf die Info-Seite nicht angezeigt werden
			AccessProtectionVisibility = !ShowInformationAgainVisibility && !StructuralDataMigrationVisible;
            #endregion

            // Picks the hint variant from HintAfterStructuralDataMigrationTextVisible, which is
            // true only when requirements are unmet and rights are not yet transferred.
            TransferArpHintText = HintAfterStructuralDataMigrationTextVisible
                                      ? _resourceManager.Get<string>("RequirementsAccessProtectionTransferArpHintWithoutLicenseText")
                                      : _resourceManager.Get<string>("RequirementsAccessProtectionTransferArpHintText");

            // Runs after ArpTransferred is known and overwrites HintAccessProtectionText only in
            // the transferred case.
            UpdateTransferredArpHintText();
     
            #region State of Migration
			 
			// Muessen noch Voraussetzungen fuer den Transfer erfuellt werden? (Eigentlich zwei verschiedene Aussagen)
            // nicht erfuellte Voraussetzungen ODER Übernahme (ARP/Aktenorganisation) durchgefuehrt?
            NotAllRequirementsFulfilledVisible = !AllRequirementsForTransferFulfilled && StructuralDataMigrationVisible;

			// Both warnings appear only while the structural data migration panel is visible.
			AreaMappingNotValidVisible = !isAreaMappingValid && StructuralDataMigrationVisible;

            // Uses the normal warning icon when the unmet-requirements warning is hidden, and the
            // disabled variant when it is shown.
            WarningImage = GetWarningImage(!NotAllRequirementsFulfilledVisible);

            OverviewButtonsEnabled = true;

            // Only this property is announced here, after all others have been assigned.
            FirePropertyChanged(nameof(OverviewButtonsEnabled));
            #endregion
        }
        #endregion
    }
}
