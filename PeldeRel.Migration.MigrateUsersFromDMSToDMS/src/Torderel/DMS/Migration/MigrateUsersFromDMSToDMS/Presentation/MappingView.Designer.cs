namespace PeldeRel.Migration.MigrateUsersFromDMSToDMS.Presentation
{
  using PeldeRel.HelperLibrary.Controls.Winforms.Presentation;
  using PeldeRel.Migration.MigrateUsersFromDMSToDMS.Presentation;
  using Torderel.Framework.PresentationModel.SmartParts;
  using Torderel.Framework.ServiceModel;
  using Torderel.Framework.Windows.Forms;
  using System;
  using System.ComponentModel;
  using System.Drawing;
  using System.Linq;
  using System.Windows.Forms;

  [SmartPart("PeldeRel.Migration.MigrateUsersFromDMSToDMS.SmartParts.MappingSmartPart")]
  public class MappingView : UserControl
  {
    private IContainer components = null;

    private System.Windows.Forms.TableLayoutPanel _tableLayoutPanelOuter;

    private System.Windows.Forms.Button _buttonClose;

    private System.Windows.Forms.TableLayoutPanel _tableLayoutPanelInner;
    private System.Windows.Forms.ComboBox _cmbBoxDestinationDataPath;
    private System.Windows.Forms.ComboBox _cmbBoxSourceDataPath;
    private System.Windows.Forms.Button _buttonExecute;
    private System.Windows.Forms.Label _lblSourceDataPathHeadline;
    private System.Windows.Forms.Label _lblDestinationDataPathHeadline;
    private System.Windows.Forms.Label _lblMappingHeadLine;
    private System.Windows.Forms.PictureBox _pictureBoxWarning;
    private System.Windows.Forms.TableLayoutPanel _tableLayoutPanelInformation;
    private XmlLabel _lblMappingInfoText;

    #region Properties

    [ServiceDependency]
    public Torderel.Framework.PresentationModel.UIWorkItem WorkItem { get; set; }

    [ServiceDependency]
    public Torderel.Framework.ResourceDataModel.IResourceDataManager ResourceDataManager { get; set; }

    /// <summary>
    /// The controller belonging to this smart part.
    /// The smart part creates its own instance.
    /// </summary>
    [Torderel.Framework.ObjectBuilder.CreateNew] public MappingViewController Controller { get; set; }

    public PeldeRel.Migration.MigrateUsersFromDMSToDMS.Interface.BusinessObjects.DatapathInfos DatapathInfos { get; set; }
    private const int ToolTipAutoPopDelay = 3000;
    private const int ToolTipInitialDelay = 1000;
    private System.Collections.Generic.Dictionary<System.Windows.Forms.ComboBox, System.Windows.Forms.ToolTip> cmbToolTip = new System.Collections.Generic.Dictionary<System.Windows.Forms.ComboBox, System.Windows.Forms.ToolTip>();

    #endregion

    public MappingView()
    {
      this.InitializeComponent();
    }

    protected override void OnLoad(EventArgs e)
    {
      base.OnLoad(e);
      _lblMappingHeadLine.Text = ResourceDataManager.Get<string>("MappingViewHeadline");
      _lblMappingInfoText.Text = ResourceDataManager.Get<string>("MappingViewInfoText");
      _lblDestinationDataPathHeadline.Text = ResourceDataManager.Get<string>("HeadlineDestinationDataPath");
      _lblSourceDataPathHeadline.Text = ResourceDataManager.Get<string>("HeadlineSourceDataPath");

      var warningIcon = ResourceDataManager.Get<Icon>("SI_Warnung");
      _pictureBoxWarning.Image = DpiDrawUtil.GetScaledImageFromIcon(warningIcon);

      _buttonClose.Text = ResourceDataManager.Get<string>("ButtonCloseApplicationText");
      _buttonClose.Click += this.CloseApplication;

      _buttonExecute.Text = ResourceDataManager.Get<string>("ButtonExecuteText");
      _buttonExecute.Click += this.ExecuteUserAndSenderMigration;

      this._cmbBoxSourceDataPath.MouseHover += this.cmbBox_MouseHover;
      this._cmbBoxDestinationDataPath.MouseHover += this.cmbBox_MouseHover;

      DatapathInfos = Controller.GetDataPathPossibilities();

      this.FillDataPathComboBoxes();
    }

    private void cmbBox_MouseHover(object sender, EventArgs e)
    {
      var comboBox = (ComboBox)sender;
      if (!cmbToolTip.ContainsKey(comboBox))
      {
        ToolTip toolTip = new ToolTip();
        toolTip.ToolTipTitle = "Value";
        toolTip.UseFading = true;
        toolTip.UseAnimation = false;
        toolTip.IsBalloon = false;
        toolTip.ShowAlways = true;
        toolTip.AutoPopDelay = ToolTipAutoPopDelay;
        toolTip.InitialDelay = ToolTipInitialDelay;
        toolTip.ReshowDelay = 0;
        cmbToolTip.Add(comboBox, toolTip);
      }

      cmbToolTip[comboBox].SetToolTip(comboBox, (string)comboBox.SelectedItem);
    }

    private void FillDataPathComboBoxes()
    {
      if (DatapathInfos != null)
      {
        var activeDbPath = new System.Collections.Generic.List<string>() { DatapathInfos.ActiveDokAbDataPath };
        var sourceDataPathOptions = DatapathInfos.AllDokAbDataPaths.Except(activeDbPath);
        this._cmbBoxSourceDataPath.DataSource = sourceDataPathOptions.ToList();
        this._cmbBoxDestinationDataPath.DataSource = activeDbPath;
      }
    }

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
      if (disposing)
      {
        this._buttonClose.Click -= this.CloseApplication;
        this._buttonExecute.Click -= this.ExecuteUserAndSenderMigration;
        foreach (var toolTip in cmbToolTip.Values)
        {
          toolTip.Dispose();
        }
        cmbToolTip.Clear();
        components?.Dispose();
      }
      base.Dispose(disposing);
    }

    private void CloseApplication(object sender, EventArgs e)
    {
      ParentForm?.Close();
    }

    private void ExecuteUserAndSenderMigration(object sender, EventArgs e)
    {
      this.Controller.ExecuteUserAndSenderMigration((string)_cmbBoxSourceDataPath.SelectedItem, (string)_cmbBoxDestinationDataPath.SelectedItem);
    }

    private void InitializeComponent()
    {
      this._tableLayoutPanelOuter = new TableLayoutPanel();
      this._tableLayoutPanelInner = new TableLayoutPanel();
      this._cmbBoxDestinationDataPath = new ComboBox();
      this._cmbBoxSourceDataPath = new ComboBox();
      this._buttonExecute = new Button();
      this._lblSourceDataPathHeadline = new Label();
      this._lblDestinationDataPathHeadline = new Label();
      this._buttonClose = new Button();
      this._lblMappingHeadLine = new Label();
      this._tableLayoutPanelInformation = new TableLayoutPanel();
      this._lblMappingInfoText = new XmlLabel();
      this._pictureBoxWarning = new PictureBox();
      this._tableLayoutPanelOuter.SuspendLayout();
      this._tableLayoutPanelInner.SuspendLayout();
      this._tableLayoutPanelInformation.SuspendLayout();
      ((ISupportInitialize)this._pictureBoxWarning).BeginInit();
      this.SuspendLayout();
      // 
      // _tableLayoutPanelOuter
      // 
      this._tableLayoutPanelOuter.AutoSize = true;
      this._tableLayoutPanelOuter.AutoSizeMode = AutoSizeMode.GrowAndShrink;
      this._tableLayoutPanelOuter.ColumnCount = 1;
      this._tableLayoutPanelOuter.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
      this._tableLayoutPanelOuter.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
      this._tableLayoutPanelOuter.Controls.Add(this._tableLayoutPanelInner, 0, 2);
      this._tableLayoutPanelOuter.Controls.Add(this._buttonClose, 0, 3);
      this._tableLayoutPanelOuter.Controls.Add(this._lblMappingHeadLine, 0, 0);
      this._tableLayoutPanelOuter.Controls.Add(this._tableLayoutPanelInformation, 0, 1);
      this._tableLayoutPanelOuter.Dock = DockStyle.Fill;
      this._tableLayoutPanelOuter.Location = new Point(0, 0);
      this._tableLayoutPanelOuter.MinimumSize = new Size(700, 70);
      this._tableLayoutPanelOuter.Name = "_tableLayoutPanelOuter";
      this._tableLayoutPanelOuter.RowCount = 4;
      this._tableLayoutPanelOuter.RowStyles.Add(new RowStyle());
      this._tableLayoutPanelOuter.RowStyles.Add(new RowStyle());
      this._tableLayoutPanelOuter.RowStyles.Add(new RowStyle());
      this._tableLayoutPanelOuter.RowStyles.Add(new RowStyle());
      this._tableLayoutPanelOuter.Size = new Size(730, 150);
      this._tableLayoutPanelOuter.TabIndex = 0;
      // 
      // _tableLayoutPanelInner
      // 
      this._tableLayoutPanelInner.AutoSize = true;
      this._tableLayoutPanelInner.ColumnCount = 3;
      this._tableLayoutPanelInner.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
      this._tableLayoutPanelInner.ColumnStyles.Add(new ColumnStyle());
      this._tableLayoutPanelInner.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
      this._tableLayoutPanelInner.Controls.Add(this._cmbBoxDestinationDataPath, 2, 1);
      this._tableLayoutPanelInner.Controls.Add(this._cmbBoxSourceDataPath, 0, 1);
      this._tableLayoutPanelInner.Controls.Add(this._buttonExecute, 1, 1);
      this._tableLayoutPanelInner.Controls.Add(this._lblSourceDataPathHeadline, 0, 0);
      this._tableLayoutPanelInner.Controls.Add(this._lblDestinationDataPathHeadline, 2, 0);
      this._tableLayoutPanelInner.Dock = DockStyle.Fill;
      this._tableLayoutPanelInner.Font = new Font("Microsoft Sans Serif", 9.75F);
      this._tableLayoutPanelInner.Location = new Point(3, 57);
      this._tableLayoutPanelInner.Margin = new Padding(3, 5, 3, 3);
      this._tableLayoutPanelInner.MinimumSize = new Size(694, 32);
      this._tableLayoutPanelInner.Name = "_tableLayoutPanelInner";
      this._tableLayoutPanelInner.RowCount = 2;
      this._tableLayoutPanelInner.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
      this._tableLayoutPanelInner.RowStyles.Add(new RowStyle());
      this._tableLayoutPanelInner.Size = new Size(724, 52);
      this._tableLayoutPanelInner.TabIndex = 4;
      // 
      // _cmbBoxDestinationDataPath
      // 
      this._cmbBoxDestinationDataPath.Dock = DockStyle.Fill;
      this._cmbBoxDestinationDataPath.DropDownStyle = ComboBoxStyle.DropDownList;
      this._cmbBoxDestinationDataPath.Enabled = false;
      this._cmbBoxDestinationDataPath.Font = new Font("Microsoft Sans Serif", 9.75F);
      this._cmbBoxDestinationDataPath.FormattingEnabled = true;
      this._cmbBoxDestinationDataPath.Location = new Point(401, 23);
      this._cmbBoxDestinationDataPath.Name = "_cmbBoxDestinationDataPath";
      this._cmbBoxDestinationDataPath.Size = new Size(320, 24);
      this._cmbBoxDestinationDataPath.TabIndex = 7;
      // 
      // _cmbBoxSourceDataPath
      // 
      this._cmbBoxSourceDataPath.Dock = DockStyle.Fill;
      this._cmbBoxSourceDataPath.DropDownStyle = ComboBoxStyle.DropDownList;
      this._cmbBoxSourceDataPath.Font = new Font("Microsoft Sans Serif", 9.75F);
      this._cmbBoxSourceDataPath.FormattingEnabled = true;
      this._cmbBoxSourceDataPath.Location = new Point(3, 23);
      this._cmbBoxSourceDataPath.Name = "_cmbBoxSourceDataPath";
      this._cmbBoxSourceDataPath.Size = new Size(320, 24);
      this._cmbBoxSourceDataPath.TabIndex = 3;
      // 
      // _buttonExecute
      // 
      this._buttonExecute.Anchor = AnchorStyles.None;
      this._buttonExecute.AutoSize = true;
      this._buttonExecute.AutoSizeMode = AutoSizeMode.GrowAndShrink;
      this._buttonExecute.Font = new Font("Microsoft Sans Serif", 9.75F);
      this._buttonExecute.Location = new Point(329, 23);
      this._buttonExecute.Name = "_buttonExecute";
      this._buttonExecute.Size = new Size(66, 26);
      this._buttonExecute.TabIndex = 2;
      this._buttonExecute.Text = "Execute";
      this._buttonExecute.UseVisualStyleBackColor = true;
      // 
      // _lblSourceDataPathHeadline
      // 
      this._lblSourceDataPathHeadline.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
      this._lblSourceDataPathHeadline.AutoSize = true;
      this._lblSourceDataPathHeadline.Location = new Point(0, 4);
      this._lblSourceDataPathHeadline.Margin = new Padding(0, 0, 3, 0);
      this._lblSourceDataPathHeadline.Name = "_lblSourceDataPathHeadline";
      this._lblSourceDataPathHeadline.Size = new Size(109, 16);
      this._lblSourceDataPathHeadline.TabIndex = 4;
      this._lblSourceDataPathHeadline.Text = "Source Datapath";
      // 
      // _lblDestinationDataPathHeadline
      // 
      this._lblDestinationDataPathHeadline.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
      this._lblDestinationDataPathHeadline.AutoSize = true;
      this._lblDestinationDataPathHeadline.Location = new Point(398, 4);
      this._lblDestinationDataPathHeadline.Margin = new Padding(0, 0, 3, 0);
      this._lblDestinationDataPathHeadline.Name = "_lblDestinationDataPathHeadline";
      this._lblDestinationDataPathHeadline.Size = new Size(133, 16);
      this._lblDestinationDataPathHeadline.TabIndex = 6;
      this._lblDestinationDataPathHeadline.Text = "Destination Datapath";
      // 
      // _buttonClose
      // 
      this._buttonClose.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
      this._buttonClose.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
      this._buttonClose.Location = new Point(655, 121);
      this._buttonClose.Name = "_buttonClose";
      this._buttonClose.Size = new Size(72, 26);
      this._buttonClose.TabIndex = 2;
      this._buttonClose.Text = "beenden";
      this._buttonClose.UseVisualStyleBackColor = true;
      // 
      // _lblMappingHeadLine
      // 
      this._lblMappingHeadLine.AutoSize = true;
      this._lblMappingHeadLine.Font = new Font("Microsoft Sans Serif", 10F);
      this._lblMappingHeadLine.Location = new Point(3, 0);
      this._lblMappingHeadLine.Name = "_lblMappingHeadLine";
      this._lblMappingHeadLine.Size = new Size(64, 17);
      this._lblMappingHeadLine.TabIndex = 5;
      this._lblMappingHeadLine.Text = "Headline";
      // 
      // _tableLayoutPanelInformation
      // 
      this._tableLayoutPanelInformation.AutoSize = true;
      this._tableLayoutPanelInformation.ColumnCount = 2;
      this._tableLayoutPanelInformation.ColumnStyles.Add(new ColumnStyle());
      this._tableLayoutPanelInformation.ColumnStyles.Add(new ColumnStyle());
      this._tableLayoutPanelInformation.Controls.Add(this._lblMappingInfoText, 1, 0);
      this._tableLayoutPanelInformation.Controls.Add(this._pictureBoxWarning, 0, 0);
      this._tableLayoutPanelInformation.Dock = DockStyle.Fill;
      this._tableLayoutPanelInformation.Location = new Point(3, 27);
      this._tableLayoutPanelInformation.Margin = new Padding(3, 10, 3, 3);
      this._tableLayoutPanelInformation.Name = "_tableLayoutPanelInformation";
      this._tableLayoutPanelInformation.RowCount = 1;
      this._tableLayoutPanelInformation.RowStyles.Add(new RowStyle());
      this._tableLayoutPanelInformation.Size = new Size(724, 22);
      this._tableLayoutPanelInformation.TabIndex = 8;
      // 
      // _lblMappingInfoText
      // 
      this._lblMappingInfoText.AutoSize = true;
      this._lblMappingInfoText.AutoSizeMode = AutoSizeMode.GrowAndShrink;
      this._lblMappingInfoText.Dock = DockStyle.Fill;
      this._lblMappingInfoText.Location = new Point(22, 5);
      this._lblMappingInfoText.Margin = new Padding(3, 5, 3, 0);
      this._lblMappingInfoText.MultiLineEnabled = true;
      this._lblMappingInfoText.Name = "_lblMappingInfoText";
      this._lblMappingInfoText.Size = new Size(699, 17);
      this._lblMappingInfoText.TabIndex = 7;
      this._lblMappingInfoText.TabStop = false;
      this._lblMappingInfoText.Text = "Information";
      this._lblMappingInfoText.TextAlignment = ContentAlignment.TopLeft;
      // 
      // _pictureBoxWarning
      // 
      this._pictureBoxWarning.Dock = DockStyle.Fill;
      this._pictureBoxWarning.Location = new Point(3, 3);
      this._pictureBoxWarning.Margin = new Padding(3, 3, 0, 3);
      this._pictureBoxWarning.Name = "_pictureBoxWarning";
      this._pictureBoxWarning.Size = new Size(16, 16);
      this._pictureBoxWarning.TabIndex = 7;
      this._pictureBoxWarning.TabStop = false;
      // 
      // MappingView
      // 
      this.AutoScaleDimensions = new SizeF(6F, 13F);
      this.AutoScaleMode = AutoScaleMode.Font;
      this.AutoSize = true;
      this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
      this.Controls.Add(this._tableLayoutPanelOuter);
      this.Font = new Font("Microsoft Sans Serif", 8.25F);
      this.MinimumSize = new Size(700, 150);
      this.Name = "MappingView";
      this.Size = new Size(730, 150);
      this._tableLayoutPanelOuter.ResumeLayout(false);
      this._tableLayoutPanelOuter.PerformLayout();
      this._tableLayoutPanelInner.ResumeLayout(false);
      this._tableLayoutPanelInner.PerformLayout();
      this._tableLayoutPanelInformation.ResumeLayout(false);
      this._tableLayoutPanelInformation.PerformLayout();
      ((ISupportInitialize)this._pictureBoxWarning).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();
    }
  }
}
