/*
 * Turns a migration report into the values the configure-migration screen binds to. These are the
 * document count, the remaining duration with its finish time, which run mode is selected, whether
 * the mode and the confirmation can be changed, and the state of the confirmation checkbox. The
 * constructor loads all fixed captions and icons once from the resource manager.
 * SetMigrationReport is the only entry point that brings data in: it copies the report's figures
 * into private fields, then builds the texts that depend on them and applies the confirmation
 * state. The read-only flag of the navigation state work item is read on each report and can lock
 * both the radio buttons and the confirmation.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Globalization;
using System.Linq;
using PeldeRel.Migration.Wizard.Base.Presentation.Common;
using PeldeRel.Migration.Wizard.Interface.Business;
using PeldeRel.Migration.Wizard.Interface.BusinessObjects;
using PeldeRel.Migration.Wizard.Interface.Workflow;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.Windows.Forms;

namespace PeldeRel.Migration.Wizard.Presentation.ConfigureMigration
{
    /// <summary>
    /// Represents a view model of the ConfigureMigrationView.
    /// </summary>
    public class ConfigureMigrationViewModel : ViewModelBase
    {
        #region Private Fields

        /// <summary>
        /// Source of every caption, text pattern and icon on the screen, including the formatted
        /// remaining-time text; it is read at construction and again each time a report is applied.
        /// </summary>
        private readonly IMigrationWizardResourceManager _resourceMigrationWizardDataManager;
        /// <summary>
        /// Queried on each report for the application-wide read-only mode, which overrides whatever
        /// the report itself allows.
        /// </summary>
        private readonly INavigationStateWorkItem _navigationStateWorkItem;

        #endregion Private Fields

        #region Explicit Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="ConfigureMigrationViewModel"/> class.
        /// </summary>
        /// <param name="resourceMigrationWizardDataManager">The resource migration wizard data manager.</param>
        /// <param name="navigationStateWorkItem">The navigation state WorkItem.</param>
        /// <exception cref="ArgumentNullException">resourceMigrationWizardDataManager
        /// or
        /// navigationStateWorkItem</exception>
        public ConfigureMigrationViewModel(IMigrationWizardResourceManager resourceMigrationWizardDataManager, INavigationStateWorkItem navigationStateWorkItem)
        {
            // Both checks run before the assignments and before SetStaticTexts, so a null
            // dependency is rejected here rather than failing later on the first resource lookup.
            Guard.ArgumentNotNull(resourceMigrationWizardDataManager, "resourceMigrationWizardDataManager");
            Guard.ArgumentNotNull(navigationStateWorkItem, "navigationStateWorkItem");

            _resourceMigrationWizardDataManager = resourceMigrationWizardDataManager;
            _navigationStateWorkItem = navigationStateWorkItem;

            // Must follow the field assignments because it reads every caption through the
            // resource manager; the texts that depend on a report stay null until
            // SetMigrationReport runs.
            SetStaticTexts();
        }

        #endregion Explicit Constructors

        #region properties

        /// <summary>
        /// Gets or set the Documents Count value to documents.
        /// </summary>
        /// <value>
        /// The documents count.
        /// </value>
        private int DocumentsCount { get; set; }

        /// <summary>
        /// Gets or sets the duration of the migration.
        /// </summary>
        /// <value>
        /// The Duration of the Migration.
        /// </value>
        private TimeSpan MigrationDuration { get; set; }

        /// <summary>
        /// Gets or set the DateTime of finishing date
        /// </summary>
        /// <value>
        /// The finishing date.
        /// </value>
        private DateTime FinishingDate { get; set; }

        /// <summary>
        /// Gets the confirmation states.
        /// </summary>
        /// <value>
        /// The confirmation states.
        /// </value>
        public IList<ConfirmationState> ConfirmationStates { get; private set; }

        /// <summary>
        /// Gets or sets the documents count caption text.
        /// </summary>
        /// <value>
        /// The documents count caption text.
        /// </value>
        public string DocumentsCountCaptionText { get; set; }

        /// <summary>
        /// Gets or sets the documents Duration caption text.
        /// </summary>
        /// <value>
        /// The documents Duration caption text.
        /// </value>
        public string DocumentsDurationCaptionText { get; set; }

        /// <summary>
        /// Gets or sets the migration report.
        /// </summary>
        /// <value>
        /// The migration report.
        /// </value>
        public MigrationReport MigrationReport { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [check box checked].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [check box checked]; otherwise, <c>false</c>.
        /// </value>
        public bool CheckBoxChecked { get; set; }

        /// <summary>
        /// SetMigrationReport sets this flag and the next one as a pair from Schedule.IsActive, so
        /// after a report has been applied exactly one of them is true.
        /// </summary>
        public bool RadioButtonMigrationWithoutBreaksChecked { get; set; }

        public bool RadioButtonMigrationWithBreaksChecked { get; set; }

        /// <summary>
        /// False when the application is read-only or the report's schedule is forced active; the
        /// selection itself still follows Schedule.IsActive.
        /// </summary>
        public bool RadioButtonsEnabled { get; set; }

        public string WorkDuringMigrationText { get; set; }

        public string NoConfigurationDuringMigrationText { get; set; }

        public string ConfirmationText { get; set; }

        /// <summary>
        /// True only when IsApplicationInReadOnlyMode is false and the report's ReadOnlyMode is
        /// ReadWrite.
        /// </summary>
        public bool IsConfirmationEnabled { get; set; }

        public string WindowsServicesText { get; set; }

        public string DocumentMigrationDurationText { get; set; }

        public string DocumentsCountText { get; set; }

        public string MigrationProcedureText { get; set; }

        public string MigrationTimesCaptionText { get; set; }

        public string MigrationWithoutBreaksRadioButtonText { get; set; }

        public Image WarningImage { get; set; }

        public string WarningNightlyBackupText { get; set; }

        public string WarningInactivityText { get; set; }

        public string MigrationWithBreaksRadioButtonText { get; set; }

        public string DefineMigrationTimesText { get; set; }

        public Image InformationIconImage { get; set; }

        public string InfoCoreServerText { get; set; }

        #endregion properties

        #region public methods

        /// <summary>
        /// Sets the migration report.
        /// </summary>
        /// <param name="migrationReport">The migration report.</param>
        public void SetMigrationReport(MigrationReport migrationReport)
        {
            // A null report leaves every property as it was and raises no change notification.
            if (migrationReport == null)
            {
                return;
            }

            // These figures are copied before SetDynamicTexts runs, because the count and duration
            // texts are formatted from these fields and not from the report.
            DocumentsCount = migrationReport.DocumentStatistics.DocumentsToMigrate;
            MigrationDuration = migrationReport.TimeLeft;
            FinishingDate = migrationReport.FinishingDate;
            // Example: an application that is not read-only combined with a ReadWrite report gives
            // true; if either condition fails, the result is false.
            IsConfirmationEnabled = !_navigationStateWorkItem.IsApplicationInReadOnlyMode && migrationReport.ReadOnlyMode == ReadOnlyMode.ReadWrite;
            // A forced schedule locks the mode choice even when the application is writable.
            RadioButtonsEnabled = !_navigationStateWorkItem.IsApplicationInReadOnlyMode && !migrationReport.Schedule.ForceActive;
            RadioButtonMigrationWithBreaksChecked = migrationReport.Schedule.IsActive;
            RadioButtonMigrationWithoutBreaksChecked = !migrationReport.Schedule.IsActive;
            // Must be assigned before SetDynamicTexts, which reads IsMittelstand and Schedule
            // through this property.
            MigrationReport = migrationReport;
            SetDynamicTexts();
            SetConfirmationStates(migrationReport.Confirmations);

            // Only CheckBoxChecked is announced here, after SetConfirmationStates may have
            // overwritten it from the first confirmation state.
            FirePropertyChanged("CheckBoxChecked");
        }

        #endregion public methods

        #region private methods

        /// <summary>
        /// Sets the documents state.
        /// </summary>
        /// <param name="confirmationStates">The confirmation states.</param>
        private void SetConfirmationStates(IList<ConfirmationState> confirmationStates)
        {
            // The list reference is stored as given, and its first entry then decides the
            // checkbox.
            ConfirmationStates = confirmationStates;
            UpdateConfirmationStates(confirmationStates);
        }

        /// <summary>
        /// Sets the static view texts.
        /// </summary>
        [SuppressMessage("Microsoft.Maintainability.CSharp", "CS0108:MemberHidesInheritedMember", Justification = "Helper Method")]
        private void SetStaticTexts()
        {
            DocumentsCountCaptionText = _resourceMigrationWizardDataManager.Get<string>("ConfigureMigrationViewCaptionDocumentsCount");
            DocumentsDurationCaptionText = _resourceMigrationWizardDataManager.Get<string>("ConfigureMigrationDurationViewCaption");
            MigrationProcedureText = _resourceMigrationWizardDataManager.Get<string>("ConfigureMigrationCaptionMigrationProcedureText");
            WorkDuringMigrationText = _resourceMigrationWizardDataManager.Get<string>("ConfigureWorkDuringMigrationText");
            ConfirmationText = _resourceMigrationWizardDataManager.Get<string>("ConfigureMigrationConfirmationText");
            InfoCoreServerText = _resourceMigrationWizardDataManager.Get<string>("ConfigureMigrationViewInfoCoreServerText");
            MigrationTimesCaptionText = _resourceMigrationWizardDataManager.Get<string>("ConfigureMigrationTimesCaptionText");
            MigrationWithoutBreaksRadioButtonText = _resourceMigrationWizardDataManager.Get<string>("ConfigureMigrationNonStopRadioButtonText");
            WarningImage = DpiDrawUtil.GetScaledImageFromIcon(_resourceMigrationWizardDataManager.Get<Icon>("FI_Warnung_ImageIcon"));
            WarningNightlyBackupText = _resourceMigrationWizardDataManager.Get<string>("ConfigureWarningNightlyBackupText");
            MigrationWithBreaksRadioButtonText = _resourceMigrationWizardDataManager.Get<string>("ConfigureMigrationWithInterruptionsText");
            DefineMigrationTimesText = _resourceMigrationWizardDataManager.Get<string>("ConfigureDefineMigrationTimesText");
            InformationIconImage = DpiDrawUtil.GetScaledImageFromIcon(_resourceMigrationWizardDataManager.Get<Icon>("SI_Information_ImageIcon"));
            WarningInactivityText = _resourceMigrationWizardDataManager.Get<string>("ConfigureMigrationViewWarningInactivityText");
            WindowsServicesText = _resourceMigrationWizardDataManager.Get<string>("ConfigureMigrationInfoWindowsServicesText");
        }

        /// <summary>
        /// Updates the confirmation states documents.
        /// </summary>
        /// <param name="confirmationStates">Values of the confirmation state.</param>
        private void UpdateConfirmationStates(IEnumerable<ConfirmationState> confirmationStates)
        {
            // ConfirmationStates was just set to the same list, so this returns when the report
            // carries no confirmations list, and the checkbox keeps its previous value.
            if (ConfirmationStates == null)
            {
                return;
            }

            UpdateConfirmationState(confirmationStates);
        }

        private void UpdateConfirmationState(IEnumerable<ConfirmationState> confirmationStates)
        {
            // Only the first confirmation state is used; later entries have no effect on the
            // checkbox, and an empty list leaves it unchanged.
            ConfirmationState confirmationState = confirmationStates.FirstOrDefault();
            if (confirmationState == null)
            {
                return;
            }

            CheckBoxChecked = confirmationState.IsChecked;
        }

        /// <summary>
        /// Sets the dynamic view texts.
        /// </summary>
        private void SetDynamicTexts()
        {
            string documentsCountTextPattern = _resourceMigrationWizardDataManager.Get<string>("ConfigureMigrationViewCountToMigrationDocuments");
            // The count fills the first placeholder of the resource pattern under the current UI
            // culture; for example, a DocumentsCount of 1200 is inserted as 1200.
            DocumentsCountText = String.Format(CultureInfo.CurrentUICulture, documentsCountTextPattern, DocumentsCount);

            // The flag selects one of two resource keys, and only the resource for the chosen
            // branch is loaded.
            NoConfigurationDuringMigrationText = MigrationReport.IsMittelstand
                ? _resourceMigrationWizardDataManager.Get<string>("ConfigureMigrationViewForUnternehmenNoConfigurationDuringMigrationText")
                : _resourceMigrationWizardDataManager.Get<string>("ConfigureMigrationViewNoConfigurationDuringMigrationText");

            // Runs last because it needs MigrationReport, MigrationDuration and FinishingDate, all
            // of which SetMigrationReport sets before this method is called.
            UpdateMigrationDurationTimeText();
        }

        private void UpdateMigrationDurationTimeText()
        {
            // Both patterns are fetched but only one is used; each takes the remaining-time text
            // as its first placeholder and the formatted finish time as its second.
            string migrationDurationValue = _resourceMigrationWizardDataManager.GetTimeLeftText(MigrationDuration);
            string migrationDurationNonStopText = _resourceMigrationWizardDataManager.Get<string>("ConfigureDocumentsMigrationDurationText");
            string migrationDurationWithBreaksText = _resourceMigrationWizardDataManager.Get<string>("DocumentsMigrationDurationWithBreaksText");

            // The wording follows the report's schedule, not the radio button flags; this method
            // runs only from SetMigrationReport, so a selection changed in the view does not alter
            // the text until a new report arrives.
            if (MigrationReport.Schedule.IsActive)
            {
                DocumentMigrationDurationText = String.Format(CultureInfo.CurrentUICulture, migrationDurationWithBreaksText, migrationDurationValue, FormatTimeString(FinishingDate));
            }
            else
            {
                DocumentMigrationDurationText = String.Format(CultureInfo.CurrentUICulture, migrationDurationNonStopText, migrationDurationValue, FormatTimeString(FinishingDate));
            }
        }

        /// <summary>
        /// The day name comes from the current UI culture, while the day-month-year order, the dots
        /// and the two quoted words are fixed by the pattern; H is a 24-hour clock without a
        /// leading zero, so 17:30 prints as 17:30 and 9:05 as 9:05.
        /// </summary>
        private static string FormatTimeString(DateTime time)
        {
            return time.ToString("dddd, dd.MM.yyyy \"um\" H:mm \"Uhr\"", CultureInfo.CurrentUICulture);
        }

        #endregion private methods
    }
}
