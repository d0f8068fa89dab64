/*
 * Shows the pre-migration check summary as a modal window part: headline with image, document
 * counts for DMS classic, DMS, excluded and missing documents, an instruction text, a help hint
 * and one button. The injected controller supplies the view model, the work item and both click
 * handlers. On load the view binds every label to the view model and hooks up the controller's
 * handlers. It then reports its preferred size through the window info. After that, each resize
 * refreshes the size and raises RefreshSmartPartInfo so the host can adjust its window.
 */
using System;
using System.Windows.Forms;
using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.PresentationModel.SmartParts;
using Torderel.Framework.Windows.Forms;

namespace PeldeRel.Migration.Wizard.Presentation.CheckMigration
{
    /// <summary>
    /// Diese Klasse stellt die Ansicht zur Zusammenfassung einer
    /// Prüfung der Migrationsvoraussetzungen dar.
    /// </summary>
    [SmartPart("PeldeRel.Migration.Wizard.Presentation.CheckMigrationSummaryView")]
    public partial class CheckMigrationSummaryView : UserControl, ISmartPartInfoProvider
    {
        /// <summary>
        /// Handle für den Ladestatus.
        /// </summary>
        private bool _isLoaded;

        /// <summary>
        /// Controller.
        /// </summary>
        [CreateNew]
        public CheckMigrationSummaryController Controller { get; set; }

        /// <summary>
        /// Construktor.
        /// </summary>
        public CheckMigrationSummaryView()
        {
            // Builds the controls and the window info, which is set up as a centred, modal, fixed
            // dialog whose accept and cancel button is the show button.
            this.InitializeComponent();
        }

        /// <summary>
        /// Raised when the control is loaded.
        /// </summary>
        /// <param name="e">Event arguments.</param>
        protected override void OnLoad(EventArgs e)
        {
            // Everything below uses Controller, so it must be assigned before the control loads.
            base.OnLoad(e);

            _headlineTop.OwnerWorkItem = this.Controller.WorkItem;
            // The title is copied once here and is not bound, so later changes to WindowTitleText
            // do not reach the window.
            _windowSmartPartInfo.Title =
                this.Controller.CheckMigrationSummaryViewModel.WindowTitleText;

            // Runs once per load, because adding a second binding for the same control property
            // throws.
            this.SetBindings();

            // These subscriptions are removed in Dispose; both places must list the same handlers.
            _xmlLabelInstructionText.LinkClicked += this.Controller.OnLinkClicked;
            _roundedButtonShowMigrationState.Click += this.Controller.OnShowErrorListWithMissingDocumentsClicked;

            // Runs after binding, so PreferredSize already reflects the bound texts rather than
            // the placeholder texts.
            this.UpdateSize();

            // From here on, OnSizeChanged may resize the window; earlier size changes are skipped.
            _isLoaded = true;
        }

        /// <summary>
        /// Raised when the control is beeing disposed.
        /// </summary>
        /// <param name="disposing">If true, managed resources should be disposed.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Uses Controller again, so it must still be set when the control is disposed.
                _xmlLabelInstructionText.LinkClicked -= this.Controller.OnLinkClicked;
                _roundedButtonShowMigrationState.Click -= this.Controller.OnShowErrorListWithMissingDocumentsClicked;

                if ((this.components != null))
                {
                    this.components.Dispose();
                }
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Raised when the control is is resized.
        /// </summary>
        /// <param name="e">Event arguments.</param>
        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);

            // Size changes raised while the designer code sets this.Size, or before the controller
            // is ready, are ignored; OnLoad sets the size itself.
            if (!_isLoaded)
                return;

            // The control grows and shrinks with its content, so new bound texts change its size
            // and reach the host through this call.
            this.UpdateSize();
        }

        /// <summary>
        /// Bindet die Eigenschaften am Model.
        /// </summary>
        private void SetBindings()
        {
            // Each binding names a view model property as a string; a misspelled name fails only
            // at run time.
            _pictureBoxHeadline.DataBindings.Add(
                "Image",
                this.Controller.CheckMigrationSummaryViewModel,
                "ErrorImage");

            _headlineTop.DataBindings.Add(
                "Text",
                this.Controller.CheckMigrationSummaryViewModel,
                "HeadlineText");

            _headlineSummary.DataBindings.Add(
                "Text",
                this.Controller.CheckMigrationSummaryViewModel,
                "HeadlineSummaryText");

            _labelDocumentCountDmsClassicText.DataBindings.Add(
                "Text",
                this.Controller.CheckMigrationSummaryViewModel,
                "DocumentCountDmsClassicText");

            _labelDocumentCountDmsClassicValue.DataBindings.Add(
                "Text",
                this.Controller.CheckMigrationSummaryViewModel,
                "DocumentCountDmsClassicValue");

            _labelDocumentCountDmsText.DataBindings.Add(
                "Text",
                this.Controller.CheckMigrationSummaryViewModel,
                "DocumentCountDmsText");

            _labelDocumentCountDmsValue.DataBindings.Add(
                "Text",
                this.Controller.CheckMigrationSummaryViewModel,
                "DocumentCountDmsValue");

            _labelDocumentCountExcludedText.DataBindings.Add(
                "Text",
                this.Controller.CheckMigrationSummaryViewModel,
                "DocumentCountExcludedText");

            _labelDocumentCountExcludedValue.DataBindings.Add(
                "Text",
                this.Controller.CheckMigrationSummaryViewModel,
                "DocumentCountExcludedValue");

            _labelDocumentCountMissingText.DataBindings.Add(
                "Text",
                this.Controller.CheckMigrationSummaryViewModel,
                "DocumentCountMissingText");

            _labelDocumentCountMissingValue.DataBindings.Add(
                "Text",
                this.Controller.CheckMigrationSummaryViewModel,
                "DocumentCountMissingValue");

            _xmlLabelInstructionText.DataBindings.Add(
                "Text",
                this.Controller.CheckMigrationSummaryViewModel,
                "InstructionText");

            _xmlLabelGetHelpText.DataBindings.Add(
                "Text",
                this.Controller.CheckMigrationSummaryViewModel,
                "GetHelpText");

            _roundedButtonShowMigrationState.DataBindings.Add(
                "Text",
                this.Controller.CheckMigrationSummaryViewModel,
                "OpenMigrationStateButtonText");
        }

        /// <summary>
        /// Methode zur Anpassung der Größe.
        /// </summary>
        private void UpdateSize()
        {
            _windowSmartPartInfo.SizeIsClientSize = true;
            // Takes the layout's preferred size, which is marked as client size, so the window
            // frame comes on top of it.
            _windowSmartPartInfo.Size = this.PreferredSize;

            // Tells the host that the window info changed, so it can apply the new size.
            this.FireRefreshSmartPartInfo();
        }

        public ISmartPartInfo GetSmartPartInfo(Type smartPartInfoType)
        {
            // Returns the same window info for any requested type.
            return _windowSmartPartInfo;
        }

        public event EventHandler RefreshSmartPartInfo;

        private void FireRefreshSmartPartInfo()
        {
            RefreshSmartPartInfo?.Invoke(this, EventArgs.Empty);
        }
    }
}
