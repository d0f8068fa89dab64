namespace Torderel.PeldeRel.AppComponents.Presentation.MasterDataTransfer {
    partial class WizardMasterDataSelectionView {
        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private Torderel.Framework.Windows.Controls.ExtendedTableLayoutPanel TableLayoutPanelMasterDataSelection;
        private Torderel.Framework.Windows.Controls.ExtendedGroupBox GroupBoxCaseFiles;
        private System.Windows.Forms.TableLayoutPanel LayoutPanelCaseFiles;
        private Torderel.Framework.Windows.Controls.ExtendedCheckBox CheckBoxClients;
        private Torderel.Framework.Windows.Controls.ExtendedCheckBox CheckBoxPFB;
        private Torderel.Framework.Windows.Controls.ExtendedCheckBox CheckBoxCaseFiles;
        private System.Windows.Forms.RadioButton RadioButtonAllCaseFiles;
        private System.Windows.Forms.RadioButton RadioButtonOnlyActiveCaseFiles;
        private System.Windows.Forms.RadioButton RadioButtonChangedCaseFiles;
        private Torderel.Framework.Windows.Controls.ExtendedGroupBox GroupBoxOrders;
        private Torderel.Framework.Windows.Controls.ExtendedTableLayoutPanel extendedTableLayoutPanel1;
        private Torderel.Framework.Windows.Controls.ExtendedComboBox ComboBoxOrderYear;
        private Torderel.Framework.Windows.Controls.ExtendedCheckBox CheckBoxOrders;
        private System.Windows.Forms.RadioButton RadioButtonAllOrders;
        private System.Windows.Forms.RadioButton RadioButtonOrdersByYear;
        private System.Windows.Forms.RadioButton RadioButtonChangedOrders;

        /// <summary>
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Komponenten-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent() {
            this.TableLayoutPanelMasterDataSelection = new Torderel.Framework.Windows.Controls.ExtendedTableLayoutPanel();
            this.GroupBoxOrders = new Torderel.Framework.Windows.Controls.ExtendedGroupBox();
            this.extendedTableLayoutPanel1 = new Torderel.Framework.Windows.Controls.ExtendedTableLayoutPanel();
            this.ComboBoxOrderYear = new Torderel.Framework.Windows.Controls.ExtendedComboBox();
            this.CheckBoxOrders = new Torderel.Framework.Windows.Controls.ExtendedCheckBox();
            this.RadioButtonAllOrders = new System.Windows.Forms.RadioButton();
            this.RadioButtonOrdersByYear = new System.Windows.Forms.RadioButton();
            this.RadioButtonChangedOrders = new System.Windows.Forms.RadioButton();
            this.GroupBoxCaseFiles = new Torderel.Framework.Windows.Controls.ExtendedGroupBox();
            this.LayoutPanelCaseFiles = new System.Windows.Forms.TableLayoutPanel();
            this.CheckBoxCaseFiles = new Torderel.Framework.Windows.Controls.ExtendedCheckBox();
            this.RadioButtonAllCaseFiles = new System.Windows.Forms.RadioButton();
            this.RadioButtonOnlyActiveCaseFiles = new System.Windows.Forms.RadioButton();
            this.RadioButtonChangedCaseFiles = new System.Windows.Forms.RadioButton();
            this.CheckBoxClients = new Torderel.Framework.Windows.Controls.ExtendedCheckBox();
            this.CheckBoxPFB = new Torderel.Framework.Windows.Controls.ExtendedCheckBox();
            this.TableLayoutPanelMasterDataSelection.SuspendLayout();
            this.GroupBoxOrders.SuspendLayout();
            this.extendedTableLayoutPanel1.SuspendLayout();
            this.GroupBoxCaseFiles.SuspendLayout();
            this.LayoutPanelCaseFiles.SuspendLayout();
            this.SuspendLayout();
            // 
            // TableLayoutPanelMasterDataSelection
            // 
            this.TableLayoutPanelMasterDataSelection.AutoSize = true;
            this.TableLayoutPanelMasterDataSelection.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.TableLayoutPanelMasterDataSelection.ColumnCount = 3;
            this.TableLayoutPanelMasterDataSelection.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 22F));
            this.TableLayoutPanelMasterDataSelection.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.TableLayoutPanelMasterDataSelection.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 22F));
            this.TableLayoutPanelMasterDataSelection.Controls.Add(this.GroupBoxOrders, 1, 3);
            this.TableLayoutPanelMasterDataSelection.Controls.Add(this.GroupBoxCaseFiles, 1, 4);
            this.TableLayoutPanelMasterDataSelection.Controls.Add(this.CheckBoxClients, 1, 1);
            this.TableLayoutPanelMasterDataSelection.Controls.Add(this.CheckBoxPFB, 1, 2);
            this.TableLayoutPanelMasterDataSelection.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TableLayoutPanelMasterDataSelection.Location = new System.Drawing.Point(0, 0);
            this.TableLayoutPanelMasterDataSelection.Name = "TableLayoutPanelMasterDataSelection";
            this.TableLayoutPanelMasterDataSelection.RowCount = 6;
            this.TableLayoutPanelMasterDataSelection.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 15F));
            this.TableLayoutPanelMasterDataSelection.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.TableLayoutPanelMasterDataSelection.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.TableLayoutPanelMasterDataSelection.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.TableLayoutPanelMasterDataSelection.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.TableLayoutPanelMasterDataSelection.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.TableLayoutPanelMasterDataSelection.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.TableLayoutPanelMasterDataSelection.Size = new System.Drawing.Size(640, 480);
            this.TableLayoutPanelMasterDataSelection.TabIndex = 0;
            // 
            // GroupBoxOrders
            // 
            this.GroupBoxOrders.Controls.Add(this.extendedTableLayoutPanel1);
            this.GroupBoxOrders.Dock = System.Windows.Forms.DockStyle.Fill;
            this.GroupBoxOrders.Location = new System.Drawing.Point(22, 61);
            this.GroupBoxOrders.Margin = new System.Windows.Forms.Padding(0);
            this.GroupBoxOrders.Name = "GroupBoxOrders";
            this.GroupBoxOrders.Size = new System.Drawing.Size(596, 105);
            this.GroupBoxOrders.TabIndex = 2;
            // 
            // extendedTableLayoutPanel1
            // 
            this.extendedTableLayoutPanel1.ColumnCount = 3;
            this.extendedTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.extendedTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.extendedTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.extendedTableLayoutPanel1.Controls.Add(this.ComboBoxOrderYear, 2, 2);
            this.extendedTableLayoutPanel1.Controls.Add(this.CheckBoxOrders, 0, 0);
            this.extendedTableLayoutPanel1.Controls.Add(this.RadioButtonAllOrders, 1, 1);
            this.extendedTableLayoutPanel1.Controls.Add(this.RadioButtonOrdersByYear, 1, 2);
            this.extendedTableLayoutPanel1.Controls.Add(this.RadioButtonChangedOrders, 1, 3);
            this.extendedTableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.extendedTableLayoutPanel1.Location = new System.Drawing.Point(0, 13);
            this.extendedTableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.extendedTableLayoutPanel1.Name = "extendedTableLayoutPanel1";
            this.extendedTableLayoutPanel1.RowCount = 4;
            this.extendedTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.extendedTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.extendedTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.extendedTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.extendedTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.extendedTableLayoutPanel1.Size = new System.Drawing.Size(596, 92);
            this.extendedTableLayoutPanel1.TabIndex = 0;
            // 
            // ComboBoxOrderYear
            // 
            this.ComboBoxOrderYear.CaptionAlign = Torderel.Framework.Windows.Controls.CaptionAlignment.Left;
            this.ComboBoxOrderYear.DropDownStyle = Torderel.Framework.Windows.Controls.ExtendedComboBox.ExtendedComboBoxStyle.DropDownList;
            this.ComboBoxOrderYear.Enabled = false;
            this.ComboBoxOrderYear.Location = new System.Drawing.Point(34, 46);
            this.ComboBoxOrderYear.Margin = new System.Windows.Forms.Padding(0);
            this.ComboBoxOrderYear.Name = "ComboBoxOrderYear";
            this.ComboBoxOrderYear.Size = new System.Drawing.Size(150, 23);
            this.ComboBoxOrderYear.TabIndex = 3;
            // 
            // CheckBoxOrders
            // 
            this.extendedTableLayoutPanel1.SetColumnSpan(this.CheckBoxOrders, 3);
            this.CheckBoxOrders.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CheckBoxOrders.Location = new System.Drawing.Point(0, 3);
            this.CheckBoxOrders.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.CheckBoxOrders.Name = "CheckBoxOrders";
            this.CheckBoxOrders.Size = new System.Drawing.Size(596, 17);
            this.CheckBoxOrders.TabIndex = 0;
            this.CheckBoxOrders.UseVisualStyleBackColor = true;
            // 
            // RadioButtonAllOrders
            // 
            this.extendedTableLayoutPanel1.SetColumnSpan(this.RadioButtonAllOrders, 2);
            this.RadioButtonAllOrders.Dock = System.Windows.Forms.DockStyle.Fill;
            this.RadioButtonAllOrders.Enabled = false;
            this.RadioButtonAllOrders.Location = new System.Drawing.Point(20, 26);
            this.RadioButtonAllOrders.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.RadioButtonAllOrders.Name = "RadioButtonAllOrders";
            this.RadioButtonAllOrders.Size = new System.Drawing.Size(576, 17);
            this.RadioButtonAllOrders.TabIndex = 1;
            this.RadioButtonAllOrders.TabStop = true;
            this.RadioButtonAllOrders.UseVisualStyleBackColor = true;
            // 
            // RadioButtonOrdersByYear
            // 
            this.RadioButtonOrdersByYear.AutoSize = true;
            this.RadioButtonOrdersByYear.Dock = System.Windows.Forms.DockStyle.Fill;
            this.RadioButtonOrdersByYear.Enabled = false;
            this.RadioButtonOrdersByYear.Location = new System.Drawing.Point(20, 49);
            this.RadioButtonOrdersByYear.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.RadioButtonOrdersByYear.Name = "RadioButtonOrdersByYear";
            this.RadioButtonOrdersByYear.Size = new System.Drawing.Size(14, 17);
            this.RadioButtonOrdersByYear.TabIndex = 2;
            this.RadioButtonOrdersByYear.TabStop = true;
            this.RadioButtonOrdersByYear.UseVisualStyleBackColor = true;
            // 
            // RadioButtonChangedOrders
            // 
            this.extendedTableLayoutPanel1.SetColumnSpan(this.RadioButtonChangedOrders, 2);
            this.RadioButtonChangedOrders.Dock = System.Windows.Forms.DockStyle.Fill;
            this.RadioButtonChangedOrders.Enabled = false;
            this.RadioButtonChangedOrders.Location = new System.Drawing.Point(20, 72);
            this.RadioButtonChangedOrders.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.RadioButtonChangedOrders.Name = "RadioButtonChangedOrders";
            this.RadioButtonChangedOrders.Size = new System.Drawing.Size(576, 17);
            this.RadioButtonChangedOrders.TabIndex = 4;
            this.RadioButtonChangedOrders.TabStop = true;
            this.RadioButtonChangedOrders.UseVisualStyleBackColor = true;
            // 
            // GroupBoxCaseFiles
            // 
            this.GroupBoxCaseFiles.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.GroupBoxCaseFiles.Controls.Add(this.LayoutPanelCaseFiles);
            this.GroupBoxCaseFiles.Dock = System.Windows.Forms.DockStyle.Fill;
            this.GroupBoxCaseFiles.Location = new System.Drawing.Point(22, 166);
            this.GroupBoxCaseFiles.Margin = new System.Windows.Forms.Padding(0);
            this.GroupBoxCaseFiles.Name = "GroupBoxCaseFiles";
            this.GroupBoxCaseFiles.Size = new System.Drawing.Size(596, 110);
            this.GroupBoxCaseFiles.TabIndex = 3;
            // 
            // LayoutPanelCaseFiles
            // 
            this.LayoutPanelCaseFiles.AutoSize = true;
            this.LayoutPanelCaseFiles.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.LayoutPanelCaseFiles.ColumnCount = 2;
            this.LayoutPanelCaseFiles.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.LayoutPanelCaseFiles.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.LayoutPanelCaseFiles.Controls.Add(this.CheckBoxCaseFiles, 0, 0);
            this.LayoutPanelCaseFiles.Controls.Add(this.RadioButtonAllCaseFiles, 1, 1);
            this.LayoutPanelCaseFiles.Controls.Add(this.RadioButtonOnlyActiveCaseFiles, 1, 2);
            this.LayoutPanelCaseFiles.Controls.Add(this.RadioButtonChangedCaseFiles, 1, 3);
            this.LayoutPanelCaseFiles.Dock = System.Windows.Forms.DockStyle.Fill;
            this.LayoutPanelCaseFiles.Location = new System.Drawing.Point(0, 13);
            this.LayoutPanelCaseFiles.Margin = new System.Windows.Forms.Padding(0);
            this.LayoutPanelCaseFiles.Name = "LayoutPanelCaseFiles";
            this.LayoutPanelCaseFiles.RowCount = 4;
            this.LayoutPanelCaseFiles.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.LayoutPanelCaseFiles.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.LayoutPanelCaseFiles.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.LayoutPanelCaseFiles.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.LayoutPanelCaseFiles.Size = new System.Drawing.Size(596, 97);
            this.LayoutPanelCaseFiles.TabIndex = 0;
            // 
            // CheckBoxCaseFiles
            // 
            this.LayoutPanelCaseFiles.SetColumnSpan(this.CheckBoxCaseFiles, 3);
            this.CheckBoxCaseFiles.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CheckBoxCaseFiles.Location = new System.Drawing.Point(0, 3);
            this.CheckBoxCaseFiles.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.CheckBoxCaseFiles.Name = "CheckBoxCaseFiles";
            this.CheckBoxCaseFiles.Size = new System.Drawing.Size(596, 17);
            this.CheckBoxCaseFiles.TabIndex = 0;
            this.CheckBoxCaseFiles.UseVisualStyleBackColor = true;
            // 
            // RadioButtonAllCaseFiles
            // 
            this.RadioButtonAllCaseFiles.Dock = System.Windows.Forms.DockStyle.Fill;
            this.RadioButtonAllCaseFiles.Enabled = false;
            this.RadioButtonAllCaseFiles.Location = new System.Drawing.Point(20, 26);
            this.RadioButtonAllCaseFiles.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.RadioButtonAllCaseFiles.Name = "RadioButtonAllCaseFiles";
            this.RadioButtonAllCaseFiles.Size = new System.Drawing.Size(576, 17);
            this.RadioButtonAllCaseFiles.TabIndex = 1;
            this.RadioButtonAllCaseFiles.TabStop = true;
            this.RadioButtonAllCaseFiles.UseVisualStyleBackColor = true;
            // 
            // RadioButtonOnlyActiveCaseFiles
            // 
            this.RadioButtonOnlyActiveCaseFiles.Dock = System.Windows.Forms.DockStyle.Fill;
            this.RadioButtonOnlyActiveCaseFiles.Enabled = false;
            this.RadioButtonOnlyActiveCaseFiles.Location = new System.Drawing.Point(20, 49);
            this.RadioButtonOnlyActiveCaseFiles.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.RadioButtonOnlyActiveCaseFiles.Name = "RadioButtonOnlyActiveCaseFiles";
            this.RadioButtonOnlyActiveCaseFiles.Size = new System.Drawing.Size(576, 17);
            this.RadioButtonOnlyActiveCaseFiles.TabIndex = 2;
            this.RadioButtonOnlyActiveCaseFiles.TabStop = true;
            this.RadioButtonOnlyActiveCaseFiles.UseVisualStyleBackColor = true;
            // 
            // RadioButtonChangedCaseFiles
            // 
            this.RadioButtonChangedCaseFiles.Dock = System.Windows.Forms.DockStyle.Fill;
            this.RadioButtonChangedCaseFiles.Enabled = false;
            this.RadioButtonChangedCaseFiles.Location = new System.Drawing.Point(20, 72);
            this.RadioButtonChangedCaseFiles.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.RadioButtonChangedCaseFiles.Name = "RadioButtonChangedCaseFiles";
            this.RadioButtonChangedCaseFiles.Size = new System.Drawing.Size(576, 22);
            this.RadioButtonChangedCaseFiles.TabIndex = 3;
            this.RadioButtonChangedCaseFiles.TabStop = true;
            this.RadioButtonChangedCaseFiles.UseVisualStyleBackColor = true;
            // 
            // CheckBoxClients
            // 
            this.CheckBoxClients.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CheckBoxClients.Location = new System.Drawing.Point(22, 18);
            this.CheckBoxClients.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.CheckBoxClients.Name = "CheckBoxClients";
            this.CheckBoxClients.Size = new System.Drawing.Size(596, 17);
            this.CheckBoxClients.TabIndex = 0;
            this.CheckBoxClients.UseVisualStyleBackColor = true;
            // 
            // CheckBoxPFB
            // 
            this.CheckBoxPFB.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CheckBoxPFB.Location = new System.Drawing.Point(22, 41);
            this.CheckBoxPFB.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.CheckBoxPFB.Name = "CheckBoxPFB";
            this.CheckBoxPFB.Size = new System.Drawing.Size(596, 17);
            this.CheckBoxPFB.TabIndex = 1;
            this.CheckBoxPFB.UseVisualStyleBackColor = true;
            // 
            // WizardMasterDataSelectionView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.TableLayoutPanelMasterDataSelection);
            this.Name = "WizardMasterDataSelectionView";
            this.Size = new System.Drawing.Size(640, 480);
            this.TableLayoutPanelMasterDataSelection.ResumeLayout(false);
            this.GroupBoxOrders.ResumeLayout(false);
            this.extendedTableLayoutPanel1.ResumeLayout(false);
            this.extendedTableLayoutPanel1.PerformLayout();
            this.GroupBoxCaseFiles.ResumeLayout(false);
            this.GroupBoxCaseFiles.PerformLayout();
            this.LayoutPanelCaseFiles.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
