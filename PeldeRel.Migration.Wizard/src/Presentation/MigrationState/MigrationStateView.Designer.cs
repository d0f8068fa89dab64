namespace PeldeRel.Migration.Wizard.Presentation.MigrationState
{
    using PeldeRel.HelperLibrary.Controls.Winforms.Presentation;
    using PeldeRel.HelperLibrary.Controls.Winforms.Presentation.Common;
    using PeldeRel.Migration.Wizard.Base.Presentation.Common;
    using PeldeRel.Migration.Wizard.Presentation.ErrorDetails;
    using Torderel.Framework.PresentationModel.SmartParts;
    using Torderel.Framework.Windows.Forms;
    using System.Windows.Forms;

    [SmartPart("PeldeRel.Migration.Wizard.Presentation.MigrationStateView")]
    public class MigrationStateView : UserControl
    {
        /// <summary>
        /// Initializes a new instance of the MigrationStateView class.
        /// </summary>
        public MigrationStateView()
        {
            this.SuspendLayout();
            InitializeComponent();
            SetInitialPaddings();
        }

        /// <summary>
        /// Gets/Sets the controller.
        /// </summary>
        [Torderel.Framework.ObjectBuilder.CreateNew]
        public MigrationStateController Controller { get; set; }

        #region UserControl methods

        /// <summary>
        /// Performs additional control layout.
        /// </summary>
        /// <param name="e">An EventArgs containing event data.</param>
        protected override void OnLoad(System.EventArgs e)
        {
            base.OnLoad(e);
            SetBindings();
            SetFontSize();
            this.ResumeLayout();
        }
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                _xmlLabelStateText.LinkClicked -= Controller.OnLinkClicked;
                _errorDetailsView.LinkClicked -= Controller.OnLinkClicked;

                components?.Dispose();
            }

            base.Dispose(disposing);
        }

        private void SetInitialPaddings()
        {
            int paddingTopAboveIcons = DpiDrawUtil.GetScaledValue(30);
            
            this.Padding = new Padding(GuiHelper.PaddingLeft, paddingTopAboveIcons, GuiHelper.PaddingRight, GuiHelper.PaddingBottom);
        }
        private void SetBindings()
        {
            //state binding
            _tableLayoutPanelState.DataBindings.Add("Visible", Controller.MigrationStateViewModel, "MigrationStateVisible");
            _pictureBoxState.DataBindings.Add("Image", Controller.MigrationStateViewModel, "MigrationStateImage", true);
            _xmlLabelStateCaption.DataBindings.Add("Text", Controller.MigrationStateViewModel, "MigrationStateCaption");
            _xmlLabelStateText.DataBindings.Add("Text", Controller.MigrationStateViewModel, "MigrationStateText");

            _labelTopText.DataBindings.Add("Text", Controller.MigrationStateViewModel, "TopText");
            _labelBottomText.DataBindings.Add("Text", Controller.MigrationStateViewModel, "BottomText");
            _estimatedDurationHintText.DataBindings.Add("Text", Controller.MigrationStateViewModel, "EstimatedDurationHintText");
            _estimatedDurationHintText.DataBindings.Add("Visible", Controller.MigrationStateViewModel, "EstimatedDurationHintTextVisible");
            _progressBar.DataBindings.Add("Maximum", Controller.MigrationStateViewModel, "ProgressBarMaximum");
            _progressBar.DataBindings.Add("Value", Controller.MigrationStateViewModel, "ProgressBarValue");
            _progressBar.DataBindings.Add("MaximumSecondary", Controller.MigrationStateViewModel, "ProgressBarBlocksValueMaximum");
            _progressBar.DataBindings.Add("ValueSecondary", Controller.MigrationStateViewModel, "ProgressBarBlocksValue");
            _progressBar.DataBindings.Add("Visible", Controller.MigrationStateViewModel, "ProgressBarIsVisible");
            _pictureBox.DataBindings.Add("Image", Controller.MigrationStateViewModel, "ProgressTimerImage");
            _pictureBox.DataBindings.Add("Visible", Controller.MigrationStateViewModel, "ProgressTimerIsVisible");
            _labelCaptionMigrationErrors.DataBindings.Add("Visible", Controller.MigrationStateViewModel, "ErrorDetailsVisible");
            _labelCaptionMigrationErrors.DataBindings.Add("Text", Controller.MigrationStateViewModel, "CaptionMigrationErrors");

            _errorDetailsView.SuspendLayout();
            _errorDetailsView.DataBindings.Add("Visible", Controller.MigrationStateViewModel, "ErrorDetailsVisible");
            _errorDetailsView.DataBindings.Add("ButtonVisible", Controller.ErrorDetailsViewModel, "ExecuteActionButtonVisible");
            _errorDetailsView.DataBindings.Add("NoItemsText", Controller.MigrationStateViewModel, "NoMigrationFailedDocumentsText");
            _errorDetailsView.DataBindings.Add("Items", Controller.ErrorDetailsViewModel, "UiMigrationErrors", true);
            _errorDetailsView.ResumeLayout();

            AddLexInformHandling(_xmlLabelStateText);
            AddLexInformHandling(_estimatedDurationHintText);

            _errorDetailsView.LinkClicked += Controller.OnLinkClicked;
        }

        private void SetFontSize()
        {
            _tableLayoutPanel.SetFontSize();
            _xmlLabelStateText.SetFontSize();
            _estimatedDurationHintText.SetFontSize();
            _labelCaptionMigrationErrors.SetFontSize();
        }

        private void AddLexInformHandling(XmlLabel xmlLabel)
        {
            xmlLabel.LinkClicked += Controller.OnLinkClicked;
            xmlLabel.Images = GuiHelper.XmlLabelImages;
        }

        #endregion

        #region Winforms Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this._tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this._tableLayoutPanelState = new System.Windows.Forms.TableLayoutPanel();
            this._pictureBoxState = new System.Windows.Forms.PictureBox();
            this._xmlLabelStateCaption = new PeldeRel.HelperLibrary.Controls.Winforms.Presentation.XmlLabel();
            this._xmlLabelStateText = new PeldeRel.HelperLibrary.Controls.Winforms.Presentation.XmlLabel();
            this._labelTopText = new PeldeRel.HelperLibrary.Controls.Winforms.Presentation.XmlLabel();
            this._pictureBox = new System.Windows.Forms.PictureBox();
            this._progressBar = new PeldeRel.HelperLibrary.Controls.Winforms.Presentation.Common.ProgressBar();
            this._labelBottomText = new PeldeRel.HelperLibrary.Controls.Winforms.Presentation.XmlLabel();
            this._estimatedDurationHintText = new PeldeRel.HelperLibrary.Controls.Winforms.Presentation.XmlLabel();
            this._labelCaptionMigrationErrors = new PeldeRel.HelperLibrary.Controls.Winforms.Presentation.XmlLabel();
            this._errorDetailsView = new ErrorDetailsView();
            this._tableLayoutPanel.SuspendLayout();
            this._tableLayoutPanelState.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._pictureBoxState)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._pictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // _tableLayoutPanel
            // 
            this._tableLayoutPanel.ColumnCount = 1;
            this._tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this._tableLayoutPanel.Controls.Add(this._tableLayoutPanelState, 0, 0);
            this._tableLayoutPanel.Controls.Add(this._labelTopText, 0, 1);
            this._tableLayoutPanel.Controls.Add(this._pictureBox, 0, 2);
            this._tableLayoutPanel.Controls.Add(this._progressBar, 0, 3);
            this._tableLayoutPanel.Controls.Add(this._labelBottomText, 0, 4);
            this._tableLayoutPanel.Controls.Add(this._estimatedDurationHintText, 0, 5);
            this._tableLayoutPanel.Controls.Add(this._labelCaptionMigrationErrors, 0, 6);
            this._tableLayoutPanel.Controls.Add(this._errorDetailsView, 0, 7);
            this._tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this._tableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this._tableLayoutPanel.Margin = new System.Windows.Forms.Padding(0);
            this._tableLayoutPanel.Name = "_tableLayoutPanel";
            this._tableLayoutPanel.RowCount = 9;
            this._tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this._tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 70F));
            this._tableLayoutPanel.Size = new System.Drawing.Size(851, 600);
            this._tableLayoutPanel.TabIndex = 0;
            // 
            // _tableLayoutPanelState
            // 
            this._tableLayoutPanelState.ColumnCount = 2;
            this._tableLayoutPanelState.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this._tableLayoutPanelState.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this._tableLayoutPanelState.Controls.Add(this._pictureBoxState, 0, 0);
            this._tableLayoutPanelState.Controls.Add(this._xmlLabelStateCaption, 1, 0);
            this._tableLayoutPanelState.Controls.Add(this._xmlLabelStateText, 1, 1);
            this._tableLayoutPanelState.Dock = System.Windows.Forms.DockStyle.Fill;
            this._tableLayoutPanelState.Location = new System.Drawing.Point(0, 0);
            this._tableLayoutPanelState.Margin = new System.Windows.Forms.Padding(0);
            this._tableLayoutPanelState.Name = "_tableLayoutPanelState";
            this._tableLayoutPanelState.RowCount = 2;
            this._tableLayoutPanelState.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._tableLayoutPanelState.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._tableLayoutPanelState.Size = new System.Drawing.Size(851, 110);
            this._tableLayoutPanelState.TabIndex = 3;
            // 
            // _pictureBoxState
            // 
            this._pictureBoxState.Location = new System.Drawing.Point(0, 0);
            this._pictureBoxState.Margin = new System.Windows.Forms.Padding(0, 0, 5, 0);
            this._pictureBoxState.Name = "_pictureBoxState";
            this._tableLayoutPanelState.SetRowSpan(this._pictureBoxState, 2);
            this._pictureBoxState.Size = new System.Drawing.Size(24, 24);
            this._pictureBoxState.TabIndex = 0;
            this._pictureBoxState.TabStop = false;
            // 
            // _xmlLabelStateCaption
            // 
            this._xmlLabelStateCaption.AutoSize = true;
            this._xmlLabelStateCaption.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._xmlLabelStateCaption.Location = new System.Drawing.Point(32, 3);
            this._xmlLabelStateCaption.MultiLineEnabled = true;
            this._xmlLabelStateCaption.Name = "_xmlLabelStateCaption";
            this._xmlLabelStateCaption.Size = new System.Drawing.Size(816, 21);
            this._xmlLabelStateCaption.TabIndex = 1;
            this._xmlLabelStateCaption.Text = "xmlLabel1";
            this._xmlLabelStateCaption.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
            // 
            // _xmlLabelStateText
            // 
            this._xmlLabelStateText.AutoSize = true;
            this._xmlLabelStateText.Location = new System.Drawing.Point(32, 30);
            this._xmlLabelStateText.MultiLineEnabled = true;
            this._xmlLabelStateText.Name = "_xmlLabelStateText";
            this._xmlLabelStateText.Size = new System.Drawing.Size(816, 16);
            this._xmlLabelStateText.TabIndex = 2;
            this._xmlLabelStateText.Text = "xmlLabel1";
            this._xmlLabelStateText.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
            // 
            // _labelTopText
            // 
            this._labelTopText.Anchor = System.Windows.Forms.AnchorStyles.None;
            this._labelTopText.AutoSize = true;
            this._labelTopText.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._labelTopText.Location = new System.Drawing.Point(410, 110);
            this._labelTopText.Margin = new System.Windows.Forms.Padding(0, 0, 0, 10);
            this._labelTopText.MultiLineEnabled = false;
            this._labelTopText.Name = "_labelTopText";
            this._labelTopText.Size = new System.Drawing.Size(31, 20);
            this._labelTopText.TabIndex = 0;
            this._labelTopText.Text = "Text";
            this._labelTopText.TextAlignment = System.Drawing.ContentAlignment.TopCenter;
            // 
            // _pictureBox
            // 
            this._pictureBox.Anchor = System.Windows.Forms.AnchorStyles.None;
            this._pictureBox.Location = new System.Drawing.Point(413, 146);
            this._pictureBox.Margin = new System.Windows.Forms.Padding(3, 6, 3, 7);
            this._pictureBox.Name = "_pictureBox";
            this._pictureBox.Size = new System.Drawing.Size(24, 24);
            this._pictureBox.TabIndex = 2;
            this._pictureBox.TabStop = false;
            // 
            // _progressBar
            // 
            this._progressBar.Anchor = System.Windows.Forms.AnchorStyles.None;
            this._progressBar.Location = new System.Drawing.Point(275, 180);
            this._progressBar.Maximum = 100;
            this._progressBar.Name = "_progressBar";
            this._progressBar.Size = new System.Drawing.Size(300, 31);
            this._progressBar.TabIndex = 0;
            this._progressBar.Value = 0;
            // 
            // _labelBottomText
            // 
            this._labelBottomText.Anchor = System.Windows.Forms.AnchorStyles.None;
            this._labelBottomText.AutoSize = true;
            this._labelBottomText.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._labelBottomText.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(123)))), ((int)(((byte)(123)))), ((int)(((byte)(123)))));
            this._labelBottomText.Location = new System.Drawing.Point(412, 224);
            this._labelBottomText.Margin = new System.Windows.Forms.Padding(0, 10, 0, 0);
            this._labelBottomText.MultiLineEnabled = false;
            this._labelBottomText.Name = "_labelBottomText";
            this._labelBottomText.Size = new System.Drawing.Size(27, 20);
            this._labelBottomText.TabIndex = 0;
            this._labelBottomText.Text = "Dokumente werden übernommen...";
            this._labelBottomText.TextAlignment = System.Drawing.ContentAlignment.TopCenter;
            // 
            // _estimatedDurationHintText
            // 
            this._estimatedDurationHintText.Anchor = System.Windows.Forms.AnchorStyles.None;
            this._estimatedDurationHintText.AutoSize = true;
            this._estimatedDurationHintText.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._estimatedDurationHintText.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(123)))), ((int)(((byte)(123)))), ((int)(((byte)(123)))));
            this._estimatedDurationHintText.Location = new System.Drawing.Point(412, 224);
            this._estimatedDurationHintText.Margin = new System.Windows.Forms.Padding(0, 10, 0, 0);
            this._estimatedDurationHintText.MultiLineEnabled = false;
            this._estimatedDurationHintText.Name = "_estimatedDurationHintText";
            this._estimatedDurationHintText.Size = new System.Drawing.Size(27, 20);
            this._estimatedDurationHintText.TabIndex = 0;
            this._estimatedDurationHintText.Text = "Weitere Informationen zur Dauer...";
            this._estimatedDurationHintText.TextAlignment = System.Drawing.ContentAlignment.TopCenter;
            // 
            // _labelCaptionMigrationErrors
            // 
            this._labelCaptionMigrationErrors.AutoSize = true;
            this._labelCaptionMigrationErrors.Location = new System.Drawing.Point(3, 274);
            this._labelCaptionMigrationErrors.Margin = new System.Windows.Forms.Padding(3, 30, 3, 10);
            this._labelCaptionMigrationErrors.MultiLineEnabled = true;
            this._labelCaptionMigrationErrors.Name = "_labelCaptionMigrationErrors";
            this._labelCaptionMigrationErrors.Size = new System.Drawing.Size(845, 16);
            this._labelCaptionMigrationErrors.TabIndex = 0;
            this._labelCaptionMigrationErrors.Text = "label1";
            this._labelCaptionMigrationErrors.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
            // 
            // _errorDetailsView
            // 
            this._errorDetailsView.AutoSize = true;
            this._errorDetailsView.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._errorDetailsView.BottomTextMiddle = "xmlLabelEstimatedTime";
            this._errorDetailsView.ButtonEnabled = true;
            this._errorDetailsView.ButtonImage = null;
            this._errorDetailsView.ButtonText = "Button Text";
            this._errorDetailsView.Dock = System.Windows.Forms.DockStyle.Fill;
            this._errorDetailsView.Items = null;
            this._errorDetailsView.Location = new System.Drawing.Point(3, 303);
            this._errorDetailsView.MaximumSize = new System.Drawing.Size(0, 350);
            this._errorDetailsView.MinimumSize = new System.Drawing.Size(0, 140);
            this._errorDetailsView.Name = "_errorDetailsView";
            this._errorDetailsView.NoItemsText = null;
            this._errorDetailsView.Size = new System.Drawing.Size(845, 224);
            this._errorDetailsView.TabIndex = 1;
            // 
            // MigrationStateView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._tableLayoutPanel);
            this.Name = "MigrationStateView";
            this.Size = new System.Drawing.Size(851, 600);
            this._tableLayoutPanel.ResumeLayout(false);
            this._tableLayoutPanel.PerformLayout();
            this._tableLayoutPanelState.ResumeLayout(false);
            this._tableLayoutPanelState.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._pictureBoxState)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._pictureBox)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.ComponentModel.IContainer components;
        private TableLayoutPanel _tableLayoutPanel;
        private XmlLabel _labelTopText;
        private XmlLabel _labelBottomText;
        private XmlLabel _estimatedDurationHintText;
        private PeldeRel.HelperLibrary.Controls.Winforms.Presentation.Common.ProgressBar _progressBar;
        private XmlLabel _labelCaptionMigrationErrors;
        private ErrorDetailsView _errorDetailsView;
        private PictureBox _pictureBox;
        private TableLayoutPanel _tableLayoutPanelState;
        private PictureBox _pictureBoxState;
        private XmlLabel _xmlLabelStateCaption;
        private XmlLabel _xmlLabelStateText;
    }
}
