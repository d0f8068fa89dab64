namespace PeldeRel.Migration.Wizard.Presentation.AreaConfiguration
{
  partial class AreaNamesConfigurationView
  {
    /// <summary> 
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    private Torderel.Framework.Windows.Forms.WindowSmartPartInfo _windowSmartPartInfo;
    private System.Windows.Forms.TableLayoutPanel _tableLayoutPanelOuter;
    private Torderel.Framework.Windows.Controls.Headline2 _headline;
    private System.Windows.Forms.TableLayoutPanel _tableLayoutPanelAreas;
    private System.Windows.Forms.TableLayoutPanel _tableLayoutPanelButtons;
    private HelperLibrary.Controls.Winforms.Presentation.Common.RoundedButton _roundedButtonCancel;
    private HelperLibrary.Controls.Winforms.Presentation.Common.RoundedButton _roundedButtonOk;
    private HelperLibrary.Controls.Winforms.Presentation.XmlLabel _xmlLabelNameBrvCaption;
    private HelperLibrary.Controls.Winforms.Presentation.XmlLabel _xmlLabelAreaDescriptionCaption;
    private HelperLibrary.Controls.Winforms.Presentation.XmlLabel _xmlLabelAreaTypeLabel;
    private System.Windows.Forms.TableLayoutPanel _tableLayoutPanelAreaCaptions;
    private HelperLibrary.Controls.Winforms.Presentation.XmlLabel _xmlLabelDummy;

    #region Component Designer generated code

    /// <summary> 
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this._windowSmartPartInfo = new Torderel.Framework.Windows.Forms.WindowSmartPartInfo();
      this._roundedButtonOk = new PeldeRel.HelperLibrary.Controls.Winforms.Presentation.Common.RoundedButton();
      this._tableLayoutPanelOuter = new System.Windows.Forms.TableLayoutPanel();
      this._headline = new Torderel.Framework.Windows.Controls.Headline2();
      this._tableLayoutPanelButtons = new System.Windows.Forms.TableLayoutPanel();
      this._roundedButtonCancel = new PeldeRel.HelperLibrary.Controls.Winforms.Presentation.Common.RoundedButton();
      this._tableLayoutPanelAreas = new System.Windows.Forms.TableLayoutPanel();
      this._xmlLabelDummy = new PeldeRel.HelperLibrary.Controls.Winforms.Presentation.XmlLabel();
      this._tableLayoutPanelAreaCaptions = new System.Windows.Forms.TableLayoutPanel();
      this._xmlLabelAreaDescriptionCaption = new PeldeRel.HelperLibrary.Controls.Winforms.Presentation.XmlLabel();
      this._xmlLabelAreaTypeLabel = new PeldeRel.HelperLibrary.Controls.Winforms.Presentation.XmlLabel();
      this._xmlLabelNameBrvCaption = new PeldeRel.HelperLibrary.Controls.Winforms.Presentation.XmlLabel();
      this._tableLayoutPanelOuter.SuspendLayout();
      this._tableLayoutPanelButtons.SuspendLayout();
      this._tableLayoutPanelAreas.SuspendLayout();
      this._tableLayoutPanelAreaCaptions.SuspendLayout();
      this.SuspendLayout();
      //
      // _windowSmartPartInfo
      //
      this._windowSmartPartInfo.AcceptButton = this._roundedButtonOk;
      this._windowSmartPartInfo.BorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this._windowSmartPartInfo.CancelButton = this._roundedButtonCancel;
      this._windowSmartPartInfo.Description = "";
      this._windowSmartPartInfo.MaximizeBox = false;
      this._windowSmartPartInfo.Modal = true;
      this._windowSmartPartInfo.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
      this._windowSmartPartInfo.Title = "";
      //
      // _roundedButtonOk
      //
      this._roundedButtonOk.AutoSize = true;
      this._roundedButtonOk.Location = new System.Drawing.Point(361, 3);
      this._roundedButtonOk.MinimumSize = new System.Drawing.Size(80, 25);
      this._roundedButtonOk.Name = "_roundedButtonOk";
      this._roundedButtonOk.Size = new System.Drawing.Size(80, 25);
      this._roundedButtonOk.TabIndex = 0;
      this._roundedButtonOk.Text = "Ok";
      //
      // _tableLayoutPanelOuter
      //
      this._tableLayoutPanelOuter.AutoSize = true;
      this._tableLayoutPanelOuter.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this._tableLayoutPanelOuter.ColumnCount = 1;
      this._tableLayoutPanelOuter.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      this._tableLayoutPanelOuter.Controls.Add(this._headline, 0, 0);
      this._tableLayoutPanelOuter.Controls.Add(this._tableLayoutPanelButtons, 0, 3);
      this._tableLayoutPanelOuter.Controls.Add(this._tableLayoutPanelAreas, 0, 2);
      this._tableLayoutPanelOuter.Controls.Add(this._tableLayoutPanelAreaCaptions, 0, 1);
      this._tableLayoutPanelOuter.Dock = System.Windows.Forms.DockStyle.Fill;
      this._tableLayoutPanelOuter.Location = new System.Drawing.Point(0, 0);
      this._tableLayoutPanelOuter.Margin = new System.Windows.Forms.Padding(0);
      this._tableLayoutPanelOuter.Name = "_tableLayoutPanelOuter";
      this._tableLayoutPanelOuter.RowCount = 4;
      this._tableLayoutPanelOuter.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this._tableLayoutPanelOuter.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this._tableLayoutPanelOuter.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this._tableLayoutPanelOuter.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this._tableLayoutPanelOuter.Size = new System.Drawing.Size(530, 111);
      this._tableLayoutPanelOuter.TabIndex = 0;
      //
      // _headline
      //
      this._headline.AutoSize = true;
      this._headline.Location = new System.Drawing.Point(0, 0);
      this._headline.Margin = new System.Windows.Forms.Padding(0, 0, 3, 15);
      this._headline.Name = "_headline";
      this._headline.OwnerWorkItem = null;
      this._headline.Size = new System.Drawing.Size(105, 13);
      this._headline.TabIndex = 0;
      this._headline.Text = "Individuelle Bereiche";
      //
      // _tableLayoutPanelButtons
      //
      this._tableLayoutPanelButtons.AutoSize = true;
      this._tableLayoutPanelButtons.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this._tableLayoutPanelButtons.ColumnCount = 3;
      this._tableLayoutPanelButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this._tableLayoutPanelButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      this._tableLayoutPanelButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      this._tableLayoutPanelButtons.Controls.Add(this._roundedButtonOk, 1, 0);
      this._tableLayoutPanelButtons.Controls.Add(this._roundedButtonCancel, 2, 0);
      this._tableLayoutPanelButtons.Dock = System.Windows.Forms.DockStyle.Fill;
      this._tableLayoutPanelButtons.Location = new System.Drawing.Point(0, 80);
      this._tableLayoutPanelButtons.Margin = new System.Windows.Forms.Padding(0, 10, 0, 0);
      this._tableLayoutPanelButtons.Name = "_tableLayoutPanelButtons";
      this._tableLayoutPanelButtons.RowCount = 1;
      this._tableLayoutPanelButtons.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this._tableLayoutPanelButtons.Size = new System.Drawing.Size(530, 31);
      this._tableLayoutPanelButtons.TabIndex = 2;
      //
      // _roundedButtonCancel
      //
      this._roundedButtonCancel.AutoSize = true;
      this._roundedButtonCancel.Location = new System.Drawing.Point(447, 3);
      this._roundedButtonCancel.MinimumSize = new System.Drawing.Size(80, 25);
      this._roundedButtonCancel.Name = "_roundedButtonCancel";
      this._roundedButtonCancel.Size = new System.Drawing.Size(80, 25);
      this._roundedButtonCancel.TabIndex = 1;
      this._roundedButtonCancel.Text = "Cancel";
      //
      // _tableLayoutPanelAreas
      //
      this._tableLayoutPanelAreas.AutoSize = true;
      this._tableLayoutPanelAreas.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this._tableLayoutPanelAreas.ColumnCount = 1;
      this._tableLayoutPanelAreas.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this._tableLayoutPanelAreas.Controls.Add(this._xmlLabelDummy, 0, 0);
      this._tableLayoutPanelAreas.Location = new System.Drawing.Point(2, 50);
      this._tableLayoutPanelAreas.Margin = new System.Windows.Forms.Padding(2, 0, 0, 0);
      this._tableLayoutPanelAreas.Name = "_tableLayoutPanelAreas";
      this._tableLayoutPanelAreas.RowCount = 1;
      this._tableLayoutPanelAreas.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
      this._tableLayoutPanelAreas.Size = new System.Drawing.Size(28, 20);
      this._tableLayoutPanelAreas.TabIndex = 1;
      //
      // _xmlLabelDummy
      //
      this._xmlLabelDummy.AutoSize = true;
      this._xmlLabelDummy.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this._xmlLabelDummy.Location = new System.Drawing.Point(0, 0);
      this._xmlLabelDummy.Margin = new System.Windows.Forms.Padding(0);
      this._xmlLabelDummy.MultiLineEnabled = false;
      this._xmlLabelDummy.Name = "_xmlLabelDummy";
      this._xmlLabelDummy.Size = new System.Drawing.Size(28, 16);
      this._xmlLabelDummy.TabIndex = 0;
      this._xmlLabelDummy.TabStop = false;
      this._xmlLabelDummy.Text = "Areas";
      this._xmlLabelDummy.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
      //
      // _tableLayoutPanelAreaCaptions
      //
      this._tableLayoutPanelAreaCaptions.AutoSize = true;
      this._tableLayoutPanelAreaCaptions.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this._tableLayoutPanelAreaCaptions.ColumnCount = 4;
      this._tableLayoutPanelAreaCaptions.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 30F));
      this._tableLayoutPanelAreaCaptions.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 200F));
      this._tableLayoutPanelAreaCaptions.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 150F));
      this._tableLayoutPanelAreaCaptions.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 150F));
      this._tableLayoutPanelAreaCaptions.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
      this._tableLayoutPanelAreaCaptions.Controls.Add(this._xmlLabelAreaDescriptionCaption, 1, 0);
      this._tableLayoutPanelAreaCaptions.Controls.Add(this._xmlLabelAreaTypeLabel, 2, 0);
      this._tableLayoutPanelAreaCaptions.Controls.Add(this._xmlLabelNameBrvCaption, 3, 0);
      this._tableLayoutPanelAreaCaptions.Location = new System.Drawing.Point(0, 28);
      this._tableLayoutPanelAreaCaptions.Margin = new System.Windows.Forms.Padding(0);
      this._tableLayoutPanelAreaCaptions.Name = "_tableLayoutPanelAreaCaptions";
      this._tableLayoutPanelAreaCaptions.RowCount = 1;
      this._tableLayoutPanelAreaCaptions.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this._tableLayoutPanelAreaCaptions.Size = new System.Drawing.Size(530, 22);
      this._tableLayoutPanelAreaCaptions.TabIndex = 3;
      //
      // _xmlLabelAreaDescriptionCaption
      //
      this._xmlLabelAreaDescriptionCaption.AutoSize = true;
      this._xmlLabelAreaDescriptionCaption.Location = new System.Drawing.Point(35, 3);
      this._xmlLabelAreaDescriptionCaption.Margin = new System.Windows.Forms.Padding(5, 3, 3, 3);
      this._xmlLabelAreaDescriptionCaption.MultiLineEnabled = false;
      this._xmlLabelAreaDescriptionCaption.Name = "_xmlLabelAreaDescriptionCaption";
      this._xmlLabelAreaDescriptionCaption.Size = new System.Drawing.Size(63, 16);
      this._xmlLabelAreaDescriptionCaption.TabIndex = 1;
      this._xmlLabelAreaDescriptionCaption.TabStop = false;
      this._xmlLabelAreaDescriptionCaption.Text = "Bezeichnung";
      this._xmlLabelAreaDescriptionCaption.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
      //
      // _xmlLabelAreaTypeLabel
      //
      this._xmlLabelAreaTypeLabel.AutoSize = true;
      this._xmlLabelAreaTypeLabel.Location = new System.Drawing.Point(235, 3);
      this._xmlLabelAreaTypeLabel.Margin = new System.Windows.Forms.Padding(5, 3, 3, 3);
      this._xmlLabelAreaTypeLabel.MultiLineEnabled = false;
      this._xmlLabelAreaTypeLabel.Name = "_xmlLabelAreaTypeLabel";
      this._xmlLabelAreaTypeLabel.Size = new System.Drawing.Size(60, 16);
      this._xmlLabelAreaTypeLabel.TabIndex = 2;
      this._xmlLabelAreaTypeLabel.TabStop = false;
      this._xmlLabelAreaTypeLabel.Text = "Stammdaten";
      this._xmlLabelAreaTypeLabel.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
      //
      // _xmlLabelNameBrvCaption
      //
      this._xmlLabelNameBrvCaption.AutoSize = true;
      this._xmlLabelNameBrvCaption.Location = new System.Drawing.Point(385, 3);
      this._xmlLabelNameBrvCaption.Margin = new System.Windows.Forms.Padding(5, 3, 3, 3);
      this._xmlLabelNameBrvCaption.MultiLineEnabled = false;
      this._xmlLabelNameBrvCaption.Name = "_xmlLabelNameBrvCaption";
      this._xmlLabelNameBrvCaption.Size = new System.Drawing.Size(55, 16);
      this._xmlLabelNameBrvCaption.TabIndex = 0;
      this._xmlLabelNameBrvCaption.TabStop = false;
      this._xmlLabelNameBrvCaption.Text = "Name BRV";
      this._xmlLabelNameBrvCaption.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
      //
      // AreaNamesConfigurationView
      //
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.AutoSize = true;
      this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.Controls.Add(this._tableLayoutPanelOuter);
      this.DoubleBuffered = true;
      this.Name = "AreaNamesConfigurationView";
      this.Size = new System.Drawing.Size(530, 111);
      this._tableLayoutPanelOuter.ResumeLayout(false);
      this._tableLayoutPanelOuter.PerformLayout();
      this._tableLayoutPanelButtons.ResumeLayout(false);
      this._tableLayoutPanelButtons.PerformLayout();
      this._tableLayoutPanelAreas.ResumeLayout(false);
      this._tableLayoutPanelAreas.PerformLayout();
      this._tableLayoutPanelAreaCaptions.ResumeLayout(false);
      this._tableLayoutPanelAreaCaptions.PerformLayout();
      this.ResumeLayout(false);
      this.PerformLayout();

    }
    #endregion
  }
}
