namespace PeldeRel.Migration.Wizard.Presentation.DataQuality
{
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    using PeldeRel.HelperLibrary.Controls.Winforms.Presentation;
    using PeldeRel.HelperLibrary.Controls.Winforms.Presentation.Common;
    using PeldeRel.Migration.Wizard.Base.Presentation.Common;
    using Torderel.Framework.ObjectBuilder;
    using Torderel.Framework.PresentationModel.SmartParts;

    partial class DataQualityView
    {
        /// <summary> 
        /// Erforderliche Designervariable.
        /// </summary>
        private IContainer components = null;

        private TableLayoutPanel _tableLayoutPanelOuter;
        private TableLayoutPanel _tableLayoutPanelResults;
        private PictureBox _pictureBoxResult;
        private TableLayoutPanel _tableLayoutPanelInstructions;
        private TableLayoutPanel _tableLayoutPanelUpdateDataQuality;
        private XmlLabel _xmlLabelInstruction;
        private RoundedButton _roundedButtonOpenDqTool;
        private XmlLabel _xmlLabelResult;
        private RoundedButton _roundedButtonUpdateDataQuality;
        private XmlLabel _xmlLabelUpdateDataQuality;
        private TableLayoutPanel _tableLayoutPanelWarningDetails;
        private PictureBox _pictureBoxNecessaryText;
        private XmlLabel _xmlLabelDetailsStammdaten;
        private XmlLabel _xmlLabelDetailsArp;
        private XmlLabel _xmlLabelDetailsErlediger;
        private XmlLabel _xmlLabelDetailsVm;
        private XmlLabel _xmlLabelDetailsVj;
        private PictureBox _pictureBoxRecommendedText;
        private XmlLabel _xmlLabelDetailsStatus;
        private CollapsiblePanel _collapsiblePanel;
        private TableLayoutPanel _tableLayoutPanelRecommendedWarnings;
        private TableLayoutPanel _tableLayoutPanelNecessaryWarnings;
        private XmlLabel _xmlLabelDetailsDeletedMandantData;
        private XmlLabel _xmlLabelNecessaryText;
        private XmlLabel _xmlLabelRecommendedText;

        #region Vom Komponenten-Designer generierter Code

