/*
 * Turns a migration report into the texts, counts, visibility flags and image shown on the summary
 * page. The constructor loads every fixed text and the success icon from one resource bundle.
 * SetMigrationReport then fills the report-dependent values and picks either successful or failed
 * mode. Counts are placed into format strings that are also read from resources. The only change
 * notification raised here is for TopHintSuccessful, after the mode has been chosen.
 */
using System;
using System.Drawing;
using System.Globalization;

using PeldeRel.Migration.Wizard.Base.Presentation.Common;
using PeldeRel.Migration.Wizard.Interface.BusinessObjects;
using MigrationRequirementsErrorContext = PeldeRel.Migration.Wizard.Interface.BusinessObjects.MigrationContext;
using PeldeRel.Migration.Wizard.Interface.Workflow;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.ResourceDataModel;
using Torderel.Framework.Windows.Forms;

namespace PeldeRel.Migration.Wizard.Presentation.MigrationSummary.ViewModels
{
    using MigrationState = PeldeRel.Migration.Wizard.Interface.BusinessObjects.MigrationState;

    public class MigrationSummaryViewModel : ViewModelBase
    {
        #region Private Members

        /// <summary>
        /// Every resource lookup in this class, including format strings and the icon, goes to this
        /// one bundle.
        /// </summary>
        private const string ResourceName = "PeldeRel.Migration.Wizard.Resources";

        private readonly IResourceDataManager _resourceDataManager;
        /// <summary>
        /// Consulted only to decide whether the follow-up migration button is enabled.
        /// </summary>
        private readonly INavigationStateWorkItem _navigationStateWorkItem;

        #endregion

        #region Constructors

        /// <summary>
        /// Only fixed texts and the image are set here; counts, flags and mode-dependent texts stay
        /// null or false until SetMigrationReport runs.
        /// </summary>
        public MigrationSummaryViewModel(IResourceDataManager resourceDataManager, INavigationStateWorkItem navigationStateWorkItem)
        {
            _resourceDataManager = resourceDataManager;
            _navigationStateWorkItem = navigationStateWorkItem;

            this.SetStaticTexts();
            this.SetImages();
        }

        #endregion

        #region Public Properties

        #region Data

        /// <summary>
        /// Null until SetMigrationReport stores a report; the private helpers read the report
        /// through this property.
        /// </summary>
        public MigrationReport MigrationReport { get; private set; }

        #endregion

        #region View

        public string SummaryHeadlineText { get; private set; }

        public string TopHintSuccessful { get; private set; }
        public string SummaryAllText { get; private set; }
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
        /// True only when the report's state qualifies and its error count is zero; every other
        /// report sets it false.
        /// </summary>
        public bool IsMigrationSuccessful { get; private set; }

        /// <summary>
        /// <see cref="System.Drawing.Image"/> shown for a successful migration.
        /// </summary>
        public Image SuccessfulMigrationImage { get; private set; }

        public string DeltaMigrationHeadlineText { get; private set; }
        public string DeltaMigrationHint { get; private set; }
        public string DeltaMigrationButtonText { get; private set; }
        public bool DeltaMigrationVisible { get; private set; }
        public bool DeltaMigrationEnabled { get; private set; }
        #endregion

        #endregion

        #region Public/Internal Methods

        /// <summary>
        /// Sets all listed migration statistics.
        /// </summary>
        /// <param name="migrationReport">The report.</param>
        public void SetMigrationReport(MigrationReport migrationReport)
        {
            // Guard.
            Guard.ArgumentNotNull(migrationReport, "migrationReport");

            // Must be stored before the calls below, because UpdateSummaryValues and SetFailedMode
            // read the report through this property rather than through the parameter.
            this.MigrationReport = migrationReport;

            this.UpdateSummaryValues();   // shared values for partial and fully-successful migration

            // && binds tighter than ||, so this reads as Finished, or RequirementsError with a
            // context other than None. A RequirementsError report whose context is None falls to
            // the else branch and is shown as failed, whatever its error count.
            if (migrationReport.State == MigrationState.Finished
                || migrationReport.State == MigrationState.RequirementsError && migrationReport.Context != MigrationRequirementsErrorContext.None)
            {
                // For example, a Finished report with DocumentsError 0 is shown as successful;
                // with DocumentsError 3 it is shown as failed, and the not-migrated text is
                // formatted with 3.
                if (migrationReport.DocumentStatistics.DocumentsError == 0)
                {
                    this.SetSuccessfulMode();   // fully-successful migration
                }
                else
                {
                    this.SetFailedMode();   // partly successful migration
                }
            }
            else
            {
                this.SetFailedMode();   // other error cases
            }
        }

        /// <summary>
        /// Only the flag changes; NotMigratedDocumentsText and InstructionHint keep whatever they
        /// already held, which is null when no failed report came first.
        /// </summary>
        private void SetSuccessfulMode()
        {
            this.IsMigrationSuccessful = true;
            this.FirePropertyChanged("TopHintSuccessful");
        }

        /// <summary>
        /// Fills the not-migrated text with the error count and loads the failed-documents hint, so
        /// both are set before the notification fires.
        /// </summary>
        private void SetFailedMode()
        {
            this.IsMigrationSuccessful = false;
            this.UpdateNotMigratedDocumentsText(
                "MigrationSummaryViewDocumentsNotMigratedText",
                this.MigrationReport.DocumentStatistics.DocumentsError);
            this.UpdateInstructionHint("MigrationSummaryViewFailedDocumentsHint");
            this.FirePropertyChanged("TopHintSuccessful");
        }

