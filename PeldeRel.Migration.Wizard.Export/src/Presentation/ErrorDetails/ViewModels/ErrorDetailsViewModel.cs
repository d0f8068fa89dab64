/*
 * Builds the rows of the migration error list from two inputs that arrive separately: per-type
 * error statistics and the text templates for each error type. Each setter stores its input and
 * rebuilds the rows, but no rows are produced until both have been set, so the two setters can be
 * called in either order. A rebuild adds rows for new error types, replaces rows whose text
 * changed and removes rows for types no longer in the statistics, so the bound list keeps one row
 * per error type. The configuration decides whether excluded documents are counted, whether the
 * chosen-actions text and action button appear, and whether rows carry the error icon.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using PeldeRel.Migration.Wizard.Base.Interface.Exceptions;
using PeldeRel.Migration.Wizard.Base.Presentation.Common;
using PeldeRel.Migration.Wizard.Export.Interface.Business;
using PeldeRel.Migration.Wizard.Export.Interface.BusinessObjects;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.Windows.Forms;

namespace PeldeRel.Migration.Wizard.Export.Presentation.ErrorDetails.ViewModels
{
    public class ErrorDetailsViewModel : ViewModelBase
    {
        private readonly IMigrationWizardResourceManager _resourceMigrationWizardDataManager;
        private BindingList<UiMigrationError> _uiMigrationErrors;
        private readonly ErrorDetailsViewConfiguration _errorDetailsViewConfiguration;
        private string _estimatedTimeText;
        /// <summary>
        /// Holds the selected-actions text template once it has been looked up.
        /// </summary>
        private string _errorItemDetailsSelectedActionsText;

        private string OpenOverviewButtonText =>
            _resourceMigrationWizardDataManager.Get<string>("ErrorDetailsViewOpenOverviewButtonText");
        private string ChooseActionButtonText => _resourceMigrationWizardDataManager.Get<string>("ErrorDetailsViewChooseActionButtonText");

        /// <summary>
        /// Looked up on first use and then reused from the field, while the two button texts above
        /// are fetched from the resource manager on every access.
        /// </summary>
        private string ErrorItemDetailsSelectedActionsText => _errorItemDetailsSelectedActionsText ?? (_errorItemDetailsSelectedActionsText =
            _resourceMigrationWizardDataManager.Get<string>("ErrorDetailsViewErrorItemDetailsSelectedActionsText"));

        public DocumentErrorStatistics DocumentErrorStatistics { get; private set; }

        public MigrationErrorsContent MigrationErrorContent { get; private set; }

        public string EstimatedTimeText
        {
            get => _estimatedTimeText;
            set
            {
                _estimatedTimeText = value;
                // Raising the change notification lets the bound label refresh whenever the
                // estimate is reformatted.
                FirePropertyChanged("EstimatedTimeText");
            }
        }

        public string ExecuteActionButtonText { get; private set; }

        public Image ExecuteActionButtonImage { get; private set; }

        public string ExecuteActionButtonKey { get; }

        public bool ExecuteActionButtonVisible { get; }

        public TimeSpan EstimatedTime { get; private set; }

        public Image FailedMigrationImage { get; private set; }

        public BindingList<UiMigrationError> UiMigrationErrors
        {
            // Created on first read so bindings always get a non-null list before any statistics
            // arrive; rows are then added, replaced and removed in this same list instead of
            // swapping the list.
            get => _uiMigrationErrors ?? (_uiMigrationErrors = new BindingList<UiMigrationError>());
            private set => _uiMigrationErrors = value;
        }

        public ErrorDetailsViewModel(IMigrationWizardResourceManager resourceMigrationWizardDataManager, ErrorDetailsViewConfiguration errorDetailsViewConfiguration)
        {
            Guard.ArgumentNotNull(resourceMigrationWizardDataManager, nameof(resourceMigrationWizardDataManager));
            Guard.ArgumentNotNull(errorDetailsViewConfiguration, nameof(errorDetailsViewConfiguration));

            _resourceMigrationWizardDataManager = resourceMigrationWizardDataManager;
            _errorDetailsViewConfiguration = errorDetailsViewConfiguration;

            ExecuteActionButtonKey = errorDetailsViewConfiguration.ExecuteActionButtonKey;
            ExecuteActionButtonVisible = errorDetailsViewConfiguration.ExecuteActionButtonVisible;

            // Images are set first because CreateUiMigrationError copies FailedMigrationImage into
            // every row it builds.
            SetImages();
            SetStaticTexts();
            // At this point EstimatedTime still holds its default of zero, so the label shows the
            // time-left text for a zero span until statistics are set.
            UpdateEstimatedTimeLeftText();
        }

        public void SetDocumentErrorStatistics(DocumentErrorStatistics documentErrorStatistics)
        {
            Guard.ArgumentNotNull(documentErrorStatistics, nameof(documentErrorStatistics));
            DocumentErrorStatistics = documentErrorStatistics;

            // UpdateDetailsCounts must run before UpdateEstimatedTimeLeftText, because the text is
            // formatted from EstimatedTime, which it copies from the statistics.
            UpdateDetailsCounts();
            UpdateEstimatedTimeLeftText();
            UpdateUiMigrationErrors();
        }

        public void SetMigrationErrorContent(MigrationErrorsContent migrationErrorContent)
        {
            // A null value is stored as is; UpdateUiMigrationErrors then returns early and leaves
            // the current rows unchanged.
            MigrationErrorContent = migrationErrorContent;
            UpdateUiMigrationErrors();
        }

        private void SetImages()
        {
            FailedMigrationImage = DpiDrawUtil.GetScaledImageFromIcon(_resourceMigrationWizardDataManager.Get<Icon>("FI_Fehler_ImageIcon"));
            ExecuteActionButtonImage = DpiDrawUtil.GetScaledImageFromIcon(_resourceMigrationWizardDataManager.Get<Icon>("FI_Start_ImageIcon"));
        }

        private void UpdateDetailsCounts()
        {
            EstimatedTime = DocumentErrorStatistics.EstimatedTimeForMigration;
        }

        private void UpdateEstimatedTimeLeftText()
        {
            var estimatedTimeText = _resourceMigrationWizardDataManager.GetTimeLeftText(EstimatedTime);
            var text = _resourceMigrationWizardDataManager.Get<string>("ErrorDetailsViewEstimatedTimeText");
            EstimatedTimeText = string.Format(CultureInfo.CurrentUICulture, text, estimatedTimeText);
        }

        private void SetStaticTexts()
        {
            ExecuteActionButtonText = _resourceMigrationWizardDataManager.Get<string>("ErrorDetailsViewRestartMigrationButtonText");
        }

        private void UpdateUiMigrationErrors()
        {
            // The later of the two setters does the first real build.
            if (MigrationErrorContent == null || DocumentErrorStatistics == null)
            {
                return;
            }
            foreach (var documentErrorStatistic in DocumentErrorStatistics.Details)
            {
                // With excluded documents hidden, a type whose documents are all excluded gets no
                // row, for example All 3 and Excluded 3 give 0, so it is skipped.
                if (!_errorDetailsViewConfiguration.ShowExcludedDocuments && documentErrorStatistic.All - documentErrorStatistic.Excluded <= 0)
                {
                    var hiddenRow = UiMigrationErrors.FirstOrDefault(x => x.ErrorType == documentErrorStatistic.ErrorType);
                    if (hiddenRow != null)
                    {
                        UiMigrationErrors.Remove(hiddenRow);
                    }
                    continue;
                }
                // Every error type in the statistics needs a matching content entry; if one is
                // missing, the exception stops the rebuild and rows already updated in this pass
                // stay as they are.
                var contentItem = MigrationErrorContent.Errors.FirstOrDefault(x => x.Key == documentErrorStatistic.ErrorType);
                if (contentItem == null)
                {
                    throw new MigrationWizardException($"Error content item {documentErrorStatistic.ErrorType} doesn't exist in resources");
                }

                // For All 10 and Excluded 4 this gives 6 when excluded documents are hidden and 10
                // when they are shown.
                var visibleErrorCount = documentErrorStatistic.All - (_errorDetailsViewConfiguration.ShowExcludedDocuments ? 0 : documentErrorStatistic.Excluded);

                // The content text is a template whose {0} receives the visible count, formatted
                // with the current culture.
                var text = string.Format(contentItem.Text, visibleErrorCount);
                var chosenActionsText = string.Empty;
                var buttonText = OpenOverviewButtonText;

                if (_errorDetailsViewConfiguration.ExecuteActionButtonVisible)
                {
                    // Counts documents that have any action chosen, taken from All rather than the
                    // visible count: All 10 and NoAction 7 give 3, so the template receives 3 and,
                    // with 4 excluded and hidden, 6.
                    var chosenActionsCount = documentErrorStatistic.All - documentErrorStatistic.NoAction;
                    chosenActionsText = string.Format(CultureInfo.InvariantCulture, ErrorItemDetailsSelectedActionsText, chosenActionsCount, visibleErrorCount);
                    // Only in action mode does the button read choose action; otherwise it opens
                    // the overview and the chosen-actions text stays empty.
                    buttonText = ChooseActionButtonText;
                }                 
                UpdateUiMigrationErrors(documentErrorStatistic.ErrorType, text, chosenActionsText, buttonText);
            }
            // ToList takes a snapshot of the rows to drop, so the BindingList is not modified
            // while it is still being enumerated.
            foreach (var errorItem in UiMigrationErrors.Where(x => DocumentErrorStatistics.Details.All(y => y.ErrorType != x.ErrorType)).ToList())
            {
                UiMigrationErrors.Remove(errorItem);
            }
        }

        /// <summary>
        /// Leaves an unchanged row object in place and replaces a changed one at the same index,
        /// which keeps row order; only the two texts are compared, so a change in button text alone
        /// does not replace a row.
        /// </summary>
        private void UpdateUiMigrationErrors(MigrationErrorType migrationErrorKey, string text, string chosenActionsText, string buttonText)
        {
            var uiMigrationError = UiMigrationErrors.FirstOrDefault(x => x.ErrorType == migrationErrorKey);

            if (uiMigrationError == null)
            {
                UiMigrationErrors.Add(CreateUiMigrationError(text, chosenActionsText, buttonText, migrationErrorKey));
            }
            else if (string.Compare(text, uiMigrationError.Text, StringComparison.InvariantCulture) != 0 ||
                     string.Compare(chosenActionsText, uiMigrationError.ChosenActionsText, StringComparison.InvariantCulture) != 0)
            {
                var indexOf = UiMigrationErrors.IndexOf(uiMigrationError);
                UiMigrationErrors[indexOf] = CreateUiMigrationError(text, chosenActionsText, buttonText, migrationErrorKey);
            }
        }

        private UiMigrationError CreateUiMigrationError(string text, string chosenActionsText, string buttonText, MigrationErrorType errorType)
        {
            // Every row gets the same button action key from the configuration, and the error type
            // is what tells the rows apart.
            return new UiMigrationError
            {
                Icon = _errorDetailsViewConfiguration.RowItemIconVisible ? FailedMigrationImage : null,
                Text = text,
                ChosenActionsText = chosenActionsText,
                ButtonText = buttonText,
                ButtonActionKey = _errorDetailsViewConfiguration.RowItemButtonKey,
                ErrorType = errorType
            };
        }
    }
}
