/*
 * Shows a headline, a hint label and an error list for a migration wizard step, and is registered
 * under two smart part names so both pages use it. The constructor only lays out the designer
 * controls and sets font and padding; it never touches Controller. OnLoad then binds the labels to
 * Controller.ViewModel and the error list to Controller.ErrorDetailsViewModel, and wires three
 * events to controller handlers. Dispose removes those same three handlers, so Controller must
 * still be set when the control is disposed.
 */
using System;
using System.Windows.Forms;
using PeldeRel.HelperLibrary.Controls.Winforms.Presentation;
using PeldeRel.Migration.Wizard.Base.Presentation.Common;
using PeldeRel.Migration.Wizard.Export.Presentation.ErrorDetails;
using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.PresentationModel.SmartParts;

using LinkClickedEventArgs = System.Windows.Forms.LinkClickedEventArgs;

namespace PeldeRel.Migration.Wizard.Export.Presentation.MigrationDocuments
{
    /// <summary>
    /// View for <see cref="MigrationDocumentsController" />
    /// </summary>
    [SmartPartAttribute("PeldeRel.Migration.Wizard.Export.Presentation.MigrationExcludedDocumentsView")]
    [SmartPartAttribute("PeldeRel.Migration.Wizard.Export.Presentation.MigrationChangedDocumentsView")]
    public partial class MigrationDocumentsView : UserControl
    {
        #region Constructors
        
        /// <summary>
        /// Constructor
        /// </summary>
        public MigrationDocumentsView()
        {
            InitializeComponent();
            // Must follow InitializeComponent, because it adjusts the controls that call creates
            // inside the outer table panel.
            SetFontSize();
            // Replaces the outer panel's padding with the shared helper values, using the larger
            // top value.
            SetPaddings();
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets or sets the <see cref="MigrationDocumentsController" />
        /// </summary>
        [CreateNew]
        public MigrationDocumentsController Controller { get; set; }

        #endregion

        #region Overridden Methods
        
        /// <summary>
        /// <see cref="UserControl.OnLoad" />
        /// </summary>
        /// <param name="e"></param>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Controller and both view models are first read here, so they must be assigned before
            // the control loads.
            SetBindings();
        }

        #endregion
        
        #region Protected Methods

        /// <summary>
        /// <see cref="UserControl.Dispose" />
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // These three removals mirror the subscriptions in SetBindings and
                // AddLexInformHandling; if Controller is null, disposing throws.
                _errorDetailsView.RestartMigrationButtonClicked -= Controller.OnExecuteActionButtonClicked;
                _errorDetailsView.LinkClicked -= Controller.OnLinkClicked;
                _xmlLabelTopHint.LinkClicked -= Controller.OnActionLinkClicked;
                
                // components stays null unless designer components were added, hence the
                // null-conditional call.
                components?.Dispose();
            }
            
            base.Dispose(disposing);
        }

        #endregion
        
        #region Private Methods
        
        /// <summary>
        /// Sets the font size
        /// </summary>
        private void SetFontSize()
        {
            GuiHelper.SetFontSize(_tableLayoutPanelOuter);
        }

        /// <summary>
        /// Sets the paddings
        /// </summary>
        private void SetPaddings()
        {
            _tableLayoutPanelOuter.Padding = new Padding(GuiHelper.PaddingLeft, GuiHelper.PaddingTopBig, GuiHelper.PaddingRight, GuiHelper.PaddingBottom);
        }

        /// <summary>
        /// Sets the bindings
        /// </summary>
        private void SetBindings()
        {
            // The source member names are strings, so renaming a view model property breaks this
            // binding only at runtime.
            _xmlLabelHeadline.DataBindings.Add(nameof(Text), Controller.ViewModel, "HeadlineText");
            _xmlLabelTopHint.DataBindings.Add(nameof(Text), Controller.ViewModel, "TopHintText");

            // Layout is suspended while the six bindings below push their first values, so the
            // error view lays out once at ResumeLayout.
            _errorDetailsView.SuspendLayout();
            _errorDetailsView.DataBindings.Add(nameof(ErrorDetailsView.BottomTextMiddle), Controller.ErrorDetailsViewModel, "EstimatedTimeText");
            _errorDetailsView.DataBindings.Add(nameof(ErrorDetailsView.ButtonVisible), Controller.ErrorDetailsViewModel, "ExecuteActionButtonVisible");
            _errorDetailsView.DataBindings.Add(nameof(ErrorDetailsView.ButtonText), Controller.ErrorDetailsViewModel, "ExecuteActionButtonText");
            _errorDetailsView.DataBindings.Add(nameof(ErrorDetailsView.ButtonImage), Controller.ErrorDetailsViewModel, "ExecuteActionButtonImage");
            _errorDetailsView.DataBindings.Add(nameof(ErrorDetailsView.ButtonActionKey), Controller.ErrorDetailsViewModel, "ExecuteActionButtonKey");
            // Items starts as null from the designer and gets its errors only through this
            // binding.
            _errorDetailsView.DataBindings.Add(nameof(ErrorDetailsView.Items), Controller.ErrorDetailsViewModel, "UiMigrationErrors");
            _errorDetailsView.ResumeLayout();
            // Handlers are attached after the bindings, so the button and links already show bound
            // values when first usable.
            _errorDetailsView.RestartMigrationButtonClicked += Controller.OnExecuteActionButtonClicked;
            _errorDetailsView.LinkClicked += Controller.OnLinkClicked;
            
            // Only the top hint label gets link handling; the headline label has none.
            AddLexInformHandling(_xmlLabelTopHint);
        }

        /// <summary>
        /// Adds the Lex Inform handling for the given <see cref="XmlLabel" />
        /// </summary>
        /// <param name="xmlLabel"></param>
        private void AddLexInformHandling(XmlLabel xmlLabel)
        {
            xmlLabel.LinkClicked += Controller.OnActionLinkClicked;
            // Gives the label the shared image set from GuiHelper.
            xmlLabel.Images = GuiHelper.XmlLabelImages;
        }

        #endregion
    }
}
