/*
 * Builds the list of error rows for the error details view, with one row per migration error type,
 * and keeps it current as new data arrives. Rows are only built once both the error statistics and
 * the error content have been set, in either order; whichever setter runs second fills the list.
 * Each row's text comes from the content entry whose key matches the error type, filled in with a
 * document count. The configuration decides whether excluded documents are counted and whether the
 * action column is shown. Existing rows are kept or replaced in place rather than rebuilt, so the
 * bound list only reports the rows that changed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using PeldeRel.Migration.Wizard.Base.Interface.Exceptions;
using PeldeRel.Migration.Wizard.Base.Presentation.Common;
using PeldeRel.Migration.Wizard.Interface.Business;
using PeldeRel.Migration.Wizard.Interface.BusinessObjects;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.Windows.Forms;

namespace PeldeRel.Migration.Wizard.Presentation.ErrorDetails.ViewModels
{
    public class ErrorDetailsViewModel : ViewModelBase
    {
        /// <summary>
        /// Source of every text, icon and formatted duration this view model shows.
        /// </summary>
        private readonly IMigrationWizardResourceManager _resourceMigrationWizardDataManager;
        private BindingList<UiMigrationError> _uiMigrationErrors;
        /// <summary>
        /// Controls excluded-document counting, whether the action column is shown, row icons and
        /// the button key each row carries.
        /// </summary>
        private readonly ErrorDetailsViewConfiguration _errorDetailsViewConfiguration;
        private string _estimatedTimeText;
        /// <summary>
        /// Caches the selected-actions format text read by
        /// ErrorItemDetailsSelectedActionsText.
        /// </summary>
        private string _errorItemDetailsSelectedActionsText;

        /// <summary>
        /// Gets the text of the open overview button.
        /// </summary>
        /// <value> The text of the open overview button. </value>
        private string OpenOverviewButtonText
        {
            get { return _resourceMigrationWizardDataManager.Get<string>("ErrorDetailsViewOpenOverviewButtonText"); }
        }

        /// <summary>
        /// Gets the text of the choose action button.
        /// </summary>
        /// <value> The text of the choose action button. </value>
        private string ChooseActionButtonText
        {
            get { return _resourceMigrationWizardDataManager.Get<string>("ErrorDetailsViewChooseActionButtonText"); }
        }


        /// <summary>
        /// Gets the text of the selected actions.
        /// </summary>
        /// <value> The selected actions text. </value>
        private string ErrorItemDetailsSelectedActionsText
        {
            // The resource is read on first use and then served from the field, so the same format
            // string is used for the life of this instance.
            get { return _errorItemDetailsSelectedActionsText ?? (_errorItemDetailsSelectedActionsText = _resourceMigrationWizardDataManager.Get<string>("ErrorDetailsViewErrorItemDetailsSelectedActionsText")); }
        }

        /// <summary>
        /// Gets the document error statistics.
        /// </summary>
        /// <value> The document error statistics. </value>
        public DocumentErrorStatistics DocumentErrorStatistics { get; private set; }

        /// <summary>
        /// Gets the migration error content.
        /// </summary>
        /// <value> The migration error content. </value>
        public MigrationErrorsContent MigrationErrorContent { get; private set; }

        /// <summary>
        /// Gets or sets estimated time text.
        /// </summary>
        /// <value> The estimated time text. </value>
        public string EstimatedTimeText
        {
            get
            {
                return _estimatedTimeText;
            }

            set
            {
                _estimatedTimeText = value;
                FirePropertyChanged("EstimatedTimeText");
            }
        }

        /// <summary>
        /// Gets the execute action button text.
        /// </summary>
        /// <value> The execute action button text. </value>
        public string ExecuteActionButtonText { get; private set; }

        public Image ExecuteActionButtonImage { get; private set; }

        public string ExecuteActionButtonKey { get; }
        public bool ExecuteActionButtonVisible { get; }

        /// <summary>
        /// Gets the estimated time to complete the migration.
        /// </summary>
        /// <value> The estimated time. </value>
        public TimeSpan EstimatedTime { get; private set; }

        public Image FailedMigrationImage { get; private set; }

        /// <summary>
        /// Gets the error messages.
        /// </summary>
        /// <value> The error messages list. </value>
        public BindingList<UiMigrationError> UiMigrationErrors
        {
            // Created on first access, so callers never see null and the view keeps binding to the
            // same list instance.
            get { return _uiMigrationErrors ?? (_uiMigrationErrors = new BindingList<UiMigrationError>()); }
            private set { _uiMigrationErrors = value; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ErrorDetailsViewModel" /> class.
        /// </summary>
        /// <param name="resourceMigrationWizardDataManager">The resource migration data manager.</param>
        /// <param name="errorDetailsViewConfiguration">The error details view configuration.</param>
        /// <exception cref="ArgumentNullException"><paramref name="resourceMigrationWizardDataManager" /> or
        /// <paramref name="errorDetailsViewConfiguration" /> is <see langword="null" />.</exception>
        public ErrorDetailsViewModel(IMigrationWizardResourceManager resourceMigrationWizardDataManager, ErrorDetailsViewConfiguration errorDetailsViewConfiguration)
        {
            Guard.ArgumentNotNull(resourceMigrationWizardDataManager, "resourceMigrationWizardDataManager");
            Guard.ArgumentNotNull(errorDetailsViewConfiguration, nameof(errorDetailsViewConfiguration));

            _resourceMigrationWizardDataManager = resourceMigrationWizardDataManager;
            _errorDetailsViewConfiguration = errorDetailsViewConfiguration;

            ExecuteActionButtonKey = errorDetailsViewConfiguration.ExecuteActionButtonKey;
            ExecuteActionButtonVisible = errorDetailsViewConfiguration.ExecuteActionButtonVisible;

            SetImages();
            SetStaticTexts();
            // At construction EstimatedTime still holds its default of zero, so the text shows
            // zero time left until statistics arrive.
            UpdateEstimatedTimeLeftText();
        }

        /// <summary>
        /// Sets the document error statistics.
        /// </summary>
        /// <param name="documentErrorStatistics">The document error statistics.</param>
        /// <exception cref="ArgumentNullException"><paramref name="documentErrorStatistics" /> is
        /// <see langword="null" />.</exception>
        public void SetDocumentErrorStatistics(DocumentErrorStatistics documentErrorStatistics)
        {
            Guard.ArgumentNotNull(documentErrorStatistics, "documentErrorStatistics");

            DocumentErrorStatistics = documentErrorStatistics;
            // EstimatedTime must be copied before the text is formatted, because
            // UpdateEstimatedTimeLeftText reads it.
            UpdateDetailsCounts();
            UpdateEstimatedTimeLeftText();
            UpdateUiMigrationErrors();
        }

        /// <summary>
        /// Sets the migration error content.
        /// </summary>
        /// <param name="migrationErrorContent">Content of the migration error.</param>
        public void SetMigrationErrorContent(MigrationErrorsContent migrationErrorContent)
        {
            // Null is accepted here; the update then returns early and the rows already shown stay
            // as they are.
            MigrationErrorContent = migrationErrorContent;
            UpdateUiMigrationErrors();
        }

        #region private methods

        /// <summary>
        /// Sets the images.
        /// </summary>
        private void SetImages()
        {
            FailedMigrationImage = DpiDrawUtil.GetScaledImageFromIcon(_resourceMigrationWizardDataManager.Get<Icon>("FI_Fehler_ImageIcon"));
            ExecuteActionButtonImage = DpiDrawUtil.GetScaledImageFromIcon(_resourceMigrationWizardDataManager.Get<Icon>("FI_Start_ImageIcon"));
        }

        /// <summary>
        /// Updates the estimated time.
        /// </summary>
        private void UpdateDetailsCounts()
        {
            // Copies the estimate so that UpdateEstimatedTimeLeftText can format it.
            EstimatedTime = DocumentErrorStatistics.EstimatedTimeForMigration;
        }
        /// <summary>
        /// Updates the estimated time left text.
        /// </summary>
        private void UpdateEstimatedTimeLeftText()
        {
            var formattedTimeText = _resourceMigrationWizardDataManager.GetTimeLeftText(EstimatedTime);
            var estimatedTimeText = _resourceMigrationWizardDataManager.Get<string>("ErrorDetailsViewEstimatedTimeText");

            // The resource text is a format string whose {0} receives the duration already
            // formatted by the resource manager.
            EstimatedTimeText = string.Format(CultureInfo.CurrentUICulture, estimatedTimeText, formattedTimeText);
        }

        /// <summary>
        /// Sets the static texts.
        /// </summary>
        private void SetStaticTexts()
        {
            ExecuteActionButtonText = _resourceMigrationWizardDataManager.Get<string>("ErrorDetailsViewRestartMigrationButtonText");
        }

        /// <summary>
        /// Updates the error messages.
        /// </summary>
        private void UpdateUiMigrationErrors()
        {
            // Both inputs are needed, so the first setter to run does nothing here and the second
            // one builds the rows.
            if (MigrationErrorContent == null || DocumentErrorStatistics == null) return;

            foreach (DocumentErrorStatistic errorItemDetail in DocumentErrorStatistics.Details)
            {
                // With excluded documents hidden, an error type with no remaining documents gets
                // no row; for example All 5 and Excluded 5 give 0, so it is skipped.
                if (!_errorDetailsViewConfiguration.ShowExcludedDocuments && errorItemDetail.All - errorItemDetail.Excluded <= 0)
                {
                    var hiddenRow = UiMigrationErrors.FirstOrDefault(x => x.ErrorType == errorItemDetail.ErrorType);
                    if (hiddenRow != null) UiMigrationErrors.Remove(hiddenRow);
                    continue;
                }

                // A statistics entry with no matching content entry throws, which stops the loop
                // before the remaining types and the removal step run.
                var data = MigrationErrorContent.Errors.FirstOrDefault(x => x.Key == errorItemDetail.ErrorType);
                if (data == null) throw new MigrationWizardException($"Error content item {errorItemDetail.ErrorType} doesn't exist in resources");

                // For All 10 and Excluded 3, the count is 7 when excluded documents are hidden and
                // 10 when they are shown.
                var documentsCount = (errorItemDetail.All - (_errorDetailsViewConfiguration.ShowExcludedDocuments ? 0 : errorItemDetail.Excluded));
                // The content text is a format string with {0} for the document count, formatted
                // with the current culture.
                var text = string.Format(data.Text, documentsCount);
                var chosenActionsText = string.Empty;
                var buttonText = OpenOverviewButtonText;

                if (_errorDetailsViewConfiguration.ExecuteActionButtonVisible)
                {
                    // For All 10, NoAction 4 and a count of 7, the format receives 6 and 7.
                    var selectedActionsCount = errorItemDetail.All - errorItemDetail.NoAction;
                    chosenActionsText = string.Format(CultureInfo.InvariantCulture, ErrorItemDetailsSelectedActionsText, selectedActionsCount, documentsCount);
                    buttonText = ChooseActionButtonText;
                }

                UpdateUiMigrationErrors(errorItemDetail.ErrorType, text, chosenActionsText, buttonText);
            }

            // Rows whose error type no longer appears in the statistics are dropped; ToList takes
            // a snapshot so the list is not changed while it is being enumerated.
            foreach (var uiMigrationError in UiMigrationErrors.Where(x => DocumentErrorStatistics.Details.All(y => y.ErrorType != x.ErrorType)).ToList())
            {
                UiMigrationErrors.Remove(uiMigrationError);
            }
        }

        /// <summary>
        /// Updates the error messages.
        /// </summary>
        /// <param name="migrationErrorKey">The migration error key.</param>
        /// <param name="text">The text.</param>
        /// <param name="chosenActionsText">The chosen actions text.</param>
        /// <param name="buttonText">The button text.</param>
        private void UpdateUiMigrationErrors(MigrationErrorType migrationErrorKey, string text, string chosenActionsText, string buttonText)
        {
            // Rows are matched by error type, so the list holds at most one row per type.
            var errorMessage = UiMigrationErrors.FirstOrDefault(x => x.ErrorType == migrationErrorKey);
            if (errorMessage == null)
            {
                UiMigrationErrors.Add(CreateUiMigrationError(text, chosenActionsText, buttonText, migrationErrorKey));
                return;
            }

            // Only the text and chosen-actions text are compared, so a change to the button text
            // alone leaves the existing row in place.
            if ((string.Compare(text, errorMessage.Text, StringComparison.InvariantCulture) != 0) ||
                (string.Compare(chosenActionsText, errorMessage.ChosenActionsText, StringComparison.InvariantCulture) != 0))
            {
                var index = UiMigrationErrors.IndexOf(errorMessage);
                // Assigning through the indexer swaps the row in place, so the bound list reports
                // one changed item instead of a reset.
                UiMigrationErrors[index] = CreateUiMigrationError(text, chosenActionsText, buttonText, migrationErrorKey);
            }
        }

        /// <summary>
        /// Every row gets the same button action key from the configuration; its ErrorType is what
        /// tells one row from another.
        /// </summary>
        private UiMigrationError CreateUiMigrationError(string text, string chosenActionsText, string buttonText, MigrationErrorType errorType)
        {
            return new UiMigrationError()
            {
                Icon = _errorDetailsViewConfiguration.RowItemIconVisible ? FailedMigrationImage : null,
                Text = text,
                ChosenActionsText = chosenActionsText,
                ButtonText = buttonText,
                ButtonActionKey = _errorDetailsViewConfiguration.RowItemButtonKey,
                ErrorType = errorType
            };
        }

        #endregion
    }
}
