/*
 * A Windows Forms user control registered under two smart-part names, so the excluded-documents
 * and changed-documents screens share one layout: a headline, a hint label and an error-details
 * list stacked in a single-column table. The controller is injected after construction, so data
 * bindings and event wiring wait until OnLoad, and Dispose removes the same handlers again. All
 * displayed text and button state come from the controller's two view models through bindings by
 * property name.
 */
using PeldeRel.Migration.Wizard.Base.Interface.Presentation;
using PeldeRel.Migration.Wizard.Base.Presentation.Common;
using PeldeRel.Migration.Wizard.Presentation.ErrorDetails;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.PresentationModel.SmartParts;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace PeldeRel.Migration.Wizard.Presentation.MigrationDocuments
{
    [SmartPart("PeldeRel.Migration.Wizard.Presentation.MigrationExcludedDocumentsView")]
    [SmartPart("PeldeRel.Migration.Wizard.Presentation.MigrationChangedDocumentsView")]
    public class MigrationDocumentsView : UserControl
    {
        private IContainer components;
        private TableLayoutPanel _tableLayoutPanelOuter;
        private ErrorDetailsView _errorDetailsView;
        private PeldeRel.HelperLibrary.Controls.Winforms.Presentation.XmlLabel _xmlLabelTopHint;
        private PeldeRel.HelperLibrary.Controls.Winforms.Presentation.XmlLabel _xmlLabelHeadline;

        #region Constructors

        public MigrationDocumentsView()
        {
            // The controls must exist before font size and padding are applied to them.
            InitializeComponent();

            SetFontSize();
            SetPaddings();
        }

        #endregion

        #region Methods

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // Bindings are added here rather than in the constructor because Controller is set by
            // property injection, which can only happen after the constructor has run.
            SetBindings();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Removes exactly the handlers attached in SetBindings and AddLexInformHandling,
                // so the child controls stop referencing the controller's methods.
                _errorDetailsView.RestartMigrationButtonClicked -= Controller.OnExecuteActionButtonClicked;
                _errorDetailsView.LinkClicked -= Controller.OnLinkClicked;
                _xmlLabelTopHint.LinkClicked -= Controller.OnActionLinkClicked;

                components?.Dispose();
            }
            base.Dispose(disposing);
        }

        private void SetFontSize()
        {
            GuiHelper.SetFontSize(_tableLayoutPanelOuter);
        }

        private void SetPaddings()
        {
            _tableLayoutPanelOuter.Padding = new Padding(GuiHelper.PaddingLeft, GuiHelper.PaddingTopBig, GuiHelper.PaddingRight, GuiHelper.PaddingBottom);
        }

        private void SetBindings()
        {
            // Bindings name properties as strings, so renaming a view-model property breaks the
            // binding only at runtime.
            _xmlLabelHeadline.DataBindings.Add("Text", Controller.ViewModel, "HeadlineText");
            _xmlLabelTopHint.DataBindings.Add("Text", Controller.ViewModel, "TopHintText");

            // Layout is suspended while the six bindings push their first values, so the control
            // lays out once, on ResumeLayout.
            _errorDetailsView.SuspendLayout();
            _errorDetailsView.DataBindings.Add("BottomTextMiddle", Controller.ErrorDetailsViewModel, "EstimatedTimeText");
            _errorDetailsView.DataBindings.Add("ButtonVisible", Controller.ErrorDetailsViewModel, "ExecuteActionButtonVisible");
            _errorDetailsView.DataBindings.Add("ButtonText", Controller.ErrorDetailsViewModel, "ExecuteActionButtonText");
            _errorDetailsView.DataBindings.Add("ButtonImage", Controller.ErrorDetailsViewModel, "ExecuteActionButtonImage");
            _errorDetailsView.DataBindings.Add("ButtonActionKey", Controller.ErrorDetailsViewModel, "ExecuteActionButtonKey");
            _errorDetailsView.DataBindings.Add("Items", Controller.ErrorDetailsViewModel, "UiMigrationErrors");
            _errorDetailsView.ResumeLayout();

            _errorDetailsView.RestartMigrationButtonClicked += Controller.OnExecuteActionButtonClicked;
            _errorDetailsView.LinkClicked += Controller.OnLinkClicked;
            // Link clicks in the hint label are routed to OnActionLinkClicked.
            AddLexInformHandling(_xmlLabelTopHint);
        }

        private void AddLexInformHandling(PeldeRel.HelperLibrary.Controls.Winforms.Presentation.XmlLabel xmlLabel)
        {
            xmlLabel.LinkClicked += Controller.OnActionLinkClicked;
            // The label's inline images come from the shared GuiHelper set.
            xmlLabel.Images = GuiHelper.XmlLabelImages;
        }

        [CreateNew]
        public MigrationDocumentsController Controller { get; set; }

        /// <summary>
        /// Row 0 holds the headline and row 1 the hint, both sized to their content. Row 2, the
        /// error details, takes the remaining 100 percent of the height.
        /// </summary>
        private void InitializeComponent()
        {
            _tableLayoutPanelOuter = new TableLayoutPanel();
            _errorDetailsView = new ErrorDetailsView();
            _xmlLabelTopHint = new PeldeRel.HelperLibrary.Controls.Winforms.Presentation.XmlLabel();
            _xmlLabelHeadline = new PeldeRel.HelperLibrary.Controls.Winforms.Presentation.XmlLabel();
            _tableLayoutPanelOuter.SuspendLayout();
            SuspendLayout();
            _tableLayoutPanelOuter.ColumnCount = 1;
            _tableLayoutPanelOuter.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            _tableLayoutPanelOuter.Controls.Add(_errorDetailsView, 0, 2);
            _tableLayoutPanelOuter.Controls.Add(_xmlLabelTopHint, 0, 1);
            _tableLayoutPanelOuter.Controls.Add(_xmlLabelHeadline, 0, 0);
            _tableLayoutPanelOuter.Dock = DockStyle.Fill;
            _tableLayoutPanelOuter.Location = new System.Drawing.Point(0, 0);
            _tableLayoutPanelOuter.Margin = new Padding(0);
            _tableLayoutPanelOuter.Name = "_tableLayoutPanelOuter";
            _tableLayoutPanelOuter.RowCount = 3;
            _tableLayoutPanelOuter.RowStyles.Add(new RowStyle());
            _tableLayoutPanelOuter.RowStyles.Add(new RowStyle());
            _tableLayoutPanelOuter.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            _tableLayoutPanelOuter.Size = new System.Drawing.Size(794, 356);
            _tableLayoutPanelOuter.TabIndex = 0;
            _errorDetailsView.Anchor = (AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right;
            _errorDetailsView.BottomTextMiddle = "xmlLabelEstimatedTime";
            _errorDetailsView.ButtonActionKey = null;
            _errorDetailsView.ButtonEnabled = true;
            _errorDetailsView.ButtonImage = null;
            _errorDetailsView.ButtonText = "Button Text";
            _errorDetailsView.ButtonVisible = true;
            _errorDetailsView.Items = null;
            _errorDetailsView.Location = new System.Drawing.Point(0, 64);
            _errorDetailsView.Margin = new Padding(0, 15, 0, 0);
            _errorDetailsView.Name = "_errorDetailsView";
            _errorDetailsView.NoItemsText = null;
            _errorDetailsView.Size = new System.Drawing.Size(794, 292);
            _errorDetailsView.TabIndex = 0;
            _xmlLabelTopHint.AutoSize = true;
            _xmlLabelTopHint.Location = new System.Drawing.Point(3, 30);
            _xmlLabelTopHint.MultiLineEnabled = true;
            _xmlLabelTopHint.Name = "_xmlLabelTopHint";
            _xmlLabelTopHint.Size = new System.Drawing.Size(788, 16);
            _xmlLabelTopHint.TabIndex = 1;
            _xmlLabelTopHint.TabStop = false;
            _xmlLabelTopHint.Text = "xmlLabel1";
            _xmlLabelTopHint.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
            _xmlLabelHeadline.AutoSize = true;
            _xmlLabelHeadline.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            _xmlLabelHeadline.Location = new System.Drawing.Point(3, 3);
            _xmlLabelHeadline.Margin = new Padding(3, 3, 3, 5);
            _xmlLabelHeadline.MultiLineEnabled = true;
            _xmlLabelHeadline.Name = "_xmlLabelHeadline";
            _xmlLabelHeadline.Size = new System.Drawing.Size(788, 19);
            _xmlLabelHeadline.TabIndex = 2;
            _xmlLabelHeadline.TabStop = false;
            _xmlLabelHeadline.Text = "xmlLabel1";
            _xmlLabelHeadline.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(_tableLayoutPanelOuter);
            Name = "MigrationDocumentsView";
            Size = new System.Drawing.Size(794, 356);
            _tableLayoutPanelOuter.ResumeLayout(false);
            _tableLayoutPanelOuter.PerformLayout();
            ResumeLayout(false);

        }
        #endregion

    }
}
