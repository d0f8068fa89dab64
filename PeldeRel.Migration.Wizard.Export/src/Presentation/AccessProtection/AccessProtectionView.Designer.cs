namespace PeldeRel.Migration.Wizard.Export.Presentation.AccessProtection
{
  public partial class AccessProtectionView
  {
    /// <summary> 
    /// Variable needed by the Designer.
    /// </summary>
    private System.ComponentModel.IContainer components = null;
    private System.Windows.Forms.TableLayoutPanel _tableLayoutPanelAccessProtection;
    private PeldeRel.HelperLibrary.Controls.Winforms.Presentation.XmlLabel _xmlLabelShowInformationAgainDescription;
    private System.Windows.Forms.TableLayoutPanel _tableLayoutPanelAllRequirementsFulfilledCaption;
    private PeldeRel.Migration.Wizard.Base.Presentation.Common.CheckBoxControl _checkBoxControlArpProtection;
    private System.Windows.Forms.PictureBox _pictureBoxAllRequirementsFulfilled;
    private PeldeRel.HelperLibrary.Controls.Winforms.Presentation.XmlLabel _xmlLabelCaptionTransferArp;
    private PeldeRel.HelperLibrary.Controls.Winforms.Presentation.XmlLabel _xmlLabelCaptionAllRequirementsFulfilled;
    private System.Windows.Forms.TableLayoutPanel _tableLayoutPanelClientProtectionContent;
    private PeldeRel.HelperLibrary.Controls.Winforms.Presentation.XmlLabel _xmlLabelClientProtectionHint;
    private PeldeRel.HelperLibrary.Controls.Winforms.Presentation.Common.RoundedButton _roundedButtonShowClientProtectionOverview;
    private System.Windows.Forms.TableLayoutPanel _tableLayoutPanelDocumentProtection;
    private PeldeRel.HelperLibrary.Controls.Winforms.Presentation.XmlLabel _xmlLabelDocumentProtectionCaption;
    private System.Windows.Forms.TableLayoutPanel _tableLayoutPanelArpProtection;
    private System.Windows.Forms.TableLayoutPanel _tableLayoutPanelArpProtectionContent;
    private PeldeRel.HelperLibrary.Controls.Winforms.Presentation.XmlLabel _xmlLabelArpProtectionOverviewHint;
    private PeldeRel.HelperLibrary.Controls.Winforms.Presentation.Common.RoundedButton _roundedButtonShowArpProtectionOverview;
    private System.Windows.Forms.TableLayoutPanel _tableLayoutPanelClientProtection;
    private PeldeRel.Migration.Wizard.Base.Presentation.Common.CheckBoxControl _checkBoxControlClientProtection;
    private PeldeRel.HelperLibrary.Controls.Winforms.Presentation.XmlLabel _xmlLabelClientProtectionCaption;
    private System.Windows.Forms.TableLayoutPanel _tableLayoutPanelOuter;
    private System.Windows.Forms.TableLayoutPanel _tableLayoutPanelShowInformationAgain;
    private PeldeRel.Migration.Wizard.Base.Presentation.Common.CheckBoxControl _checkBoxControlDoNotShowInformationAgain;
    private PeldeRel.HelperLibrary.Controls.Winforms.Presentation.Common.RoundedButton _roundedButtonNextHint;
    private System.Windows.Forms.TableLayoutPanel _tableLayoutPanelDocumentProtectionContent;
    private PeldeRel.HelperLibrary.Controls.Winforms.Presentation.XmlLabel _xmlLabelDocumentProtectionHint;
    private PeldeRel.HelperLibrary.Controls.Winforms.Presentation.Common.RoundedButton _roundedButtonShowDocumentProtectionOverview;
    private PeldeRel.Migration.Wizard.Base.Presentation.Common.CheckBoxControl _checkBoxControlDocumentProtection;
    private System.Windows.Forms.TableLayoutPanel _tableLayoutPanelLawyerFileProtection;
    private PeldeRel.HelperLibrary.Controls.Winforms.Presentation.XmlLabel _xmlLabelLawyerFileProtectionCaption;
    private System.Windows.Forms.TableLayoutPanel _tableLayoutPanelLawyerFileProtectionContent;
    private PeldeRel.HelperLibrary.Controls.Winforms.Presentation.XmlLabel _xmlLabelLawyerFileProtectionHint;
    private PeldeRel.HelperLibrary.Controls.Winforms.Presentation.Common.RoundedButton _roundedButtonShowLawyerFileProtectionOverview;
    private PeldeRel.Migration.Wizard.Base.Presentation.Common.CheckBoxControl _checkBoxControlLawyerFileProtection;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
    private PeldeRel.HelperLibrary.Controls.Winforms.Presentation.XmlLabel _xmlLabelFolderTransferProtectionCaption;
    private System.Windows.Forms.TableLayoutPanel _tableLayoutPanelExportTransferFolderProtectionContent;
    private PeldeRel.HelperLibrary.Controls.Winforms.Presentation.XmlLabel _xmlLabelExportTransferFolderCaption;
    private PeldeRel.Migration.Wizard.Base.Presentation.Common.CheckBoxControl _checkBoxControlExportTransferFolderProtection;

    private void InitializeComponent()
    {
            this._tableLayoutPanelAccessProtection = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this._xmlLabelFolderTransferProtectionCaption = new PeldeRel.HelperLibrary.Controls.Winforms.Presentation.XmlLabel();
            this._tableLayoutPanelExportTransferFolderProtectionContent = new System.Windows.Forms.TableLayoutPanel();
            this._xmlLabelExportTransferFolderCaption = new PeldeRel.HelperLibrary.Controls.Winforms.Presentation.XmlLabel();
            this._checkBoxControlExportTransferFolderProtection = new PeldeRel.Migration.Wizard.Base.Presentation.Common.CheckBoxControl();
            this._tableLayoutPanelClientProtection = new System.Windows.Forms.TableLayoutPanel();
            this._xmlLabelClientProtectionCaption = new PeldeRel.HelperLibrary.Controls.Winforms.Presentation.XmlLabel();
            this._tableLayoutPanelClientProtectionContent = new System.Windows.Forms.TableLayoutPanel();
            this._xmlLabelClientProtectionHint = new PeldeRel.HelperLibrary.Controls.Winforms.Presentation.XmlLabel();
            this._roundedButtonShowClientProtectionOverview = new PeldeRel.HelperLibrary.Controls.Winforms.Presentation.Common.RoundedButton();
            this._checkBoxControlClientProtection = new PeldeRel.Migration.Wizard.Base.Presentation.Common.CheckBoxControl();
            this._tableLayoutPanelArpProtection = new System.Windows.Forms.TableLayoutPanel();
            this._xmlLabelCaptionTransferArp = new PeldeRel.HelperLibrary.Controls.Winforms.Presentation.XmlLabel();
            this._tableLayoutPanelArpProtectionContent = new System.Windows.Forms.TableLayoutPanel();
            this._xmlLabelArpProtectionOverviewHint = new PeldeRel.HelperLibrary.Controls.Winforms.Presentation.XmlLabel();
            this._roundedButtonShowArpProtectionOverview = new PeldeRel.HelperLibrary.Controls.Winforms.Presentation.Common.RoundedButton();
            this._checkBoxControlArpProtection = new PeldeRel.Migration.Wizard.Base.Presentation.Common.CheckBoxControl();
            this._tableLayoutPanelDocumentProtection = new System.Windows.Forms.TableLayoutPanel();
            this._xmlLabelDocumentProtectionCaption = new PeldeRel.HelperLibrary.Controls.Winforms.Presentation.XmlLabel();
            this._tableLayoutPanelDocumentProtectionContent = new System.Windows.Forms.TableLayoutPanel();
            this._xmlLabelDocumentProtectionHint = new PeldeRel.HelperLibrary.Controls.Winforms.Presentation.XmlLabel();
            this._roundedButtonShowDocumentProtectionOverview = new PeldeRel.HelperLibrary.Controls.Winforms.Presentation.Common.RoundedButton();
            this._checkBoxControlDocumentProtection = new PeldeRel.Migration.Wizard.Base.Presentation.Common.CheckBoxControl();
            this._tableLayoutPanelLawyerFileProtection = new System.Windows.Forms.TableLayoutPanel();
            this._xmlLabelLawyerFileProtectionCaption = new PeldeRel.HelperLibrary.Controls.Winforms.Presentation.XmlLabel();
            this._tableLayoutPanelLawyerFileProtectionContent = new System.Windows.Forms.TableLayoutPanel();
            this._xmlLabelLawyerFileProtectionHint = new PeldeRel.HelperLibrary.Controls.Winforms.Presentation.XmlLabel();
            this._roundedButtonShowLawyerFileProtectionOverview = new PeldeRel.HelperLibrary.Controls.Winforms.Presentation.Common.RoundedButton();
            this._checkBoxControlLawyerFileProtection = new PeldeRel.Migration.Wizard.Base.Presentation.Common.CheckBoxControl();
            this._xmlLabelShowInformationAgainDescription = new PeldeRel.HelperLibrary.Controls.Winforms.Presentation.XmlLabel();
            this._tableLayoutPanelAllRequirementsFulfilledCaption = new System.Windows.Forms.TableLayoutPanel();
            this._pictureBoxAllRequirementsFulfilled = new System.Windows.Forms.PictureBox();
            this._xmlLabelCaptionAllRequirementsFulfilled = new PeldeRel.HelperLibrary.Controls.Winforms.Presentation.XmlLabel();
            this._tableLayoutPanelOuter = new System.Windows.Forms.TableLayoutPanel();
            this._checkBoxControlDoNotShowInformationAgain = new PeldeRel.Migration.Wizard.Base.Presentation.Common.CheckBoxControl();
            this._tableLayoutPanelShowInformationAgain = new System.Windows.Forms.TableLayoutPanel();
            this._roundedButtonNextHint = new PeldeRel.HelperLibrary.Controls.Winforms.Presentation.Common.RoundedButton();
            this._tableLayoutPanelAccessProtection.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this._tableLayoutPanelExportTransferFolderProtectionContent.SuspendLayout();
            this._tableLayoutPanelClientProtection.SuspendLayout();
            this._tableLayoutPanelClientProtectionContent.SuspendLayout();
            this._tableLayoutPanelArpProtection.SuspendLayout();
            this._tableLayoutPanelArpProtectionContent.SuspendLayout();
            this._tableLayoutPanelDocumentProtection.SuspendLayout();
            this._tableLayoutPanelDocumentProtectionContent.SuspendLayout();
            this._tableLayoutPanelLawyerFileProtection.SuspendLayout();
            this._tableLayoutPanelLawyerFileProtectionContent.SuspendLayout();
            this._tableLayoutPanelAllRequirementsFulfilledCaption.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._pictureBoxAllRequirementsFulfilled)).BeginInit();
            this._tableLayoutPanelOuter.SuspendLayout();
            this._tableLayoutPanelShowInformationAgain.SuspendLayout();
            this.SuspendLayout();
            // 
            // _tableLayoutPanelAccessProtection
            // 
            this._tableLayoutPanelAccessProtection.AutoSize = true;
            this._tableLayoutPanelAccessProtection.ColumnCount = 1;
            this._tableLayoutPanelAccessProtection.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this._tableLayoutPanelAccessProtection.Controls.Add(this.tableLayoutPanel1, 0, 4);
            this._tableLayoutPanelAccessProtection.Controls.Add(this._tableLayoutPanelClientProtection, 0, 0);
            this._tableLayoutPanelAccessProtection.Controls.Add(this._tableLayoutPanelArpProtection, 0, 1);
            this._tableLayoutPanelAccessProtection.Controls.Add(this._tableLayoutPanelDocumentProtection, 0, 2);
            this._tableLayoutPanelAccessProtection.Controls.Add(this._tableLayoutPanelLawyerFileProtection, 0, 3);
            this._tableLayoutPanelAccessProtection.Dock = System.Windows.Forms.DockStyle.Fill;
            this._tableLayoutPanelAccessProtection.Location = new System.Drawing.Point(0, 122);
            this._tableLayoutPanelAccessProtection.Margin = new System.Windows.Forms.Padding(0);
            this._tableLayoutPanelAccessProtection.Name = "_tableLayoutPanelAccessProtection";
            this._tableLayoutPanelAccessProtection.RowCount = 5;
            this._tableLayoutPanelAccessProtection.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._tableLayoutPanelAccessProtection.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._tableLayoutPanelAccessProtection.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._tableLayoutPanelAccessProtection.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._tableLayoutPanelAccessProtection.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._tableLayoutPanelAccessProtection.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this._tableLayoutPanelAccessProtection.Size = new System.Drawing.Size(730, 604);
            this._tableLayoutPanelAccessProtection.TabIndex = 0;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.AutoSize = true;
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this._xmlLabelFolderTransferProtectionCaption, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this._tableLayoutPanelExportTransferFolderProtectionContent, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this._checkBoxControlExportTransferFolderProtection, 0, 2);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 599);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0, 15, 0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 3;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.Size = new System.Drawing.Size(730, 5);
            this.tableLayoutPanel1.TabIndex = 19;
            // 
            // _xmlLabelFolderTransferProtectionCaption
            // 
            this._xmlLabelFolderTransferProtectionCaption.AutoSize = true;
            this._xmlLabelFolderTransferProtectionCaption.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._xmlLabelFolderTransferProtectionCaption.Location = new System.Drawing.Point(2, 2);
            this._xmlLabelFolderTransferProtectionCaption.Margin = new System.Windows.Forms.Padding(2);
            this._xmlLabelFolderTransferProtectionCaption.MultiLineEnabled = true;
            this._xmlLabelFolderTransferProtectionCaption.Name = "_xmlLabelFolderTransferProtectionCaption";
            this._xmlLabelFolderTransferProtectionCaption.Size = new System.Drawing.Size(726, 19);
            this._xmlLabelFolderTransferProtectionCaption.TabIndex = 11;
            this._xmlLabelFolderTransferProtectionCaption.TabStop = false;
            this._xmlLabelFolderTransferProtectionCaption.Text = "Export- und Transferverzeichnis";
            this._xmlLabelFolderTransferProtectionCaption.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
            // 
            // _tableLayoutPanelExportTransferFolderProtectionContent
            // 
            this._tableLayoutPanelExportTransferFolderProtectionContent.AutoSize = true;
            this._tableLayoutPanelExportTransferFolderProtectionContent.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._tableLayoutPanelExportTransferFolderProtectionContent.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(251)))), ((int)(((byte)(251)))), ((int)(((byte)(250)))));
            this._tableLayoutPanelExportTransferFolderProtectionContent.ColumnCount = 1;
            this._tableLayoutPanelExportTransferFolderProtectionContent.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this._tableLayoutPanelExportTransferFolderProtectionContent.Controls.Add(this._xmlLabelExportTransferFolderCaption, 0, 0);
            this._tableLayoutPanelExportTransferFolderProtectionContent.Dock = System.Windows.Forms.DockStyle.Fill;
            this._tableLayoutPanelExportTransferFolderProtectionContent.Location = new System.Drawing.Point(0, 28);
            this._tableLayoutPanelExportTransferFolderProtectionContent.Margin = new System.Windows.Forms.Padding(0, 5, 0, 0);
            this._tableLayoutPanelExportTransferFolderProtectionContent.Name = "_tableLayoutPanelExportTransferFolderProtectionContent";
            this._tableLayoutPanelExportTransferFolderProtectionContent.Padding = new System.Windows.Forms.Padding(4, 5, 5, 5);
            this._tableLayoutPanelExportTransferFolderProtectionContent.RowCount = 2;
            this._tableLayoutPanelExportTransferFolderProtectionContent.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._tableLayoutPanelExportTransferFolderProtectionContent.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._tableLayoutPanelExportTransferFolderProtectionContent.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 16F));
            this._tableLayoutPanelExportTransferFolderProtectionContent.Size = new System.Drawing.Size(730, 32);
            this._tableLayoutPanelExportTransferFolderProtectionContent.TabIndex = 9;
            // 
            // _xmlLabelExportTransferFolderCaption
            // 
            this._xmlLabelExportTransferFolderCaption.AutoSize = true;
            this._xmlLabelExportTransferFolderCaption.Dock = System.Windows.Forms.DockStyle.Fill;
            this._xmlLabelExportTransferFolderCaption.Location = new System.Drawing.Point(7, 8);
            this._xmlLabelExportTransferFolderCaption.MultiLineEnabled = true;
            this._xmlLabelExportTransferFolderCaption.Name = "_xmlLabelExportTransferFolderCaption";
            this._xmlLabelExportTransferFolderCaption.Size = new System.Drawing.Size(715, 16);
            this._xmlLabelExportTransferFolderCaption.TabIndex = 0;
            this._xmlLabelExportTransferFolderCaption.TabStop = false;
            this._xmlLabelExportTransferFolderCaption.Text = "Überprüfen Sie in der Übersicht";
            this._xmlLabelExportTransferFolderCaption.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
            // 
            // _checkBoxControlExportTransferFolderProtection
            // 
            this._checkBoxControlExportTransferFolderProtection.AutoSize = true;
            this._checkBoxControlExportTransferFolderProtection.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._checkBoxControlExportTransferFolderProtection.Checked = false;
            this._checkBoxControlExportTransferFolderProtection.Dock = System.Windows.Forms.DockStyle.Fill;
            this._checkBoxControlExportTransferFolderProtection.Location = new System.Drawing.Point(0, 60);
            this._checkBoxControlExportTransferFolderProtection.Margin = new System.Windows.Forms.Padding(0, 0, 0, 3);
            this._checkBoxControlExportTransferFolderProtection.Name = "_checkBoxControlExportTransferFolderProtection";
            this._checkBoxControlExportTransferFolderProtection.Size = new System.Drawing.Size(730, 28);
            this._checkBoxControlExportTransferFolderProtection.TabIndex = 10;
            this._checkBoxControlExportTransferFolderProtection.Text = "Ich habe den Hinweis gelesen und verstanden. Ich schütze die Verzeichnisse entspr" +
    "echend.";
            // 
            // _tableLayoutPanelClientProtection
            // 
            this._tableLayoutPanelClientProtection.AutoSize = true;
            this._tableLayoutPanelClientProtection.ColumnCount = 1;
            this._tableLayoutPanelClientProtection.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this._tableLayoutPanelClientProtection.Controls.Add(this._xmlLabelClientProtectionCaption, 0, 0);
            this._tableLayoutPanelClientProtection.Controls.Add(this._tableLayoutPanelClientProtectionContent, 0, 1);
            this._tableLayoutPanelClientProtection.Controls.Add(this._checkBoxControlClientProtection, 0, 2);
            this._tableLayoutPanelClientProtection.Dock = System.Windows.Forms.DockStyle.Fill;
            this._tableLayoutPanelClientProtection.Location = new System.Drawing.Point(0, 15);
            this._tableLayoutPanelClientProtection.Margin = new System.Windows.Forms.Padding(0, 15, 0, 0);
            this._tableLayoutPanelClientProtection.Name = "_tableLayoutPanelClientProtection";
            this._tableLayoutPanelClientProtection.RowCount = 3;
            this._tableLayoutPanelClientProtection.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._tableLayoutPanelClientProtection.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._tableLayoutPanelClientProtection.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._tableLayoutPanelClientProtection.Size = new System.Drawing.Size(730, 131);
            this._tableLayoutPanelClientProtection.TabIndex = 16;
            // 
            // _xmlLabelClientProtectionCaption
            // 
            this._xmlLabelClientProtectionCaption.AutoSize = true;
            this._xmlLabelClientProtectionCaption.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._xmlLabelClientProtectionCaption.Location = new System.Drawing.Point(2, 2);
            this._xmlLabelClientProtectionCaption.Margin = new System.Windows.Forms.Padding(2);
            this._xmlLabelClientProtectionCaption.MultiLineEnabled = true;
            this._xmlLabelClientProtectionCaption.Name = "_xmlLabelClientProtectionCaption";
            this._xmlLabelClientProtectionCaption.Size = new System.Drawing.Size(726, 19);
            this._xmlLabelClientProtectionCaption.TabIndex = 11;
            this._xmlLabelClientProtectionCaption.TabStop = false;
            this._xmlLabelClientProtectionCaption.Text = "Zugriffsschutz aufgrund der Zuordnung zum Mandant";
            this._xmlLabelClientProtectionCaption.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
            // 
            // _tableLayoutPanelClientProtectionContent
            // 
            this._tableLayoutPanelClientProtectionContent.AutoSize = true;
            this._tableLayoutPanelClientProtectionContent.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._tableLayoutPanelClientProtectionContent.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(251)))), ((int)(((byte)(251)))), ((int)(((byte)(250)))));
            this._tableLayoutPanelClientProtectionContent.ColumnCount = 1;
            this._tableLayoutPanelClientProtectionContent.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this._tableLayoutPanelClientProtectionContent.Controls.Add(this._xmlLabelClientProtectionHint, 0, 0);
            this._tableLayoutPanelClientProtectionContent.Controls.Add(this._roundedButtonShowClientProtectionOverview, 0, 1);
            this._tableLayoutPanelClientProtectionContent.Dock = System.Windows.Forms.DockStyle.Fill;
            this._tableLayoutPanelClientProtectionContent.Location = new System.Drawing.Point(0, 28);
            this._tableLayoutPanelClientProtectionContent.Margin = new System.Windows.Forms.Padding(0, 5, 0, 0);
            this._tableLayoutPanelClientProtectionContent.Name = "_tableLayoutPanelClientProtectionContent";
            this._tableLayoutPanelClientProtectionContent.Padding = new System.Windows.Forms.Padding(4, 5, 5, 5);
            this._tableLayoutPanelClientProtectionContent.RowCount = 2;
            this._tableLayoutPanelClientProtectionContent.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._tableLayoutPanelClientProtectionContent.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._tableLayoutPanelClientProtectionContent.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 16F));
            this._tableLayoutPanelClientProtectionContent.Size = new System.Drawing.Size(730, 72);
            this._tableLayoutPanelClientProtectionContent.TabIndex = 9;
            // 
            // _xmlLabelClientProtectionHint
            // 
            this._xmlLabelClientProtectionHint.AutoSize = true;
            this._xmlLabelClientProtectionHint.Dock = System.Windows.Forms.DockStyle.Fill;
            this._xmlLabelClientProtectionHint.Location = new System.Drawing.Point(7, 8);
            this._xmlLabelClientProtectionHint.MultiLineEnabled = true;
            this._xmlLabelClientProtectionHint.Name = "_xmlLabelClientProtectionHint";
            this._xmlLabelClientProtectionHint.Size = new System.Drawing.Size(715, 16);
            this._xmlLabelClientProtectionHint.TabIndex = 0;
            this._xmlLabelClientProtectionHint.TabStop = false;
            this._xmlLabelClientProtectionHint.Text = "Überprüfen Sie in der Übersicht";
            this._xmlLabelClientProtectionHint.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
            // 
            // _roundedButtonShowClientProtectionOverview
            // 
            this._roundedButtonShowClientProtectionOverview.AutoSize = true;
            this._roundedButtonShowClientProtectionOverview.Location = new System.Drawing.Point(17, 32);
            this._roundedButtonShowClientProtectionOverview.Margin = new System.Windows.Forms.Padding(13, 5, 2, 10);
            this._roundedButtonShowClientProtectionOverview.MinimumSize = new System.Drawing.Size(123, 25);
            this._roundedButtonShowClientProtectionOverview.Name = "_roundedButtonShowClientProtectionOverview";
            this._roundedButtonShowClientProtectionOverview.Size = new System.Drawing.Size(123, 25);
            this._roundedButtonShowClientProtectionOverview.TabIndex = 1;
            this._roundedButtonShowClientProtectionOverview.Text = "Übersicht anzeigen";
            // 
            // _checkBoxControlClientProtection
            // 
            this._checkBoxControlClientProtection.AutoSize = true;
            this._checkBoxControlClientProtection.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._checkBoxControlClientProtection.Checked = false;
            this._checkBoxControlClientProtection.Dock = System.Windows.Forms.DockStyle.Fill;
            this._checkBoxControlClientProtection.Location = new System.Drawing.Point(0, 100);
            this._checkBoxControlClientProtection.Margin = new System.Windows.Forms.Padding(0, 0, 0, 3);
            this._checkBoxControlClientProtection.Name = "_checkBoxControlClientProtection";
            this._checkBoxControlClientProtection.Size = new System.Drawing.Size(730, 28);
            this._checkBoxControlClientProtection.TabIndex = 10;
            this._checkBoxControlClientProtection.Text = "Ich habe den Mandaten-Zugriffsschutz";
            // 
            // _tableLayoutPanelArpProtection
            // 
            this._tableLayoutPanelArpProtection.AutoSize = true;
            this._tableLayoutPanelArpProtection.ColumnCount = 1;
            this._tableLayoutPanelArpProtection.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this._tableLayoutPanelArpProtection.Controls.Add(this._xmlLabelCaptionTransferArp, 0, 0);
            this._tableLayoutPanelArpProtection.Controls.Add(this._tableLayoutPanelArpProtectionContent, 0, 1);
            this._tableLayoutPanelArpProtection.Controls.Add(this._checkBoxControlArpProtection, 0, 2);
            this._tableLayoutPanelArpProtection.Dock = System.Windows.Forms.DockStyle.Fill;
            this._tableLayoutPanelArpProtection.Location = new System.Drawing.Point(0, 166);
            this._tableLayoutPanelArpProtection.Margin = new System.Windows.Forms.Padding(0, 20, 0, 0);
            this._tableLayoutPanelArpProtection.Name = "_tableLayoutPanelArpProtection";
            this._tableLayoutPanelArpProtection.RowCount = 3;
            this._tableLayoutPanelArpProtection.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._tableLayoutPanelArpProtection.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._tableLayoutPanelArpProtection.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._tableLayoutPanelArpProtection.Size = new System.Drawing.Size(730, 126);
            this._tableLayoutPanelArpProtection.TabIndex = 15;
            // 
            // _xmlLabelCaptionTransferArp
            // 
            this._xmlLabelCaptionTransferArp.AutoSize = true;
            this._xmlLabelCaptionTransferArp.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._xmlLabelCaptionTransferArp.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._xmlLabelCaptionTransferArp.Location = new System.Drawing.Point(2, 2);
            this._xmlLabelCaptionTransferArp.Margin = new System.Windows.Forms.Padding(2);
            this._xmlLabelCaptionTransferArp.MultiLineEnabled = true;
            this._xmlLabelCaptionTransferArp.Name = "_xmlLabelCaptionTransferArp";
            this._xmlLabelCaptionTransferArp.Size = new System.Drawing.Size(726, 19);
            this._xmlLabelCaptionTransferArp.TabIndex = 0;
            this._xmlLabelCaptionTransferArp.TabStop = false;
            this._xmlLabelCaptionTransferArp.Text = "Zugriffsschutz aufgrund der Zuordnung zum Ablageort";
            this._xmlLabelCaptionTransferArp.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
            // 
            // _tableLayoutPanelArpProtectionContent
            // 
            this._tableLayoutPanelArpProtectionContent.AutoSize = true;
            this._tableLayoutPanelArpProtectionContent.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._tableLayoutPanelArpProtectionContent.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(251)))), ((int)(((byte)(251)))), ((int)(((byte)(250)))));
            this._tableLayoutPanelArpProtectionContent.ColumnCount = 1;
            this._tableLayoutPanelArpProtectionContent.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this._tableLayoutPanelArpProtectionContent.Controls.Add(this._xmlLabelArpProtectionOverviewHint, 0, 5);
            this._tableLayoutPanelArpProtectionContent.Controls.Add(this._roundedButtonShowArpProtectionOverview, 0, 6);
            this._tableLayoutPanelArpProtectionContent.Dock = System.Windows.Forms.DockStyle.Fill;
            this._tableLayoutPanelArpProtectionContent.Location = new System.Drawing.Point(0, 23);
            this._tableLayoutPanelArpProtectionContent.Margin = new System.Windows.Forms.Padding(0);
            this._tableLayoutPanelArpProtectionContent.Name = "_tableLayoutPanelArpProtectionContent";
            this._tableLayoutPanelArpProtectionContent.Padding = new System.Windows.Forms.Padding(4, 5, 5, 5);
            this._tableLayoutPanelArpProtectionContent.RowCount = 7;
            this._tableLayoutPanelArpProtectionContent.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._tableLayoutPanelArpProtectionContent.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._tableLayoutPanelArpProtectionContent.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._tableLayoutPanelArpProtectionContent.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._tableLayoutPanelArpProtectionContent.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._tableLayoutPanelArpProtectionContent.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._tableLayoutPanelArpProtectionContent.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._tableLayoutPanelArpProtectionContent.Size = new System.Drawing.Size(730, 72);
            this._tableLayoutPanelArpProtectionContent.TabIndex = 5;
            // 
            // _xmlLabelArpProtectionOverviewHint
            // 
            this._xmlLabelArpProtectionOverviewHint.AutoSize = true;
            this._xmlLabelArpProtectionOverviewHint.Location = new System.Drawing.Point(7, 8);
            this._xmlLabelArpProtectionOverviewHint.MultiLineEnabled = true;
            this._xmlLabelArpProtectionOverviewHint.Name = "_xmlLabelArpProtectionOverviewHint";
            this._xmlLabelArpProtectionOverviewHint.Size = new System.Drawing.Size(715, 16);
            this._xmlLabelArpProtectionOverviewHint.TabIndex = 1;
            this._xmlLabelArpProtectionOverviewHint.TabStop = false;
            this._xmlLabelArpProtectionOverviewHint.Text = "Setzen Sie anschließend auf die bisher";
            this._xmlLabelArpProtectionOverviewHint.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
            // 
            // _roundedButtonShowArpProtectionOverview
            // 
            this._roundedButtonShowArpProtectionOverview.AutoSize = true;
            this._roundedButtonShowArpProtectionOverview.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._roundedButtonShowArpProtectionOverview.Location = new System.Drawing.Point(17, 32);
            this._roundedButtonShowArpProtectionOverview.Margin = new System.Windows.Forms.Padding(13, 5, 2, 10);
            this._roundedButtonShowArpProtectionOverview.MinimumSize = new System.Drawing.Size(131, 25);
            this._roundedButtonShowArpProtectionOverview.Name = "_roundedButtonShowArpProtectionOverview";
            this._roundedButtonShowArpProtectionOverview.Size = new System.Drawing.Size(131, 25);
            this._roundedButtonShowArpProtectionOverview.TabIndex = 0;
            this._roundedButtonShowArpProtectionOverview.Text = "Zugriffsschutz prüfen";
            // 
            // _checkBoxControlArpProtection
            // 
            this._checkBoxControlArpProtection.AutoSize = true;
            this._checkBoxControlArpProtection.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._checkBoxControlArpProtection.Checked = false;
            this._checkBoxControlArpProtection.Dock = System.Windows.Forms.DockStyle.Fill;
            this._checkBoxControlArpProtection.Location = new System.Drawing.Point(0, 95);
            this._checkBoxControlArpProtection.Margin = new System.Windows.Forms.Padding(0, 0, 0, 3);
            this._checkBoxControlArpProtection.Name = "_checkBoxControlArpProtection";
            this._checkBoxControlArpProtection.Size = new System.Drawing.Size(730, 28);
            this._checkBoxControlArpProtection.TabIndex = 4;
            this._checkBoxControlArpProtection.Text = "Ich habe den Ablageort-Zugriffsschutz";
            // 
            // _tableLayoutPanelDocumentProtection
            // 
            this._tableLayoutPanelDocumentProtection.AutoSize = true;
            this._tableLayoutPanelDocumentProtection.ColumnCount = 1;
            this._tableLayoutPanelDocumentProtection.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this._tableLayoutPanelDocumentProtection.Controls.Add(this._xmlLabelDocumentProtectionCaption, 0, 0);
            this._tableLayoutPanelDocumentProtection.Controls.Add(this._tableLayoutPanelDocumentProtectionContent, 0, 1);
            this._tableLayoutPanelDocumentProtection.Controls.Add(this._checkBoxControlDocumentProtection, 0, 2);
            this._tableLayoutPanelDocumentProtection.Dock = System.Windows.Forms.DockStyle.Fill;
            this._tableLayoutPanelDocumentProtection.Location = new System.Drawing.Point(0, 312);
            this._tableLayoutPanelDocumentProtection.Margin = new System.Windows.Forms.Padding(0, 20, 0, 0);
            this._tableLayoutPanelDocumentProtection.Name = "_tableLayoutPanelDocumentProtection";
            this._tableLayoutPanelDocumentProtection.RowCount = 3;
            this._tableLayoutPanelDocumentProtection.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._tableLayoutPanelDocumentProtection.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._tableLayoutPanelDocumentProtection.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._tableLayoutPanelDocumentProtection.Size = new System.Drawing.Size(730, 126);
            this._tableLayoutPanelDocumentProtection.TabIndex = 14;
            // 
            // _xmlLabelDocumentProtectionCaption
            // 
            this._xmlLabelDocumentProtectionCaption.AutoSize = true;
            this._xmlLabelDocumentProtectionCaption.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._xmlLabelDocumentProtectionCaption.Location = new System.Drawing.Point(2, 2);
            this._xmlLabelDocumentProtectionCaption.Margin = new System.Windows.Forms.Padding(2);
            this._xmlLabelDocumentProtectionCaption.MultiLineEnabled = true;
            this._xmlLabelDocumentProtectionCaption.Name = "_xmlLabelDocumentProtectionCaption";
            this._xmlLabelDocumentProtectionCaption.Size = new System.Drawing.Size(726, 19);
            this._xmlLabelDocumentProtectionCaption.TabIndex = 13;
            this._xmlLabelDocumentProtectionCaption.TabStop = false;
            this._xmlLabelDocumentProtectionCaption.Text = "Zugriffsschutz aufgrund einzelner Dokumentsperren";
            this._xmlLabelDocumentProtectionCaption.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
            // 
            // _tableLayoutPanelDocumentProtectionContent
            // 
            this._tableLayoutPanelDocumentProtectionContent.AutoSize = true;
            this._tableLayoutPanelDocumentProtectionContent.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._tableLayoutPanelDocumentProtectionContent.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(251)))), ((int)(((byte)(251)))), ((int)(((byte)(250)))));
            this._tableLayoutPanelDocumentProtectionContent.ColumnCount = 1;
            this._tableLayoutPanelDocumentProtectionContent.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this._tableLayoutPanelDocumentProtectionContent.Controls.Add(this._xmlLabelDocumentProtectionHint, 0, 0);
            this._tableLayoutPanelDocumentProtectionContent.Controls.Add(this._roundedButtonShowDocumentProtectionOverview, 0, 1);
            this._tableLayoutPanelDocumentProtectionContent.Dock = System.Windows.Forms.DockStyle.Fill;
            this._tableLayoutPanelDocumentProtectionContent.Location = new System.Drawing.Point(0, 23);
            this._tableLayoutPanelDocumentProtectionContent.Margin = new System.Windows.Forms.Padding(0);
            this._tableLayoutPanelDocumentProtectionContent.Name = "_tableLayoutPanelDocumentProtectionContent";
            this._tableLayoutPanelDocumentProtectionContent.Padding = new System.Windows.Forms.Padding(4, 5, 5, 5);
            this._tableLayoutPanelDocumentProtectionContent.RowCount = 2;
            this._tableLayoutPanelDocumentProtectionContent.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._tableLayoutPanelDocumentProtectionContent.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._tableLayoutPanelDocumentProtectionContent.Size = new System.Drawing.Size(730, 72);
            this._tableLayoutPanelDocumentProtectionContent.TabIndex = 14;
            // 
            // _xmlLabelDocumentProtectionHint
            // 
            this._xmlLabelDocumentProtectionHint.AutoSize = true;
            this._xmlLabelDocumentProtectionHint.Location = new System.Drawing.Point(7, 8);
            this._xmlLabelDocumentProtectionHint.MultiLineEnabled = true;
            this._xmlLabelDocumentProtectionHint.Name = "_xmlLabelDocumentProtectionHint";
            this._xmlLabelDocumentProtectionHint.Size = new System.Drawing.Size(715, 16);
            this._xmlLabelDocumentProtectionHint.TabIndex = 0;
            this._xmlLabelDocumentProtectionHint.TabStop = false;
            this._xmlLabelDocumentProtectionHint.Text = "Prüfen Sie in der Übersicht";
            this._xmlLabelDocumentProtectionHint.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
            // 
            // _roundedButtonShowDocumentProtectionOverview
            // 
            this._roundedButtonShowDocumentProtectionOverview.AutoSize = true;
            this._roundedButtonShowDocumentProtectionOverview.Location = new System.Drawing.Point(17, 32);
            this._roundedButtonShowDocumentProtectionOverview.Margin = new System.Windows.Forms.Padding(13, 5, 2, 10);
            this._roundedButtonShowDocumentProtectionOverview.MinimumSize = new System.Drawing.Size(131, 25);
            this._roundedButtonShowDocumentProtectionOverview.Name = "_roundedButtonShowDocumentProtectionOverview";
            this._roundedButtonShowDocumentProtectionOverview.Size = new System.Drawing.Size(131, 25);
            this._roundedButtonShowDocumentProtectionOverview.TabIndex = 1;
            this._roundedButtonShowDocumentProtectionOverview.Text = "Zugriffsschutz prüfen";
            // 
            // _checkBoxControlDocumentProtection
            // 
            this._checkBoxControlDocumentProtection.AutoSize = true;
            this._checkBoxControlDocumentProtection.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._checkBoxControlDocumentProtection.Checked = false;
            this._checkBoxControlDocumentProtection.Dock = System.Windows.Forms.DockStyle.Fill;
            this._checkBoxControlDocumentProtection.Location = new System.Drawing.Point(0, 95);
            this._checkBoxControlDocumentProtection.Margin = new System.Windows.Forms.Padding(0, 0, 0, 3);
            this._checkBoxControlDocumentProtection.Name = "_checkBoxControlDocumentProtection";
            this._checkBoxControlDocumentProtection.Size = new System.Drawing.Size(730, 28);
            this._checkBoxControlDocumentProtection.TabIndex = 15;
            this._checkBoxControlDocumentProtection.Text = "Ich habe den Dokumenten-Zugriffsschutz";
            // 
            // _tableLayoutPanelLawyerFileProtection
            // 
            this._tableLayoutPanelLawyerFileProtection.AutoSize = true;
            this._tableLayoutPanelLawyerFileProtection.ColumnCount = 1;
            this._tableLayoutPanelLawyerFileProtection.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this._tableLayoutPanelLawyerFileProtection.Controls.Add(this._xmlLabelLawyerFileProtectionCaption, 0, 0);
            this._tableLayoutPanelLawyerFileProtection.Controls.Add(this._tableLayoutPanelLawyerFileProtectionContent, 0, 1);
            this._tableLayoutPanelLawyerFileProtection.Controls.Add(this._checkBoxControlLawyerFileProtection, 0, 2);
            this._tableLayoutPanelLawyerFileProtection.Dock = System.Windows.Forms.DockStyle.Fill;
            this._tableLayoutPanelLawyerFileProtection.Location = new System.Drawing.Point(0, 458);
            this._tableLayoutPanelLawyerFileProtection.Margin = new System.Windows.Forms.Padding(0, 20, 0, 0);
            this._tableLayoutPanelLawyerFileProtection.Name = "_tableLayoutPanelLawyerFileProtection";
            this._tableLayoutPanelLawyerFileProtection.RowCount = 3;
            this._tableLayoutPanelLawyerFileProtection.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._tableLayoutPanelLawyerFileProtection.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._tableLayoutPanelLawyerFileProtection.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._tableLayoutPanelLawyerFileProtection.Size = new System.Drawing.Size(730, 126);
            this._tableLayoutPanelLawyerFileProtection.TabIndex = 18;
            // 
            // _xmlLabelLawyerFileProtectionCaption
            // 
            this._xmlLabelLawyerFileProtectionCaption.AutoSize = true;
            this._xmlLabelLawyerFileProtectionCaption.Dock = System.Windows.Forms.DockStyle.Fill;
            this._xmlLabelLawyerFileProtectionCaption.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
            this._xmlLabelLawyerFileProtectionCaption.Location = new System.Drawing.Point(2, 2);
            this._xmlLabelLawyerFileProtectionCaption.Margin = new System.Windows.Forms.Padding(2);
            this._xmlLabelLawyerFileProtectionCaption.MultiLineEnabled = true;
            this._xmlLabelLawyerFileProtectionCaption.Name = "_xmlLabelLawyerFileProtectionCaption";
            this._xmlLabelLawyerFileProtectionCaption.Size = new System.Drawing.Size(726, 19);
            this._xmlLabelLawyerFileProtectionCaption.TabIndex = 0;
            this._xmlLabelLawyerFileProtectionCaption.TabStop = false;
            this._xmlLabelLawyerFileProtectionCaption.Text = "Zugriffsschutz aufgrund von Aktensperren";
            this._xmlLabelLawyerFileProtectionCaption.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
            // 
            // _tableLayoutPanelLawyerFileProtectionContent
            // 
            this._tableLayoutPanelLawyerFileProtectionContent.AutoSize = true;
            this._tableLayoutPanelLawyerFileProtectionContent.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._tableLayoutPanelLawyerFileProtectionContent.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(251)))), ((int)(((byte)(251)))), ((int)(((byte)(250)))));
            this._tableLayoutPanelLawyerFileProtectionContent.ColumnCount = 1;
            this._tableLayoutPanelLawyerFileProtectionContent.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this._tableLayoutPanelLawyerFileProtectionContent.Controls.Add(this._xmlLabelLawyerFileProtectionHint, 0, 0);
            this._tableLayoutPanelLawyerFileProtectionContent.Controls.Add(this._roundedButtonShowLawyerFileProtectionOverview, 0, 1);
            this._tableLayoutPanelLawyerFileProtectionContent.Dock = System.Windows.Forms.DockStyle.Fill;
            this._tableLayoutPanelLawyerFileProtectionContent.Location = new System.Drawing.Point(0, 23);
            this._tableLayoutPanelLawyerFileProtectionContent.Margin = new System.Windows.Forms.Padding(0);
            this._tableLayoutPanelLawyerFileProtectionContent.Name = "_tableLayoutPanelLawyerFileProtectionContent";
            this._tableLayoutPanelLawyerFileProtectionContent.Padding = new System.Windows.Forms.Padding(4, 5, 5, 5);
            this._tableLayoutPanelLawyerFileProtectionContent.RowCount = 2;
            this._tableLayoutPanelLawyerFileProtectionContent.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._tableLayoutPanelLawyerFileProtectionContent.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._tableLayoutPanelLawyerFileProtectionContent.Size = new System.Drawing.Size(730, 72);
            this._tableLayoutPanelLawyerFileProtectionContent.TabIndex = 1;
            // 
            // _xmlLabelLawyerFileProtectionHint
            // 
            this._xmlLabelLawyerFileProtectionHint.AutoSize = true;
            this._xmlLabelLawyerFileProtectionHint.Dock = System.Windows.Forms.DockStyle.Fill;
            this._xmlLabelLawyerFileProtectionHint.Location = new System.Drawing.Point(7, 8);
            this._xmlLabelLawyerFileProtectionHint.MultiLineEnabled = true;
            this._xmlLabelLawyerFileProtectionHint.Name = "_xmlLabelLawyerFileProtectionHint";
            this._xmlLabelLawyerFileProtectionHint.Size = new System.Drawing.Size(715, 16);
            this._xmlLabelLawyerFileProtectionHint.TabIndex = 0;
            this._xmlLabelLawyerFileProtectionHint.TabStop = false;
            this._xmlLabelLawyerFileProtectionHint.Text = "Schützen Sie die bisher geschützten Akten ";
            this._xmlLabelLawyerFileProtectionHint.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
            // 
            // _roundedButtonShowLawyerFileProtectionOverview
            // 
            this._roundedButtonShowLawyerFileProtectionOverview.AutoSize = true;
            this._roundedButtonShowLawyerFileProtectionOverview.Location = new System.Drawing.Point(17, 32);
            this._roundedButtonShowLawyerFileProtectionOverview.Margin = new System.Windows.Forms.Padding(13, 5, 2, 10);
            this._roundedButtonShowLawyerFileProtectionOverview.MinimumSize = new System.Drawing.Size(131, 25);
            this._roundedButtonShowLawyerFileProtectionOverview.Name = "_roundedButtonShowLawyerFileProtectionOverview";
            this._roundedButtonShowLawyerFileProtectionOverview.Size = new System.Drawing.Size(131, 25);
            this._roundedButtonShowLawyerFileProtectionOverview.TabIndex = 1;
            this._roundedButtonShowLawyerFileProtectionOverview.Text = "Zugriffsschutz prüfen";
            // 
            // _checkBoxControlLawyerFileProtection
            // 
            this._checkBoxControlLawyerFileProtection.AutoSize = true;
            this._checkBoxControlLawyerFileProtection.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._checkBoxControlLawyerFileProtection.Checked = false;
            this._checkBoxControlLawyerFileProtection.Dock = System.Windows.Forms.DockStyle.Fill;
            this._checkBoxControlLawyerFileProtection.Location = new System.Drawing.Point(0, 95);
            this._checkBoxControlLawyerFileProtection.Margin = new System.Windows.Forms.Padding(0, 0, 0, 3);
            this._checkBoxControlLawyerFileProtection.Name = "_checkBoxControlLawyerFileProtection";
            this._checkBoxControlLawyerFileProtection.Size = new System.Drawing.Size(730, 28);
            this._checkBoxControlLawyerFileProtection.TabIndex = 2;
            this._checkBoxControlLawyerFileProtection.Text = "Ich habe die Aktensperren";
            // 
            // _xmlLabelShowInformationAgainDescription
            // 
            this._xmlLabelShowInformationAgainDescription.AutoSize = true;
            this._xmlLabelShowInformationAgainDescription.Location = new System.Drawing.Point(13, 5);
            this._xmlLabelShowInformationAgainDescription.Margin = new System.Windows.Forms.Padding(13, 5, 13, 0);
            this._xmlLabelShowInformationAgainDescription.MultiLineEnabled = true;
            this._xmlLabelShowInformationAgainDescription.Name = "_xmlLabelShowInformationAgainDescription";
            this._xmlLabelShowInformationAgainDescription.Padding = new System.Windows.Forms.Padding(0, 3, 3, 3);
            this._xmlLabelShowInformationAgainDescription.Size = new System.Drawing.Size(704, 22);
            this._xmlLabelShowInformationAgainDescription.TabIndex = 0;
            this._xmlLabelShowInformationAgainDescription.TabStop = false;
            this._xmlLabelShowInformationAgainDescription.Text = "labelDescription";
            this._xmlLabelShowInformationAgainDescription.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
            // 
            // _tableLayoutPanelAllRequirementsFulfilledCaption
            // 
            this._tableLayoutPanelAllRequirementsFulfilledCaption.AutoSize = true;
            this._tableLayoutPanelAllRequirementsFulfilledCaption.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._tableLayoutPanelAllRequirementsFulfilledCaption.ColumnCount = 2;
            this._tableLayoutPanelAllRequirementsFulfilledCaption.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this._tableLayoutPanelAllRequirementsFulfilledCaption.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this._tableLayoutPanelAllRequirementsFulfilledCaption.Controls.Add(this._pictureBoxAllRequirementsFulfilled, 0, 0);
            this._tableLayoutPanelAllRequirementsFulfilledCaption.Controls.Add(this._xmlLabelCaptionAllRequirementsFulfilled, 1, 0);
            this._tableLayoutPanelAllRequirementsFulfilledCaption.Dock = System.Windows.Forms.DockStyle.Fill;
            this._tableLayoutPanelAllRequirementsFulfilledCaption.Location = new System.Drawing.Point(0, 0);
            this._tableLayoutPanelAllRequirementsFulfilledCaption.Margin = new System.Windows.Forms.Padding(0);
            this._tableLayoutPanelAllRequirementsFulfilledCaption.Name = "_tableLayoutPanelAllRequirementsFulfilledCaption";
            this._tableLayoutPanelAllRequirementsFulfilledCaption.RowCount = 1;
            this._tableLayoutPanelAllRequirementsFulfilledCaption.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._tableLayoutPanelAllRequirementsFulfilledCaption.Size = new System.Drawing.Size(730, 22);
            this._tableLayoutPanelAllRequirementsFulfilledCaption.TabIndex = 1;
            // 
            // _pictureBoxAllRequirementsFulfilled
            // 
            this._pictureBoxAllRequirementsFulfilled.Location = new System.Drawing.Point(0, 3);
            this._pictureBoxAllRequirementsFulfilled.Margin = new System.Windows.Forms.Padding(0, 3, 10, 3);
            this._pictureBoxAllRequirementsFulfilled.Name = "_pictureBoxAllRequirementsFulfilled";
            this._pictureBoxAllRequirementsFulfilled.Size = new System.Drawing.Size(16, 16);
            this._pictureBoxAllRequirementsFulfilled.TabIndex = 0;
            this._pictureBoxAllRequirementsFulfilled.TabStop = false;
            // 
            // _xmlLabelCaptionAllRequirementsFulfilled
            // 
            this._xmlLabelCaptionAllRequirementsFulfilled.AutoSize = true;
            this._xmlLabelCaptionAllRequirementsFulfilled.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._xmlLabelCaptionAllRequirementsFulfilled.Dock = System.Windows.Forms.DockStyle.Fill;
            this._xmlLabelCaptionAllRequirementsFulfilled.Location = new System.Drawing.Point(29, 3);
            this._xmlLabelCaptionAllRequirementsFulfilled.MultiLineEnabled = true;
            this._xmlLabelCaptionAllRequirementsFulfilled.Name = "_xmlLabelCaptionAllRequirementsFulfilled";
            this._xmlLabelCaptionAllRequirementsFulfilled.Size = new System.Drawing.Size(698, 16);
            this._xmlLabelCaptionAllRequirementsFulfilled.TabIndex = 1;
            this._xmlLabelCaptionAllRequirementsFulfilled.TabStop = false;
            this._xmlLabelCaptionAllRequirementsFulfilled.Text = "Voraussetzungen erfüllen";
            this._xmlLabelCaptionAllRequirementsFulfilled.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
            // 
            // _tableLayoutPanelOuter
            // 
            this._tableLayoutPanelOuter.AutoScroll = true;
            this._tableLayoutPanelOuter.AutoSize = true;
            this._tableLayoutPanelOuter.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._tableLayoutPanelOuter.ColumnCount = 1;
            this._tableLayoutPanelOuter.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this._tableLayoutPanelOuter.Controls.Add(this._checkBoxControlDoNotShowInformationAgain, 0, 3);
            this._tableLayoutPanelOuter.Controls.Add(this._tableLayoutPanelAccessProtection, 0, 4);
            this._tableLayoutPanelOuter.Controls.Add(this._tableLayoutPanelAllRequirementsFulfilledCaption, 0, 0);
            this._tableLayoutPanelOuter.Controls.Add(this._tableLayoutPanelShowInformationAgain, 0, 2);
            this._tableLayoutPanelOuter.Dock = System.Windows.Forms.DockStyle.Fill;
            this._tableLayoutPanelOuter.Location = new System.Drawing.Point(0, 0);
            this._tableLayoutPanelOuter.Margin = new System.Windows.Forms.Padding(0);
            this._tableLayoutPanelOuter.Name = "_tableLayoutPanelOuter";
            this._tableLayoutPanelOuter.RowCount = 6;
            this._tableLayoutPanelOuter.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._tableLayoutPanelOuter.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._tableLayoutPanelOuter.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._tableLayoutPanelOuter.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._tableLayoutPanelOuter.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._tableLayoutPanelOuter.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this._tableLayoutPanelOuter.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this._tableLayoutPanelOuter.Size = new System.Drawing.Size(747, 691);
            this._tableLayoutPanelOuter.TabIndex = 1;
            // 
            // _checkBoxControlDoNotShowInformationAgain
            // 
            this._checkBoxControlDoNotShowInformationAgain.AutoSize = true;
            this._checkBoxControlDoNotShowInformationAgain.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._checkBoxControlDoNotShowInformationAgain.Checked = false;
            this._checkBoxControlDoNotShowInformationAgain.Dock = System.Windows.Forms.DockStyle.Fill;
            this._checkBoxControlDoNotShowInformationAgain.Location = new System.Drawing.Point(6, 94);
            this._checkBoxControlDoNotShowInformationAgain.Margin = new System.Windows.Forms.Padding(6, 0, 0, 0);
            this._checkBoxControlDoNotShowInformationAgain.Name = "_checkBoxControlDoNotShowInformationAgain";
            this._checkBoxControlDoNotShowInformationAgain.Size = new System.Drawing.Size(724, 28);
            this._checkBoxControlDoNotShowInformationAgain.TabIndex = 0;
            this._checkBoxControlDoNotShowInformationAgain.Text = "Information zukünftig nicht";
            // 
            // _tableLayoutPanelShowInformationAgain
            // 
            this._tableLayoutPanelShowInformationAgain.AutoSize = true;
            this._tableLayoutPanelShowInformationAgain.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._tableLayoutPanelShowInformationAgain.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(238)))), ((int)(((byte)(140)))));
            this._tableLayoutPanelShowInformationAgain.ColumnCount = 1;
            this._tableLayoutPanelShowInformationAgain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this._tableLayoutPanelShowInformationAgain.Controls.Add(this._roundedButtonNextHint, 0, 1);
            this._tableLayoutPanelShowInformationAgain.Controls.Add(this._xmlLabelShowInformationAgainDescription, 0, 0);
            this._tableLayoutPanelShowInformationAgain.Dock = System.Windows.Forms.DockStyle.Fill;
            this._tableLayoutPanelShowInformationAgain.Enabled = false;
            this._tableLayoutPanelShowInformationAgain.Location = new System.Drawing.Point(0, 22);
            this._tableLayoutPanelShowInformationAgain.Margin = new System.Windows.Forms.Padding(0);
            this._tableLayoutPanelShowInformationAgain.Name = "_tableLayoutPanelShowInformationAgain";
            this._tableLayoutPanelShowInformationAgain.RowCount = 2;
            this._tableLayoutPanelShowInformationAgain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._tableLayoutPanelShowInformationAgain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._tableLayoutPanelShowInformationAgain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this._tableLayoutPanelShowInformationAgain.Size = new System.Drawing.Size(730, 72);
            this._tableLayoutPanelShowInformationAgain.TabIndex = 2;
            this._tableLayoutPanelShowInformationAgain.Visible = false;
            // 
            // _roundedButtonNextHint
            // 
            this._roundedButtonNextHint.AutoSize = true;
            this._roundedButtonNextHint.Location = new System.Drawing.Point(13, 37);
            this._roundedButtonNextHint.Margin = new System.Windows.Forms.Padding(13, 10, 0, 10);
            this._roundedButtonNextHint.MinimumSize = new System.Drawing.Size(80, 25);
            this._roundedButtonNextHint.Name = "_roundedButtonNextHint";
            this._roundedButtonNextHint.Size = new System.Drawing.Size(80, 25);
            this._roundedButtonNextHint.TabIndex = 1;
            this._roundedButtonNextHint.Text = "Weiter";
            // 
            // AccessProtectionView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._tableLayoutPanelOuter);
            this.Name = "AccessProtectionView";
            this.Size = new System.Drawing.Size(747, 691);
            this._tableLayoutPanelAccessProtection.ResumeLayout(false);
            this._tableLayoutPanelAccessProtection.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this._tableLayoutPanelExportTransferFolderProtectionContent.ResumeLayout(false);
            this._tableLayoutPanelExportTransferFolderProtectionContent.PerformLayout();
            this._tableLayoutPanelClientProtection.ResumeLayout(false);
            this._tableLayoutPanelClientProtection.PerformLayout();
            this._tableLayoutPanelClientProtectionContent.ResumeLayout(false);
            this._tableLayoutPanelClientProtectionContent.PerformLayout();
            this._tableLayoutPanelArpProtection.ResumeLayout(false);
            this._tableLayoutPanelArpProtection.PerformLayout();
            this._tableLayoutPanelArpProtectionContent.ResumeLayout(false);
            this._tableLayoutPanelArpProtectionContent.PerformLayout();
            this._tableLayoutPanelDocumentProtection.ResumeLayout(false);
            this._tableLayoutPanelDocumentProtection.PerformLayout();
            this._tableLayoutPanelDocumentProtectionContent.ResumeLayout(false);
            this._tableLayoutPanelDocumentProtectionContent.PerformLayout();
            this._tableLayoutPanelLawyerFileProtection.ResumeLayout(false);
            this._tableLayoutPanelLawyerFileProtection.PerformLayout();
            this._tableLayoutPanelLawyerFileProtectionContent.ResumeLayout(false);
            this._tableLayoutPanelLawyerFileProtectionContent.PerformLayout();
            this._tableLayoutPanelAllRequirementsFulfilledCaption.ResumeLayout(false);
            this._tableLayoutPanelAllRequirementsFulfilledCaption.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._pictureBoxAllRequirementsFulfilled)).EndInit();
            this._tableLayoutPanelOuter.ResumeLayout(false);
            this._tableLayoutPanelOuter.PerformLayout();
            this._tableLayoutPanelShowInformationAgain.ResumeLayout(false);
            this._tableLayoutPanelShowInformationAgain.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

    }
  }
}
