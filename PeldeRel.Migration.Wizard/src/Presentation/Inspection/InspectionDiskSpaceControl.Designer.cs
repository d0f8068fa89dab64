namespace PeldeRel.Migration.Wizard.Presentation.Inspection
{
	public class InspectionDiskSpaceControl : System.Windows.Forms.UserControl
	{
		private System.ComponentModel.IContainer components;

		private System.Windows.Forms.TableLayoutPanel _tableLayoutPanel;

		private PeldeRel.HelperLibrary.Controls.Winforms.Presentation.XmlLabel _labelCurrentTop;

		private PeldeRel.HelperLibrary.Controls.Winforms.Presentation.XmlLabel _labelCurrentBottom;

		private PeldeRel.HelperLibrary.Controls.Winforms.Presentation.Common.ProgressBar _progressBarCurrent;

		private PeldeRel.HelperLibrary.Controls.Winforms.Presentation.XmlLabel _labelAfterMigrationTop;

		private PeldeRel.HelperLibrary.Controls.Winforms.Presentation.XmlLabel _labelAfterMigrationBottom;

		private PeldeRel.HelperLibrary.Controls.Winforms.Presentation.Common.ProgressBar _progressBarAfterMigration;

		private PeldeRel.HelperLibrary.Controls.Winforms.Presentation.XmlLabel _labelDiskName;

		public string DiskName
		{
			get
			{
				return this._labelDiskName.Text;
			}
			set
			{
				this._labelDiskName.Text = value;
			}
		}

		public string CurrentTopText
		{
			get
			{
				return this._labelCurrentTop.Text;
			}
			set
			{
				this._labelCurrentTop.Text = value;
			}
		}

		public int CurrentProgress
		{
			get
			{
				return this._progressBarCurrent.Value;
			}
			set
			{
				this._progressBarCurrent.Value = value;
				SetProgressBarColor(this._progressBarCurrent, value, this._labelAfterMigrationBottom);
			}
		}

		public string CurrentBottomText
		{
			get
			{
				return this._labelCurrentBottom.Text;
			}
			set
			{
				this._labelCurrentBottom.Text = value;
			}
		}

		public string AfterMigrationTopText
		{
			get
			{
				return this._labelAfterMigrationTop.Text;
			}
			set
			{
				this._labelAfterMigrationTop.Text = value;
			}
		}

		public int AfterMigrationProgress
		{
			get
			{
				return this._progressBarAfterMigration.Value;
			}
			set
			{
				this._progressBarAfterMigration.Value = value;
				SetProgressBarColor(this._progressBarAfterMigration, value, this._labelAfterMigrationBottom);
			}
		}

		public string AfterMigrationBottomText
		{
			get
			{
				return this._labelAfterMigrationBottom.Text;
			}
			set
			{
				this._labelAfterMigrationBottom.Text = value;
			}
		}

		public InspectionDiskSpaceControl()
		{
			InitializeComponent();
			SetFontSize();
		}

		protected override void OnLoad(System.EventArgs e)
		{
			base.OnLoad(e);
			this._progressBarCurrent.Maximum = 100;
			this._progressBarAfterMigration.Maximum = 100;
			this._progressBarCurrent.ContourColor = PeldeRel.HelperLibrary.Controls.Winforms.Presentation.Common.TorderelColors.MediumGrayA;
			this._progressBarAfterMigration.ContourColor = PeldeRel.HelperLibrary.Controls.Winforms.Presentation.Common.TorderelColors.MediumGrayA;
		}

		private static void SetProgressBarColor(PeldeRel.HelperLibrary.Controls.Winforms.Presentation.Common.ProgressBar progressBar, int value, PeldeRel.HelperLibrary.Controls.Winforms.Presentation.XmlLabel afterMigrationLabel)
		{
			progressBar.ProgressColor = ((value < 100) ? PeldeRel.HelperLibrary.Controls.Winforms.Presentation.Common.TorderelColors.Blue : PeldeRel.HelperLibrary.Controls.Winforms.Presentation.Common.TorderelColors.Red);
			if (value >= 100)
			{
				progressBar.ContourColor = PeldeRel.HelperLibrary.Controls.Winforms.Presentation.Common.TorderelColors.Red;
				afterMigrationLabel.ForeColor = PeldeRel.HelperLibrary.Controls.Winforms.Presentation.Common.TorderelColors.Red;
				afterMigrationLabel.Font = new System.Drawing.Font(PeldeRel.Migration.Wizard.Base.Presentation.Common.GuiHelper.Font, System.Drawing.FontStyle.Bold);
			}
			else
			{
				progressBar.ContourColor = PeldeRel.HelperLibrary.Controls.Winforms.Presentation.Common.TorderelColors.MediumGrayA;
				afterMigrationLabel.ResetForeColor();
				afterMigrationLabel.Font = new System.Drawing.Font(afterMigrationLabel.Font, System.Drawing.FontStyle.Regular);
			}
		}

		private void SetFontSize()
		{
			PeldeRel.Migration.Wizard.Base.Presentation.Common.GuiHelper.SetFontSize(this._labelDiskName);
			PeldeRel.Migration.Wizard.Base.Presentation.Common.GuiHelper.SetFontSize(this._labelCurrentTop);
			PeldeRel.Migration.Wizard.Base.Presentation.Common.GuiHelper.SetFontSize(this._labelCurrentBottom);
			PeldeRel.Migration.Wizard.Base.Presentation.Common.GuiHelper.SetFontSize(this._labelAfterMigrationTop);
			PeldeRel.Migration.Wizard.Base.Presentation.Common.GuiHelper.SetFontSize(this._labelAfterMigrationBottom);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this._tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
			this._labelCurrentTop = new PeldeRel.HelperLibrary.Controls.Winforms.Presentation.XmlLabel();
			this._progressBarCurrent = new PeldeRel.HelperLibrary.Controls.Winforms.Presentation.Common.ProgressBar();
			this._labelCurrentBottom = new PeldeRel.HelperLibrary.Controls.Winforms.Presentation.XmlLabel();
			this._labelAfterMigrationTop = new PeldeRel.HelperLibrary.Controls.Winforms.Presentation.XmlLabel();
			this._progressBarAfterMigration = new PeldeRel.HelperLibrary.Controls.Winforms.Presentation.Common.ProgressBar();
			this._labelAfterMigrationBottom = new PeldeRel.HelperLibrary.Controls.Winforms.Presentation.XmlLabel();
			this._labelDiskName = new PeldeRel.HelperLibrary.Controls.Winforms.Presentation.XmlLabel();
			this._tableLayoutPanel.SuspendLayout();
			SuspendLayout();
			this._tableLayoutPanel.AutoSize = true;
			this._tableLayoutPanel.ColumnCount = 2;
			this._tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this._tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this._tableLayoutPanel.Controls.Add(this._labelCurrentTop, 0, 1);
			this._tableLayoutPanel.Controls.Add(this._progressBarCurrent, 0, 2);
			this._tableLayoutPanel.Controls.Add(this._labelCurrentBottom, 0, 3);
			this._tableLayoutPanel.Controls.Add(this._labelAfterMigrationTop, 1, 1);
			this._tableLayoutPanel.Controls.Add(this._progressBarAfterMigration, 1, 2);
			this._tableLayoutPanel.Controls.Add(this._labelAfterMigrationBottom, 1, 3);
			this._tableLayoutPanel.Controls.Add(this._labelDiskName, 0, 0);
			this._tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this._tableLayoutPanel.Location = new System.Drawing.Point(0, 0);
			this._tableLayoutPanel.Margin = new System.Windows.Forms.Padding(0);
			this._tableLayoutPanel.Name = "_tableLayoutPanel";
			this._tableLayoutPanel.RowCount = 8;
			this._tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this._tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this._tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this._tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this._tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this._tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this._tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this._tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 1f));
			this._tableLayoutPanel.Size = new System.Drawing.Size(438, 297);
			this._tableLayoutPanel.TabIndex = 0;
			this._labelCurrentTop.AutoSize = true;
			this._labelCurrentTop.Location = new System.Drawing.Point(1, 22);
			this._labelCurrentTop.Margin = new System.Windows.Forms.Padding(1, 6, 0, 0);
			this._labelCurrentTop.MultiLineEnabled = true;
			this._labelCurrentTop.Name = "_labelCurrentTop";
			this._labelCurrentTop.Size = new System.Drawing.Size(233, 16);
			this._labelCurrentTop.TabIndex = 0;
			this._labelCurrentTop.Text = "TextTopCurrent";
			this._labelCurrentTop.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
			this._progressBarCurrent.Dock = System.Windows.Forms.DockStyle.Left;
			this._progressBarCurrent.Location = new System.Drawing.Point(0, 43);
			this._progressBarCurrent.Margin = new System.Windows.Forms.Padding(0, 5, 30, 5);
			this._progressBarCurrent.Maximum = 100;
			this._progressBarCurrent.MinimumSize = new System.Drawing.Size(0, 20);
			this._progressBarCurrent.Name = "_progressBarCurrent";
			this._progressBarCurrent.Size = new System.Drawing.Size(200, 20);
			this._progressBarCurrent.TabIndex = 2;
			this._progressBarCurrent.Value = 0;
			this._labelCurrentBottom.AutoSize = true;
			this._labelCurrentBottom.Location = new System.Drawing.Point(1, 68);
			this._labelCurrentBottom.Margin = new System.Windows.Forms.Padding(1, 0, 0, 0);
			this._labelCurrentBottom.MultiLineEnabled = true;
			this._labelCurrentBottom.Name = "_labelCurrentBottom";
			this._labelCurrentBottom.Size = new System.Drawing.Size(233, 16);
			this._labelCurrentBottom.TabIndex = 1;
			this._labelCurrentBottom.Text = "TextBottomCurrent";
			this._labelCurrentBottom.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
			this._labelAfterMigrationTop.AutoSize = true;
			this._labelAfterMigrationTop.Location = new System.Drawing.Point(235, 22);
			this._labelAfterMigrationTop.Margin = new System.Windows.Forms.Padding(1, 6, 0, 0);
			this._labelAfterMigrationTop.MultiLineEnabled = true;
			this._labelAfterMigrationTop.Name = "_labelAfterMigrationTop";
			this._labelAfterMigrationTop.Size = new System.Drawing.Size(203, 16);
			this._labelAfterMigrationTop.TabIndex = 5;
			this._labelAfterMigrationTop.Text = "TextTopAfterMigration";
			this._labelAfterMigrationTop.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
			this._progressBarAfterMigration.Dock = System.Windows.Forms.DockStyle.Left;
			this._progressBarAfterMigration.Location = new System.Drawing.Point(234, 43);
			this._progressBarAfterMigration.Margin = new System.Windows.Forms.Padding(0, 5, 0, 5);
			this._progressBarAfterMigration.Maximum = 100;
			this._progressBarAfterMigration.MinimumSize = new System.Drawing.Size(0, 20);
			this._progressBarAfterMigration.Name = "_progressBarAfterMigration";
			this._progressBarAfterMigration.Size = new System.Drawing.Size(200, 20);
			this._progressBarAfterMigration.TabIndex = 8;
			this._progressBarAfterMigration.Value = 0;
			this._labelAfterMigrationBottom.AutoSize = true;
			this._labelAfterMigrationBottom.Location = new System.Drawing.Point(235, 68);
			this._labelAfterMigrationBottom.Margin = new System.Windows.Forms.Padding(1, 0, 0, 0);
			this._labelAfterMigrationBottom.MultiLineEnabled = true;
			this._labelAfterMigrationBottom.Name = "_labelAfterMigrationBottom";
			this._labelAfterMigrationBottom.Size = new System.Drawing.Size(203, 16);
			this._labelAfterMigrationBottom.TabIndex = 6;
			this._labelAfterMigrationBottom.Text = "TextBottomAfterMigration";
			this._labelAfterMigrationBottom.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
			this._labelDiskName.AutoSize = true;
			this._labelDiskName.Location = new System.Drawing.Point(0, 0);
			this._labelDiskName.Margin = new System.Windows.Forms.Padding(0);
			this._labelDiskName.MultiLineEnabled = true;
			this._labelDiskName.Name = "_labelDiskName";
			this._labelDiskName.Size = new System.Drawing.Size(234, 16);
			this._labelDiskName.TabIndex = 9;
			this._labelDiskName.Text = "DiskName";
			this._labelDiskName.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
			base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
			base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			base.AutoSize = true;
			base.Controls.Add(this._tableLayoutPanel);
			base.Margin = new System.Windows.Forms.Padding(0);
			base.Name = "InspectionDiskSpaceControl";
			base.Size = new System.Drawing.Size(438, 297);
			this._tableLayoutPanel.ResumeLayout(false);
			this._tableLayoutPanel.PerformLayout();
			ResumeLayout(false);
			PerformLayout();
		}
	}
}
