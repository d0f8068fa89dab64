namespace PeldeRel.Migration.CheckDmsMigrationResult.Presentation
{
    partial class ExpertView
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this._tableLayoutPanelOuter = new System.Windows.Forms.TableLayoutPanel();
            this._headline = new Torderel.Framework.Windows.Controls.Headline2();
            this._labelIsDmsClassicDbAvailable = new System.Windows.Forms.Label();
            this._labelIsDmsClassicDbAvailableValue = new System.Windows.Forms.Label();
            this._labelIsMigrationDbAvailable = new System.Windows.Forms.Label();
            this._labelIsMigrationDbAvailableValue = new System.Windows.Forms.Label();
            this._labelAreDocumentActionsInDmsDbAvailable = new System.Windows.Forms.Label();
            this._labelAreDocumentActionsInDmsDbAvailableValue = new System.Windows.Forms.Label();
            this._labelDmsClassicDbPath = new System.Windows.Forms.Label();
            this._textBoxDmsClassicDbPathValue = new System.Windows.Forms.TextBox();
            this._buttonRetry = new System.Windows.Forms.Button();
            this._labelAreSchedulerSettingsAvailable = new System.Windows.Forms.Label();
            this._labelAreSchedulerSettingsAvailableValue = new System.Windows.Forms.Label();
            this._windowSmartPartInfo = new Torderel.Framework.Windows.Forms.WindowSmartPartInfo();
            this._tableLayoutPanelOuter.SuspendLayout();
            this.SuspendLayout();
            // 
            // _tableLayoutPanelOuter
            // 
            this._tableLayoutPanelOuter.AutoSize = true;
            this._tableLayoutPanelOuter.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._tableLayoutPanelOuter.ColumnCount = 2;
            this._tableLayoutPanelOuter.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this._tableLayoutPanelOuter.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this._tableLayoutPanelOuter.Controls.Add(this._headline, 0, 0);
            this._tableLayoutPanelOuter.Controls.Add(this._labelIsDmsClassicDbAvailable, 0, 1);
            this._tableLayoutPanelOuter.Controls.Add(this._labelIsDmsClassicDbAvailableValue, 1, 1);
            this._tableLayoutPanelOuter.Controls.Add(this._labelIsMigrationDbAvailable, 0, 2);
            this._tableLayoutPanelOuter.Controls.Add(this._labelIsMigrationDbAvailableValue, 1, 2);
            this._tableLayoutPanelOuter.Controls.Add(this._labelAreDocumentActionsInDmsDbAvailable, 0, 4);
            this._tableLayoutPanelOuter.Controls.Add(this._labelAreDocumentActionsInDmsDbAvailableValue, 1, 4);
            this._tableLayoutPanelOuter.Controls.Add(this._labelDmsClassicDbPath, 0, 5);
            this._tableLayoutPanelOuter.Controls.Add(this._textBoxDmsClassicDbPathValue, 0, 6);
            this._tableLayoutPanelOuter.Controls.Add(this._buttonRetry, 1, 7);
            this._tableLayoutPanelOuter.Controls.Add(this._labelAreSchedulerSettingsAvailable, 0, 3);
            this._tableLayoutPanelOuter.Controls.Add(this._labelAreSchedulerSettingsAvailableValue, 1, 3);
            this._tableLayoutPanelOuter.Dock = System.Windows.Forms.DockStyle.Fill;
            this._tableLayoutPanelOuter.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._tableLayoutPanelOuter.Location = new System.Drawing.Point(8, 8);
            this._tableLayoutPanelOuter.Name = "_tableLayoutPanelOuter";
            this._tableLayoutPanelOuter.RowCount = 8;
            this._tableLayoutPanelOuter.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._tableLayoutPanelOuter.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._tableLayoutPanelOuter.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._tableLayoutPanelOuter.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._tableLayoutPanelOuter.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._tableLayoutPanelOuter.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._tableLayoutPanelOuter.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._tableLayoutPanelOuter.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._tableLayoutPanelOuter.Size = new System.Drawing.Size(634, 223);
            this._tableLayoutPanelOuter.TabIndex = 0;
            // 
            // _headline
            // 
            this._headline.AutoSize = true;
            this._tableLayoutPanelOuter.SetColumnSpan(this._headline, 2);
            this._headline.Location = new System.Drawing.Point(0, 0);
            this._headline.Margin = new System.Windows.Forms.Padding(0, 0, 3, 10);
            this._headline.Name = "_headline";
            this._headline.OwnerWorkItem = null;
            this._headline.Size = new System.Drawing.Size(150, 17);
            this._headline.TabIndex = 0;
            this._headline.Text = "Experteninformationen";
            // 
            // _labelIsDmsClassicDbAvailable
            // 
            this._labelIsDmsClassicDbAvailable.AutoSize = true;
            this._labelIsDmsClassicDbAvailable.Location = new System.Drawing.Point(3, 27);
            this._labelIsDmsClassicDbAvailable.Name = "_labelIsDmsClassicDbAvailable";
            this._labelIsDmsClassicDbAvailable.Padding = new System.Windows.Forms.Padding(0, 0, 0, 5);
            this._labelIsDmsClassicDbAvailable.Size = new System.Drawing.Size(172, 22);
            this._labelIsDmsClassicDbAvailable.TabIndex = 1;
            this._labelIsDmsClassicDbAvailable.Text = "DMS classic DB verfügbar";
            // 
            // _labelIsDmsClassicDbAvailableValue
            // 
            this._labelIsDmsClassicDbAvailableValue.AutoSize = true;
            this._labelIsDmsClassicDbAvailableValue.Location = new System.Drawing.Point(205, 27);
            this._labelIsDmsClassicDbAvailableValue.Name = "_labelIsDmsClassicDbAvailableValue";
            this._labelIsDmsClassicDbAvailableValue.Size = new System.Drawing.Size(13, 17);
            this._labelIsDmsClassicDbAvailableValue.TabIndex = 2;
            this._labelIsDmsClassicDbAvailableValue.Text = "-";
            // 
            // _labelIsMigrationDbAvailable
            // 
            this._labelIsMigrationDbAvailable.AutoSize = true;
            this._labelIsMigrationDbAvailable.Location = new System.Drawing.Point(3, 49);
            this._labelIsMigrationDbAvailable.Name = "_labelIsMigrationDbAvailable";
            this._labelIsMigrationDbAvailable.Padding = new System.Windows.Forms.Padding(0, 0, 0, 5);
            this._labelIsMigrationDbAvailable.Size = new System.Drawing.Size(161, 22);
            this._labelIsMigrationDbAvailable.TabIndex = 5;
            this._labelIsMigrationDbAvailable.Text = "Migrations DB verfügbar";
            // 
            // _labelIsMigrationDbAvailableValue
            // 
            this._labelIsMigrationDbAvailableValue.AutoSize = true;
            this._labelIsMigrationDbAvailableValue.Location = new System.Drawing.Point(205, 49);
            this._labelIsMigrationDbAvailableValue.Name = "_labelIsMigrationDbAvailableValue";
            this._labelIsMigrationDbAvailableValue.Size = new System.Drawing.Size(13, 17);
            this._labelIsMigrationDbAvailableValue.TabIndex = 6;
            this._labelIsMigrationDbAvailableValue.Text = "-";
            // 
            // _labelAreDocumentActionsInDmsDbAvailable
            // 
            this._labelAreDocumentActionsInDmsDbAvailable.AutoSize = true;
            this._labelAreDocumentActionsInDmsDbAvailable.Location = new System.Drawing.Point(3, 93);
            this._labelAreDocumentActionsInDmsDbAvailable.Name = "_labelAreDocumentActionsInDmsDbAvailable";
            this._labelAreDocumentActionsInDmsDbAvailable.Padding = new System.Windows.Forms.Padding(0, 0, 0, 5);
            this._labelAreDocumentActionsInDmsDbAvailable.Size = new System.Drawing.Size(196, 22);
            this._labelAreDocumentActionsInDmsDbAvailable.TabIndex = 7;
            this._labelAreDocumentActionsInDmsDbAvailable.Text = "Dokument Aktionen verfügbar";
            // 
            // _labelAreDocumentActionsInDmsDbAvailableValue
            // 
            this._labelAreDocumentActionsInDmsDbAvailableValue.AutoSize = true;
            this._labelAreDocumentActionsInDmsDbAvailableValue.Location = new System.Drawing.Point(205, 93);
            this._labelAreDocumentActionsInDmsDbAvailableValue.Name = "_labelAreDocumentActionsInDmsDbAvailableValue";
            this._labelAreDocumentActionsInDmsDbAvailableValue.Size = new System.Drawing.Size(13, 17);
            this._labelAreDocumentActionsInDmsDbAvailableValue.TabIndex = 8;
            this._labelAreDocumentActionsInDmsDbAvailableValue.Text = "-";
            // 
            // _labelDmsClassicDbPath
            // 
            this._labelDmsClassicDbPath.AutoSize = true;
            this._labelDmsClassicDbPath.Location = new System.Drawing.Point(3, 115);
            this._labelDmsClassicDbPath.Name = "_labelDmsClassicDbPath";
            this._labelDmsClassicDbPath.Padding = new System.Windows.Forms.Padding(0, 10, 0, 5);
            this._labelDmsClassicDbPath.Size = new System.Drawing.Size(140, 32);
            this._labelDmsClassicDbPath.TabIndex = 3;
            this._labelDmsClassicDbPath.Text = "DMS classic DB Pfad";
            // 
            // _textBoxDmsClassicDbPathValue
            // 
            this._tableLayoutPanelOuter.SetColumnSpan(this._textBoxDmsClassicDbPathValue, 2);
            this._textBoxDmsClassicDbPathValue.Dock = System.Windows.Forms.DockStyle.Fill;
            this._textBoxDmsClassicDbPathValue.Location = new System.Drawing.Point(3, 150);
            this._textBoxDmsClassicDbPathValue.Margin = new System.Windows.Forms.Padding(3, 3, 10, 3);
            this._textBoxDmsClassicDbPathValue.Name = "_textBoxDmsClassicDbPathValue";
            this._textBoxDmsClassicDbPathValue.Size = new System.Drawing.Size(621, 23);
            this._textBoxDmsClassicDbPathValue.TabIndex = 9;
            // 
            // _buttonRetry
            // 
            this._buttonRetry.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this._buttonRetry.AutoSize = true;
            this._buttonRetry.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._buttonRetry.Location = new System.Drawing.Point(494, 186);
            this._buttonRetry.Margin = new System.Windows.Forms.Padding(10);
            this._buttonRetry.Name = "_buttonRetry";
            this._buttonRetry.Size = new System.Drawing.Size(130, 27);
            this._buttonRetry.TabIndex = 10;
            this._buttonRetry.Text = "Erneut versuchen";
            this._buttonRetry.UseVisualStyleBackColor = true;
            // 
            // _labelAreSchedulerSettingsAvailable
            // 
            this._labelAreSchedulerSettingsAvailable.AutoSize = true;
            this._labelAreSchedulerSettingsAvailable.Location = new System.Drawing.Point(3, 71);
            this._labelAreSchedulerSettingsAvailable.Name = "_labelAreSchedulerSettingsAvailable";
            this._labelAreSchedulerSettingsAvailable.Padding = new System.Windows.Forms.Padding(0, 0, 0, 5);
            this._labelAreSchedulerSettingsAvailable.Size = new System.Drawing.Size(188, 22);
            this._labelAreSchedulerSettingsAvailable.TabIndex = 11;
            this._labelAreSchedulerSettingsAvailable.Text = "SchedulerSettings verfügbar";
            // 
            // _labelAreSchedulerSettingsAvailableValue
            // 
            this._labelAreSchedulerSettingsAvailableValue.AutoSize = true;
            this._labelAreSchedulerSettingsAvailableValue.Location = new System.Drawing.Point(205, 71);
            this._labelAreSchedulerSettingsAvailableValue.Name = "_labelAreSchedulerSettingsAvailableValue";
            this._labelAreSchedulerSettingsAvailableValue.Size = new System.Drawing.Size(13, 17);
            this._labelAreSchedulerSettingsAvailableValue.TabIndex = 12;
            this._labelAreSchedulerSettingsAvailableValue.Text = "-";
            // 
            // _windowSmartPartInfo
            // 
            this._windowSmartPartInfo.AcceptButton = null;
            this._windowSmartPartInfo.CancelButton = null;
            this._windowSmartPartInfo.Description = "";
            this._windowSmartPartInfo.MaximizeBox = false;
            this._windowSmartPartInfo.MinimizeBox = false;
            this._windowSmartPartInfo.MinimumSize = new System.Drawing.Size(660, 280);
            this._windowSmartPartInfo.Modal = true;
            this._windowSmartPartInfo.ShowIcon = false;
            this._windowSmartPartInfo.ShowInTaskbar = false;
            this._windowSmartPartInfo.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this._windowSmartPartInfo.Title = "Experteninformationen";
            // 
            // ExpertView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this._tableLayoutPanelOuter);
            this.MinimumSize = new System.Drawing.Size(650, 200);
            this.Name = "ExpertView";
            this.Padding = new System.Windows.Forms.Padding(8);
            this.Size = new System.Drawing.Size(650, 239);
            this._tableLayoutPanelOuter.ResumeLayout(false);
            this._tableLayoutPanelOuter.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel _tableLayoutPanelOuter;
        private Torderel.Framework.Windows.Controls.Headline2 _headline;
        private System.Windows.Forms.Label _labelIsDmsClassicDbAvailable;
        private System.Windows.Forms.Label _labelIsDmsClassicDbAvailableValue;
        private System.Windows.Forms.Label _labelDmsClassicDbPath;
        private System.Windows.Forms.Label _labelIsMigrationDbAvailable;
        private System.Windows.Forms.Label _labelIsMigrationDbAvailableValue;
        private System.Windows.Forms.Label _labelAreDocumentActionsInDmsDbAvailable;
        private System.Windows.Forms.Label _labelAreDocumentActionsInDmsDbAvailableValue;
        private Torderel.Framework.Windows.Forms.WindowSmartPartInfo _windowSmartPartInfo;
        private System.Windows.Forms.TextBox _textBoxDmsClassicDbPathValue;
        private System.Windows.Forms.Button _buttonRetry;
        private System.Windows.Forms.Label _labelAreSchedulerSettingsAvailable;
        private System.Windows.Forms.Label _labelAreSchedulerSettingsAvailableValue;
    }
}
