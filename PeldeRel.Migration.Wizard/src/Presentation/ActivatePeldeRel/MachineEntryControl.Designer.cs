namespace PeldeRel.Migration.Wizard.Presentation.ActivatePeldeRel
{
	partial class MachineEntryControl
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		#region Component Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			_tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
			_pictureBoxState = new System.Windows.Forms.PictureBox();
			_xmlLabelState = new HelperLibrary.Controls.Winforms.Presentation.XmlLabel();
			_roundedButtonIgnore = new HelperLibrary.Controls.Winforms.Presentation.Common.RoundedButton();
			_tableLayoutPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(_pictureBoxState)).BeginInit();
			SuspendLayout();
			// 
			// _tableLayoutPanel
			// 
			_tableLayoutPanel.AutoSize = true;
			_tableLayoutPanel.ColumnCount = 3;
			_tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			_tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			_tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			_tableLayoutPanel.Controls.Add(_pictureBoxState, 0, 0);
			_tableLayoutPanel.Controls.Add(_xmlLabelState, 1, 0);
			_tableLayoutPanel.Controls.Add(_roundedButtonIgnore, 2, 0);
			_tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			_tableLayoutPanel.Location = new System.Drawing.Point(0, 0);
			_tableLayoutPanel.Margin = new System.Windows.Forms.Padding(0);
			_tableLayoutPanel.Name = "_tableLayoutPanel";
			_tableLayoutPanel.RowCount = 1;
			_tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
			_tableLayoutPanel.Size = new System.Drawing.Size(162, 31);
			_tableLayoutPanel.TabIndex = 0;
			// 
			// _pictureBoxState
			// 
			_pictureBoxState.Location = new System.Drawing.Point(3, 9);
			_pictureBoxState.Margin = new System.Windows.Forms.Padding(3, 9, 3, 3);
			_pictureBoxState.Name = "_pictureBoxState";
			_pictureBoxState.Size = new System.Drawing.Size(16, 16);
			_pictureBoxState.TabIndex = 0;
			_pictureBoxState.TabStop = false;
			// 
			// _xmlLabelState
			// 
			_xmlLabelState.AutoSize = true;
			_xmlLabelState.Location = new System.Drawing.Point(25, 9);
			_xmlLabelState.Margin = new System.Windows.Forms.Padding(3, 9, 3, 0);
			_xmlLabelState.MultiLineEnabled = false;
			_xmlLabelState.Name = "_xmlLabelState";
			_xmlLabelState.Size = new System.Drawing.Size(48, 16);
			_xmlLabelState.TabIndex = 1;
			_xmlLabelState.TabStop = false;
			_xmlLabelState.Text = "xmlLabel1";
			_xmlLabelState.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
			// 
			// _roundedButtonIgnore
			// 
			_roundedButtonIgnore.AutoSize = true;
			_roundedButtonIgnore.Location = new System.Drawing.Point(79, 5);
			_roundedButtonIgnore.Margin = new System.Windows.Forms.Padding(3, 5, 3, 1);
			_roundedButtonIgnore.MinimumSize = new System.Drawing.Size(80, 25);
			_roundedButtonIgnore.Name = "_roundedButtonIgnore";
			_roundedButtonIgnore.Size = new System.Drawing.Size(80, 25);
			_roundedButtonIgnore.TabIndex = 2;
			_roundedButtonIgnore.Text = "Ignorieren";
			// 
			// MachineEntryControl
			// 
			AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			AutoSize = true;
			AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			Controls.Add(_tableLayoutPanel);
			Name = "MachineEntryControl";
			Size = new System.Drawing.Size(162, 31);
			_tableLayoutPanel.ResumeLayout(false);
			_tableLayoutPanel.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(_pictureBoxState)).EndInit();
			ResumeLayout(false);
			PerformLayout();
		}

		#endregion

		private System.Windows.Forms.TableLayoutPanel _tableLayoutPanel;
		private System.Windows.Forms.PictureBox _pictureBoxState;
		private HelperLibrary.Controls.Winforms.Presentation.XmlLabel _xmlLabelState;
		private HelperLibrary.Controls.Winforms.Presentation.Common.RoundedButton _roundedButtonIgnore;
	}
}