        /// <summary> 
        /// Erforderliche Methode für die Designerunterstützung. 
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            _tableLayoutPanelOuter = new TableLayoutPanel();
            _tableLayoutPanelResults = new TableLayoutPanel();
            _pictureBoxResult = new PictureBox();
            _xmlLabelResult = new XmlLabel();
            _tableLayoutPanelWarningDetails = new TableLayoutPanel();
            _pictureBoxNecessaryText = new PictureBox();
            _pictureBoxRecommendedText = new PictureBox();
            _tableLayoutPanelRecommendedWarnings = new TableLayoutPanel();
            _xmlLabelDetailsErlediger = new XmlLabel();
            _xmlLabelDetailsStatus = new XmlLabel();
            _xmlLabelDetailsVj = new XmlLabel();
            _xmlLabelDetailsVm = new XmlLabel();
            _tableLayoutPanelNecessaryWarnings = new TableLayoutPanel();
            _xmlLabelDetailsArp = new XmlLabel();
            _xmlLabelDetailsStammdaten = new XmlLabel();
            _xmlLabelDetailsDeletedMandantData = new XmlLabel();
            _xmlLabelNecessaryText = new XmlLabel();
            _xmlLabelRecommendedText = new XmlLabel();
            _tableLayoutPanelInstructions = new TableLayoutPanel();
            _xmlLabelInstruction = new XmlLabel();
            _roundedButtonOpenDqTool = new RoundedButton();
            _tableLayoutPanelUpdateDataQuality = new TableLayoutPanel();
            _roundedButtonUpdateDataQuality = new RoundedButton();
            _xmlLabelUpdateDataQuality = new XmlLabel();
            _collapsiblePanel = new CollapsiblePanel();
            _tableLayoutPanelOuter.SuspendLayout();
            _tableLayoutPanelResults.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)_pictureBoxResult).BeginInit();
            _tableLayoutPanelWarningDetails.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)_pictureBoxNecessaryText).BeginInit();
            ((System.ComponentModel.ISupportInitialize)_pictureBoxRecommendedText).BeginInit();
            _tableLayoutPanelRecommendedWarnings.SuspendLayout();
            _tableLayoutPanelNecessaryWarnings.SuspendLayout();
            _tableLayoutPanelInstructions.SuspendLayout();
            _tableLayoutPanelUpdateDataQuality.SuspendLayout();
            SuspendLayout();
            // 
            // _tableLayoutPanelOuter
            // 
            _tableLayoutPanelOuter.AutoScroll = true;
            _tableLayoutPanelOuter.AutoSize = true;
            _tableLayoutPanelOuter.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            _tableLayoutPanelOuter.ColumnCount = 1;
            _tableLayoutPanelOuter.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            _tableLayoutPanelOuter.Controls.Add(_tableLayoutPanelResults, 0, 1);
            _tableLayoutPanelOuter.Controls.Add(_tableLayoutPanelWarningDetails, 0, 2);
            _tableLayoutPanelOuter.Controls.Add(_tableLayoutPanelInstructions, 0, 3);
            _tableLayoutPanelOuter.Controls.Add(_tableLayoutPanelUpdateDataQuality, 0, 4);
            _tableLayoutPanelOuter.Controls.Add(_collapsiblePanel, 0, 5);
            _tableLayoutPanelOuter.Dock = DockStyle.Fill;
            _tableLayoutPanelOuter.Location = new Point(0, 0);
            _tableLayoutPanelOuter.Margin = new Padding(0);
            _tableLayoutPanelOuter.Name = "_tableLayoutPanelOuter";
            _tableLayoutPanelOuter.RowCount = 7;
            _tableLayoutPanelOuter.RowStyles.Add(new RowStyle());
            _tableLayoutPanelOuter.RowStyles.Add(new RowStyle());
            _tableLayoutPanelOuter.RowStyles.Add(new RowStyle());
            _tableLayoutPanelOuter.RowStyles.Add(new RowStyle());
            _tableLayoutPanelOuter.RowStyles.Add(new RowStyle());
            _tableLayoutPanelOuter.RowStyles.Add(new RowStyle());
            _tableLayoutPanelOuter.RowStyles.Add(new RowStyle(SizeType.Absolute, 1F));
            _tableLayoutPanelOuter.Size = new Size(480, 346);
            _tableLayoutPanelOuter.TabIndex = 0;
            // 
            // _tableLayoutPanelResults
            // 
            _tableLayoutPanelResults.AutoSize = true;
            _tableLayoutPanelResults.ColumnCount = 2;
            _tableLayoutPanelResults.ColumnStyles.Add(new ColumnStyle());
            _tableLayoutPanelResults.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            _tableLayoutPanelResults.Controls.Add(_pictureBoxResult, 0, 0);
            _tableLayoutPanelResults.Controls.Add(_xmlLabelResult, 1, 0);
            _tableLayoutPanelResults.Dock = DockStyle.Fill;
            _tableLayoutPanelResults.Location = new Point(0, 20);
            _tableLayoutPanelResults.Margin = new Padding(0, 20, 0, 2);
            _tableLayoutPanelResults.Name = "_tableLayoutPanelResults";
            _tableLayoutPanelResults.RowCount = 1;
            _tableLayoutPanelResults.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            _tableLayoutPanelResults.Size = new Size(480, 22);
            _tableLayoutPanelResults.TabIndex = 1;
            // 
            // _pictureBoxResult
            // 
            _pictureBoxResult.Location = new Point(0, 3);
            _pictureBoxResult.Margin = new Padding(0, 3, 5, 0);
            _pictureBoxResult.Name = "_pictureBoxResult";
            _pictureBoxResult.Size = new Size(16, 16);
            _pictureBoxResult.TabIndex = 0;
            _pictureBoxResult.TabStop = false;
            // 
            // _xmlLabelResult
            // 
            _xmlLabelResult.AutoSize = true;
            _xmlLabelResult.Location = new Point(24, 3);
            _xmlLabelResult.MultiLineEnabled = true;
            _xmlLabelResult.Name = "_xmlLabelResult";
            _xmlLabelResult.Size = new Size(453, 16);
            _xmlLabelResult.TabIndex = 1;
            _xmlLabelResult.TabStop = false;
            _xmlLabelResult.Text = "xmlLabel2";
            _xmlLabelResult.TextAlignment = ContentAlignment.TopLeft;
            // 
            // _tableLayoutPanelWarningDetails
            // 
            _tableLayoutPanelWarningDetails.AutoSize = true;
            _tableLayoutPanelWarningDetails.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            _tableLayoutPanelWarningDetails.ColumnCount = 2;
            _tableLayoutPanelWarningDetails.ColumnStyles.Add(new ColumnStyle());
            _tableLayoutPanelWarningDetails.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            _tableLayoutPanelWarningDetails.Controls.Add(_pictureBoxNecessaryText, 0, 0);
            _tableLayoutPanelWarningDetails.Controls.Add(_pictureBoxRecommendedText, 0, 2);
            _tableLayoutPanelWarningDetails.Controls.Add(_tableLayoutPanelRecommendedWarnings, 1, 3);
            _tableLayoutPanelWarningDetails.Controls.Add(_tableLayoutPanelNecessaryWarnings, 1, 1);
            _tableLayoutPanelWarningDetails.Controls.Add(_xmlLabelNecessaryText, 1, 0);
            _tableLayoutPanelWarningDetails.Controls.Add(_xmlLabelRecommendedText, 1, 2);
            _tableLayoutPanelWarningDetails.Dock = DockStyle.Fill;
            _tableLayoutPanelWarningDetails.Location = new Point(24, 54);
            _tableLayoutPanelWarningDetails.Margin = new Padding(24, 10, 0, 0);
            _tableLayoutPanelWarningDetails.Name = "_tableLayoutPanelWarningDetails";
            _tableLayoutPanelWarningDetails.RowCount = 5;
            _tableLayoutPanelWarningDetails.RowStyles.Add(new RowStyle());
            _tableLayoutPanelWarningDetails.RowStyles.Add(new RowStyle());
            _tableLayoutPanelWarningDetails.RowStyles.Add(new RowStyle());
            _tableLayoutPanelWarningDetails.RowStyles.Add(new RowStyle());
            _tableLayoutPanelWarningDetails.RowStyles.Add(new RowStyle(SizeType.Absolute, 1F));
            _tableLayoutPanelWarningDetails.Size = new Size(456, 222);
            _tableLayoutPanelWarningDetails.TabIndex = 4;
            // 
            // _pictureBoxNecessaryText
            // 
            _pictureBoxNecessaryText.Location = new Point(0, 3);
            _pictureBoxNecessaryText.Margin = new Padding(0, 3, 3, 3);
            _pictureBoxNecessaryText.Name = "_pictureBoxNecessaryText";
            _pictureBoxNecessaryText.Size = new Size(16, 16);
            _pictureBoxNecessaryText.TabIndex = 6;
            _pictureBoxNecessaryText.TabStop = false;
            // 
            // _pictureBoxRecommendedText
            // 
            _pictureBoxRecommendedText.Location = new Point(0, 107);
            _pictureBoxRecommendedText.Margin = new Padding(0, 13, 3, 3);
            _pictureBoxRecommendedText.Name = "_pictureBoxRecommendedText";
            _pictureBoxRecommendedText.Size = new Size(16, 16);
            _pictureBoxRecommendedText.TabIndex = 10;
            _pictureBoxRecommendedText.TabStop = false;
            // 
            // _tableLayoutPanelRecommendedWarnings
            // 
            _tableLayoutPanelRecommendedWarnings.AutoSize = true;
            _tableLayoutPanelRecommendedWarnings.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            _tableLayoutPanelRecommendedWarnings.ColumnCount = 1;
            _tableLayoutPanelRecommendedWarnings.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            _tableLayoutPanelRecommendedWarnings.Controls.Add(_xmlLabelDetailsErlediger, 0, 0);
            _tableLayoutPanelRecommendedWarnings.Controls.Add(_xmlLabelDetailsStatus, 0, 1);
            _tableLayoutPanelRecommendedWarnings.Controls.Add(_xmlLabelDetailsVj, 0, 3);
            _tableLayoutPanelRecommendedWarnings.Controls.Add(_xmlLabelDetailsVm, 0, 2);
            _tableLayoutPanelRecommendedWarnings.Dock = DockStyle.Fill;
            _tableLayoutPanelRecommendedWarnings.Location = new Point(22, 129);
            _tableLayoutPanelRecommendedWarnings.Name = "_tableLayoutPanelRecommendedWarnings";
            _tableLayoutPanelRecommendedWarnings.RowCount = 5;
            _tableLayoutPanelRecommendedWarnings.RowStyles.Add(new RowStyle());
            _tableLayoutPanelRecommendedWarnings.RowStyles.Add(new RowStyle());
            _tableLayoutPanelRecommendedWarnings.RowStyles.Add(new RowStyle());
            _tableLayoutPanelRecommendedWarnings.RowStyles.Add(new RowStyle());
            _tableLayoutPanelRecommendedWarnings.RowStyles.Add(new RowStyle(SizeType.Absolute, 1F));
            _tableLayoutPanelRecommendedWarnings.Size = new Size(431, 89);
            _tableLayoutPanelRecommendedWarnings.TabIndex = 11;
            // 
            // _xmlLabelDetailsErlediger
            // 
            _xmlLabelDetailsErlediger.AutoSize = true;
            _xmlLabelDetailsErlediger.Location = new Point(3, 3);
            _xmlLabelDetailsErlediger.MultiLineEnabled = true;
            _xmlLabelDetailsErlediger.Name = "_xmlLabelDetailsErlediger";
            _xmlLabelDetailsErlediger.Size = new Size(425, 16);
            _xmlLabelDetailsErlediger.TabIndex = 2;
            _xmlLabelDetailsErlediger.TabStop = false;
            _xmlLabelDetailsErlediger.Text = "Erlediger";
            _xmlLabelDetailsErlediger.TextAlignment = ContentAlignment.TopLeft;
            // 
            // _xmlLabelDetailsStatus
            // 
            _xmlLabelDetailsStatus.AutoSize = true;
            _xmlLabelDetailsStatus.Location = new Point(3, 25);
            _xmlLabelDetailsStatus.MultiLineEnabled = true;
            _xmlLabelDetailsStatus.Name = "_xmlLabelDetailsStatus";
            _xmlLabelDetailsStatus.Size = new Size(425, 16);
            _xmlLabelDetailsStatus.TabIndex = 2;
            _xmlLabelDetailsStatus.TabStop = false;
            _xmlLabelDetailsStatus.Text = "Status";
            _xmlLabelDetailsStatus.TextAlignment = ContentAlignment.TopLeft;
            // 
            // _xmlLabelDetailsVj
            // 
            _xmlLabelDetailsVj.AutoSize = true;
            _xmlLabelDetailsVj.Location = new Point(3, 69);
            _xmlLabelDetailsVj.MultiLineEnabled = true;
            _xmlLabelDetailsVj.Name = "_xmlLabelDetailsVj";
            _xmlLabelDetailsVj.Size = new Size(425, 16);
            _xmlLabelDetailsVj.TabIndex = 4;
            _xmlLabelDetailsVj.TabStop = false;
            _xmlLabelDetailsVj.Text = "VJ";
            _xmlLabelDetailsVj.TextAlignment = ContentAlignment.TopLeft;
            // 
            // _xmlLabelDetailsVm
            // 
            _xmlLabelDetailsVm.AutoSize = true;
            _xmlLabelDetailsVm.Location = new Point(3, 47);
            _xmlLabelDetailsVm.MultiLineEnabled = true;
            _xmlLabelDetailsVm.Name = "_xmlLabelDetailsVm";
            _xmlLabelDetailsVm.Size = new Size(425, 16);
            _xmlLabelDetailsVm.TabIndex = 3;
            _xmlLabelDetailsVm.TabStop = false;
            _xmlLabelDetailsVm.Text = "VM";
            _xmlLabelDetailsVm.TextAlignment = ContentAlignment.TopLeft;
            // 
            // _tableLayoutPanelNecessaryWarnings
            // 
            _tableLayoutPanelNecessaryWarnings.AutoSize = true;
            _tableLayoutPanelNecessaryWarnings.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            _tableLayoutPanelNecessaryWarnings.ColumnCount = 1;
            _tableLayoutPanelNecessaryWarnings.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            _tableLayoutPanelNecessaryWarnings.Controls.Add(_xmlLabelDetailsArp, 0, 1);
            _tableLayoutPanelNecessaryWarnings.Controls.Add(_xmlLabelDetailsStammdaten, 0, 0);
            _tableLayoutPanelNecessaryWarnings.Controls.Add(_xmlLabelDetailsDeletedMandantData, 0, 2);
            _tableLayoutPanelNecessaryWarnings.Dock = DockStyle.Fill;
            _tableLayoutPanelNecessaryWarnings.Location = new Point(22, 25);
            _tableLayoutPanelNecessaryWarnings.Name = "_tableLayoutPanelNecessaryWarnings";
            _tableLayoutPanelNecessaryWarnings.RowCount = 3;
            _tableLayoutPanelNecessaryWarnings.RowStyles.Add(new RowStyle());
            _tableLayoutPanelNecessaryWarnings.RowStyles.Add(new RowStyle());
            _tableLayoutPanelNecessaryWarnings.RowStyles.Add(new RowStyle());
            _tableLayoutPanelNecessaryWarnings.Size = new Size(431, 66);
            _tableLayoutPanelNecessaryWarnings.TabIndex = 12;
            // 
            // _xmlLabelDetailsArp
            // 
            _xmlLabelDetailsArp.AutoSize = true;
            _xmlLabelDetailsArp.Location = new Point(3, 25);
            _xmlLabelDetailsArp.MultiLineEnabled = true;
            _xmlLabelDetailsArp.Name = "_xmlLabelDetailsArp";
            _xmlLabelDetailsArp.Size = new Size(425, 16);
            _xmlLabelDetailsArp.TabIndex = 1;
            _xmlLabelDetailsArp.TabStop = false;
            _xmlLabelDetailsArp.Text = "ARP";
            _xmlLabelDetailsArp.TextAlignment = ContentAlignment.TopLeft;
            // 
            // _xmlLabelDetailsStammdaten
            // 
            _xmlLabelDetailsStammdaten.AutoSize = true;
            _xmlLabelDetailsStammdaten.Location = new Point(3, 3);
            _xmlLabelDetailsStammdaten.MultiLineEnabled = true;
            _xmlLabelDetailsStammdaten.Name = "_xmlLabelDetailsStammdaten";
            _xmlLabelDetailsStammdaten.Size = new Size(425, 16);
            _xmlLabelDetailsStammdaten.TabIndex = 0;
            _xmlLabelDetailsStammdaten.TabStop = false;
            _xmlLabelDetailsStammdaten.Text = "Stammdaten";
            _xmlLabelDetailsStammdaten.TextAlignment = ContentAlignment.TopLeft;
            // 
            // _xmlLabelDetailsDeletedMandantData
            // 
            _xmlLabelDetailsDeletedMandantData.AutoSize = true;
            _xmlLabelDetailsDeletedMandantData.Location = new Point(3, 47);
            _xmlLabelDetailsDeletedMandantData.MultiLineEnabled = true;
            _xmlLabelDetailsDeletedMandantData.Name = "_xmlLabelDetailsDeletedMandantData";
            _xmlLabelDetailsDeletedMandantData.Size = new Size(425, 16);
            _xmlLabelDetailsDeletedMandantData.TabIndex = 2;
            _xmlLabelDetailsDeletedMandantData.TabStop = false;
            _xmlLabelDetailsDeletedMandantData.Text = "Gelöschte Mandanten";
            _xmlLabelDetailsDeletedMandantData.TextAlignment = ContentAlignment.TopLeft;
            // 
            // _xmlLabelNecessaryText
            // 
            _xmlLabelNecessaryText.AutoSize = true;
            _xmlLabelNecessaryText.Location = new Point(22, 3);
            _xmlLabelNecessaryText.MultiLineEnabled = true;
            _xmlLabelNecessaryText.Name = "_xmlLabelNecessaryText";
            _xmlLabelNecessaryText.Size = new Size(431, 16);
            _xmlLabelNecessaryText.TabIndex = 13;
            _xmlLabelNecessaryText.TabStop = false;
            _xmlLabelNecessaryText.Text = "Dringend empfohlen ...";
            _xmlLabelNecessaryText.TextAlignment = ContentAlignment.TopLeft;
            // 
            // _xmlLabelRecommendedText
            // 
            _xmlLabelRecommendedText.AutoSize = true;
            _xmlLabelRecommendedText.Location = new Point(22, 107);
            _xmlLabelRecommendedText.Margin = new Padding(3, 13, 3, 3);
            _xmlLabelRecommendedText.MultiLineEnabled = true;
            _xmlLabelRecommendedText.Name = "_xmlLabelRecommendedText";
            _xmlLabelRecommendedText.Size = new Size(431, 16);
            _xmlLabelRecommendedText.TabIndex = 14;
            _xmlLabelRecommendedText.TabStop = false;
            _xmlLabelRecommendedText.Text = "Empfohlen:";
            _xmlLabelRecommendedText.TextAlignment = ContentAlignment.TopLeft;
            // 
            // _tableLayoutPanelInstructions
            // 
            _tableLayoutPanelInstructions.AutoSize = true;
            _tableLayoutPanelInstructions.BackColor = Color.FromArgb(251, 251, 250);
            _tableLayoutPanelInstructions.ColumnCount = 1;
            _tableLayoutPanelInstructions.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            _tableLayoutPanelInstructions.Controls.Add(_xmlLabelInstruction, 0, 0);
            _tableLayoutPanelInstructions.Controls.Add(_roundedButtonOpenDqTool, 0, 1);
            _tableLayoutPanelInstructions.Dock = DockStyle.Fill;
            _tableLayoutPanelInstructions.Location = new Point(0, 286);
            _tableLayoutPanelInstructions.Margin = new Padding(0, 10, 0, 0);
            _tableLayoutPanelInstructions.Name = "_tableLayoutPanelInstructions";
            _tableLayoutPanelInstructions.RowCount = 2;
            _tableLayoutPanelInstructions.RowStyles.Add(new RowStyle());
            _tableLayoutPanelInstructions.RowStyles.Add(new RowStyle());
            _tableLayoutPanelInstructions.Size = new Size(480, 69);
            _tableLayoutPanelInstructions.TabIndex = 2;
            // 
            // _xmlLabelInstruction
            // 
            _xmlLabelInstruction.AutoSize = true;
            _xmlLabelInstruction.Location = new Point(10, 10);
            _xmlLabelInstruction.Margin = new Padding(10, 10, 3, 3);
            _xmlLabelInstruction.MultiLineEnabled = true;
            _xmlLabelInstruction.Name = "_xmlLabelInstruction";
            _xmlLabelInstruction.Size = new Size(467, 16);
            _xmlLabelInstruction.TabIndex = 0;
            _xmlLabelInstruction.TabStop = false;
            _xmlLabelInstruction.Text = "xmlLabel1";
            _xmlLabelInstruction.TextAlignment = ContentAlignment.TopLeft;
            // 
            // _roundedButtonOpenDqTool
            // 
            _roundedButtonOpenDqTool.Anchor = AnchorStyles.Left;
            _roundedButtonOpenDqTool.AutoSize = true;
            _roundedButtonOpenDqTool.Location = new Point(10, 34);
            _roundedButtonOpenDqTool.Margin = new Padding(10, 5, 3, 10);
            _roundedButtonOpenDqTool.MinimumSize = new Size(108, 25);
            _roundedButtonOpenDqTool.Name = "_roundedButtonOpenDqTool";
            _roundedButtonOpenDqTool.Size = new Size(108, 25);
            _roundedButtonOpenDqTool.TabIndex = 1;
            _roundedButtonOpenDqTool.Text = "roundedButton2";
            // 
            // _tableLayoutPanelUpdateDataQuality
            // 
            _tableLayoutPanelUpdateDataQuality.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            _tableLayoutPanelUpdateDataQuality.AutoSize = true;
            _tableLayoutPanelUpdateDataQuality.BackColor = Color.FromArgb(228, 227, 226);
            _tableLayoutPanelUpdateDataQuality.ColumnCount = 2;
            _tableLayoutPanelUpdateDataQuality.ColumnStyles.Add(new ColumnStyle());
            _tableLayoutPanelUpdateDataQuality.ColumnStyles.Add(new ColumnStyle());
            _tableLayoutPanelUpdateDataQuality.Controls.Add(_roundedButtonUpdateDataQuality, 1, 0);
            _tableLayoutPanelUpdateDataQuality.Controls.Add(_xmlLabelUpdateDataQuality, 0, 0);
            _tableLayoutPanelUpdateDataQuality.Location = new Point(296, 355);
            _tableLayoutPanelUpdateDataQuality.Margin = new Padding(0);
            _tableLayoutPanelUpdateDataQuality.Name = "_tableLayoutPanelUpdateDataQuality";
            _tableLayoutPanelUpdateDataQuality.RowCount = 1;
            _tableLayoutPanelUpdateDataQuality.RowStyles.Add(new RowStyle());
            _tableLayoutPanelUpdateDataQuality.Size = new Size(184, 37);
            _tableLayoutPanelUpdateDataQuality.TabIndex = 3;
            // 
            // _roundedButtonUpdateDataQuality
            // 
            _roundedButtonUpdateDataQuality.AutoSize = true;
            _roundedButtonUpdateDataQuality.Location = new Point(66, 6);
            _roundedButtonUpdateDataQuality.Margin = new Padding(3, 6, 10, 6);
            _roundedButtonUpdateDataQuality.MinimumSize = new Size(108, 25);
            _roundedButtonUpdateDataQuality.Name = "_roundedButtonUpdateDataQuality";
            _roundedButtonUpdateDataQuality.Size = new Size(108, 25);
            _roundedButtonUpdateDataQuality.TabIndex = 0;
            _roundedButtonUpdateDataQuality.Text = "roundedButton1";
            // 
            // _xmlLabelUpdateDataQuality
            // 
            _xmlLabelUpdateDataQuality.Anchor = AnchorStyles.Left;
            _xmlLabelUpdateDataQuality.AutoSize = true;
            _xmlLabelUpdateDataQuality.Location = new Point(10, 10);
            _xmlLabelUpdateDataQuality.Margin = new Padding(10, 3, 5, 3);
            _xmlLabelUpdateDataQuality.MultiLineEnabled = false;
            _xmlLabelUpdateDataQuality.Name = "_xmlLabelUpdateDataQuality";
            _xmlLabelUpdateDataQuality.Size = new Size(48, 16);
            _xmlLabelUpdateDataQuality.TabIndex = 1;
            _xmlLabelUpdateDataQuality.TabStop = false;
            _xmlLabelUpdateDataQuality.Text = "xmlLabel1";
            _xmlLabelUpdateDataQuality.TextAlignment = ContentAlignment.TopLeft;
            // 
            // _collapsiblePanel
            // 
            _collapsiblePanel.ActionText = "";
            _collapsiblePanel.AutoSize = true;
            _collapsiblePanel.Caption = "Details";
            _collapsiblePanel.Collapsed = true;
            _collapsiblePanel.DetailsText = "";
            _collapsiblePanel.Dock = DockStyle.Fill;
            _collapsiblePanel.IsCaptionBold = false;
            _collapsiblePanel.Location = new Point(0, 392);
            _collapsiblePanel.Margin = new Padding(0, 0, 5, 0);
            _collapsiblePanel.Name = "_collapsiblePanel";
            _collapsiblePanel.ProStContext = null;
            _collapsiblePanel.Size = new Size(475, 23);
            _collapsiblePanel.TabIndex = 5;
            // 
            // DataQualityView
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(_tableLayoutPanelOuter);
            Margin = new Padding(0);
            Name = "DataQualityView";
            Size = new Size(480, 346);
            _tableLayoutPanelOuter.ResumeLayout(false);
            _tableLayoutPanelOuter.PerformLayout();
            _tableLayoutPanelResults.ResumeLayout(false);
            _tableLayoutPanelResults.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)_pictureBoxResult).EndInit();
            _tableLayoutPanelWarningDetails.ResumeLayout(false);
            _tableLayoutPanelWarningDetails.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)_pictureBoxNecessaryText).EndInit();
            ((System.ComponentModel.ISupportInitialize)_pictureBoxRecommendedText).EndInit();
            _tableLayoutPanelRecommendedWarnings.ResumeLayout(false);
            _tableLayoutPanelRecommendedWarnings.PerformLayout();
            _tableLayoutPanelNecessaryWarnings.ResumeLayout(false);
            _tableLayoutPanelNecessaryWarnings.PerformLayout();
            _tableLayoutPanelInstructions.ResumeLayout(false);
            _tableLayoutPanelInstructions.PerformLayout();
            _tableLayoutPanelUpdateDataQuality.ResumeLayout(false);
            _tableLayoutPanelUpdateDataQuality.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion
    }
}
