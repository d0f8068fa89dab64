namespace PeldeRel.Pea.Client.Base.Presentation
{
    partial class SettingsPeaExclusionListView
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ErrorProvider errorProvider;
        private Torderel.Framework.Windows.Controls.ExtenderProviders.ValidationProvider validationProvider1;
        private Torderel.Framework.Windows.Controls.ExtendedLinkLabel extendedLinkLabelAddClient;
        private Torderel.Framework.Windows.Controls.ExtendedGrid extendedGridExcludedClients;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelSettingsPeaExclusionList;
        private System.Windows.Forms.BindingSource bindingSourceSettingsPeaExclusionList;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem contextMenuItemDelete;
        private Torderel.Framework.PresentationModel.SmartParts.SmartPartInfo smartPartInfoSettingsPeaExclusion;
        private System.Windows.Forms.Label labelGlobalSetting;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label labelNoNukoRights;
        private System.Windows.Forms.Label labelDescription;
        private Torderel.Framework.PresentationModel.SmartParts.SmartPartInfoProvider infoProvider;

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SettingsPeaExclusionListView));
            this.errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.validationProvider1 = new Torderel.Framework.Windows.Controls.ExtenderProviders.ValidationProvider(this.components);
            this.extendedGridExcludedClients = new Torderel.Framework.Windows.Controls.ExtendedGrid();
            this.contextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.contextMenuItemDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.bindingSourceSettingsPeaExclusionList = new System.Windows.Forms.BindingSource(this.components);
            this.infoProvider = new Torderel.Framework.PresentationModel.SmartParts.SmartPartInfoProvider();
            this.smartPartInfoSettingsPeaExclusion = new Torderel.Framework.PresentationModel.SmartParts.SmartPartInfo();
            this.tableLayoutPanelSettingsPeaExclusionList = new System.Windows.Forms.TableLayoutPanel();
            this.extendedLinkLabelAddClient = new Torderel.Framework.Windows.Controls.ExtendedLinkLabel();
            this.labelGlobalSetting = new System.Windows.Forms.Label();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.labelNoNukoRights = new System.Windows.Forms.Label();
            this.labelDescription = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.validationProvider1)).BeginInit();
            this.contextMenuStrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceSettingsPeaExclusionList)).BeginInit();
            this.tableLayoutPanelSettingsPeaExclusionList.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // errorProvider
            // 
            this.errorProvider.ContainerControl = this;
            // 
            // extendedGridExcludedClients
            // 
            this.extendedGridExcludedClients.ActiveCell = null;
            this.extendedGridExcludedClients.ActiveRow = null;
            this.extendedGridExcludedClients.AlphaNumericComparisonMode = Torderel.Framework.Windows.Controls.AlphaNumericComparisonMode.Default;
            this.extendedGridExcludedClients.AutoFitStyle = Torderel.Framework.Windows.Controls.AutoFitStyle.ResizeAllColumns;
            this.extendedGridExcludedClients.AutoSize = true;
            this.extendedGridExcludedClients.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.extendedGridExcludedClients.BodyContextMenuKey = null;
            this.extendedGridExcludedClients.CalcFrequency = Torderel.Framework.Windows.Controls.CalcFrequency.Synchronous;
            this.extendedGridExcludedClients.CommandBarHost = null;
            this.extendedGridExcludedClients.ContextMenuStrip = this.contextMenuStrip;
            this.extendedGridExcludedClients.DataSource = this.bindingSourceSettingsPeaExclusionList;
            this.extendedGridExcludedClients.DefaultSettingsContextKey = null;
            this.extendedGridExcludedClients.DeferredCalculationsEnabled = false;
            this.extendedGridExcludedClients.Dock = System.Windows.Forms.DockStyle.Fill;
            this.extendedGridExcludedClients.GotoSearchStrategy = null;
            this.extendedGridExcludedClients.GridSettingsChanged = false;
            this.extendedGridExcludedClients.GroupByRowContextMenuKey = null;
            this.extendedGridExcludedClients.HeaderContextMenuKey = null;
            this.extendedGridExcludedClients.InputDataPrompt = "Bitte geben Sie ein Filterkriterium ein.";
            this.extendedGridExcludedClients.Key = null;
            this.extendedGridExcludedClients.Location = new System.Drawing.Point(3, 67);
            this.extendedGridExcludedClients.Name = "extendedGridExcludedClients";
            this.extendedGridExcludedClients.NoDataPrompt = "Keine Daten vorhanden";
            this.extendedGridExcludedClients.OwnerWorkItem = null;
            this.extendedGridExcludedClients.PrintTorderelIcon = false;
            this.extendedGridExcludedClients.PrintFooter = false;
            this.extendedGridExcludedClients.PrintHeader = false;
            this.extendedGridExcludedClients.PrintOrientationLandscape = false;
            this.extendedGridExcludedClients.ResetColumnCaption = true;
            this.extendedGridExcludedClients.SelectedValue = null;
            this.extendedGridExcludedClients.SimpleSearchProvider = null;
            this.extendedGridExcludedClients.Size = new System.Drawing.Size(446, 237);
            this.extendedGridExcludedClients.TabIndex = 6;
            this.extendedGridExcludedClients.UniversalLayoutGridSettings = null;
            this.extendedGridExcludedClients.UniversalLayoutGridSettingsContext = null;
            this.extendedGridExcludedClients.UseCalcManager = false;
            this.extendedGridExcludedClients.UseDefaultColors = true;
            this.extendedGridExcludedClients.ValueMember = null;
            this.extendedGridExcludedClients.KeyDown += new System.EventHandler<System.Windows.Forms.KeyEventArgs>(this.ExtendedGridExcludedClientsKeyDown);
            // 
            // contextMenuStrip
            // 
            this.contextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.contextMenuItemDelete});
            this.contextMenuStrip.Name = "contextMenuStrip";
            this.contextMenuStrip.Size = new System.Drawing.Size(68, 26);
            this.contextMenuStrip.Opening += new System.ComponentModel.CancelEventHandler(this.ContextMenuStripOpening);
            // 
            // contextMenuItemDelete
            // 
            this.contextMenuItemDelete.Image = ((System.Drawing.Image)(resources.GetObject("contextMenuItemDelete.Image")));
            this.contextMenuItemDelete.Name = "contextMenuItemDelete";
            this.contextMenuItemDelete.Size = new System.Drawing.Size(67, 22);
            this.contextMenuItemDelete.Click += new System.EventHandler(this.ContextMenuItemDeleteClick);
            // 
            // bindingSourceSettingsPeaExclusionList
            // 
            this.bindingSourceSettingsPeaExclusionList.AllowNew = true;
            this.bindingSourceSettingsPeaExclusionList.DataMember = "ExcludedClients";
            // 
            // smartPartInfoSettingsPeaExclusion
            // 
            this.smartPartInfoSettingsPeaExclusion.Description = "";
            this.smartPartInfoSettingsPeaExclusion.Title = "";
            // 
            // infoProvider
            // 
            this.infoProvider.Items.Add(this.smartPartInfoSettingsPeaExclusion);
            // 
            // tableLayoutPanelSettingsPeaExclusionList
            // 
            this.tableLayoutPanelSettingsPeaExclusionList.AutoSize = true;
            this.tableLayoutPanelSettingsPeaExclusionList.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelSettingsPeaExclusionList.ColumnCount = 1;
            this.tableLayoutPanelSettingsPeaExclusionList.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelSettingsPeaExclusionList.Controls.Add(this.extendedGridExcludedClients, 0, 5);
            this.tableLayoutPanelSettingsPeaExclusionList.Controls.Add(this.extendedLinkLabelAddClient, 0, 4);
            this.tableLayoutPanelSettingsPeaExclusionList.Controls.Add(this.labelGlobalSetting, 0, 6);
            this.tableLayoutPanelSettingsPeaExclusionList.Controls.Add(this.flowLayoutPanel1, 0, 3);
            this.tableLayoutPanelSettingsPeaExclusionList.Controls.Add(this.labelDescription, 0, 1);
            this.tableLayoutPanelSettingsPeaExclusionList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelSettingsPeaExclusionList.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanelSettingsPeaExclusionList.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanelSettingsPeaExclusionList.Padding = new System.Windows.Forms.Padding(5, 9, 5, 6);
            this.tableLayoutPanelSettingsPeaExclusionList.Name = "tableLayoutPanelSettingsPeaExclusionList";
            this.tableLayoutPanelSettingsPeaExclusionList.RowCount = 7;
            this.tableLayoutPanelSettingsPeaExclusionList.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 4F));
            this.tableLayoutPanelSettingsPeaExclusionList.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelSettingsPeaExclusionList.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelSettingsPeaExclusionList.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelSettingsPeaExclusionList.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelSettingsPeaExclusionList.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelSettingsPeaExclusionList.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelSettingsPeaExclusionList.Size = new System.Drawing.Size(452, 320);
            this.tableLayoutPanelSettingsPeaExclusionList.TabIndex = 7;
            // 
            // extendedLinkLabelAddClient
            // 
            this.extendedLinkLabelAddClient.Dock = System.Windows.Forms.DockStyle.Fill;
            this.extendedLinkLabelAddClient.HintContent = null;
            this.extendedLinkLabelAddClient.ImageContent = ((System.Drawing.Image)(resources.GetObject("extendedLinkLabelAddClient.ImageContent")));
            this.extendedLinkLabelAddClient.Location = new System.Drawing.Point(3, 46);
            this.extendedLinkLabelAddClient.Name = "extendedLinkLabelAddClient";
            this.extendedLinkLabelAddClient.Size = new System.Drawing.Size(446, 15);
            this.extendedLinkLabelAddClient.TabIndex = 5;
            this.extendedLinkLabelAddClient.TextContent = "ExtendedLinkLabel";
            this.extendedLinkLabelAddClient.Margin = new System.Windows.Forms.Padding(1, 3, 3, 3);
            this.extendedLinkLabelAddClient.TextContentActivatedForeColor = System.Drawing.Color.Black;
            this.extendedLinkLabelAddClient.TextContentActivatedHoverForeColor = System.Drawing.Color.Black;
            this.extendedLinkLabelAddClient.TextContentActiveLinkColor = System.Drawing.Color.Black;
            this.extendedLinkLabelAddClient.TextContentFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.extendedLinkLabelAddClient.TextContentForeColor = System.Drawing.Color.Black;
            this.extendedLinkLabelAddClient.TextContentHoverForeColor = System.Drawing.Color.Black;
            this.extendedLinkLabelAddClient.TextContentVisitedForeColor = System.Drawing.Color.Black;
            this.extendedLinkLabelAddClient.TextContentVisitedHoverForeColor = System.Drawing.Color.Black;
            this.extendedLinkLabelAddClient.LinkClicked += new System.EventHandler(this.ExtendedLinkLabelAddClientLinkClicked);
            // 
            // labelGlobalSetting
            // 
            this.labelGlobalSetting.AutoSize = true;
            this.labelGlobalSetting.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.labelGlobalSetting.Location = new System.Drawing.Point(3, 307);
            this.labelGlobalSetting.Margin = new System.Windows.Forms.Padding(0, 3, 0, 0);
            this.labelGlobalSetting.Name = "labelGlobalSetting";
            this.labelGlobalSetting.Size = new System.Drawing.Size(446, 13);
            this.labelGlobalSetting.TabIndex = 7;
            this.labelGlobalSetting.Text = "labelGlobalSetting";
            this.labelGlobalSetting.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.AutoSize = true;
            this.flowLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.flowLayoutPanel1.Controls.Add(this.pictureBox1);
            this.flowLayoutPanel1.Controls.Add(this.labelNoNukoRights);
            this.flowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanel1.Location = new System.Drawing.Point(3, 21);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(446, 19);
            this.flowLayoutPanel1.TabIndex = 8;
            this.flowLayoutPanel1.Visible = false;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Location = new System.Drawing.Point(3, 3);
            this.pictureBox1.Margin = new System.Windows.Forms.Padding(1, 3, 5, 3);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(13, 13);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            // 
            // labelNoNukoRights
            // 
            this.labelNoNukoRights.AutoSize = true;
            this.labelNoNukoRights.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelNoNukoRights.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.labelNoNukoRights.Location = new System.Drawing.Point(21, 0);
            this.labelNoNukoRights.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.labelNoNukoRights.Name = "labelNoNukoRights";
            this.labelNoNukoRights.Size = new System.Drawing.Size(99, 19);
            this.labelNoNukoRights.TabIndex = 1;
            this.labelNoNukoRights.Text = "labelNoNukoRights";
            this.labelNoNukoRights.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelDescription
            // 
            this.labelDescription.AutoSize = true;
            this.labelDescription.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelDescription.Location = new System.Drawing.Point(3, 5);
            this.labelDescription.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.labelDescription.Name = "labelDescription";
            this.labelDescription.Size = new System.Drawing.Size(446, 13);
            this.labelDescription.TabIndex = 9;
            this.labelDescription.Text = "labelDescription";
            this.labelDescription.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // SettingsPeaExclusionListView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.Controls.Add(this.tableLayoutPanelSettingsPeaExclusionList);
            this.Name = "SettingsPeaExclusionListView";
            this.Size = new System.Drawing.Size(452, 319);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.validationProvider1)).EndInit();
            this.contextMenuStrip.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceSettingsPeaExclusionList)).EndInit();
            this.tableLayoutPanelSettingsPeaExclusionList.ResumeLayout(false);
            this.tableLayoutPanelSettingsPeaExclusionList.PerformLayout();
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
