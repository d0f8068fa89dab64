namespace PeldeRel.Migration.Wizard.Presentation.ActivatePeldeRel
{
	partial class ActivatePeldeRelView
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.PictureBox _pictureBoxProgramImage;
		private System.Windows.Forms.TableLayoutPanel _tableLayoutPanel;
		private Torderel.Framework.Windows.Controls.Headline2 _headline;
		private PeldeRel.HelperLibrary.Controls.Winforms.Presentation.XmlLabel _xmlLabelDescription;
		private PeldeRel.HelperLibrary.Controls.Winforms.Presentation.Common.RoundedButton _roundedButtonActivatePeldeRel;
		private PeldeRel.HelperLibrary.Controls.Winforms.Presentation.RoundedPanel _roundedPanel;
		private BackgroundPanel _backgroundPanel;
		private System.Windows.Forms.TableLayoutPanel _tableLayoutPanelMachines;
		private System.Windows.Forms.TableLayoutPanel _tableLayoutPanelMachineOverview;
		private PeldeRel.HelperLibrary.Controls.Winforms.Presentation.XmlLabel _xmlLabelMachineOverviewHint;
		private System.Windows.Forms.TableLayoutPanel _tableLayoutPanelMachineOverviewHint;
		private System.Windows.Forms.PictureBox _pictureBoxMachineOverviewHint;
		private System.Windows.Forms.PictureBox _pictureBox;
		private System.Windows.Forms.TableLayoutPanel _tableLayoutPanelHeadline;
		private System.Windows.Forms.PictureBox _pictureBoxHeadlineImage;
		private System.Windows.Forms.TableLayoutPanel _tableLayoutPanelHintAboveHeadline;
		private System.Windows.Forms.PictureBox _pictureBoxHintAboveHeadline;
		private PeldeRel.HelperLibrary.Controls.Winforms.Presentation.XmlLabel _xmlLabelHintAboveHeadline;
		private PeldeRel.HelperLibrary.Controls.Winforms.Presentation.XmlLabel _xmlLabelDurationHint;

		private void InitializeComponent()
		{
			this._backgroundPanel = new BackgroundPanel();
			this._roundedPanel = new PeldeRel.HelperLibrary.Controls.Winforms.Presentation.RoundedPanel();
			this._pictureBoxProgramImage = new System.Windows.Forms.PictureBox();
			this._tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
			this._tableLayoutPanelHintAboveHeadline = new System.Windows.Forms.TableLayoutPanel();
			this._pictureBoxHintAboveHeadline = new System.Windows.Forms.PictureBox();
			this._xmlLabelHintAboveHeadline = new PeldeRel.HelperLibrary.Controls.Winforms.Presentation.XmlLabel();
			this._tableLayoutPanelHeadline = new System.Windows.Forms.TableLayoutPanel();
			this._headline = new Torderel.Framework.Windows.Controls.Headline2();
			this._pictureBoxHeadlineImage = new System.Windows.Forms.PictureBox();
			this._xmlLabelDurationHint = new PeldeRel.HelperLibrary.Controls.Winforms.Presentation.XmlLabel();
			this._tableLayoutPanelMachineOverview = new System.Windows.Forms.TableLayoutPanel();
			this._tableLayoutPanelMachines = new System.Windows.Forms.TableLayoutPanel();
			this._tableLayoutPanelMachineOverviewHint = new System.Windows.Forms.TableLayoutPanel();
			this._xmlLabelMachineOverviewHint = new PeldeRel.HelperLibrary.Controls.Winforms.Presentation.XmlLabel();
			this._pictureBoxMachineOverviewHint = new System.Windows.Forms.PictureBox();
			this._pictureBox = new System.Windows.Forms.PictureBox();
			this._xmlLabelDescription = new PeldeRel.HelperLibrary.Controls.Winforms.Presentation.XmlLabel();
			this._roundedButtonActivatePeldeRel = new PeldeRel.HelperLibrary.Controls.Winforms.Presentation.Common.RoundedButton();
			this._backgroundPanel.SuspendLayout();
			this._roundedPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this._pictureBoxProgramImage)).BeginInit();
			this._tableLayoutPanel.SuspendLayout();
			this._tableLayoutPanelHintAboveHeadline.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this._pictureBoxHintAboveHeadline)).BeginInit();
			this._tableLayoutPanelHeadline.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this._pictureBoxHeadlineImage)).BeginInit();
			this._tableLayoutPanelMachineOverview.SuspendLayout();
			this._tableLayoutPanelMachineOverviewHint.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this._pictureBoxMachineOverviewHint)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._pictureBox)).BeginInit();
			this.SuspendLayout();
			// 
			// _backgroundPanel
			// 
			this._backgroundPanel.AutoSize = true;
			this._backgroundPanel.Controls.Add(this._roundedPanel);
			this._backgroundPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this._backgroundPanel.Location = new System.Drawing.Point(0, 0);
			this._backgroundPanel.Margin = new System.Windows.Forms.Padding(0);
			this._backgroundPanel.MaximumSize = new System.Drawing.Size(717, 1000);
			this._backgroundPanel.Name = "_backgroundPanel";
			this._backgroundPanel.Size = new System.Drawing.Size(717, 608);
			this._backgroundPanel.TabIndex = 5;
			this._backgroundPanel.TopImage = null;
			this._backgroundPanel.TopImageHeight = 0;
			// 
			// _roundedPanel
			// 
			this._roundedPanel.AutoSize = true;
			this._roundedPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this._roundedPanel.BackColor = System.Drawing.Color.Transparent;
			this._roundedPanel.Controls.Add(this._pictureBoxProgramImage);
			this._roundedPanel.Controls.Add(this._tableLayoutPanel);
			this._roundedPanel.Location = new System.Drawing.Point(0, 0);
			this._roundedPanel.Margin = new System.Windows.Forms.Padding(50, 65, 50, 11);
			this._roundedPanel.Name = "_roundedPanel";
			this._roundedPanel.Padding = new System.Windows.Forms.Padding(0, 0, 0, 30);
			this._roundedPanel.Size = new System.Drawing.Size(717, 591);
			this._roundedPanel.TabIndex = 5;
			// 
			// _pictureBoxProgramImage
			// 
			this._pictureBoxProgramImage.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this._pictureBoxProgramImage.BackColor = System.Drawing.Color.Transparent;
			this._pictureBoxProgramImage.Location = new System.Drawing.Point(310, 41);
			this._pictureBoxProgramImage.Margin = new System.Windows.Forms.Padding(0);
			this._pictureBoxProgramImage.Name = "_pictureBoxProgramImage";
			this._pictureBoxProgramImage.Size = new System.Drawing.Size(96, 96);
			this._pictureBoxProgramImage.TabIndex = 3;
			this._pictureBoxProgramImage.TabStop = false;
			// 
			// _tableLayoutPanel
			// 
			this._tableLayoutPanel.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this._tableLayoutPanel.AutoSize = true;
			this._tableLayoutPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this._tableLayoutPanel.BackColor = System.Drawing.Color.Transparent;
			this._tableLayoutPanel.ColumnCount = 1;
			this._tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this._tableLayoutPanel.Controls.Add(this._tableLayoutPanelHintAboveHeadline, 0, 1);
			this._tableLayoutPanel.Controls.Add(this._tableLayoutPanelHeadline, 0, 2);
			this._tableLayoutPanel.Controls.Add(this._xmlLabelDurationHint, 0, 3);
			this._tableLayoutPanel.Controls.Add(this._tableLayoutPanelMachineOverview, 0, 4);
			this._tableLayoutPanel.Controls.Add(this._pictureBox, 0, 5);
			this._tableLayoutPanel.Controls.Add(this._xmlLabelDescription, 0, 6);
			this._tableLayoutPanel.Controls.Add(this._roundedButtonActivatePeldeRel, 0, 7);
			this._tableLayoutPanel.Location = new System.Drawing.Point(65, 81);
			this._tableLayoutPanel.Margin = new System.Windows.Forms.Padding(0);
			this._tableLayoutPanel.MaximumSize = new System.Drawing.Size(590, 0);
			this._tableLayoutPanel.Name = "_tableLayoutPanel";
			this._tableLayoutPanel.RowCount = 8;
			this._tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 74F));
			this._tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this._tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this._tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this._tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this._tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this._tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this._tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this._tableLayoutPanel.Size = new System.Drawing.Size(588, 480);
			this._tableLayoutPanel.TabIndex = 3;
			// 
			// _tableLayoutPanelHintAboveHeadline
			// 
			this._tableLayoutPanelHintAboveHeadline.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this._tableLayoutPanelHintAboveHeadline.ColumnCount = 2;
			this._tableLayoutPanelHintAboveHeadline.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this._tableLayoutPanelHintAboveHeadline.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this._tableLayoutPanelHintAboveHeadline.Controls.Add(this._pictureBoxHintAboveHeadline, 0, 0);
			this._tableLayoutPanelHintAboveHeadline.Controls.Add(this._xmlLabelHintAboveHeadline, 1, 0);
			this._tableLayoutPanelHintAboveHeadline.Dock = System.Windows.Forms.DockStyle.Fill;
			this._tableLayoutPanelHintAboveHeadline.Location = new System.Drawing.Point(0, 74);
			this._tableLayoutPanelHintAboveHeadline.Margin = new System.Windows.Forms.Padding(0, 0, 0, 10);
			this._tableLayoutPanelHintAboveHeadline.Name = "_tableLayoutPanelHintAboveHeadline";
			this._tableLayoutPanelHintAboveHeadline.RowCount = 1;
			this._tableLayoutPanelHintAboveHeadline.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this._tableLayoutPanelHintAboveHeadline.Size = new System.Drawing.Size(588, 22);
			this._tableLayoutPanelHintAboveHeadline.TabIndex = 11;
			// 
			// _pictureBoxHintAboveHeadline
			// 
			this._pictureBoxHintAboveHeadline.Location = new System.Drawing.Point(3, 3);
			this._pictureBoxHintAboveHeadline.Margin = new System.Windows.Forms.Padding(3, 3, 5, 3);
			this._pictureBoxHintAboveHeadline.Name = "_pictureBoxHintAboveHeadline";
			this._pictureBoxHintAboveHeadline.Size = new System.Drawing.Size(16, 16);
			this._pictureBoxHintAboveHeadline.TabIndex = 0;
			this._pictureBoxHintAboveHeadline.TabStop = false;
			// 
			// _xmlLabelHintAboveHeadline
			// 
			this._xmlLabelHintAboveHeadline.AutoSize = true;
			this._xmlLabelHintAboveHeadline.Dock = System.Windows.Forms.DockStyle.Fill;
			this._xmlLabelHintAboveHeadline.ForeColor = System.Drawing.Color.FromArgb(101, 99, 99);
			this._xmlLabelHintAboveHeadline.Location = new System.Drawing.Point(27, 3);
			this._xmlLabelHintAboveHeadline.MultiLineEnabled = true;
			this._xmlLabelHintAboveHeadline.Name = "_xmlLabelHintAboveHeadline";
			this._xmlLabelHintAboveHeadline.Size = new System.Drawing.Size(558, 16);
			this._xmlLabelHintAboveHeadline.TabIndex = 1;
			this._xmlLabelHintAboveHeadline.TabStop = false;
			this._xmlLabelHintAboveHeadline.Text = "xmlLabel1";
			this._xmlLabelHintAboveHeadline.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
			// 
			// _tableLayoutPanelHeadline
			// 
			this._tableLayoutPanelHeadline.AutoSize = true;
			this._tableLayoutPanelHeadline.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this._tableLayoutPanelHeadline.ColumnCount = 2;
			this._tableLayoutPanelHeadline.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this._tableLayoutPanelHeadline.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this._tableLayoutPanelHeadline.Controls.Add(this._headline, 1, 0);
			this._tableLayoutPanelHeadline.Controls.Add(this._pictureBoxHeadlineImage, 0, 0);
			this._tableLayoutPanelHeadline.Dock = System.Windows.Forms.DockStyle.Fill;
			this._tableLayoutPanelHeadline.Location = new System.Drawing.Point(0, 106);
			this._tableLayoutPanelHeadline.Margin = new System.Windows.Forms.Padding(0);
			this._tableLayoutPanelHeadline.Name = "_tableLayoutPanelHeadline";
			this._tableLayoutPanelHeadline.RowCount = 1;
			this._tableLayoutPanelHeadline.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this._tableLayoutPanelHeadline.Size = new System.Drawing.Size(588, 24);
			this._tableLayoutPanelHeadline.TabIndex = 10;
			// 
			// _headline
			// 
			this._headline.AutoSize = true;
			this._headline.Dock = System.Windows.Forms.DockStyle.Fill;
			this._headline.Location = new System.Drawing.Point(28, 0);
			this._headline.Margin = new System.Windows.Forms.Padding(0, 0, 3, 3);
			this._headline.MaximumSize = new System.Drawing.Size(570, 0);
			this._headline.Name = "_headline";
			this._headline.OwnerWorkItem = null;
			this._headline.Size = new System.Drawing.Size(557, 21);
			this._headline.TabIndex = 0;
			this._headline.Text = "Überschrift";
			// 
			// _pictureBoxHeadlineImage
			// 
			this._pictureBoxHeadlineImage.Location = new System.Drawing.Point(2, 0);
			this._pictureBoxHeadlineImage.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this._pictureBoxHeadlineImage.Name = "_pictureBoxHeadlineImage";
			this._pictureBoxHeadlineImage.Size = new System.Drawing.Size(24, 24);
			this._pictureBoxHeadlineImage.TabIndex = 1;
			this._pictureBoxHeadlineImage.TabStop = false;
			// 
			// _xmlLabelDurationHint
			// 
			this._xmlLabelDurationHint.AutoSize = true;
			this._xmlLabelDurationHint.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this._xmlLabelDurationHint.Dock = System.Windows.Forms.DockStyle.Fill;
			this._xmlLabelDurationHint.Location = new System.Drawing.Point(5, 145);
			this._xmlLabelDurationHint.Margin = new System.Windows.Forms.Padding(5, 15, 3, 3);
			this._xmlLabelDurationHint.MaximumSize = new System.Drawing.Size(580, 0);
			this._xmlLabelDurationHint.MultiLineEnabled = true;
			this._xmlLabelDurationHint.Name = "_xmlLabelDurationHint";
			this._xmlLabelDurationHint.Size = new System.Drawing.Size(580, 16);
			this._xmlLabelDurationHint.TabIndex = 12;
			this._xmlLabelDurationHint.TabStop = false;
			this._xmlLabelDurationHint.Text = "Duration Hint";
			this._xmlLabelDurationHint.TextAlignment = System.Drawing.ContentAlignment.TopCenter;
			// 
			// _tableLayoutPanelMachineOverview
			// 
			this._tableLayoutPanelMachineOverview.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this._tableLayoutPanelMachineOverview.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.Single;
			this._tableLayoutPanelMachineOverview.ColumnCount = 1;
			this._tableLayoutPanelMachineOverview.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this._tableLayoutPanelMachineOverview.Controls.Add(this._tableLayoutPanelMachines, 0, 1);
			this._tableLayoutPanelMachineOverview.Controls.Add(this._tableLayoutPanelMachineOverviewHint, 0, 0);
			this._tableLayoutPanelMachineOverview.Dock = System.Windows.Forms.DockStyle.Fill;
			this._tableLayoutPanelMachineOverview.Location = new System.Drawing.Point(3, 174);
			this._tableLayoutPanelMachineOverview.Margin = new System.Windows.Forms.Padding(3, 10, 3, 3);
			this._tableLayoutPanelMachineOverview.Name = "_tableLayoutPanelMachineOverview";
			this._tableLayoutPanelMachineOverview.RowCount = 2;
			this._tableLayoutPanelMachineOverview.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this._tableLayoutPanelMachineOverview.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this._tableLayoutPanelMachineOverview.Size = new System.Drawing.Size(582, 189);
			this._tableLayoutPanelMachineOverview.TabIndex = 8;
			// 
			// _tableLayoutPanelMachines
			// 
			this._tableLayoutPanelMachines.AutoScroll = true;
			this._tableLayoutPanelMachines.ColumnCount = 1;
			this._tableLayoutPanelMachines.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this._tableLayoutPanelMachines.Dock = System.Windows.Forms.DockStyle.Fill;
			this._tableLayoutPanelMachines.Location = new System.Drawing.Point(1, 28);
			this._tableLayoutPanelMachines.Margin = new System.Windows.Forms.Padding(0);
			this._tableLayoutPanelMachines.Name = "_tableLayoutPanelMachines";
			this._tableLayoutPanelMachines.RowCount = 1;
			this._tableLayoutPanelMachines.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this._tableLayoutPanelMachines.Size = new System.Drawing.Size(580, 160);
			this._tableLayoutPanelMachines.TabIndex = 7;
			// 
			// _tableLayoutPanelMachineOverviewHint
			// 
			this._tableLayoutPanelMachineOverviewHint.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this._tableLayoutPanelMachineOverviewHint.BackColor = System.Drawing.Color.FromArgb(228, 227, 226);
			this._tableLayoutPanelMachineOverviewHint.ColumnCount = 4;
			this._tableLayoutPanelMachineOverviewHint.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this._tableLayoutPanelMachineOverviewHint.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this._tableLayoutPanelMachineOverviewHint.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this._tableLayoutPanelMachineOverviewHint.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this._tableLayoutPanelMachineOverviewHint.Controls.Add(this._xmlLabelMachineOverviewHint, 2, 0);
			this._tableLayoutPanelMachineOverviewHint.Controls.Add(this._pictureBoxMachineOverviewHint, 1, 0);
			this._tableLayoutPanelMachineOverviewHint.Dock = System.Windows.Forms.DockStyle.Fill;
			this._tableLayoutPanelMachineOverviewHint.Location = new System.Drawing.Point(1, 1);
			this._tableLayoutPanelMachineOverviewHint.Margin = new System.Windows.Forms.Padding(0);
			this._tableLayoutPanelMachineOverviewHint.Name = "_tableLayoutPanelMachineOverviewHint";
			this._tableLayoutPanelMachineOverviewHint.RowCount = 1;
			this._tableLayoutPanelMachineOverviewHint.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this._tableLayoutPanelMachineOverviewHint.Size = new System.Drawing.Size(580, 26);
			this._tableLayoutPanelMachineOverviewHint.TabIndex = 8;
			// 
			// _xmlLabelMachineOverviewHint
			// 
			this._xmlLabelMachineOverviewHint.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this._xmlLabelMachineOverviewHint.AutoSize = true;
			this._xmlLabelMachineOverviewHint.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this._xmlLabelMachineOverviewHint.Location = new System.Drawing.Point(277, 2);
			this._xmlLabelMachineOverviewHint.Margin = new System.Windows.Forms.Padding(0);
			this._xmlLabelMachineOverviewHint.MultiLineEnabled = false;
			this._xmlLabelMachineOverviewHint.Name = "_xmlLabelMachineOverviewHint";
			this._xmlLabelMachineOverviewHint.Padding = new System.Windows.Forms.Padding(3);
			this._xmlLabelMachineOverviewHint.Size = new System.Drawing.Size(51, 22);
			this._xmlLabelMachineOverviewHint.TabIndex = 0;
			this._xmlLabelMachineOverviewHint.TabStop = false;
			this._xmlLabelMachineOverviewHint.Text = "xmlLabel1";
			this._xmlLabelMachineOverviewHint.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
			// 
			// _pictureBoxMachineOverviewHint
			// 
			this._pictureBoxMachineOverviewHint.Location = new System.Drawing.Point(258, 5);
			this._pictureBoxMachineOverviewHint.Margin = new System.Windows.Forms.Padding(6, 5, 3, 5);
			this._pictureBoxMachineOverviewHint.Name = "_pictureBoxMachineOverviewHint";
			this._pictureBoxMachineOverviewHint.Size = new System.Drawing.Size(16, 16);
			this._pictureBoxMachineOverviewHint.TabIndex = 1;
			this._pictureBoxMachineOverviewHint.TabStop = false;
			// 
			// _pictureBox
			// 
			this._pictureBox.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this._pictureBox.Location = new System.Drawing.Point(282, 376);
			this._pictureBox.Margin = new System.Windows.Forms.Padding(3, 10, 3, 3);
			this._pictureBox.Name = "_pictureBox";
			this._pictureBox.Size = new System.Drawing.Size(24, 24);
			this._pictureBox.TabIndex = 9;
			this._pictureBox.TabStop = false;
			// 
			// _xmlLabelDescription
			// 
			this._xmlLabelDescription.AutoSize = true;
			this._xmlLabelDescription.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this._xmlLabelDescription.Dock = System.Windows.Forms.DockStyle.Fill;
			this._xmlLabelDescription.Location = new System.Drawing.Point(5, 418);
			this._xmlLabelDescription.Margin = new System.Windows.Forms.Padding(5, 15, 3, 3);
			this._xmlLabelDescription.MaximumSize = new System.Drawing.Size(580, 0);
			this._xmlLabelDescription.MultiLineEnabled = true;
			this._xmlLabelDescription.Name = "_xmlLabelDescription";
			this._xmlLabelDescription.Size = new System.Drawing.Size(580, 16);
			this._xmlLabelDescription.TabIndex = 2;
			this._xmlLabelDescription.TabStop = false;
			this._xmlLabelDescription.Text = "Description";
			this._xmlLabelDescription.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
			// 
			// _roundedButtonActivatePeldeRel
			// 
			this._roundedButtonActivatePeldeRel.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this._roundedButtonActivatePeldeRel.AutoSize = true;
			this._roundedButtonActivatePeldeRel.Location = new System.Drawing.Point(243, 452);
			this._roundedButtonActivatePeldeRel.Margin = new System.Windows.Forms.Padding(3, 15, 3, 3);
			this._roundedButtonActivatePeldeRel.MinimumSize = new System.Drawing.Size(102, 25);
			this._roundedButtonActivatePeldeRel.Name = "_roundedButtonActivatePeldeRel";
			this._roundedButtonActivatePeldeRel.Size = new System.Drawing.Size(102, 25);
			this._roundedButtonActivatePeldeRel.TabIndex = 5;
			this._roundedButtonActivatePeldeRel.Text = "roundedButton";
			// 
			// ActivatePeldeRelView
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoSize = true;
			this.Controls.Add(this._backgroundPanel);
			this.Margin = new System.Windows.Forms.Padding(0);
			this.Name = "ActivatePeldeRelView";
			this.Size = new System.Drawing.Size(717, 608);
			this._backgroundPanel.ResumeLayout(false);
			this._backgroundPanel.PerformLayout();
			this._roundedPanel.ResumeLayout(false);
			this._roundedPanel.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this._pictureBoxProgramImage)).EndInit();
			this._tableLayoutPanel.ResumeLayout(false);
			this._tableLayoutPanel.PerformLayout();
			this._tableLayoutPanelHintAboveHeadline.ResumeLayout(false);
			this._tableLayoutPanelHintAboveHeadline.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this._pictureBoxHintAboveHeadline)).EndInit();
			this._tableLayoutPanelHeadline.ResumeLayout(false);
			this._tableLayoutPanelHeadline.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this._pictureBoxHeadlineImage)).EndInit();
			this._tableLayoutPanelMachineOverview.ResumeLayout(false);
			this._tableLayoutPanelMachineOverviewHint.ResumeLayout(false);
			this._tableLayoutPanelMachineOverviewHint.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this._pictureBoxMachineOverviewHint)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._pictureBox)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
