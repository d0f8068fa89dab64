/*
 * Holds the display state of the data quality page: result icon and text, instruction text, one
 * detail line per error category and the visibility flags, all filled from resource lookups. Four
 * mutually exclusive content setters (update failed, error, warning, success) each overwrite the
 * result area and then raise a single ResultText change. The refresh area's visibility comes from
 * two inputs, the requested visibility and whether an instruction is shown, and is recomputed
 * whenever either changes. Static texts and images are loaded by separate calls that do not depend
 * on any report.
 */
using System.Globalization;
using System.Drawing;
using PeldeRel.Migration.Wizard.Base.Presentation.Common;
using PeldeRel.Migration.Wizard.Interface.BusinessObjects;
using PeldeRel.Migration.Wizard.Interface.Business;
using Torderel.Framework.Diagnostics;

namespace PeldeRel.Migration.Wizard.Presentation.DataQuality
{
    public class DataQualityViewModel : ViewModelBase
    {
        private readonly IMigrationWizardResourceManager _resourceManager;
        /// <summary>
        /// Requested visibility of the refresh area, as last passed to
        /// SetUpdateDataQualityVisibility. The exposed UpdateDataQualityVisible also requires
        /// InstructionVisible.
        /// </summary>
        private bool _updateDataQualityVisible;

        public Image ResultImage { get; private set; }

        public string ResultText { get; private set; }

        public bool InstructionVisible { get; private set; }

        public string InstructionText { get; private set; }

        public Image OpenDqToolButtonImage { get; private set; }

        public string OpenDqToolButtonText { get; private set; }

        public bool UpdateDataQualityVisible { get; private set; }

        public string UpdateDataQualityButtonText { get; private set; }

        public string UpdateDataQualityLabelText { get; private set; }

        public bool DetailsVisible { get; private set; }

        public string DetailsNecessaryText { get; private set; }

        public string DetailsStammdatenText { get; private set; }

        public string DetailsArpText { get; private set; }

        public string DetailsErledigerText { get; private set; }

        public string DetailsVmText { get; private set; }

        public string DetailsVjText { get; private set; }

        public string DetailsStatusText { get; private set; }

        public string DetailsDeletedMandantDataText { get; private set; }

        public string DetailsRecommendedText { get; private set; }

        public string DataQualityDetailsTopHintText { get; private set; }

        public string DataQualityDetailsAutoDataAnalysisHeadlineText { get; private set; }

        public string DataQualityDetailsManualDataClearingHeadlineText { get; private set; }

        public string DataQualityDetailsAutoDataAnalysisText { get; private set; }

        public string DataQualityDetailsManualDataClearingText { get; private set; }

        public string DataQualityDetailsExample1Text { get; private set; }

        public string DataQualityDetailsExample2Text { get; private set; }

        public Image DetailsNecessaryWarningsImage { get; private set; }

        public Image DetailsRecommendedWarningsImage { get; private set; }

        public bool DetailsStammdatenTextVisible { get; private set; }

        public bool DetailsArpTextVisible { get; private set; }

        public bool DetailsDeletedMandantDataTextVisible { get; private set; }

        public bool DetailsErledigerTextVisible { get; private set; }

        public bool DetailsStatusTextVisible { get; private set; }

        public bool DetailsVmTextVisible { get; private set; }

        public bool DetailsVjTextVisible { get; private set; }

        public bool DetailsNecessaryTextVisible { get; private set; }

        public bool DetailsRecommendedTextVisible { get; private set; }

        /// <summary>
        /// Starts enabled and only SetReadOnlyMode changes it. It is independent of the refresh
        /// area's visibility.
        /// </summary>
        public bool UpdateDataQualityButtonEnabled { get; private set; } = true;

        public DataQualityViewModel(IMigrationWizardResourceManager resourceManager)
        {
            Guard.ArgumentNotNull(resourceManager, "resourceManager");
            _resourceManager = resourceManager;
        }

