using Torderel.Framework.PresentationModel.SmartParts;
using Torderel.Framework.Windows.Controls;

namespace PeldeRel.Pea.Client.Base.Presentation
{
	partial class SettingsPeaConfigureView
	{
		private Torderel.Framework.Windows.Controls.ExtendedTextBox extendedTextBoxTimeSpan;

		/// <summary>
		///     Erforderliche Designervariable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
		private System.Windows.Forms.BindingSource bindingSourceTimeSpan;
		private SmartPartInfo smartPartInfoSettingsPeaConfigure;
		private System.Windows.Forms.Label labelGlobalSettings;
		private System.Windows.Forms.ToolTip toolTipNullValue;
		private System.Windows.Forms.Label labelCaptionTimeSpan;
		private System.Windows.Forms.Label labelUnit;
		private System.Windows.Forms.PictureBox pictureBoxError;
		private System.Windows.Forms.Label labelDescriptionStart;
		private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel2;
		private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
		private System.Windows.Forms.Label labelCaptionDateStart;
		private Torderel.Framework.Windows.Controls.ExtendedTextBox extendedTextBoxDateStart;
		private System.Windows.Forms.Label labelCaptionDateEnd;
		private Torderel.Framework.Windows.Controls.ExtendedTextBox extendedTextBoxDateEnd;
		private System.Windows.Forms.Label labelPoint;
		private System.Windows.Forms.FlowLayoutPanel flowLayoutPanelNoNukoRights;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.Label labelNoNukoRights;
		private System.Windows.Forms.PictureBox pictureBox2;

