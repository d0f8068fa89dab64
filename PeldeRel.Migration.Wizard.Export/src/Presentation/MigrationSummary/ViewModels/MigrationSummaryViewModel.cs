/*
 * Turns a migration report into the display strings and flags of the summary page. Fixed labels
 * and icons are read from one resource file once, in the constructor. Everything that depends on
 * the report is filled in only when SetMigrationReport is called. That call stores the report,
 * formats each summary row's count and visibility, sets the three action sections, and then picks
 * the successful or failed layout. Until then MigrationReport and all count values stay null.
 */
using System.Drawing;
using System.Globalization;
using PeldeRel.Migration.Wizard.Base.Presentation.Common;
using PeldeRel.Migration.Wizard.Export.Interface.BusinessObjects;
using PeldeRel.Migration.Wizard.Export.Interface.Workflow;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.ResourceDataModel;
using Torderel.Framework.Windows.Forms;

namespace PeldeRel.Migration.Wizard.Export.Presentation.MigrationSummary.ViewModels
{
    using MigrationState = PeldeRel.Migration.Wizard.Export.Interface.BusinessObjects.MigrationState;
    public class MigrationSummaryViewModel : ViewModelBase
    {
        #region "Fields"

        /// <summary>
        /// Every text and icon lookup in this class passes this resource file name together with
        /// its key.
        /// </summary>
        private const string ResourceFileName = "PeldeRel.Migration.Wizard.Export.Resources";

        private readonly IResourceDataManager _resourceDataManager;
        /// <summary>
        /// Read only in UpdateSummaryValues, where IsApplicationInReadOnlyMode disables the three
        /// action buttons without hiding them.
        /// </summary>
        private readonly INavigationStateWorkItem _navigationStateWorkItem;

        #endregion

        #region "Properties"

        /// <summary>
        /// Null until SetMigrationReport runs; the private helpers that read counts depend on it
        /// being set first.
        /// </summary>
        public MigrationReport MigrationReport { get; private set; }

        public string SummaryHeadlineText { get; private set; }

        public string TopHintSuccessful { get; private set; }

        public string SummaryAllText { get; private set; }

        /// <summary>
        /// Count values are formatted strings rather than numbers, built from resource templates by
        /// GetSummaryValue.
        /// </summary>
        public string SummaryAllValue { get; private set; }

        public string SummarySuccessfulText { get; private set; }

        public string SummarySuccessfulValue { get; private set; }

        public string SummaryChangedText { get; private set; }

        public string SummaryChangedValue { get; private set; }

        public bool SummaryChangedVisible { get; private set; }

        public string SummaryNotMigratedText { get; private set; }

        public string SummaryNotMigratedValue { get; private set; }

        public bool SummaryNotMigratedVisible { get; private set; }

        public bool SummaryExcludedVisible { get; private set; }

        public string SummaryExcludedText { get; private set; }

        public string SummaryExcludedValue { get; private set; }

        public string DocumentDifferenceHintText { get; private set; }

        public string NotMigratedDocumentsHeadlineText { get; private set; }

        public string NotMigratedDocumentsText { get; private set; }

        public string InstructionHint { get; private set; }

        /// <summary>
        /// True only when the run counted as finished and reported zero document errors; see
        /// SetMigrationReport.
        /// </summary>
        public bool IsMigrationSuccessful { get; private set; }

        public Image SuccessfulMigrationImage { get; private set; }

        public string DeltaMigrationHeadlineText { get; private set; }

        public string DeltaMigrationHint { get; private set; }

        public string DeltaMigrationButtonText { get; private set; }

        public bool DeltaMigrationVisible { get; private set; }

        public bool DeltaMigrationEnabled { get; private set; }

        public string ResetExportHeadlineText { get; private set; }

        public string ResetExportHint { get; private set; }

        public string ResetExportButtonText { get; private set; }

        public Image ResetExportButtonImage { get; private set; }

        public bool ResetExportVisible { get; private set; }

        public bool ResetExportEnabled { get; private set; }

        public string ExportResultHeadlineText { get; private set; }

        public string ExportResultHint { get; private set; }

        public string ExportResultButtonText { get; private set; }

        public bool ExportResultVisible { get; private set; }

        public bool ExportResultEnabled { get; private set; }

        #endregion

        #region "Constructors"

        public MigrationSummaryViewModel(IResourceDataManager resourceDataManager,
            INavigationStateWorkItem navigationStateWorkItem)
        {
            _resourceDataManager = resourceDataManager;
            _navigationStateWorkItem = navigationStateWorkItem;
            // Static texts and images do not depend on any report, so they are loaded here once
            // and never refreshed.
            SetStaticTexts();
            SetImages();
        }