        /// <summary>
        /// Loads texts that do not depend on any report. The method is virtual, so a derived class
        /// can replace the lookups.
        /// </summary>
        public virtual void SetStaticTexts()
        {
            OpenDqToolButtonText = _resourceManager.Get<string>("RequirementsDataQualityOpenDqToolButtonText");
            UpdateDataQualityButtonText = _resourceManager.Get<string>("RequirementsDataQualityUpdateDataQualityButtonText");
            UpdateDataQualityLabelText = _resourceManager.Get<string>("RequirementsDataQualityUpdateDataQualityLabelText");

            DataQualityDetailsTopHintText = _resourceManager.Get<string>("RequirementsDataQualityDetailsTopHintText");
            DataQualityDetailsAutoDataAnalysisHeadlineText = _resourceManager.Get<string>("RequirementsDataQualityDetailsAutoDataAnalysisHeadlineText");
            DataQualityDetailsAutoDataAnalysisText = _resourceManager.Get<string>("RequirementsDataQualityDetailsAutoDataAnalysisText");
            DataQualityDetailsManualDataClearingHeadlineText = _resourceManager.Get<string>("RequirementsDataQualityDetailsManualDataClearingHeadlineText");
            DataQualityDetailsManualDataClearingText = _resourceManager.Get<string>("RequirementsDataQualityDetailsManualDataClearingText");
            DataQualityDetailsExample1Text = _resourceManager.Get<string>("RequirementsDataQualityDetailsExample1Text");
            DataQualityDetailsExample2Text = _resourceManager.Get<string>("RequirementsDataQualityDetailsExample2Text");
        }

        public virtual void SetStaticImages()
        {
            OpenDqToolButtonImage = _resourceManager.GetScaledImageFromResourceIcon("FI_Datei_Besen_ImageIcon");
        }

        public virtual void SetUpdateErrorContent()
        {
            ResultImage = _resourceManager.GetScaledImageFromResourceIcon("FI_Fehler_ImageIcon");
            ResultText = _resourceManager.Get<string>("RequirementsDataQualityResultUpdateFailedText");
            // Details are hidden, but the detail texts and flags from an earlier warning state
            // stay as they were.
            DetailsVisible = false;

            InstructionText = _resourceManager.Get<string>("RequirementsDataQualityInstructionUpdateFailedText");
            // Showing the instruction also recomputes UpdateDataQualityVisible, so the refresh
            // area appears here if it was requested.
            SetInstructionVisible(true);

            // Only ResultText is announced, after all other properties of this state are set. No
            // change event is raised for the image, instruction or visibility properties.
            FirePropertyChanged("ResultText");
        }

        /// <summary>
        /// Same layout as the update-failed state, with different result and instruction texts. The
        /// factory also uses it as the starting state before any report is applied.
        /// </summary>
        public virtual void SetErrorContent()
        {
            ResultImage = _resourceManager.GetScaledImageFromResourceIcon("FI_Fehler_ImageIcon");
            ResultText = _resourceManager.Get<string>("RequirementsDataQualityErrorText");
            DetailsVisible = false;

            InstructionText = _resourceManager.Get<string>("RequirementsDataQualityInstructionErrorText");
            SetInstructionVisible(true);

            FirePropertyChanged("ResultText");
        }

        /// <summary>
        /// Expects a non-null report, because SetResultTextsForWarning reads it at once without a
        /// guard.
        /// </summary>
        public virtual void SetWarningContent(DataQualityReport dataQualityReport)
        {
            ResultImage = _resourceManager.GetScaledImageFromResourceIcon("SI_OK_Warnung_ImageIcon");
            SetResultTextsForWarning(dataQualityReport);
            DetailsVisible = true;

            InstructionText = _resourceManager.Get<string>("RequirementsDataQualityInstructionWarningText");
            SetInstructionVisible(true);

            FirePropertyChanged("ResultText");
        }

        /// <summary>
        /// The success text's placeholder {0} receives LastRun as two-digit day, two-digit month
        /// and four-digit year separated by dots, whatever the current culture.
        /// </summary>
        public virtual void SetSuccessContent(DataQualityReport dataQualityReport)
        {
            Guard.ArgumentNotNull(dataQualityReport, "dataQualityReport");
            var resourceText = _resourceManager.Get<string>("RequirementsDataQualitySuccessText");
            ResultText = string.Format(CultureInfo.InvariantCulture, resourceText, dataQualityReport.LastRun.ToString("dd.MM.yyyy", CultureInfo.InvariantCulture));
            ResultImage = _resourceManager.GetScaledImageFromResourceIcon("FI_Ok_ImageIcon");
            DetailsVisible = false;

            // Hiding the instruction forces UpdateDataQualityVisible to false, so no refresh is
            // offered on success even when requested.
            SetInstructionVisible(false);

            FirePropertyChanged("ResultText");
        }

        /// <summary>
        /// Example: true while a warning is shown gives UpdateDataQualityVisible true. True after
        /// success gives false.
        /// </summary>
        public void SetUpdateDataQualityVisibility(bool visible)
        {
            _updateDataQualityVisible = visible;

            UpdateUpdateDataQualityVisible();
        }

        public void SetReadOnlyMode(bool enabled)
        {
            // Read-only mode only disables the button. Whether the button is shown is controlled
            // separately.
            UpdateDataQualityButtonEnabled = !enabled;
        }

