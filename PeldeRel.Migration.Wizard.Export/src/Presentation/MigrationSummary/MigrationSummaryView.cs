/*
 * A user control for the export summary page: the constructor builds the designer layout and
 * applies shared paddings, fonts and colors while layout is suspended, and OnLoad binds every
 * label, button and the error list to the controller's two view models, then resumes layout. The
 * view model's IsMigrationSuccessful value flows through the control's own property into
 * SetControlVisibility, which switches between the success header and the error section. Click and
 * link events are routed to controller handlers, and Dispose unsubscribes exactly the same set, so
 * the two lists must be kept in step.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using PeldeRel.HelperLibrary.Controls.Winforms.Presentation;
using PeldeRel.Migration.ServiceContracts;
using PeldeRel.Migration.Wizard.Base.Presentation.Common;
using PeldeRel.Migration.Wizard.Export.Presentation.ErrorDetails;
using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.PresentationModel;
using Torderel.Framework.PresentationModel.SmartParts;
using Torderel.Framework.Windows.Controls;

namespace PeldeRel.Migration.Wizard.Export.Presentation.MigrationSummary
{
    [SmartPart("PeldeRel.Migration.Wizard.Export.Presentation.MigrationSummaryView")]
    public partial class MigrationSummaryView : UserControl
    {
        #region private members

	    /// <summary>
	    /// Backing field for IsMigrationSuccessful; only the property setter writes it.
	    /// </summary>
	    private bool _isMigrationSuccessful;

        #endregion

        #region Constructor

        public MigrationSummaryView()
        {
            // Layout stays suspended from here until the ResumeLayout at the end of OnLoad, so the
            // padding, font and binding changes cause a single relayout instead of one per change.
            SuspendLayout();
            InitializeComponent();
            SetPaddings();
            SetFontSize();
            SetColors();
        }

	    #endregion

        #region Overrides

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // Controller must already be assigned when the control loads, because SetWorkItems and
            // SetBindings dereference it without a null check.
            SetWorkItems();
            SetBindings();
            // Runs after SetBindings, so the instruction hint already has its bound text when its
            // image list is attached.
            AddLexInformHandling(_xmlLabelInstructionHint);

            ResumeLayout();
        }

        #endregion


	    #region properties

        [CreateNew]
        public MigrationSummaryController Controller { get; set; }

	    /// <summary>
	    /// Bound to the view model's IsMigrationSuccessful in SetBindings, so the view model
	    /// decides which half of the page is shown.
	    /// </summary>
	    public bool IsMigrationSuccessful
	    {
            get
            {
                return _isMigrationSuccessful;
            }
		    set
		    {
			    _isMigrationSuccessful = value;
				// Runs on every assignment, even when the value is unchanged, so visibility is
				// always re-applied from the current value.
				SetControlVisibility(value);
			}
	    }


	    #endregion

        #region private methods

        private void SetPaddings()
        {
            // Replaces the outer panel's designer padding with the shared GuiHelper values; the
            // top edge uses PaddingTopBig.
            _tableLayoutPanelOuter.Padding = new Padding(GuiHelper.PaddingLeft, GuiHelper.PaddingTopBig, GuiHelper.PaddingRight, GuiHelper.PaddingBottom);
        }

        private void SetWorkItems()
        {
            // Gives the headline the controller's work item before SetBindings binds the
            // headline's Text.
            _headlineSuccessful.OwnerWorkItem = Controller.WorkItem;
        }

        private void SetBindings()
        {
            _headlineSuccessful.DataBindings.Add("Text", Controller.MigrationSummaryViewModel, "TopHintSuccessful");
            _xmlLabelSummarHeadline.DataBindings.Add("Text", Controller.MigrationSummaryViewModel, "SummaryHeadlineText");
            _xmlLabelSummaryAllText.DataBindings.Add("Text", Controller.MigrationSummaryViewModel, "SummaryAllText");
            _xmlLabelSummaryAllValue.DataBindings.Add("Text", Controller.MigrationSummaryViewModel, "SummaryAllValue");
            _xmlLabelSummarySuccessfulText.DataBindings.Add("Text", Controller.MigrationSummaryViewModel, "SummarySuccessfulText");
            _xmlLabelSummarySuccessfulValue.DataBindings.Add("Text", Controller.MigrationSummaryViewModel, "SummarySuccessfulValue");
            _xmlLabelSummaryNotMigratedText.DataBindings.Add("Text", Controller.MigrationSummaryViewModel, "SummaryNotMigratedText");
            _xmlLabelSummaryNotMigratedValue.DataBindings.Add("Text", Controller.MigrationSummaryViewModel, "SummaryNotMigratedValue");
            // Both the caption and value labels of a summary row bind Visible to the same view
            // model property, so a row shows or hides as a whole; the changed and excluded rows
            // below follow the same pattern.
            _xmlLabelSummaryNotMigratedText.DataBindings.Add("Visible", Controller.MigrationSummaryViewModel, "SummaryNotMigratedVisible");
            _xmlLabelSummaryNotMigratedValue.DataBindings.Add("Visible", Controller.MigrationSummaryViewModel, "SummaryNotMigratedVisible");
            _xmlLabelSummaryChangedText.DataBindings.Add("Text", Controller.MigrationSummaryViewModel, "SummaryChangedText");
            _xmlLabelSummaryChangedValue.DataBindings.Add("Text", Controller.MigrationSummaryViewModel, "SummaryChangedValue");
            _xmlLabelSummaryChangedText.DataBindings.Add("Visible", Controller.MigrationSummaryViewModel, "SummaryChangedVisible");
            _xmlLabelSummaryChangedValue.DataBindings.Add("Visible", Controller.MigrationSummaryViewModel, "SummaryChangedVisible");
            _xmlLabelSummaryExcludedText.DataBindings.Add("Text", Controller.MigrationSummaryViewModel, "SummaryExcludedText");
            _xmlLabelSummaryExcludedValue.DataBindings.Add("Text", Controller.MigrationSummaryViewModel, "SummaryExcludedValue");
            _xmlLabelSummaryExcludedText.DataBindings.Add("Visible", Controller.MigrationSummaryViewModel, "SummaryExcludedVisible");
            _xmlLabelSummaryExcludedValue.DataBindings.Add("Visible", Controller.MigrationSummaryViewModel, "SummaryExcludedVisible");
            _xmlLabelDocumentDifferenceHint.DataBindings.Add("Text", Controller.MigrationSummaryViewModel, "DocumentDifferenceHintText");
            _xmlLabelNotMigratedDocumentsHeadline.DataBindings.Add("Text", Controller.MigrationSummaryViewModel, "NotMigratedDocumentsHeadlineText");
            _xmlLabelNotMigratedDocuments.DataBindings.Add("Text", Controller.MigrationSummaryViewModel, "NotMigratedDocumentsText");
            _xmlLabelInstructionHint.DataBindings.Add("Text", Controller.MigrationSummaryViewModel, "InstructionHint");
            _pictureBoxSuccessfulIcon.DataBindings.Add("Image", Controller.MigrationSummaryViewModel, "SuccessfulMigrationImage");
            // Binds this control's own IsMigrationSuccessful property, whose setter drives
            // SetControlVisibility, instead of binding each control's Visible separately.
            DataBindings.Add("IsMigrationSuccessful", Controller.MigrationSummaryViewModel, "IsMigrationSuccessful");

            // Suspends the error list's layout while six of its properties are bound, so it lays
            // itself out once at ResumeLayout.
            _errorDetailsView.SuspendLayout();
            _errorDetailsView.DataBindings.Add("BottomTextMiddle", Controller.ErrorDetailsViewModel, "EstimatedTimeText");
            _errorDetailsView.DataBindings.Add("ButtonVisible", Controller.ErrorDetailsViewModel, "ExecuteActionButtonVisible");
            _errorDetailsView.DataBindings.Add("ButtonText", Controller.ErrorDetailsViewModel, "ExecuteActionButtonText");
            _errorDetailsView.DataBindings.Add("ButtonImage", Controller.ErrorDetailsViewModel, "ExecuteActionButtonImage");
            _errorDetailsView.DataBindings.Add("ButtonActionKey", Controller.ErrorDetailsViewModel, "ExecuteActionButtonKey");
            // The error rows come from the ErrorDetailsViewModel rather than the summary view
            // model; the designer leaves Items as null until this binding supplies a value.
            _errorDetailsView.DataBindings.Add("Items", Controller.ErrorDetailsViewModel, "UiMigrationErrors");
            _errorDetailsView.ResumeLayout();

            // Each action section binds the whole panel's Visible and only the button's Enabled,
            // so a section can be hidden entirely or shown with its button disabled.
            _tableLayoutPanelDeltaMigration.DataBindings.Add("Visible", Controller.MigrationSummaryViewModel, "DeltaMigrationVisible");
            _roundedButtonStartDeltaMigration.DataBindings.Add("Enabled", Controller.MigrationSummaryViewModel, "DeltaMigrationEnabled");
            _xmlLabelDeltaMigrationHeadline.DataBindings.Add("Text", Controller.MigrationSummaryViewModel, "DeltaMigrationHeadlineText");
            _xmlLabelDeltaMigrationHint.DataBindings.Add("Text", Controller.MigrationSummaryViewModel, "DeltaMigrationHint");
            _roundedButtonStartDeltaMigration.DataBindings.Add("Text", Controller.MigrationSummaryViewModel, "DeltaMigrationButtonText");

            _tableLayoutPanelResetExport.DataBindings.Add("Visible", Controller.MigrationSummaryViewModel, "ResetExportVisible");
            _roundedButtonResetExport.DataBindings.Add("Enabled", Controller.MigrationSummaryViewModel, "ResetExportEnabled");
            _xmlLabelResetExportHeadline.DataBindings.Add("Text", Controller.MigrationSummaryViewModel, "ResetExportHeadlineText");
            _xmlLabelResetExportHint.DataBindings.Add("Text", Controller.MigrationSummaryViewModel, "ResetExportHint");
            _roundedButtonResetExport.DataBindings.Add("Text", Controller.MigrationSummaryViewModel, "ResetExportButtonText");
            _roundedButtonResetExport.DataBindings.Add("Image", Controller.MigrationSummaryViewModel, "ResetExportButtonImage");

            _tableLayoutPanelExportResult.DataBindings.Add("Visible", Controller.MigrationSummaryViewModel, "ExportResultVisible");
            _roundedButtonExportResult.DataBindings.Add("Enabled", Controller.MigrationSummaryViewModel, "ExportResultEnabled");
            _xmlLabelExportResultHeadline.DataBindings.Add("Text", Controller.MigrationSummaryViewModel, "ExportResultHeadlineText");
            _xmlLabelExportResultHint.DataBindings.Add("Text", Controller.MigrationSummaryViewModel, "ExportResultHint");
            _roundedButtonExportResult.DataBindings.Add("Text", Controller.MigrationSummaryViewModel, "ExportResultButtonText");

            // All five summary value labels and the instruction hint share one OnXmlLinkClicked
            // handler. Every handler added here has a matching removal in Dispose; a new
            // subscription needs a matching removal there too.
            _xmlLabelSummaryAllValue.LinkClicked += Controller.OnXmlLinkClicked;
            _xmlLabelSummarySuccessfulValue.LinkClicked += Controller.OnXmlLinkClicked;
            _xmlLabelSummaryNotMigratedValue.LinkClicked += Controller.OnXmlLinkClicked;
            _xmlLabelSummaryChangedValue.LinkClicked += Controller.OnXmlLinkClicked;
            _xmlLabelSummaryExcludedValue.LinkClicked += Controller.OnXmlLinkClicked;
            _errorDetailsView.LinkClicked += Controller.OnLinkClicked;
            _errorDetailsView.RestartMigrationButtonClicked += Controller.OnRestartMigrationButtonClicked;
            _xmlLabelInstructionHint.LinkClicked += Controller.OnXmlLinkClicked;
            _roundedButtonStartDeltaMigration.Click += Controller.OnStartDeltaMigrationClicked;
            _roundedButtonResetExport.Click += Controller.OnResetExportClicked;
            _roundedButtonExportResult.Click += Controller.OnExportResultClicked;
        }

        /// <summary>
        /// When the migration succeeded, only the icon and success headline show; otherwise the
        /// not-migrated headline, its text, the instruction hint and the error list show and the
        /// icon and headline are hidden. For example, false gives the error section Visible = true
        /// and the icon Visible = false.
        /// </summary>
        private void SetControlVisibility(bool isMigrationSuccessful)
	    {
	        _xmlLabelNotMigratedDocumentsHeadline.Visible = !isMigrationSuccessful;
	        _xmlLabelNotMigratedDocuments.Visible = !isMigrationSuccessful;
	        _xmlLabelInstructionHint.Visible = !isMigrationSuccessful;
	        _errorDetailsView.Visible = !isMigrationSuccessful;
            _pictureBoxSuccessfulIcon.Visible = isMigrationSuccessful;
            _headlineSuccessful.Visible = isMigrationSuccessful;
	    }



        private void SetFontSize()
        {
            // SetFontSize is not a TableLayoutPanel member, so it resolves to an extension method
            // from one of the imported namespaces and is applied to the outer panel.
            _tableLayoutPanelOuter.SetFontSize();
        }

        private void SetColors()
        {
            // Overrides the fixed background color set in InitializeComponent with the shared
            // GuiHelper color.
            _xmlLabelInstructionHint.BackColor = GuiHelper.LabelInstructionTextBackColor;
        }

        private void AddLexInformHandling(XmlLabel xmlLabel)
        {
            // Assigns the shared GuiHelper image set to the given label's Images; OnLoad calls it
            // only for the instruction hint.
            xmlLabel.Images = GuiHelper.XmlLabelImages;
        }


        #endregion
    }
}
