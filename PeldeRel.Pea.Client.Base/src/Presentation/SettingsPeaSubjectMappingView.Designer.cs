namespace PeldeRel.Pea.Client.Base.Presentation
{
	partial class SettingsPeaSubjectMappingView
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Button buttonAutoMapping;
		private System.Windows.Forms.Button buttonResetMappings;
		private System.Windows.Forms.BindingSource bindingSourceSubjectMappings;
		private Torderel.Framework.Windows.Controls.ExtendedTableLayoutPanel extendedTableLayoutPanel1;
		private System.Windows.Forms.Label labelGlobalSettings;
		private Torderel.Framework.PresentationModel.SmartParts.SmartPartInfo smartPartInfoSubjectMapping;
		private Torderel.Framework.Windows.Controls.ExtendedTableLayoutPanel extendedTableLayoutPanel2;
		private System.Windows.Forms.Label labelDescription;
		private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
		private System.Windows.Forms.PictureBox pictureBoxNoNukoRights;
		private System.Windows.Forms.Label labelNoNukoRights;
		private System.Windows.Forms.PictureBox pictureBoxLoading;
		private System.Windows.Forms.Panel panelMappings;
		private Torderel.Framework.Windows.Controls.ExtendedTableLayoutPanel extendedTableLayoutPanelMappings;
		private System.Windows.Forms.Label labelLoading;
		private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel2;
		private Torderel.Framework.Windows.Controls.ExtendedLabel labelLegend;
		private Torderel.Framework.PresentationModel.SmartParts.SmartPartInfoProvider infoProvider;

		#region Component Designer generated code

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.infoProvider = new Torderel.Framework.PresentationModel.SmartParts.SmartPartInfoProvider();
			this.smartPartInfoSubjectMapping = new Torderel.Framework.PresentationModel.SmartParts.SmartPartInfo();
			this.buttonAutoMapping = new System.Windows.Forms.Button();
			this.buttonResetMappings = new System.Windows.Forms.Button();
			this.bindingSourceSubjectMappings = new System.Windows.Forms.BindingSource(this.components);
			this.extendedTableLayoutPanel1 = new Torderel.Framework.Windows.Controls.ExtendedTableLayoutPanel();
			this.labelGlobalSettings = new System.Windows.Forms.Label();
			this.extendedTableLayoutPanel2 = new Torderel.Framework.Windows.Controls.ExtendedTableLayoutPanel();
			this.labelLegend = new Torderel.Framework.Windows.Controls.ExtendedLabel();
			this.labelDescription = new System.Windows.Forms.Label();
			this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
			this.pictureBoxNoNukoRights = new System.Windows.Forms.PictureBox();
			this.labelNoNukoRights = new System.Windows.Forms.Label();
			this.panelMappings = new System.Windows.Forms.Panel();
			this.flowLayoutPanel2 = new System.Windows.Forms.FlowLayoutPanel();
			this.pictureBoxLoading = new System.Windows.Forms.PictureBox();
			this.labelLoading = new System.Windows.Forms.Label();
			this.extendedTableLayoutPanelMappings = new Torderel.Framework.Windows.Controls.ExtendedTableLayoutPanel();
			((System.ComponentModel.ISupportInitialize)(this.bindingSourceSubjectMappings)).BeginInit();
			this.extendedTableLayoutPanel1.SuspendLayout();
			this.extendedTableLayoutPanel2.SuspendLayout();
			this.flowLayoutPanel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxNoNukoRights)).BeginInit();
			this.panelMappings.SuspendLayout();
			this.flowLayoutPanel2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxLoading)).BeginInit();
			this.SuspendLayout();
			// 
			// smartPartInfoSubjectMapping
			// 
			this.smartPartInfoSubjectMapping.Description = "";
			this.smartPartInfoSubjectMapping.Title = "";
			this.infoProvider.Items.Add(this.smartPartInfoSubjectMapping);
			// 
			// buttonAutoMapping
			// 
			this.buttonAutoMapping.AutoSize = true;
			this.buttonAutoMapping.Dock = System.Windows.Forms.DockStyle.Fill;
			this.buttonAutoMapping.Location = new System.Drawing.Point(5, 3);
			this.buttonAutoMapping.Margin = new System.Windows.Forms.Padding(5, 3, 0, 3);
			this.buttonAutoMapping.Name = "buttonAutoMapping";
			this.buttonAutoMapping.Size = new System.Drawing.Size(122, 25);
			this.buttonAutoMapping.TabIndex = 1;
			this.buttonAutoMapping.Text = "buttonAutoMapping";
			this.buttonAutoMapping.UseVisualStyleBackColor = true;
			this.buttonAutoMapping.Click += new System.EventHandler(this.ButtonAutoMappingClick);
			// 
			// buttonResetMappings
			// 
			this.buttonResetMappings.AutoSize = true;
			this.buttonResetMappings.Dock = System.Windows.Forms.DockStyle.Fill;
			this.buttonResetMappings.Location = new System.Drawing.Point(133, 3);
			this.buttonResetMappings.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
			this.buttonResetMappings.Name = "buttonResetMappings";
			this.buttonResetMappings.Size = new System.Drawing.Size(121, 25);
			this.buttonResetMappings.TabIndex = 2;
			this.buttonResetMappings.Text = "buttonResetMappings";
			this.buttonResetMappings.UseVisualStyleBackColor = true;
			this.buttonResetMappings.Click += new System.EventHandler(this.ButtonResetMappingsClick);
			// 
			// extendedTableLayoutPanel1
			// 
			this.extendedTableLayoutPanel1.ColumnCount = 4;
			this.extendedTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.extendedTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 6F));
			this.extendedTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.extendedTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.extendedTableLayoutPanel1.Controls.Add(this.buttonResetMappings, 2, 0);
			this.extendedTableLayoutPanel1.Controls.Add(this.buttonAutoMapping, 0, 0);
			this.extendedTableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.extendedTableLayoutPanel1.Location = new System.Drawing.Point(0, 183);
			this.extendedTableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
			this.extendedTableLayoutPanel1.Name = "extendedTableLayoutPanel1";
			this.extendedTableLayoutPanel1.RowCount = 1;
			this.extendedTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.extendedTableLayoutPanel1.Size = new System.Drawing.Size(452, 30);
			this.extendedTableLayoutPanel1.TabIndex = 3;
			// 
			// labelGlobalSettings
			// 
			this.labelGlobalSettings.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.labelGlobalSettings.Location = new System.Drawing.Point(3, 216);
			this.labelGlobalSettings.Name = "labelGlobalSettings";
			this.labelGlobalSettings.Size = new System.Drawing.Size(446, 17);
			this.labelGlobalSettings.TabIndex = 8;
			this.labelGlobalSettings.Text = "labelGlobalSettings";
			this.labelGlobalSettings.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// extendedTableLayoutPanel2
			// 
			this.extendedTableLayoutPanel2.AutoSize = true;
			this.extendedTableLayoutPanel2.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.extendedTableLayoutPanel2.ColumnCount = 1;
			this.extendedTableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.extendedTableLayoutPanel2.Controls.Add(this.labelLegend, 0, 5);
			this.extendedTableLayoutPanel2.Controls.Add(this.labelGlobalSettings, 0, 7);
			this.extendedTableLayoutPanel2.Controls.Add(this.extendedTableLayoutPanel1, 0, 6);
			this.extendedTableLayoutPanel2.Controls.Add(this.labelDescription, 0, 1);
			this.extendedTableLayoutPanel2.Controls.Add(this.flowLayoutPanel1, 0, 2);
			this.extendedTableLayoutPanel2.Controls.Add(this.panelMappings, 0, 4);
			this.extendedTableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.extendedTableLayoutPanel2.Location = new System.Drawing.Point(0, 0);
			this.extendedTableLayoutPanel2.Name = "extendedTableLayoutPanel2";
			this.extendedTableLayoutPanel2.RowCount = 8;
			this.extendedTableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 5F));
			this.extendedTableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.extendedTableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.extendedTableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 5F));
			this.extendedTableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.extendedTableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.extendedTableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.extendedTableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.extendedTableLayoutPanel2.Size = new System.Drawing.Size(452, 233);
			this.extendedTableLayoutPanel2.TabIndex = 1;
			// 
			// labelLegend
			// 
			this.labelLegend.AutoSize = true;
			this.labelLegend.Dock = System.Windows.Forms.DockStyle.Fill;
			this.labelLegend.ForeColor = System.Drawing.Color.FromArgb(15, 15, 15);
			this.labelLegend.Location = new System.Drawing.Point(4, 164);
			this.labelLegend.Margin = new System.Windows.Forms.Padding(4, 10, 3, 3);
			this.labelLegend.Name = "labelLegend";
			this.labelLegend.Size = new System.Drawing.Size(65, 13);
			this.labelLegend.TabIndex = 12;
			this.labelLegend.Text = "labelLegend";
			// 
			// labelDescription
			// 
			this.labelDescription.AutoSize = true;
			this.labelDescription.Dock = System.Windows.Forms.DockStyle.Fill;
			this.labelDescription.Location = new System.Drawing.Point(3, 5);
			this.labelDescription.Name = "labelDescription";
			this.labelDescription.Size = new System.Drawing.Size(446, 13);
			this.labelDescription.TabIndex = 9;
			this.labelDescription.Text = "labelDescription";
			this.labelDescription.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// flowLayoutPanel1
			// 
			this.flowLayoutPanel1.AutoSize = true;
			this.flowLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.flowLayoutPanel1.Controls.Add(this.pictureBoxNoNukoRights);
			this.flowLayoutPanel1.Controls.Add(this.labelNoNukoRights);
			this.flowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.flowLayoutPanel1.Location = new System.Drawing.Point(3, 21);
			this.flowLayoutPanel1.Name = "flowLayoutPanel1";
			this.flowLayoutPanel1.Size = new System.Drawing.Size(446, 19);
			this.flowLayoutPanel1.TabIndex = 10;
			this.flowLayoutPanel1.Visible = false;
			// 
			// pictureBoxNoNukoRights
			// 
			this.pictureBoxNoNukoRights.Location = new System.Drawing.Point(3, 3);
			this.pictureBoxNoNukoRights.Margin = new System.Windows.Forms.Padding(3, 3, 5, 3);
			this.pictureBoxNoNukoRights.Name = "pictureBoxNoNukoRights";
			this.pictureBoxNoNukoRights.Size = new System.Drawing.Size(13, 13);
			this.pictureBoxNoNukoRights.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.pictureBoxNoNukoRights.TabIndex = 0;
			this.pictureBoxNoNukoRights.TabStop = false;
			// 
			// labelNoNukoRights
			// 
			this.labelNoNukoRights.AutoSize = true;
			this.labelNoNukoRights.Dock = System.Windows.Forms.DockStyle.Fill;
			this.labelNoNukoRights.Location = new System.Drawing.Point(21, 0);
			this.labelNoNukoRights.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
			this.labelNoNukoRights.Name = "labelNoNukoRights";
			this.labelNoNukoRights.Size = new System.Drawing.Size(99, 19);
			this.labelNoNukoRights.TabIndex = 1;
			this.labelNoNukoRights.Text = "labelNoNukoRights";
			this.labelNoNukoRights.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// panelMappings
			// 
			this.panelMappings.AutoScroll = true;
			this.panelMappings.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.panelMappings.Controls.Add(this.flowLayoutPanel2);
			this.panelMappings.Controls.Add(this.extendedTableLayoutPanelMappings);
			this.panelMappings.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelMappings.Location = new System.Drawing.Point(3, 51);
			this.panelMappings.Name = "panelMappings";
			this.panelMappings.Size = new System.Drawing.Size(446, 100);
			this.panelMappings.TabIndex = 11;
			// 
			// flowLayoutPanel2
			// 
			this.flowLayoutPanel2.AutoSize = true;
			this.flowLayoutPanel2.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.flowLayoutPanel2.Controls.Add(this.pictureBoxLoading);
			this.flowLayoutPanel2.Controls.Add(this.labelLoading);
			this.flowLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.flowLayoutPanel2.Location = new System.Drawing.Point(0, 0);
			this.flowLayoutPanel2.Name = "flowLayoutPanel2";
			this.flowLayoutPanel2.Size = new System.Drawing.Size(446, 100);
			this.flowLayoutPanel2.TabIndex = 3;
			// 
			// pictureBoxLoading
			// 
			this.pictureBoxLoading.Location = new System.Drawing.Point(3, 3);
			this.pictureBoxLoading.Margin = new System.Windows.Forms.Padding(3, 3, 5, 3);
			this.pictureBoxLoading.Name = "pictureBoxLoading";
			this.pictureBoxLoading.Size = new System.Drawing.Size(16, 16);
			this.pictureBoxLoading.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.pictureBoxLoading.TabIndex = 1;
			this.pictureBoxLoading.TabStop = false;
			// 
			// labelLoading
			// 
			this.labelLoading.AutoSize = true;
			this.labelLoading.Location = new System.Drawing.Point(27, 0);
			this.labelLoading.Name = "labelLoading";
			this.labelLoading.Size = new System.Drawing.Size(67, 13);
			this.labelLoading.TabIndex = 2;
			this.labelLoading.Text = "labelLoading";
			// 
			// extendedTableLayoutPanelMappings
			// 
			this.extendedTableLayoutPanelMappings.AutoSize = true;
			this.extendedTableLayoutPanelMappings.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.extendedTableLayoutPanelMappings.ColumnCount = 1;
			this.extendedTableLayoutPanelMappings.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.extendedTableLayoutPanelMappings.Dock = System.Windows.Forms.DockStyle.Top;
			this.extendedTableLayoutPanelMappings.Location = new System.Drawing.Point(0, 0);
			this.extendedTableLayoutPanelMappings.Name = "extendedTableLayoutPanelMappings";
			this.extendedTableLayoutPanelMappings.RowCount = 1;
			this.extendedTableLayoutPanelMappings.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.extendedTableLayoutPanelMappings.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 1F));
			this.extendedTableLayoutPanelMappings.Size = new System.Drawing.Size(446, 0);
			this.extendedTableLayoutPanelMappings.TabIndex = 0;
			// 
			// SettingsPeaSubjectMappingView
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoSize = true;
			this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.Controls.Add(this.extendedTableLayoutPanel2);
			this.DoubleBuffered = true;
			this.Name = "SettingsPeaSubjectMappingView";
			this.Padding = new System.Windows.Forms.Padding(0, 8, 0, 6);
			this.Size = new System.Drawing.Size(452, 233);
			((System.ComponentModel.ISupportInitialize)(this.bindingSourceSubjectMappings)).EndInit();
			this.extendedTableLayoutPanel1.ResumeLayout(false);
			this.extendedTableLayoutPanel1.PerformLayout();
			this.extendedTableLayoutPanel2.ResumeLayout(false);
			this.extendedTableLayoutPanel2.PerformLayout();
			this.flowLayoutPanel1.ResumeLayout(false);
			this.flowLayoutPanel1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxNoNukoRights)).EndInit();
			this.panelMappings.ResumeLayout(false);
			this.panelMappings.PerformLayout();
			this.flowLayoutPanel2.ResumeLayout(false);
			this.flowLayoutPanel2.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxLoading)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion
	}
}
