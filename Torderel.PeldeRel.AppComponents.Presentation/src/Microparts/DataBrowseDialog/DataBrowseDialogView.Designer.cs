namespace Torderel.PeldeRel.AppComponents.Presentation.Microparts.DataBrowseDialog
{
    partial class DataBrowseDialogView
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.infoProvider = new Torderel.Framework.PresentationModel.SmartParts.SmartPartInfoProvider();
            this.windowSmartPartInfo1 = new Torderel.Framework.Windows.Forms.WindowSmartPartInfo();
            this.tableLayoutBakground = new Torderel.Framework.Windows.Controls.ExtendedTableLayoutPanel();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.extendedTableLayoutPanel1 = new Torderel.Framework.Windows.Controls.ExtendedTableLayoutPanel();
            this.extendedTextBoxSearchInput = new Torderel.Framework.Windows.Controls.ExtendedTextBox();
            this.extendedGridSearchResultData = new Torderel.Framework.Windows.Controls.ExtendedGrid();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.extendedCheckBoxFilter = new Torderel.Framework.Windows.Controls.ExtendedCheckBox();
            this.extendedCheckBoxGrouping = new Torderel.Framework.Windows.Controls.ExtendedCheckBox();
            this.buttonExecute = new System.Windows.Forms.Button();
            this.bindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.tableLayoutBakground.SuspendLayout();
            this.extendedTableLayoutPanel1.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).BeginInit();
            this.SuspendLayout();
            // 
            // windowSmartPartInfo1
            // 
            this.windowSmartPartInfo1.AcceptButton = null;
            this.windowSmartPartInfo1.CancelButton = null;
            this.windowSmartPartInfo1.Description = "";
            this.windowSmartPartInfo1.ShowIcon = false;
            this.windowSmartPartInfo1.Size = new System.Drawing.Size(1024, 768);
            this.windowSmartPartInfo1.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.windowSmartPartInfo1.Title = "";
            // 
            // tableLayoutBakground
            // 
            this.tableLayoutBakground.ColumnCount = 5;
            this.tableLayoutBakground.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutBakground.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutBakground.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.tableLayoutBakground.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.tableLayoutBakground.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutBakground.Controls.Add(this.buttonCancel, 3, 3);
            this.tableLayoutBakground.Controls.Add(this.extendedTableLayoutPanel1, 1, 1);
            this.tableLayoutBakground.Controls.Add(this.buttonExecute, 1, 3);
            this.tableLayoutBakground.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutBakground.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutBakground.Name = "tableLayoutBakground";
            this.tableLayoutBakground.RowCount = 5;
            this.tableLayoutBakground.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutBakground.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutBakground.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.tableLayoutBakground.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutBakground.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutBakground.Size = new System.Drawing.Size(1024, 768);
            this.tableLayoutBakground.TabIndex = 0;
            // 
            // buttonCancel
            // 
            this.buttonCancel.Location = new System.Drawing.Point(904, 725);
            this.buttonCancel.Margin = new System.Windows.Forms.Padding(0);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(100, 23);
            this.buttonCancel.TabIndex = 7;
            this.buttonCancel.Text = "&Abbrechen";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.OnButtonCancel_Click);
            // 
            // extendedTableLayoutPanel1
            // 
            this.extendedTableLayoutPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.extendedTableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutBakground.SetColumnSpan(this.extendedTableLayoutPanel1, 3);
            this.extendedTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 70F));
            this.extendedTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30F));
            this.extendedTableLayoutPanel1.Controls.Add(this.extendedTextBoxSearchInput, 0, 0);
            this.extendedTableLayoutPanel1.Controls.Add(this.extendedGridSearchResultData, 0, 2);
            this.extendedTableLayoutPanel1.Controls.Add(this.flowLayoutPanel1, 1, 0);
            this.extendedTableLayoutPanel1.Location = new System.Drawing.Point(22, 22);
            this.extendedTableLayoutPanel1.Margin = new System.Windows.Forms.Padding(2);
            this.extendedTableLayoutPanel1.Name = "extendedTableLayoutPanel1";
            this.extendedTableLayoutPanel1.RowCount = 3;
            this.extendedTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.extendedTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 12F));
            this.extendedTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.extendedTableLayoutPanel1.Size = new System.Drawing.Size(980, 691);
            this.extendedTableLayoutPanel1.TabIndex = 0;
            // 
            // extendedTextBoxSearchInput
            // 
            this.extendedTextBoxSearchInput.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.extendedTextBoxSearchInput.Caption = "Schnellsuche";
            this.extendedTextBoxSearchInput.CaptionAlign = Torderel.Framework.Windows.Controls.CaptionAlignment.Left;
            this.extendedTextBoxSearchInput.CaptionWidth = 71;
            this.extendedTextBoxSearchInput.Location = new System.Drawing.Point(0, 0);
            this.extendedTextBoxSearchInput.Margin = new System.Windows.Forms.Padding(0);
            this.extendedTextBoxSearchInput.Name = "extendedTextBoxSearchInput";
            this.extendedTextBoxSearchInput.NullConversion = Torderel.Framework.Windows.Controls.NullConversionType.NullToEmpty;
            this.extendedTextBoxSearchInput.NullTextStyle = Torderel.Framework.Windows.Controls.NullTextStyleType.Watermark;
            this.extendedTextBoxSearchInput.NullValueText = "Bitte Nummer, Bezeichnung etc. eingeben";
            this.extendedTextBoxSearchInput.Size = new System.Drawing.Size(686, 22);
            this.extendedTextBoxSearchInput.TabIndex = 0;
            this.extendedTextBoxSearchInput.TextChanged += new System.EventHandler(this.extendedTextBoxSearchInput_TextChanged);
            this.extendedTextBoxSearchInput.KeyUp += new System.Windows.Forms.KeyEventHandler(this.ExtendedTextBoxSearchInput_KeyUp);
            // 
            // extendedGridSearchResultData
            // 
            this.extendedGridSearchResultData.ActiveCell = null;
            this.extendedGridSearchResultData.ActiveRow = null;
            this.extendedGridSearchResultData.AllowColMoving = false;
            this.extendedGridSearchResultData.AllowGroupBy = false;
            this.extendedGridSearchResultData.AlphaNumericComparisonMode = Torderel.Framework.Windows.Controls.AlphaNumericComparisonMode.Default;
            this.extendedGridSearchResultData.AutoFitStyle = Torderel.Framework.Windows.Controls.AutoFitStyle.ResizeAllColumns;
            this.extendedGridSearchResultData.BodyContextMenuKey = null;
            this.extendedGridSearchResultData.CalcFrequency = Torderel.Framework.Windows.Controls.CalcFrequency.Asynchronous;
            this.extendedTableLayoutPanel1.SetColumnSpan(this.extendedGridSearchResultData, 5);
            this.extendedGridSearchResultData.CommandBarHost = null;
            this.extendedGridSearchResultData.DefaultSettings = null;
            this.extendedGridSearchResultData.DefaultSettingsContextKey = null;
            this.extendedGridSearchResultData.DeferredCalculationsEnabled = false;
            this.extendedGridSearchResultData.Dock = System.Windows.Forms.DockStyle.Fill;
            this.extendedGridSearchResultData.GotoSearchStrategy = null;
            this.extendedGridSearchResultData.GridSettingsChanged = true;
            this.extendedGridSearchResultData.GroupByBoxVisible = true;
            this.extendedGridSearchResultData.GroupByRowContextMenuKey = null;
            this.extendedGridSearchResultData.HeaderContextMenuKey = null;
            this.extendedGridSearchResultData.InputDataPrompt = "Die Suche hat zu viele Ergebnisse geliefert. Schränken Sie Ihre Suche ein.";
            this.extendedGridSearchResultData.IsCustomFilterDialogAvailable = true;
            this.extendedGridSearchResultData.Key = null;
            this.extendedGridSearchResultData.Location = new System.Drawing.Point(0, 34);
            this.extendedGridSearchResultData.Margin = new System.Windows.Forms.Padding(0);
            this.extendedGridSearchResultData.Name = "extendedGridSearchResultData";
            this.extendedGridSearchResultData.NoDataPrompt = "Die Suche hat keine Ergebnisse geliefert.";
            this.extendedGridSearchResultData.OwnerWorkItem = null;
            this.extendedGridSearchResultData.PrintTorderelIcon = false;
            this.extendedGridSearchResultData.PrintFooter = false;
            this.extendedGridSearchResultData.PrintHeader = false;
            this.extendedGridSearchResultData.PrintOrientationLandscape = false;
            this.extendedGridSearchResultData.ResetColumnCaption = true;
            this.extendedGridSearchResultData.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.extendedGridSearchResultData.SelectedValue = null;
            this.extendedGridSearchResultData.SimpleSearchProvider = null;
            this.extendedGridSearchResultData.Size = new System.Drawing.Size(980, 657);
            this.extendedGridSearchResultData.TabIndex = 0;
            this.extendedGridSearchResultData.UniversalLayoutGridSettings = null;
            this.extendedGridSearchResultData.UniversalLayoutGridSettingsContext = null;
            this.extendedGridSearchResultData.UseCalcManager = false;
            this.extendedGridSearchResultData.UseDefaultColors = true;
            this.extendedGridSearchResultData.ValueMember = null;
            this.extendedGridSearchResultData.DoubleClickSelectedRow += new System.EventHandler<Torderel.Framework.Windows.Controls.DoubleClickEventArgs>(this.extendedGridSearchResultData_DoubleClickSelectedRow);
            this.extendedGridSearchResultData.KeyCodeEnterSelectedRow += new System.EventHandler<Torderel.Framework.Windows.Controls.KeyCodeEnterEventArgs>(this.extendedGridSearchResultData_KeyCodeEnterSelectedRow);
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.AutoSize = true;
            this.flowLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.flowLayoutPanel1.Controls.Add(this.extendedCheckBoxFilter);
            this.flowLayoutPanel1.Controls.Add(this.extendedCheckBoxGrouping);
            this.flowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanel1.Location = new System.Drawing.Point(686, 0);
            this.flowLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.flowLayoutPanel1.MinimumSize = new System.Drawing.Size(122, 17);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Padding = new System.Windows.Forms.Padding(20, 0, 0, 0);
            this.flowLayoutPanel1.Size = new System.Drawing.Size(294, 22);
            this.flowLayoutPanel1.TabIndex = 3;
            // 
            // extendedCheckBoxFilter
            // 
            this.extendedCheckBoxFilter.AutoSize = true;
            this.extendedCheckBoxFilter.AutoSizeHeight = true;
            this.extendedCheckBoxFilter.Location = new System.Drawing.Point(23, 3);
            this.extendedCheckBoxFilter.Margin = new System.Windows.Forms.Padding(3, 3, 0, 0);
            this.extendedCheckBoxFilter.MinimumSize = new System.Drawing.Size(120, 15);
            this.extendedCheckBoxFilter.Name = "extendedCheckBoxFilter";
            this.extendedCheckBoxFilter.Size = new System.Drawing.Size(120, 17);
            this.extendedCheckBoxFilter.TabIndex = 2;
            this.extendedCheckBoxFilter.Text = "Erweiterte Suche";
            this.extendedCheckBoxFilter.UseVisualStyleBackColor = true;
            this.extendedCheckBoxFilter.CheckedChanged += new System.EventHandler(this.extendedCheckBoxFilter_CheckedChanged);
            // 
            // extendedCheckBoxGrouping
            // 
            this.extendedCheckBoxGrouping.AutoSize = true;
            this.extendedCheckBoxGrouping.AutoSizeHeight = true;
            this.extendedCheckBoxGrouping.Dock = System.Windows.Forms.DockStyle.Fill;
            this.extendedCheckBoxGrouping.Location = new System.Drawing.Point(146, 3);
            this.extendedCheckBoxGrouping.Margin = new System.Windows.Forms.Padding(3, 3, 0, 0);
            this.extendedCheckBoxGrouping.MinimumSize = new System.Drawing.Size(120, 15);
            this.extendedCheckBoxGrouping.Name = "extendedCheckBoxGrouping";
            this.extendedCheckBoxGrouping.Size = new System.Drawing.Size(120, 17);
            this.extendedCheckBoxGrouping.TabIndex = 1;
            this.extendedCheckBoxGrouping.Text = "Gruppierfeld";
            this.extendedCheckBoxGrouping.UseVisualStyleBackColor = true;
            // 
            // buttonExecute
            // 
            this.buttonExecute.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonExecute.Location = new System.Drawing.Point(794, 725);
            this.buttonExecute.Margin = new System.Windows.Forms.Padding(0);
            this.buttonExecute.Name = "buttonExecute";
            this.buttonExecute.Size = new System.Drawing.Size(100, 23);
            this.buttonExecute.TabIndex = 6;
            this.buttonExecute.Text = "&OK";
            this.buttonExecute.UseVisualStyleBackColor = true;
            this.buttonExecute.Click += new System.EventHandler(this.OnButtonExecuteClicked);
            // 
            // bindingSource
            // 
            this.bindingSource.DataSource = typeof(Torderel.PeldeRel.AppComponents.Presentation.Microparts.DataBrowseDialog.DataBrowseDialogController);
            // 
            // DataBrowseDialogView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutBakground);
            this.Name = "DataBrowseDialogView";
            this.Size = new System.Drawing.Size(1024, 768);
            this.tableLayoutBakground.ResumeLayout(false);
            this.extendedTableLayoutPanel1.ResumeLayout(false);
            this.extendedTableLayoutPanel1.PerformLayout();
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private Torderel.Framework.Windows.Forms.WindowSmartPartInfo windowSmartPartInfo1;
        private Torderel.Framework.Windows.Controls.ExtendedTableLayoutPanel tableLayoutBakground;
        private System.Windows.Forms.BindingSource bindingSource;
        private Torderel.Framework.Windows.Controls.ExtendedTableLayoutPanel extendedTableLayoutPanel1;
        private Torderel.Framework.Windows.Controls.ExtendedTextBox extendedTextBoxSearchInput;
        private Torderel.Framework.Windows.Controls.ExtendedCheckBox extendedCheckBoxGrouping;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Button buttonExecute;
        private Torderel.Framework.Windows.Controls.ExtendedGrid extendedGridSearchResultData;
        private Torderel.Framework.Windows.Controls.ExtendedCheckBox extendedCheckBoxFilter;
        private Torderel.Framework.PresentationModel.SmartParts.SmartPartInfoProvider infoProvider;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
    }
}