        #endregion

        #region "Public methods"

        public void SetMigrationReport(MigrationReport migrationReport)
        {
            // The report is stored before anything else because UpdateSummaryValues and
            // SetFailedMode both read MigrationReport rather than the argument.
            Guard.ArgumentNotNull(migrationReport, nameof(migrationReport));
            MigrationReport = migrationReport;
            // Summary counts and button states are computed for every report, before the success
            // or failure layout is chosen.
            UpdateSummaryValues();
            // A run counts as finished when its state is Finished, or when it stopped with
            // RequirementsError while Context is non-zero. RequirementsError with Context 0, or
            // any other state, leads to failed mode.
            bool isMigrationFinished = migrationReport.State == MigrationState.Finished ||
                                       (migrationReport.State == MigrationState.RequirementsError &&
                                        migrationReport.Context != 0);
            // Errors override a finished state, so a Finished report with DocumentsError 3 still
            // takes the failed branch.
            if (isMigrationFinished && migrationReport.DocumentStatistics.DocumentsError == 0)
            {
                SetSuccessfulMode();
            }
            else
            {
                SetFailedMode();
            }
        }

        #endregion

        #region "Private methods"

        private void SetSuccessfulMode()
        {
            IsMigrationSuccessful = true;
            // TopHintSuccessful is the only property that gets a change notification, here and in
            // failed mode.
            FirePropertyChanged(nameof(TopHintSuccessful));
        }

        private void SetFailedMode()
        {
            IsMigrationSuccessful = false;
            // The not-migrated message embeds the error count, and the instruction hint switches
            // to the failed-documents text.
            UpdateNotMigratedDocumentsText("MigrationSummaryViewDocumentsNotMigratedText",
                MigrationReport.DocumentStatistics.DocumentsError);
            UpdateInstructionHint("MigrationSummaryViewFailedDocumentsHint");
            FirePropertyChanged(nameof(TopHintSuccessful));
        }

        private void UpdateSummaryValues()
        {
            // Documents whose index data changed are also counted as migrated, so they are
            // subtracted to keep the successful and changed rows apart. For example, 100 migrated
            // with 7 changed shows 93 successful and 7 changed.
            int documentsSuccessful = MigrationReport.DocumentStatistics.DocumentsMigrated -
                                      MigrationReport.DocumentStatistics.DocumentsIndexDataChanged;
            SummaryAllValue = GetSummaryValue("MigrationSummaryViewSummaryAllValueText",
                MigrationReport.DocumentStatistics.DocumentsToMigrate);
            SummarySuccessfulValue = GetSummaryValue("MigrationSummaryViewSummarySuccessfulValueText",
                documentsSuccessful);
            SummaryChangedValue = GetSummaryValue("MigrationSummaryViewSummaryChangedValueText",
                MigrationReport.DocumentStatistics.DocumentsIndexDataChanged);
            // The changed, not-migrated and excluded rows are shown only when their count is above
            // zero; the all and successful rows have no visibility flag.
            SummaryChangedVisible = MigrationReport.DocumentStatistics.DocumentsIndexDataChanged > 0;
            SummaryNotMigratedValue = GetSummaryValue("MigrationSummaryViewSummaryNotMigratedValueText",
                MigrationReport.DocumentStatistics.DocumentsError);
            SummaryNotMigratedVisible = MigrationReport.DocumentStatistics.DocumentsError > 0;
            SummaryExcludedValue = GetSummaryValue("MigrationSummaryViewSummaryExcludedValueText",
                MigrationReport.DocumentExcludedStatistics.All);
            SummaryExcludedVisible = MigrationReport.DocumentExcludedStatistics.All > 0;
            // Each action section uses two separate switches. The report's ButtonsDisabled mode
            // hides it, while the application-wide read-only state only disables it, so a section
            // can be visible but greyed out.
            DeltaMigrationVisible =
                MigrationReport.ReadOnlyMode != ReadOnlyMode.ButtonsDisabled;
            DeltaMigrationEnabled =
                !_navigationStateWorkItem.IsApplicationInReadOnlyMode;
            ResetExportVisible =
                MigrationReport.ReadOnlyMode != ReadOnlyMode.ButtonsDisabled;
            ResetExportEnabled =
                !_navigationStateWorkItem.IsApplicationInReadOnlyMode;
            ExportResultVisible =
                MigrationReport.ReadOnlyMode != ReadOnlyMode.ButtonsDisabled;
            ExportResultEnabled =
                !_navigationStateWorkItem.IsApplicationInReadOnlyMode;
        }