        private void SetInstructionVisible(bool visible)
        {
            InstructionVisible = visible;
            UpdateUpdateDataQualityVisible();
        }

        /// <summary>
        /// Logical AND of the two inputs. Both setters call this, so the order in which they run
        /// does not change the result.
        /// </summary>
        private void UpdateUpdateDataQualityVisible()
        {
            UpdateDataQualityVisible = _updateDataQualityVisible && InstructionVisible;
        }

        private void SetResultTextsForWarning(DataQualityReport dataQualityReport)
        {
            // The summary resource takes the total ErrorCount as {0} and the LastRun date,
            // formatted day.month.year, as {1}.
            var resourceText = _resourceManager.Get<string>("RequirementsDataQualityWarningSummaryText");
            ResultText = string.Format(CultureInfo.InvariantCulture, resourceText, dataQualityReport.ErrorCount, dataQualityReport.LastRun.ToString("dd.MM.yyyy", CultureInfo.InvariantCulture));
            // Each category text is formatted with its own count even when that count is zero.
            // ShowOnlyExistingWarnings then hides the zero ones.
            DetailsStammdatenText = GetDetailsText("RequirementsDataQualityWarningStammdatenText", dataQualityReport.StammdatenErrorCount);
            DetailsArpText = GetDetailsText("RequirementsDataQualityWarningArpText", dataQualityReport.ArpErrorCount);
            DetailsDeletedMandantDataText = GetDetailsText("RequirementsDataQualityWarningDeletedMandantDataText", dataQualityReport.DeletedMandantDataErrorCount);
            DetailsErledigerText = GetDetailsText("RequirementsDataQualityWarningErledigerText", dataQualityReport.ErledigerErrorCount);
            DetailsVmText = GetDetailsText("RequirementsDataQualityWarningVmText", dataQualityReport.VmErrorCount);
            DetailsVjText = GetDetailsText("RequirementsDataQualityWarningVjText", dataQualityReport.VjErrorCount);
            DetailsStatusText = GetDetailsText("RequirementsDataQualityWarningStatusText", dataQualityReport.StatusErrorCount);
            DetailsNecessaryText = _resourceManager.Get<string>("RequirementsDataQualityNecessaryWarningsText");
            DetailsRecommendedText = _resourceManager.Get<string>("RequirementsDataQualityRecommendedWarningsText");

            // GetSmiley gets one category count plus a flag: true for the necessary group, false
            // for the recommended group.
            DetailsNecessaryWarningsImage = _resourceManager.GetSmiley(dataQualityReport.StammdatenErrorCount, true);
            DetailsRecommendedWarningsImage = _resourceManager.GetSmiley(dataQualityReport.ArpErrorCount, false);

            ShowOnlyExistingWarnings(dataQualityReport);
        }

        private string GetDetailsText(string resourceKey, int errorCount)
        {
            // The resource text's {0} placeholder receives the count in the invariant culture. For
            // example, a count of 3 is inserted as 3.
            var resourceText = _resourceManager.Get<string>(resourceKey);
            return string.Format(CultureInfo.InvariantCulture, resourceText, errorCount);
        }

        private void ShowOnlyExistingWarnings(DataQualityReport dataQualityReport)
        {
            // A category line is shown only when its count is above zero.
            DetailsStammdatenTextVisible = dataQualityReport.StammdatenErrorCount > 0;
            DetailsArpTextVisible = dataQualityReport.ArpErrorCount > 0;
            DetailsDeletedMandantDataTextVisible = dataQualityReport.DeletedMandantDataErrorCount > 0;

            DetailsErledigerTextVisible = dataQualityReport.ErledigerErrorCount > 0;
            DetailsVmTextVisible = dataQualityReport.VmErrorCount > 0;
            DetailsVjTextVisible = dataQualityReport.VjErrorCount > 0;
            DetailsStatusTextVisible = dataQualityReport.StatusErrorCount > 0;

            // Stammdaten, Arp and DeletedMandantData form the necessary group, and the other four
            // form the recommended group. A group header shows when any of its lines does.
            // Example: only VmErrorCount = 2 shows the Vm line and the recommended header, and
            // hides the necessary header. If ErrorCount is positive but every category count is
            // zero, both headers stay hidden.
            DetailsNecessaryTextVisible = DetailsStammdatenTextVisible || DetailsArpTextVisible ||
                DetailsDeletedMandantDataTextVisible;
            DetailsRecommendedTextVisible = DetailsErledigerTextVisible || DetailsVmTextVisible ||
                DetailsVjTextVisible || DetailsStatusTextVisible;
        }
    }
}
