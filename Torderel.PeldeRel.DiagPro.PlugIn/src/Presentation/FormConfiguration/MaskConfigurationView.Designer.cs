namespace Torderel.PeldeRel.DiagPro.PlugIn.Presentation.FormConfiguration
{
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;

    using Torderel.Framework.Windows.Controls;

    /// <summary>
    /// UserControl that provides the mask configuration user interface.
    /// </summary>
    public partial class MaskConfigurationView
    {
        #region SmartPartInfo

        private Torderel.Framework.PresentationModel.SmartParts.SmartPartInfoProvider infoProvider;

        /// <summary>
        /// Gets the smart part info.
        /// </summary>
        /// <param name="smartPartInfoType">Type of the smart part info.</param>
        /// <returns>
        /// Returns the smart part info
        /// </returns>
        public Torderel.Framework.PresentationModel.SmartParts.ISmartPartInfo GetSmartPartInfo(Type smartPartInfoType)
        {
            using (Torderel.Framework.Diagnostics.IMethodTrace trace =
                Torderel.Framework.Diagnostics.Tracer.TraceMethod(
                    Torderel.Framework.Diagnostics.Level.Middle,
                    Namespace.TraceCategory,
                    this,
                    smartPartInfoType))
            {
                Torderel.Framework.PresentationModel.SmartParts.ISmartPartInfo spi =
                    this.infoProvider.GetSmartPartInfo(smartPartInfoType);
                Torderel.Framework.Diagnostics.Tracer.SetMethodReturnValue(trace, spi);

                return spi;
            }
        }

        /// <summary>
        /// Occurs when [refresh smart part info].
        /// </summary>
        public event EventHandler RefreshSmartPartInfo;

        /// <summary>
        /// Fires the refresh smart part info event.
        /// </summary>
        private void FireRefreshSmartPartInfo()
        {
            using (Torderel.Framework.Diagnostics.Tracer.TraceMethod(
                Torderel.Framework.Diagnostics.Level.Middle,
                Namespace.TraceCategory,
                this))
            {
                EventHandler eh = this.RefreshSmartPartInfo;
                if (eh != null)
                {
                    eh(this, EventArgs.Empty);
                }
            }
        }

        #endregion SmartPartInfo

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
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
            this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.lblControlConfiguration = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.lblProgramParts = new System.Windows.Forms.Label();
            this.grdProgramParts = new Torderel.Framework.Windows.Controls.ExtendedGrid();
            this.grdConfigurations = new Torderel.Framework.Windows.Controls.ExtendedGrid();
            this.grdControlConfiguration = new Torderel.Framework.Windows.Controls.ExtendedGrid();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnUp = new System.Windows.Forms.Button();
            this.btnDown = new System.Windows.Forms.Button();
            this.lblInfo = new Torderel.Framework.Windows.Controls.ExtendedLabel();
            this.windowSmartPartInfo = new Torderel.Framework.Windows.Forms.WindowSmartPartInfo();
            this.infoProvider = new Torderel.Framework.PresentationModel.SmartParts.SmartPartInfoProvider();
            this.btnResetToDefault = new System.Windows.Forms.Button();
            this.tableLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            //
            // tableLayoutPanel
            //
            this.tableLayoutPanel.AutoScroll = true;
            this.tableLayoutPanel.ColumnCount = 4;
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel.Controls.Add(this.btnResetToDefault, 0, 5);
            this.tableLayoutPanel.Controls.Add(this.lblControlConfiguration, 0, 2);
            this.tableLayoutPanel.Controls.Add(this.label2, 1, 0);
            this.tableLayoutPanel.Controls.Add(this.lblProgramParts, 0, 0);
            this.tableLayoutPanel.Controls.Add(this.grdProgramParts, 0, 1);
            this.tableLayoutPanel.Controls.Add(this.grdConfigurations, 1, 1);
            this.tableLayoutPanel.Controls.Add(this.grdControlConfiguration, 0, 3);
            this.tableLayoutPanel.Controls.Add(this.btnSave, 1, 5);
            this.tableLayoutPanel.Controls.Add(this.btnUp, 2, 3);
            this.tableLayoutPanel.Controls.Add(this.btnDown, 2, 4);
            this.tableLayoutPanel.Controls.Add(this.lblInfo, 3, 3);
            this.tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel.Name = "tableLayoutPanel";
            this.tableLayoutPanel.Padding = new System.Windows.Forms.Padding(20);
            this.tableLayoutPanel.RowCount = 6;
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 30F));
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 35F));
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 35F));
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel.Size = new System.Drawing.Size(1078, 581);
            this.tableLayoutPanel.TabIndex = 1;
            //
            // lblControlConfiguration
            //
            this.lblControlConfiguration.AutoSize = true;
            this.lblControlConfiguration.Location = new System.Drawing.Point(23, 192);
            this.lblControlConfiguration.Margin = new System.Windows.Forms.Padding(3, 20, 3, 0);
            this.lblControlConfiguration.Name = "lblControlConfiguration";
            this.lblControlConfiguration.Size = new System.Drawing.Size(72, 13);
            this.lblControlConfiguration.TabIndex = 8;
            this.lblControlConfiguration.Text = "Konfiguration:";
            //
            // label2
            //
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(376, 20);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(42, 13);
            this.label2.TabIndex = 7;
            this.label2.Text = "Maske:";
            //
            // lblProgramParts
            //
            this.lblProgramParts.AutoSize = true;
            this.lblProgramParts.Location = new System.Drawing.Point(23, 20);
            this.lblProgramParts.Name = "lblProgramParts";
            this.lblProgramParts.Size = new System.Drawing.Size(46, 13);
            this.lblProgramParts.TabIndex = 6;
            this.lblProgramParts.Text = "Bereich:";
            //
            // grdProgramParts
            //
            this.grdProgramParts.ActiveCell = null;
            this.grdProgramParts.ActiveRow = null;
            this.grdProgramParts.AlphaNumericComparisonMode = Torderel.Framework.Windows.Controls.AlphaNumericComparisonMode.None;
            this.grdProgramParts.BodyContextMenuKey = null;
            this.grdProgramParts.CalcFrequency = Torderel.Framework.Windows.Controls.CalcFrequency.OnSum;
            this.grdProgramParts.CommandBarHost = null;
            this.grdProgramParts.DefaultSettingsContextKey = null;
            this.grdProgramParts.GotoSearchStrategy = null;
            this.grdProgramParts.GridSettingsChanged = false;
            this.grdProgramParts.GroupByRowContextMenuKey = null;
            this.grdProgramParts.HeaderContextMenuKey = null;
            this.grdProgramParts.InputDataPrompt = "Bitte geben Sie ein Filterkriterium ein.";
            this.grdProgramParts.Key = null;
            this.grdProgramParts.Location = new System.Drawing.Point(23, 36);
            this.grdProgramParts.Margin = new System.Windows.Forms.Padding(3, 3, 20, 3);
            this.grdProgramParts.Name = "grdProgramParts";
            this.grdProgramParts.NoDataPrompt = "Keine Daten vorhanden";
            this.grdProgramParts.OwnerWorkItem = null;
            this.grdProgramParts.PrintTorderelIcon = false;
            this.grdProgramParts.PrintFooter = false;
            this.grdProgramParts.PrintHeader = false;
            this.grdProgramParts.PrintOrientationLandscape = false;
            this.grdProgramParts.ResetColumnCaption = true;
            this.grdProgramParts.SelectedValue = null;
            this.grdProgramParts.ShowContextMenuGroupByRows = false;
            this.grdProgramParts.ShowContextMenuHeaders = false;
            this.grdProgramParts.ShowGroupByColumns = false;
            this.grdProgramParts.SimpleSearchProvider = null;
            this.grdProgramParts.SingleBand = true;
            this.grdProgramParts.Size = new System.Drawing.Size(330, 132);
            this.grdProgramParts.TabIndex = 1;
            this.grdProgramParts.UseCalcManager = false;
            this.grdProgramParts.UseDefaultColors = true;
            this.grdProgramParts.ValueMember = null;
            //
            // grdConfigurations
            //
            this.grdConfigurations.ActiveCell = null;
            this.grdConfigurations.ActiveRow = null;
            this.grdConfigurations.AlphaNumericComparisonMode = Torderel.Framework.Windows.Controls.AlphaNumericComparisonMode.None;
            this.grdConfigurations.BodyContextMenuKey = null;
            this.grdConfigurations.CalcFrequency = Torderel.Framework.Windows.Controls.CalcFrequency.OnSum;
            this.grdConfigurations.CommandBarHost = null;
            this.grdConfigurations.DefaultSettingsContextKey = null;
            this.grdConfigurations.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdConfigurations.GotoSearchStrategy = null;
            this.grdConfigurations.GridSettingsChanged = false;
            this.grdConfigurations.GroupByRowContextMenuKey = null;
            this.grdConfigurations.HeaderContextMenuKey = null;
            this.grdConfigurations.InputDataPrompt = "Bitte geben Sie ein Filterkriterium ein.";
            this.grdConfigurations.Key = null;
            this.grdConfigurations.Location = new System.Drawing.Point(376, 36);
            this.grdConfigurations.Margin = new System.Windows.Forms.Padding(3, 3, 20, 3);
            this.grdConfigurations.Name = "grdConfigurations";
            this.grdConfigurations.NoDataPrompt = "Keine Daten vorhanden";
            this.grdConfigurations.OwnerWorkItem = null;
            this.grdConfigurations.PrintTorderelIcon = false;
            this.grdConfigurations.PrintFooter = false;
            this.grdConfigurations.PrintHeader = false;
            this.grdConfigurations.PrintOrientationLandscape = false;
            this.grdConfigurations.ResetColumnCaption = true;
            this.grdConfigurations.SelectedValue = null;
            this.grdConfigurations.ShowContextMenuGroupByRows = false;
            this.grdConfigurations.ShowContextMenuHeaders = false;
            this.grdConfigurations.ShowGroupByColumns = false;
            this.grdConfigurations.SimpleSearchProvider = null;
            this.grdConfigurations.SingleBand = true;
            this.grdConfigurations.Size = new System.Drawing.Size(330, 133);
            this.grdConfigurations.TabIndex = 2;
            this.grdConfigurations.UseCalcManager = false;
            this.grdConfigurations.UseDefaultColors = true;
            this.grdConfigurations.ValueMember = null;
            //
            // grdControlConfiguration
            //
            this.grdControlConfiguration.ActiveCell = null;
            this.grdControlConfiguration.ActiveRow = null;
            this.grdControlConfiguration.AllowGroupBy = false;
            this.grdControlConfiguration.AlphaNumericComparisonMode = Torderel.Framework.Windows.Controls.AlphaNumericComparisonMode.None;
            this.grdControlConfiguration.BodyContextMenuKey = null;
            this.grdControlConfiguration.CalcFrequency = Torderel.Framework.Windows.Controls.CalcFrequency.OnSum;
            this.tableLayoutPanel.SetColumnSpan(this.grdControlConfiguration, 2);
            this.grdControlConfiguration.CommandBarHost = null;
            this.grdControlConfiguration.DefaultSettingsContextKey = null;
            this.grdControlConfiguration.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdControlConfiguration.GotoSearchStrategy = null;
            this.grdControlConfiguration.GridSettingsChanged = false;
            this.grdControlConfiguration.GroupByRowContextMenuKey = null;
            this.grdControlConfiguration.HeaderContextMenuKey = null;
            this.grdControlConfiguration.InputDataPrompt = "Bitte geben Sie ein Filterkriterium ein.";
            this.grdControlConfiguration.Key = null;
            this.grdControlConfiguration.Location = new System.Drawing.Point(23, 208);
            this.grdControlConfiguration.Margin = new System.Windows.Forms.Padding(3, 3, 20, 20);
            this.grdControlConfiguration.Name = "grdControlConfiguration";
            this.grdControlConfiguration.NoDataPrompt = "Keine Daten vorhanden";
            this.grdControlConfiguration.OwnerWorkItem = null;
            this.grdControlConfiguration.PrintTorderelIcon = false;
            this.grdControlConfiguration.PrintFooter = false;
            this.grdControlConfiguration.PrintHeader = false;
            this.grdControlConfiguration.PrintOrientationLandscape = false;
            this.grdControlConfiguration.ReadOnly = false;
            this.grdControlConfiguration.ResetColumnCaption = true;
            this.tableLayoutPanel.SetRowSpan(this.grdControlConfiguration, 2);
            this.grdControlConfiguration.SelectedValue = null;
            this.grdControlConfiguration.SimpleSearchProvider = null;
            this.grdControlConfiguration.SingleBand = true;
            this.grdControlConfiguration.Size = new System.Drawing.Size(683, 303);
            this.grdControlConfiguration.TabIndex = 3;
            this.grdControlConfiguration.UseCalcManager = false;
            this.grdControlConfiguration.UseDefaultColors = true;
            this.grdControlConfiguration.ValueMember = null;
            //
            // btnSave
            //
            this.btnSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSave.Location = new System.Drawing.Point(648, 534);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 7;
            this.btnSave.Text = "Speichern";
            this.btnSave.UseVisualStyleBackColor = true;
            //
            // btnUp
            //
            this.btnUp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnUp.Enabled = false;
            this.btnUp.Location = new System.Drawing.Point(729, 340);
            this.btnUp.Name = "btnUp";
            this.btnUp.Size = new System.Drawing.Size(25, 25);
            this.btnUp.TabIndex = 4;
            this.btnUp.UseVisualStyleBackColor = true;
            this.btnUp.Click += new System.EventHandler(this.BtnUpClick);
            //
            // btnDown
            //
            this.btnDown.Enabled = false;
            this.btnDown.Location = new System.Drawing.Point(729, 371);
            this.btnDown.Name = "btnDown";
            this.btnDown.Size = new System.Drawing.Size(25, 25);
            this.btnDown.TabIndex = 5;
            this.btnDown.UseVisualStyleBackColor = true;
            this.btnDown.Click += new System.EventHandler(this.BtnDownClick);
            //
            // lblInfo
            //
            this.lblInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblInfo.Location = new System.Drawing.Point(760, 208);
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Size = new System.Drawing.Size(295, 157);
            this.lblInfo.TabIndex = 11;
            //
            // windowSmartPartInfo
            //
            this.windowSmartPartInfo.AcceptButton = null;
            this.windowSmartPartInfo.CancelButton = null;
            this.windowSmartPartInfo.Description = "";
            this.windowSmartPartInfo.Title = "Maskensteuerung";
            //
            // infoProvider
            //
            this.infoProvider.Items.Add(this.windowSmartPartInfo);
            //
            // btnResetToDefault
            //
            this.btnResetToDefault.Location = new System.Drawing.Point(23, 534);
            this.btnResetToDefault.Name = "btnResetToDefault";
            this.btnResetToDefault.Size = new System.Drawing.Size(150, 23);
            this.btnResetToDefault.TabIndex = 6;
            this.btnResetToDefault.Text = "Auf Standard zurücksetzen";
            this.btnResetToDefault.UseVisualStyleBackColor = true;

            //
            // MaskConfigurationView
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.Controls.Add(this.tableLayoutPanel);
            this.Name = "FormConfigurationView";
            this.Size = new System.Drawing.Size(1078, 581);
            this.tableLayoutPanel.ResumeLayout(false);
            this.tableLayoutPanel.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel;
        private System.Windows.Forms.Button btnSave;
        private Torderel.Framework.Windows.Forms.WindowSmartPartInfo windowSmartPartInfo;
        private ExtendedGrid grdProgramParts;
        private ExtendedGrid grdConfigurations;
        private ExtendedGrid grdControlConfiguration;
        private Label lblControlConfiguration;
        private Label label2;
        private Label lblProgramParts;
        private Button btnUp;
        private Button btnDown;
        private ExtendedLabel lblInfo;
        private Button btnResetToDefault;
    }
}
