// The export wizard's own copy of 028's MigrationTimeConfigurationView.Designer.cs (the export wizard has no file of it; each wizard builds its own).
namespace PeldeRel.Migration.Wizard.Export.Presentation.MigrationTimeConfiguration
{
	public partial class MigrationTimeConfigurationView
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		#region NativeComponentDeclaration

		private System.Windows.Forms.TableLayoutPanel _tableLayoutPanelOuter;
		private global::PeldeRel.HelperLibrary.Controls.Winforms.Presentation.XmlLabel _xmlLabelMigrationEnd;
		private global::PeldeRel.HelperLibrary.Controls.Winforms.Presentation.XmlLabel _xmlLabelTopHint;
		private System.Windows.Forms.TableLayoutPanel _tableLayoutPanelLegend;
		private global::PeldeRel.HelperLibrary.Controls.Winforms.Presentation.TimeConfiguration.TimeConfigurationControl _timeConfigurationControl;
		private System.Windows.Forms.Panel _panelLegendMigrationActive;
		private System.Windows.Forms.Panel _panelLegendMigrationInactive;
		private global::PeldeRel.HelperLibrary.Controls.Winforms.Presentation.XmlLabel _xmlLabelLegendMigrationActive;
		private global::PeldeRel.HelperLibrary.Controls.Winforms.Presentation.XmlLabel _xmlLabelLegendMigrationInactive;
		private System.Windows.Forms.TableLayoutPanel _tableLayoutPanelWarningHint;
		private System.Windows.Forms.PictureBox _pictureBoxWarningHintImage;
		private global::PeldeRel.HelperLibrary.Controls.Winforms.Presentation.XmlLabel _xmlLabelWarningHintText;

		#endregion

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				_timeConfigurationControl.TimeConfigurationChanged -= Controller.OnTimeConfigurationChanged;

