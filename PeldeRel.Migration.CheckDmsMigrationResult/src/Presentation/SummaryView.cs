/*
 * Shows a migration check result from two report objects held in shared state, plus captions
 * loaded from resources. OnLoad fills the captions, wires the link and close handlers, and renders
 * once. Each state-change handler replaces its report and calls UpdateGui again. UpdateGui writes
 * the counts, then sets the panel colour, result text and excluded-documents text in that order.
 * Link clicks go to the controller together with the report that holds the matching list.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using PeldeRel.HelperLibrary.Controls.Winforms.Presentation;
using PeldeRel.Migration.CheckDmsMigrationResult.Interface;
using PeldeRel.Migration.ServiceContracts.BusinessObjects;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.EventModel;
using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.PresentationModel;
using Torderel.Framework.PresentationModel.SmartParts;
using Torderel.Framework.ResourceDataModel;
using Torderel.Framework.ServiceModel;
using Torderel.Framework.StateModel;

namespace PeldeRel.Migration.CheckDmsMigrationResult.Presentation
{
    [SmartPart("PeldeRel.Migration.CheckDmsMigrationResult.SmartParts.SummarySmartPart")]
    public partial class SummaryView : UserControl
    {
        public SummaryView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Passed to the top headline in OnLoad as its owner work item.
        /// </summary>
        [ServiceDependency]
        public UIWorkItem WorkItem { get; set; }

        #region COD

        [ServiceDependency]
        public IResourceDataManager ResourceDataManager { get; set; }
        #endregion

        /// <summary>
        /// Captions are set here rather than in the designer, so the designer texts are only
        /// placeholders. UpdateGui runs last so that reports already in state are shown on first
        /// display.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            _headlineTop.OwnerWorkItem = WorkItem;
            _headlineTop.Text          = ResourceDataManager.Get<string>("SummaryTopHeadline");
            _headline.Text             = ResourceDataManager.Get<string>("SummaryMigrationHeadline");

            _labelDmsActivationTime.Text             = ResourceDataManager.Get<string>("SummaryDmsActivationTimeText");
            _labelDocumentCountDmsClassicText.Text   = ResourceDataManager.Get<string>("DocumentCountDmsClassicText");
            _labelDocumentCountDmsText.Text          = ResourceDataManager.Get<string>("DocumentCountDmsText");
            _labelDocumentCountExcludedText.Text     = ResourceDataManager.Get<string>("DocumentCountExcludedText");
            _labelDocumentsWithMissingRevisionsText.Text = ResourceDataManager.Get<string>("DocumentsWithMissingRevisionsText");

            _xmlLabelResultText.LinkClicked += OnLinkClicked;
            _xmlLabelExcludedDocuments.LinkClicked += OnLinkClicked;

            _buttonClose.Text   = ResourceDataManager.Get<string>("ButtonCloseApplicationText");
            _buttonClose.Click += CloseApplication;

            UpdateGui();
        }

        private void UpdateGui()
        {
            if (CheckMigrationReport != null)
            {
                // DateTime.MinValue means no activation time, and the resource text is shown
                // instead. Any other value is formatted as day.month.year hours:minutes.
                _labelDmsActivationTimeValue.Text        = CheckMigrationReport.DmsActivationTime == DateTime.MinValue
                                                               ? ResourceDataManager.Get<string>("SummaryActivationTimeNotAvailableText")
                                                               : CheckMigrationReport.DmsActivationTime.ToString("dd.MM.yyyy HH:mm", CultureInfo.CurrentUICulture);
                _labelDocumentCountDmsClassicValue.Text  = CheckMigrationReport.DmsDocumentClassicCount.ToString(CultureInfo.CurrentCulture);
                _labelDocumentCountDmsValue.Text         = CheckMigrationReport.DmsDocumentCount.ToString(CultureInfo.CurrentCulture);
                // Shows how many entries the excluded list has, not a count stored on the report.
                _labelDocumentCountExcludedValue.Text    = CheckMigrationReport.ExcludedDocumentList.Count.ToString(CultureInfo.CurrentCulture);                
            }
            
            // Without a revisions report, the missing-revisions row is hidden rather than showing
            // its designer default of "0".
            if (CheckMigrationRevisionsReport != null)
            {
                _labelDocumentsWithMissingRevisionsValue.Text = CheckMigrationRevisionsReport.MissingRevisionsList.Count.ToString(CultureInfo.CurrentCulture);                
                _labelDocumentsWithMissingRevisionsText.Visible = true;
                _labelDocumentsWithMissingRevisionsValue.Visible = true;
            }
            else
            {
                _labelDocumentsWithMissingRevisionsText.Visible = false;
                _labelDocumentsWithMissingRevisionsValue.Visible = false;
            }

            
            // These three run after the labels. The first two return early when
            // CheckMigrationReport is null, so the colour and result text keep their previous
            // values.
            UpdatePanelColor();
            UpdateResultText();                 
            UpdateExcludedDocumentsText();
        }

        #region SCP

        /// <summary>
        /// Bound to the shared state key. OnMigrationReportChanged overwrites it when the state
        /// changes.
        /// </summary>
        [State(StateKeys.CheckMigrationReport)]
        public RemoteCheckMigrationReport CheckMigrationReport { get; set; }

        /// <summary>
        /// Runs on the UI thread, so the handler can update the labels directly. If the new value
        /// is not a RemoteCheckMigrationReport, the "as" cast yields null. UpdateGui then skips the
        /// count labels, which keep their earlier text.
        /// </summary>
        [StateChanged(StateKeys.CheckMigrationReport, ThreadOption.UserInterface)]
        public void OnMigrationReportChanged(object sender, StateChangedEventArgs e)
        {
            Guard.ArgumentNotNull(e, "e");

            CheckMigrationReport = e.NewValue as RemoteCheckMigrationReport;
            UpdateGui();
        }

        [State(StateKeys.CheckMigrationRevisionsReport)]
        public RemoteCheckMigrationRevisionsReport CheckMigrationRevisionsReport { get; set; }

        /// <summary>
        /// Same pattern for the revisions report. A null value hides the missing-revisions row on
        /// the next UpdateGui.
        /// </summary>
        [StateChanged(StateKeys.CheckMigrationRevisionsReport, ThreadOption.UserInterface)]
        public void OnMigrationRevisionsReportChanged(object sender, StateChangedEventArgs e)
        {
            Guard.ArgumentNotNull(e, "e");

            CheckMigrationRevisionsReport = e.NewValue as RemoteCheckMigrationRevisionsReport;
            UpdateGui();
        }

        #endregion

        #region UpdateFunctions

        /// <summary>
        /// Green only when Result is Successful and no revisions are missing. Otherwise amber for
        /// WarningDmsBigger and red for everything else. For example, Result Successful with 3
        /// missing revisions sets bSuccess to false. The switch on Successful then hits default, so
        /// the panel turns red.
        /// </summary>
        private void UpdatePanelColor()
        {
            if (CheckMigrationReport == null)
                return;

            Color cSuccessColor = Color.FromArgb(94, 178, 38); 
            Color cErrorColor   = Color.FromArgb(169, 0, 0);
            Color cWarningColor = Color.FromArgb(255, 186, 0);

            bool bSuccess = (CheckMigrationReport.Result == RemoteCheckMigrationResult.Successful);

            // erroneous documents without existing latest revision or non-current revisions exist 
            if (CheckMigrationRevisionsReport != null &&
                CheckMigrationRevisionsReport.MissingRevisionsList.Count > 0)
            {
                bSuccess = false;
            }

            if (bSuccess)
            {
                _tableLayoutPanelInner.BackColor = cSuccessColor;
            }
            else
            {
                switch (CheckMigrationReport.Result)
                {
                    case RemoteCheckMigrationResult.WarningDmsBigger:
                        _tableLayoutPanelInner.BackColor = cWarningColor;
                        break;

                    default:
                        _tableLayoutPanelInner.BackColor = cErrorColor;
                        break;
                }
            }
        }

        /// <summary>
        /// Uses the same success test as UpdatePanelColor, so colour and text agree. A Successful
        /// result with missing revisions falls to the default branch and gets the error text.
        /// </summary>
        private void UpdateResultText()
        {
            if (CheckMigrationReport == null)
                return;

            if (CheckMigrationReport.Result == RemoteCheckMigrationResult.Successful &&
               (CheckMigrationRevisionsReport == null ||
                CheckMigrationRevisionsReport.MissingRevisionsList.Count == 0))
            {
                _xmlLabelResultText.Text = ResourceDataManager.Get<string>("SuccessfulResultText");
            }
            else
            {
                switch (CheckMigrationReport.Result)
                {
                    case RemoteCheckMigrationResult.WarningDmsBigger:
                        _xmlLabelResultText.Text = ResourceDataManager.Get<string>("DmsCountGreaterThanClassicCountText");
                        break;

                    default:                        
                        // A null NotExistingDocumentList selects a fixed text. Only a non-null
                        // list reaches GetErrorText, which reads its Count without a null check.
                        _xmlLabelResultText.Text = (CheckMigrationReport.NotExistingDocumentList == null ? 
                                                         ResourceDataManager.Get<string>("ErrorResultWithoutDocumentListText") : 
                                                         GetErrorText());
                        break;
                }
            }            
        }

        /// <summary>
        /// Builds the markup for the XmlLabel by concatenating resource fragments. Example: 0
        /// not-existing documents and 2 missing revisions give headline + revisions text +
        /// "&lt;br&gt;" + instruction.
        /// </summary>
        private string GetErrorText()
        {
            string sErrorText = ResourceDataManager.Get<string>("ErrorResultHeadlineText");

            if (CheckMigrationReport.NotExistingDocumentList.Count > 0)
                sErrorText += ResourceDataManager.Get<string>("ErrorResultText");

            // A missing report or list makes the lifted comparison false, so the fragment is
            // skipped.
            if (CheckMigrationRevisionsReport?.MissingRevisionsList?.Count > 0)
                sErrorText += ResourceDataManager.Get<string>("ErrorResultDocumentsWithoutRevisionsText");

            sErrorText += ("<br>" + ResourceDataManager.Get<string>("ErrorInstructionText"));

            return sErrorText;
        }
        
        #endregion

        #region Events
        /// <summary>
        /// Closes the hosting form. When the view is not placed on a form, ParentForm is null and
        /// nothing happens.
        /// </summary>
        private void CloseApplication(object sender, EventArgs e)
        {
            Form ownerForm = ParentForm;

            ownerForm?.Close();
        }

        /// <summary>
        /// Link names come from the markup in the resource texts. Each known name passes the report
        /// that holds its list, and unknown names are ignored. The revisions report passed for the
        /// third link can be null.
        /// </summary>
        public void OnLinkClicked(object sender, LinkClickedEventArgs e)
        {
            Guard.ArgumentNotNull(e, nameof(e));

            if (e.LinkText == "OpenNotMigratedDocumentList")
            {
                Controller.ExecuteAction(e.LinkText, CheckMigrationReport);
            }

            if (e.LinkText == "OpenExcludedDocumentList")
            {
                Controller.ExecuteAction(e.LinkText, CheckMigrationReport);
            }

            if (e.LinkText == "OpenNotMigratedRevisionsList")
            {
                Controller.ExecuteAction(e.LinkText, CheckMigrationRevisionsReport);
            }
        }

        /// <summary>
        /// Must be set before any link click, since OnLinkClicked calls it without a null check.
        /// </summary>
        [CreateNew]
        public SummaryViewController Controller { get; set; }
        #endregion

        /// <summary>
        /// Does not depend on either report, so it is simply reloaded on each UpdateGui.
        /// </summary>
        private void UpdateExcludedDocumentsText()
        {
            _xmlLabelExcludedDocuments.Text = ResourceDataManager.Get<string>("ExcludedDocumentsText");
        }
    }
}