        private void UpdateSummaryValues()
        {
            // documents successfully migrated that were not changed in content
            var documentsSuccess = this.MigrationReport.DocumentStatistics.DocumentsMigrated
                                   - this.MigrationReport.DocumentStatistics.DocumentsIndexDataChanged;

            this.SummaryAllValue = this.GetSummaryValue("MigrationSummaryViewSummaryAllValueText", this.MigrationReport.DocumentStatistics.DocumentsToMigrate);
            this.SummarySuccessfulValue = this.GetSummaryValue("MigrationSummaryViewSummarySuccessfulValueText", documentsSuccess);

            this.SummaryChangedValue = this.GetSummaryValue("MigrationSummaryViewSummaryChangedValueText", this.MigrationReport.DocumentStatistics.DocumentsIndexDataChanged);
            // Each optional row is hidden when its count is zero; the formatted value is still
            // set.
            this.SummaryChangedVisible = this.MigrationReport.DocumentStatistics.DocumentsIndexDataChanged > 0;

            this.SummaryNotMigratedValue = this.GetSummaryValue("MigrationSummaryViewSummaryNotMigratedValueText", this.MigrationReport.DocumentStatistics.DocumentsError);
            this.SummaryNotMigratedVisible = this.MigrationReport.DocumentStatistics.DocumentsError > 0;

            this.SummaryExcludedValue = this.GetSummaryValue("MigrationSummaryViewSummaryExcludedValueText", this.MigrationReport.DocumentExcludedStatistics.All);
            this.SummaryExcludedVisible = this.MigrationReport.DocumentExcludedStatistics.All > 0;

            // Visibility and enabled state come from different sources. The button appears unless
            // the report disables buttons, and it is greyed out while the application is
            // read-only, so it can be visible but disabled.
            this.DeltaMigrationVisible = this.MigrationReport.ReadOnlyMode != ReadOnlyMode.ButtonsDisabled;
            this.DeltaMigrationEnabled = !this._navigationStateWorkItem.IsApplicationInReadOnlyMode;
        }

        /// <summary>
        /// Uses the invariant culture, so number formatting does not follow the user's settings.
        /// For example, if the resource held {0:N0}, 1234 would always become 1,234.
        /// </summary>
        private string GetSummaryValue(string resourceKey, int value)
        {
            var resourceString = this._resourceDataManager.Get<string>(resourceKey, ResourceName);
            return String.Format(CultureInfo.InvariantCulture, resourceString, value);
        }

        private void UpdateInstructionHint(string resourceKeyInstructionHint)
        {
            this.InstructionHint = this._resourceDataManager.Get<string>(resourceKeyInstructionHint, ResourceName);
        }

        /// <summary>
        /// Called once from the constructor; these texts do not depend on the report.
        /// </summary>
        private void SetStaticTexts()
        {
            this.TopHintSuccessful = this._resourceDataManager.Get<string>("MigrationSummaryViewTopHintSuccessfulText", ResourceName);
            this.SummaryHeadlineText = this._resourceDataManager.Get<string>("MigrationSummaryViewSummaryHeadlineText", ResourceName);
            this.SummaryAllText = this._resourceDataManager.Get<string>("MigrationSummaryViewSummaryAllText", ResourceName);
            this.SummarySuccessfulText = this._resourceDataManager.Get<string>("MigrationSummaryViewSummarySuccessfulText", ResourceName);
            this.SummaryChangedText = this._resourceDataManager.Get<string>("MigrationSummaryViewSummaryChangedText", ResourceName);
            this.SummaryNotMigratedText = this._resourceDataManager.Get<string>("MigrationSummaryViewSummaryNotMigratedText", ResourceName);
            this.SummaryExcludedText = this._resourceDataManager.Get<string>("MigrationSummaryViewSummaryExcludedText", ResourceName);
            this.DocumentDifferenceHintText = this._resourceDataManager.Get<string>("MigrationSummaryDocumentDifferenceHintText", ResourceName);
            this.NotMigratedDocumentsHeadlineText = this._resourceDataManager.Get<string>(
                "MigrationSummaryViewNotMigratedDocumentsHeadlineText",
                ResourceName);
            this.DeltaMigrationHeadlineText = this._resourceDataManager.Get<string>("MigrationSummaryViewDeltaMigrationHeadlineText", ResourceName);
            this.DeltaMigrationHint = this._resourceDataManager.Get<string>("MigrationSummaryViewDeltaMigrationHintText", ResourceName);
            this.DeltaMigrationButtonText = this._resourceDataManager.Get<string>("MigrationSummaryViewDeltaMigrationButtonText", ResourceName);
        }

        private void UpdateNotMigratedDocumentsText(string resourceKeyNotMigratedDocumentsText, int notMigratedDocumentsCount)
        {
            string resourceString = this._resourceDataManager.Get<string>(resourceKeyNotMigratedDocumentsText, ResourceName);
            // Unlike GetSummaryValue, this count is formatted with the current UI culture.
            this.NotMigratedDocumentsText = String.Format(CultureInfo.CurrentUICulture, resourceString, notMigratedDocumentsCount);
        }

        private void SetImages()
        {
            // The icon is converted into an image scaled to 24 by 24 logical pixels for the
            // current DPI.
            this.SuccessfulMigrationImage = DpiDrawUtil.GetScaledImageFromIcon(this._resourceDataManager.Get<Icon>("FI_Ok_ImageIcon", ResourceName), new Size(24, 24));
        }
        #endregion
    }
}