		/// <summary>
		///     Verwendete Ressourcen bereinigen.
		/// </summary>
		/// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
		protected override void Dispose(bool disposing) {
			if (disposing && (this.components != null)) {
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		///     Erforderliche Methode für die Designerunterstützung.
		///     Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			this.infoProvider = new Torderel.Framework.PresentationModel.SmartParts.SmartPartInfoProvider();
			this.smartPartInfoSettingsPeaConfigure = new Torderel.Framework.PresentationModel.SmartParts.SmartPartInfo();
			this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
			this.labelDescriptionStart = new System.Windows.Forms.Label();
			this.labelGlobalSettings = new System.Windows.Forms.Label();
			this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
			this.pictureBox2 = new System.Windows.Forms.PictureBox();
			this.labelCaptionDateStart = new System.Windows.Forms.Label();
			this.extendedTextBoxDateStart = new Torderel.Framework.Windows.Controls.ExtendedTextBox();
			this.labelCaptionDateEnd = new System.Windows.Forms.Label();
			this.extendedTextBoxDateEnd = new Torderel.Framework.Windows.Controls.ExtendedTextBox();
			this.labelPoint = new System.Windows.Forms.Label();
			this.flowLayoutPanel2 = new System.Windows.Forms.FlowLayoutPanel();
			this.labelCaptionTimeSpan = new System.Windows.Forms.Label();
			this.pictureBoxError = new System.Windows.Forms.PictureBox();
			this.extendedTextBoxTimeSpan = new Torderel.Framework.Windows.Controls.ExtendedTextBox();
			this.labelUnit = new System.Windows.Forms.Label();
			this.flowLayoutPanelNoNukoRights = new System.Windows.Forms.FlowLayoutPanel();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.labelNoNukoRights = new System.Windows.Forms.Label();
			this.bindingSourceTimeSpan = new System.Windows.Forms.BindingSource(this.components);
			this.toolTipNullValue = new System.Windows.Forms.ToolTip(this.components);
			this.tableLayoutPanel2.SuspendLayout();
			this.flowLayoutPanel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
			this.flowLayoutPanel2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxError)).BeginInit();
			this.flowLayoutPanelNoNukoRights.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.bindingSourceTimeSpan)).BeginInit();
			this.SuspendLayout();
			this.smartPartInfoSettingsPeaConfigure.Description = "";
			this.smartPartInfoSettingsPeaConfigure.Title = "";
			this.infoProvider.Items.Add(this.smartPartInfoSettingsPeaConfigure);
			this.tableLayoutPanel2.AutoSize = true;
			this.tableLayoutPanel2.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.tableLayoutPanel2.ColumnCount = 1;
			this.tableLayoutPanel2.Padding = new System.Windows.Forms.Padding(2, 8, 0, 8);
			this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel2.Controls.Add(this.labelDescriptionStart, 0, 1);
			this.tableLayoutPanel2.Controls.Add(this.labelGlobalSettings, 0, 5);
			this.tableLayoutPanel2.Controls.Add(this.flowLayoutPanel1, 0, 4);
			this.tableLayoutPanel2.Controls.Add(this.flowLayoutPanel2, 0, 3);
			this.tableLayoutPanel2.Controls.Add(this.flowLayoutPanelNoNukoRights, 0, 2);
			this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel2.Location = new System.Drawing.Point(0, 0);
			this.tableLayoutPanel2.Name = "tableLayoutPanel2";
			this.tableLayoutPanel2.RowCount = 6;
			this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 5F));
			this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
			this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
			this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
			this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
			this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
			this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.tableLayoutPanel2.Size = new System.Drawing.Size(452, 320);
			this.tableLayoutPanel2.TabIndex = 8;

			this.labelDescriptionStart.AutoSize = true;
			this.labelDescriptionStart.Dock = System.Windows.Forms.DockStyle.Fill;
			this.labelDescriptionStart.Location = new System.Drawing.Point(3, 5);
			this.labelDescriptionStart.Name = "labelDescriptionStart";
			this.labelDescriptionStart.Size = new System.Drawing.Size(446, 13);
			this.labelDescriptionStart.TabIndex = 9;
			this.labelDescriptionStart.Text = "labelDescriptionStart";
			this.labelDescriptionStart.TextAlign = System.Drawing.ContentAlignment.BottomLeft;

			this.labelGlobalSettings.AutoSize = true;
			this.labelGlobalSettings.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.labelGlobalSettings.Location = new System.Drawing.Point(3, 307);
			this.labelGlobalSettings.Name = "labelGlobalSettings";
			this.labelGlobalSettings.Size = new System.Drawing.Size(446, 13);
			this.labelGlobalSettings.TabIndex = 11;
			this.labelGlobalSettings.Text = "labelGlobalSettings";
			this.labelGlobalSettings.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.flowLayoutPanel1.AutoSize = true;
			this.flowLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.flowLayoutPanel1.Controls.Add(this.pictureBox2);
			this.flowLayoutPanel1.Controls.Add(this.labelCaptionDateStart);
			this.flowLayoutPanel1.Controls.Add(this.extendedTextBoxDateStart);
			this.flowLayoutPanel1.Controls.Add(this.labelCaptionDateEnd);
			this.flowLayoutPanel1.Controls.Add(this.extendedTextBoxDateEnd);
			this.flowLayoutPanel1.Controls.Add(this.labelPoint);
			this.flowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.flowLayoutPanel1.Location = new System.Drawing.Point(3, 80);
			this.flowLayoutPanel1.Name = "flowLayoutPanel1";
			this.flowLayoutPanel1.Size = new System.Drawing.Size(446, 28);
			this.flowLayoutPanel1.TabIndex = 12;

			this.pictureBox2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pictureBox2.Location = new System.Drawing.Point(4, 3);
			this.pictureBox2.Margin = new System.Windows.Forms.Padding(3, 3, 5, 3);
			this.pictureBox2.MinimumSize = new System.Drawing.Size(13, 13);
			this.pictureBox2.Name = "pictureBox2";
			this.pictureBox2.Size = new System.Drawing.Size(13, 22);
			this.pictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.pictureBox2.TabIndex = 22;
			this.pictureBox2.TabStop = false;
			this.labelCaptionDateStart.AutoSize = true;
			this.labelCaptionDateStart.BackColor = System.Drawing.Color.Transparent;
			this.labelCaptionDateStart.Dock = System.Windows.Forms.DockStyle.Fill;
			this.labelCaptionDateStart.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(15)))), ((int)(((byte)(15)))), ((int)(((byte)(15)))));
			this.labelCaptionDateStart.Location = new System.Drawing.Point(22, 0);
			this.labelCaptionDateStart.Margin = new System.Windows.Forms.Padding(0);
			this.labelCaptionDateStart.MinimumSize = new System.Drawing.Size(0, 13);
			this.labelCaptionDateStart.Name = "labelCaptionDateStart";
			this.labelCaptionDateStart.Size = new System.Drawing.Size(46, 28);
			this.labelCaptionDateStart.TabIndex = 19;
			this.labelCaptionDateStart.Text = "Caption:";
			this.labelCaptionDateStart.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

			this.extendedTextBoxDateStart.CaptionAlign = Torderel.Framework.Windows.Controls.CaptionAlignment.TopLeft;
			this.extendedTextBoxDateStart.Enabled = false;
			this.extendedTextBoxDateStart.Location = new System.Drawing.Point(71, 3);
			this.extendedTextBoxDateStart.Name = "extendedTextBoxDateStart";
			this.extendedTextBoxDateStart.SeparateCaptionLabel = this.labelCaptionDateStart;
			this.extendedTextBoxDateStart.Size = new System.Drawing.Size(64, 22);
			this.extendedTextBoxDateStart.TabIndex = 14;
			this.extendedTextBoxDateStart.Text = "17.10.2012";
			this.extendedTextBoxDateStart.TextBoxType = Torderel.Framework.Windows.Controls.ExtendedTextBox.TextBoxTypes.STRING;
			this.labelCaptionDateEnd.AutoSize = true;
			this.labelCaptionDateEnd.Dock = System.Windows.Forms.DockStyle.Fill;
			this.labelCaptionDateEnd.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(15)))), ((int)(((byte)(15)))), ((int)(((byte)(15)))));
			this.labelCaptionDateEnd.Location = new System.Drawing.Point(138, 0);
			this.labelCaptionDateEnd.Margin = new System.Windows.Forms.Padding(1, 0, 0, 0);
			this.labelCaptionDateEnd.Name = "labelCaptionDateEnd";
			this.labelCaptionDateEnd.Size = new System.Drawing.Size(46, 28);
			this.labelCaptionDateEnd.TabIndex = 20;
			this.labelCaptionDateEnd.Text = "Caption:";
			this.labelCaptionDateEnd.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;

			this.extendedTextBoxDateEnd.CaptionAlign = Torderel.Framework.Windows.Controls.CaptionAlignment.TopLeft;
			this.extendedTextBoxDateEnd.Enabled = false;
			this.extendedTextBoxDateEnd.Location = new System.Drawing.Point(187, 3);
			this.extendedTextBoxDateEnd.Margin = new System.Windows.Forms.Padding(2, 3, 0, 3);
			this.extendedTextBoxDateEnd.Name = "extendedTextBoxDateEnd";
			this.extendedTextBoxDateEnd.SeparateCaptionLabel = this.labelCaptionDateEnd;
			this.extendedTextBoxDateEnd.Size = new System.Drawing.Size(64, 22);
			this.extendedTextBoxDateEnd.TabIndex = 15;
			this.extendedTextBoxDateEnd.Text = "11.12.2012";
			this.extendedTextBoxDateEnd.TextBoxType = Torderel.Framework.Windows.Controls.ExtendedTextBox.TextBoxTypes.STRING;
			this.labelPoint.AutoSize = true;
			this.labelPoint.Dock = System.Windows.Forms.DockStyle.Left;
			this.labelPoint.Location = new System.Drawing.Point(251, 0);
			this.labelPoint.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
			this.labelPoint.Name = "labelPoint";
			this.labelPoint.Size = new System.Drawing.Size(10, 28);
			this.labelPoint.TabIndex = 21;
			this.labelPoint.Text = ".";
			this.labelPoint.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.flowLayoutPanel2.AutoSize = true;
			this.flowLayoutPanel2.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.flowLayoutPanel2.Controls.Add(this.labelCaptionTimeSpan);
			this.flowLayoutPanel2.Controls.Add(this.pictureBoxError);
			this.flowLayoutPanel2.Controls.Add(this.extendedTextBoxTimeSpan);
			this.flowLayoutPanel2.Controls.Add(this.labelUnit);
			this.flowLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.flowLayoutPanel2.Location = new System.Drawing.Point(3, 46);
			this.flowLayoutPanel2.Name = "flowLayoutPanel2";
			this.flowLayoutPanel2.Size = new System.Drawing.Size(446, 28);
			this.flowLayoutPanel2.TabIndex = 23;

			this.labelCaptionTimeSpan.AutoSize = true;
			this.labelCaptionTimeSpan.Dock = System.Windows.Forms.DockStyle.Fill;
			this.labelCaptionTimeSpan.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(15)))), ((int)(((byte)(15)))), ((int)(((byte)(15)))));
			this.labelCaptionTimeSpan.Location = new System.Drawing.Point(0, 0);
			this.labelCaptionTimeSpan.Margin = new System.Windows.Forms.Padding(0);
			this.labelCaptionTimeSpan.Name = "labelCaptionTimeSpan";
			this.labelCaptionTimeSpan.Size = new System.Drawing.Size(46, 28);
			this.labelCaptionTimeSpan.TabIndex = 21;
			this.labelCaptionTimeSpan.Text = "Caption:";
			this.labelCaptionTimeSpan.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

			this.pictureBoxError.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pictureBoxError.ErrorImage = null;
			this.pictureBoxError.Location = new System.Drawing.Point(51, 3);
			this.pictureBoxError.Margin = new System.Windows.Forms.Padding(5, 3, 5, 3);
			this.pictureBoxError.Name = "pictureBoxError";
			this.pictureBoxError.Size = new System.Drawing.Size(13, 22);
			this.pictureBoxError.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.pictureBoxError.TabIndex = 22;
			this.pictureBoxError.TabStop = false;
			this.toolTipNullValue.SetToolTip(this.pictureBoxError, "toolTipNullValue");
			this.extendedTextBoxTimeSpan.CaptionAlign = Torderel.Framework.Windows.Controls.CaptionAlignment.TopLeft;
			this.extendedTextBoxTimeSpan.TorderelFormatType = Torderel.Framework.Windows.Controls.FormatType.NUMERIC;
			this.extendedTextBoxTimeSpan.FormatString = "####0";
			this.extendedTextBoxTimeSpan.InputMask = "######";
			this.extendedTextBoxTimeSpan.Location = new System.Drawing.Point(69, 3);
			this.extendedTextBoxTimeSpan.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
			this.extendedTextBoxTimeSpan.MaxLength = 4;
			this.extendedTextBoxTimeSpan.Name = "extendedTextBoxTimeSpan";
			this.extendedTextBoxTimeSpan.NullConversion = Torderel.Framework.Windows.Controls.NullConversionType.AsString;
			this.extendedTextBoxTimeSpan.SeparateCaptionLabel = this.labelCaptionTimeSpan;
			this.extendedTextBoxTimeSpan.Size = new System.Drawing.Size(36, 22);
			this.extendedTextBoxTimeSpan.TabIndex = 13;
			this.extendedTextBoxTimeSpan.TextAlign = Torderel.Framework.Windows.Controls.Alignment.Right;
			this.labelUnit.AutoSize = true;
			this.labelUnit.Dock = System.Windows.Forms.DockStyle.Fill;
			this.labelUnit.Location = new System.Drawing.Point(108, 0);
			this.labelUnit.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
			this.labelUnit.Name = "labelUnit";
			this.labelUnit.Size = new System.Drawing.Size(48, 28);
			this.labelUnit.TabIndex = 2;
			this.labelUnit.Text = "labelUnit";
			this.labelUnit.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.flowLayoutPanelNoNukoRights.AutoSize = true;
			this.flowLayoutPanelNoNukoRights.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.flowLayoutPanelNoNukoRights.Controls.Add(this.pictureBox1);
			this.flowLayoutPanelNoNukoRights.Controls.Add(this.labelNoNukoRights);
			this.flowLayoutPanelNoNukoRights.Dock = System.Windows.Forms.DockStyle.Fill;
			this.flowLayoutPanelNoNukoRights.Location = new System.Drawing.Point(3, 21);
			this.flowLayoutPanelNoNukoRights.Name = "flowLayoutPanelNoNukoRights";
			this.flowLayoutPanelNoNukoRights.Size = new System.Drawing.Size(446, 19);
			this.flowLayoutPanelNoNukoRights.TabIndex = 24;
			this.flowLayoutPanelNoNukoRights.Visible = false;
			this.pictureBox1.Location = new System.Drawing.Point(3, 3);
			this.pictureBox1.Margin = new System.Windows.Forms.Padding(3, 3, 5, 3);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(13, 13);
			this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.pictureBox1.TabIndex = 2;
			this.pictureBox1.TabStop = false;
			this.labelNoNukoRights.AutoSize = true;
			this.labelNoNukoRights.Dock = System.Windows.Forms.DockStyle.Fill;
			this.labelNoNukoRights.Location = new System.Drawing.Point(21, 0);
			this.labelNoNukoRights.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
			this.labelNoNukoRights.Name = "labelNoNukoRights";
			this.labelNoNukoRights.Size = new System.Drawing.Size(99, 19);
			this.labelNoNukoRights.TabIndex = 3;
			this.labelNoNukoRights.Text = "labelNoNukoRights";
			this.labelNoNukoRights.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.tableLayoutPanel2);
			this.Name = "SettingsPeaConfigureView";
			this.Size = new System.Drawing.Size(452, 320);
			this.tableLayoutPanel2.ResumeLayout(false);
			this.tableLayoutPanel2.PerformLayout();
			this.flowLayoutPanel1.ResumeLayout(false);
			this.flowLayoutPanel1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
			this.flowLayoutPanel2.ResumeLayout(false);
			this.flowLayoutPanel2.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxError)).EndInit();
			this.flowLayoutPanelNoNukoRights.ResumeLayout(false);
			this.flowLayoutPanelNoNukoRights.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.bindingSourceTimeSpan)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