        private string GetSummaryValue(string resourceKey, int value)
        {
            // Loads the template for the given key and fills its placeholder with the count.
            var valueTemplate = _resourceDataManager.Get<string>(resourceKey, ResourceFileName);
            // The invariant culture is used, so the number is formatted the same under every UI
            // language.
            return string.Format(CultureInfo.InvariantCulture, valueTemplate, value);
        }

        private void UpdateInstructionHint(string resourceKeyInstructionHint)
        {
            // Called only from SetFailedMode, so InstructionHint stays null on a new instance
            // whose report took the successful branch.
            InstructionHint = _resourceDataManager.Get<string>(resourceKeyInstructionHint, ResourceFileName);
        }

        private void SetStaticTexts()
        {
            // Each label is looked up by its own key in the same resource file.
            TopHintSuccessful = _resourceDataManager.Get<string>("MigrationSummaryViewTopHintSuccessfulText",
                ResourceFileName);
            SummaryHeadlineText = _resourceDataManager.Get<string>("MigrationSummaryViewSummaryHeadlineText",
                ResourceFileName);
            SummaryAllText = _resourceDataManager.Get<string>("MigrationSummaryViewSummaryAllText",
                ResourceFileName);
            SummarySuccessfulText = _resourceDataManager.Get<string>("MigrationSummaryViewSummarySuccessfulText",
                ResourceFileName);
            SummaryChangedText = _resourceDataManager.Get<string>("MigrationSummaryViewSummaryChangedText",
                ResourceFileName);
            SummaryNotMigratedText = _resourceDataManager.Get<string>("MigrationSummaryViewSummaryNotMigratedText",
                ResourceFileName);
            SummaryExcludedText = _resourceDataManager.Get<string>("MigrationSummaryViewSummaryExcludedText", 
                ResourceFileName);
            DocumentDifferenceHintText = _resourceDataManager.Get<string>("MigrationSummaryDocumentDifferenceHintText", 
                ResourceFileName);
            NotMigratedDocumentsHeadlineText =
                _resourceDataManager.Get<string>("MigrationSummaryViewNotMigratedDocumentsHeadlineText",
                    ResourceFileName);
            DeltaMigrationHeadlineText =
                _resourceDataManager.Get<string>("MigrationSummaryViewDeltaMigrationHeadlineText",
                    ResourceFileName);
            DeltaMigrationHint =
                _resourceDataManager.Get<string>("MigrationSummaryViewDeltaMigrationHintText",
                    ResourceFileName);
            DeltaMigrationButtonText =
                _resourceDataManager.Get<string>("MigrationSummaryViewDeltaMigrationButtonText",
                    ResourceFileName);
            ResetExportHeadlineText =
                _resourceDataManager.Get<string>("MigrationSummaryViewResetExportHeadlineText",
                    ResourceFileName);
            ResetExportHint = _resourceDataManager.Get<string>("MigrationSummaryViewResetExportHintText",
                ResourceFileName);
            ResetExportButtonText =
                _resourceDataManager.Get<string>("MigrationSummaryViewResetExportButtonText",
                    ResourceFileName);
            // Unlike the success image, this icon is scaled without an explicit size argument.
            ResetExportButtonImage =
                DpiDrawUtil.GetScaledImageFromIcon(
                    _resourceDataManager.Get<Icon>("FI_Warnung_ImageIcon", ResourceFileName));
            ExportResultHeadlineText =
                _resourceDataManager.Get<string>("MigrationSummaryViewExportResultHeadlineText",
                    ResourceFileName);
            ExportResultHint =
                _resourceDataManager.Get<string>("MigrationSummaryViewExportResultHintText",
                    ResourceFileName);
            ExportResultButtonText =
                _resourceDataManager.Get<string>("MigrationSummaryViewExportResultButtonText",
                    ResourceFileName);
        }

        private void UpdateNotMigratedDocumentsText(string resourceKeyNotMigratedDocumentsText,
            int notMigratedDocumentsCount)
        {
            var notMigratedDocumentTemplate =
                _resourceDataManager.Get<string>(resourceKeyNotMigratedDocumentsText, ResourceFileName);
            // Formatted with the current UI culture, while the summary counts use the invariant
            // culture.
            NotMigratedDocumentsText = string.Format(CultureInfo.CurrentUICulture,
                notMigratedDocumentTemplate, notMigratedDocumentsCount);
        }

        private void SetImages()
        {
            // The success icon is scaled to a fixed 24 by 24 size.
            SuccessfulMigrationImage =
                DpiDrawUtil.GetScaledImageFromIcon(
                    _resourceDataManager.Get<Icon>("FI_Ok_ImageIcon", ResourceFileName),
                    new Size(24, 24));
        }

        #endregion
    }
}