				if (components != null)
				{
					components.Dispose();
				}
			}

			base.Dispose(disposing);
		}

		#region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
			this._tableLayoutPanelOuter = new System.Windows.Forms.TableLayoutPanel();
			this._xmlLabelMigrationEnd = new PeldeRel.HelperLibrary.Controls.Winforms.Presentation.XmlLabel();
			this._xmlLabelTopHint = new PeldeRel.HelperLibrary.Controls.Winforms.Presentation.XmlLabel();
			this._tableLayoutPanelLegend = new System.Windows.Forms.TableLayoutPanel();
			this._panelLegendMigrationActive = new System.Windows.Forms.Panel();
			this._panelLegendMigrationInactive = new System.Windows.Forms.Panel();
			this._xmlLabelLegendMigrationActive = new PeldeRel.HelperLibrary.Controls.Winforms.Presentation.XmlLabel();
			this._xmlLabelLegendMigrationInactive = new PeldeRel.HelperLibrary.Controls.Winforms.Presentation.XmlLabel();
			this._timeConfigurationControl = new PeldeRel.HelperLibrary.Controls.Winforms.Presentation.TimeConfiguration.TimeConfigurationControl();
			this._tableLayoutPanelWarningHint = new System.Windows.Forms.TableLayoutPanel();
			this._pictureBoxWarningHintImage = new System.Windows.Forms.PictureBox();
			this._xmlLabelWarningHintText = new PeldeRel.HelperLibrary.Controls.Winforms.Presentation.XmlLabel();
			this._tableLayoutPanelOuter.SuspendLayout();
			this._tableLayoutPanelLegend.SuspendLayout();
			this._tableLayoutPanelWarningHint.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this._pictureBoxWarningHintImage)).BeginInit();
			this.SuspendLayout();
			// 
			// _tableLayoutPanelOuter
			// 
			this._tableLayoutPanelOuter.ColumnCount = 1;
			this._tableLayoutPanelOuter.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this._tableLayoutPanelOuter.Controls.Add(this._xmlLabelTopHint, 0, 0);
			this._tableLayoutPanelOuter.Controls.Add(this._tableLayoutPanelWarningHint, 0, 1);
			this._tableLayoutPanelOuter.Controls.Add(this._tableLayoutPanelLegend, 0, 2);
			this._tableLayoutPanelOuter.Controls.Add(this._timeConfigurationControl, 0, 3);
			this._tableLayoutPanelOuter.Controls.Add(this._xmlLabelMigrationEnd, 0, 4);
			this._tableLayoutPanelOuter.Dock = System.Windows.Forms.DockStyle.Fill;
			this._tableLayoutPanelOuter.Location = new System.Drawing.Point(0, 0);
			this._tableLayoutPanelOuter.Margin = new System.Windows.Forms.Padding(0);
			this._tableLayoutPanelOuter.Name = "_tableLayoutPanelOuter";
			this._tableLayoutPanelOuter.RowCount = 6;
			this._tableLayoutPanelOuter.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this._tableLayoutPanelOuter.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this._tableLayoutPanelOuter.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this._tableLayoutPanelOuter.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this._tableLayoutPanelOuter.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this._tableLayoutPanelOuter.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 1F));
			this._tableLayoutPanelOuter.Size = new System.Drawing.Size(761, 553);
			this._tableLayoutPanelOuter.TabIndex = 0;
			// 
			// _xmlLabelMigrationEnd
			// 
			this._xmlLabelMigrationEnd.AutoSize = true;
			this._xmlLabelMigrationEnd.Location = new System.Drawing.Point(44, 533);
			this._xmlLabelMigrationEnd.Margin = new System.Windows.Forms.Padding(44, 10, 3, 3);
			this._xmlLabelMigrationEnd.MultiLineEnabled = true;
			this._xmlLabelMigrationEnd.Name = "_xmlLabelMigrationEnd";
			this._xmlLabelMigrationEnd.Size = new System.Drawing.Size(714, 16);
			this._xmlLabelMigrationEnd.TabIndex = 0;
			this._xmlLabelMigrationEnd.Text = "xmlLabel1";
			this._xmlLabelMigrationEnd.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
			// 
			// _xmlLabelTopHint
			// 
			this._xmlLabelTopHint.AutoSize = true;
			this._xmlLabelTopHint.Location = new System.Drawing.Point(44, 3);
			this._xmlLabelTopHint.Margin = new System.Windows.Forms.Padding(44, 3, 3, 3);
			this._xmlLabelTopHint.MultiLineEnabled = true;
			this._xmlLabelTopHint.Name = "_xmlLabelTopHint";
			this._xmlLabelTopHint.Size = new System.Drawing.Size(714, 16);
			this._xmlLabelTopHint.TabIndex = 1;
			this._xmlLabelTopHint.Text = "xmlLabel1";
			this._xmlLabelTopHint.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
			// 
			// _tableLayoutPanelLegend
			// 
			this._tableLayoutPanelLegend.AutoSize = true;
			this._tableLayoutPanelLegend.ColumnCount = 4;
			this._tableLayoutPanelLegend.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this._tableLayoutPanelLegend.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this._tableLayoutPanelLegend.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this._tableLayoutPanelLegend.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this._tableLayoutPanelLegend.Controls.Add(this._panelLegendMigrationActive, 0, 0);
			this._tableLayoutPanelLegend.Controls.Add(this._xmlLabelLegendMigrationActive, 1, 0);
			this._tableLayoutPanelLegend.Controls.Add(this._panelLegendMigrationInactive, 2, 0);
			this._tableLayoutPanelLegend.Controls.Add(this._xmlLabelLegendMigrationInactive, 3, 0);
			this._tableLayoutPanelLegend.Dock = System.Windows.Forms.DockStyle.Fill;
			this._tableLayoutPanelLegend.Location = new System.Drawing.Point(45, 59);
			this._tableLayoutPanelLegend.Margin = new System.Windows.Forms.Padding(45, 10, 0, 10);
			this._tableLayoutPanelLegend.Name = "_tableLayoutPanelLegend";
			this._tableLayoutPanelLegend.RowCount = 1;
			this._tableLayoutPanelLegend.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this._tableLayoutPanelLegend.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this._tableLayoutPanelLegend.Size = new System.Drawing.Size(716, 22);
			this._tableLayoutPanelLegend.TabIndex = 2;
			// 
			// _panelLegendMigrationActive
			// 
			this._panelLegendMigrationActive.Anchor = System.Windows.Forms.AnchorStyles.None;
			this._panelLegendMigrationActive.Location = new System.Drawing.Point(0, 3);
			this._panelLegendMigrationActive.Margin = new System.Windows.Forms.Padding(0);
			this._panelLegendMigrationActive.Name = "_panelLegendMigrationActive";
			this._panelLegendMigrationActive.Size = new System.Drawing.Size(20, 16);
			this._panelLegendMigrationActive.TabIndex = 0;
			// 
			// _panelLegendMigrationInactive
			// 
			this._panelLegendMigrationInactive.Anchor = System.Windows.Forms.AnchorStyles.None;
			this._panelLegendMigrationInactive.Location = new System.Drawing.Point(124, 3);
			this._panelLegendMigrationInactive.Margin = new System.Windows.Forms.Padding(40, 0, 0, 0);
			this._panelLegendMigrationInactive.Name = "_panelLegendMigrationInactive";
			this._panelLegendMigrationInactive.Size = new System.Drawing.Size(20, 16);
			this._panelLegendMigrationInactive.TabIndex = 1;
			// 
			// _xmlLabelLegendMigrationActive
			// 
			this._xmlLabelLegendMigrationActive.AutoSize = true;
			this._xmlLabelLegendMigrationActive.Location = new System.Drawing.Point(33, 3);
			this._xmlLabelLegendMigrationActive.Margin = new System.Windows.Forms.Padding(13, 3, 3, 3);
			this._xmlLabelLegendMigrationActive.MultiLineEnabled = false;
			this._xmlLabelLegendMigrationActive.Name = "_xmlLabelLegendMigrationActive";
			this._xmlLabelLegendMigrationActive.Size = new System.Drawing.Size(48, 16);
			this._xmlLabelLegendMigrationActive.TabIndex = 2;
			this._xmlLabelLegendMigrationActive.Text = "xmlLabel1";
			this._xmlLabelLegendMigrationActive.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
			// 
			// _xmlLabelLegendMigrationInactive
			// 
			this._xmlLabelLegendMigrationInactive.AutoSize = true;
			this._xmlLabelLegendMigrationInactive.Location = new System.Drawing.Point(157, 3);
			this._xmlLabelLegendMigrationInactive.Margin = new System.Windows.Forms.Padding(13, 3, 3, 3);
			this._xmlLabelLegendMigrationInactive.MultiLineEnabled = false;
			this._xmlLabelLegendMigrationInactive.Name = "_xmlLabelLegendMigrationInactive";
			this._xmlLabelLegendMigrationInactive.Size = new System.Drawing.Size(48, 16);
			this._xmlLabelLegendMigrationInactive.TabIndex = 3;
			this._xmlLabelLegendMigrationInactive.Text = "xmlLabel1";
			this._xmlLabelLegendMigrationInactive.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
			// 
			// _timeConfigurationControl
			// 
			this._timeConfigurationControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this._timeConfigurationControl.Location = new System.Drawing.Point(3, 99);
			this._timeConfigurationControl.Name = "_timeConfigurationControl";
			this._timeConfigurationControl.Size = new System.Drawing.Size(755, 421);
			this._timeConfigurationControl.TabIndex = 3;
			// 
			// _tableLayoutPanelWarningHint
			// 
			this._tableLayoutPanelWarningHint.AutoSize = true;
			this._tableLayoutPanelWarningHint.ColumnCount = 2;
			this._tableLayoutPanelWarningHint.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this._tableLayoutPanelWarningHint.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this._tableLayoutPanelWarningHint.Controls.Add(this._pictureBoxWarningHintImage, 0, 0);
			this._tableLayoutPanelWarningHint.Controls.Add(this._xmlLabelWarningHintText, 1, 0);
			this._tableLayoutPanelWarningHint.Dock = System.Windows.Forms.DockStyle.Fill;
			this._tableLayoutPanelWarningHint.Location = new System.Drawing.Point(45, 22);
			this._tableLayoutPanelWarningHint.Margin = new System.Windows.Forms.Padding(45, 0, 0, 0);
			this._tableLayoutPanelWarningHint.Name = "_tableLayoutPanelWarningHint";
			this._tableLayoutPanelWarningHint.RowCount = 1;
			this._tableLayoutPanelWarningHint.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this._tableLayoutPanelWarningHint.Size = new System.Drawing.Size(716, 22);
			this._tableLayoutPanelWarningHint.TabIndex = 4;
			// 
			// _pictureBoxWarningHintImage
			// 
			this._pictureBoxWarningHintImage.Location = new System.Drawing.Point(0, 3);
			this._pictureBoxWarningHintImage.Margin = new System.Windows.Forms.Padding(0, 3, 0, 0);
			this._pictureBoxWarningHintImage.Name = "_pictureBoxWarningHintImage";
			this._pictureBoxWarningHintImage.Size = new System.Drawing.Size(16, 16);
			this._pictureBoxWarningHintImage.TabIndex = 0;
			this._pictureBoxWarningHintImage.TabStop = false;
			// 
			// _xmlLabelWarningHintText
			// 
			this._xmlLabelWarningHintText.AutoSize = true;
			this._xmlLabelWarningHintText.Dock = System.Windows.Forms.DockStyle.Fill;
			this._xmlLabelWarningHintText.Location = new System.Drawing.Point(24, 3);
			this._xmlLabelWarningHintText.Margin = new System.Windows.Forms.Padding(8, 3, 3, 3);
			this._xmlLabelWarningHintText.MultiLineEnabled = true;
			this._xmlLabelWarningHintText.Name = "_xmlLabelWarningHintText";
			this._xmlLabelWarningHintText.Size = new System.Drawing.Size(689, 16);
			this._xmlLabelWarningHintText.TabIndex = 1;
			this._xmlLabelWarningHintText.Text = "xmlLabel1";
			this._xmlLabelWarningHintText.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
			// 
			// MigrationTimeConfigurationView
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this._tableLayoutPanelOuter);
			this.Name = "MigrationTimeConfigurationView";
			this.Size = new System.Drawing.Size(761, 553);
			this._tableLayoutPanelOuter.ResumeLayout(false);
			this._tableLayoutPanelOuter.PerformLayout();
			this._tableLayoutPanelLegend.ResumeLayout(false);
			this._tableLayoutPanelLegend.PerformLayout();
			this._tableLayoutPanelWarningHint.ResumeLayout(false);
			this._tableLayoutPanelWarningHint.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this._pictureBoxWarningHintImage)).EndInit();
			this.ResumeLayout(false);

        }

		#endregion
	}
}
