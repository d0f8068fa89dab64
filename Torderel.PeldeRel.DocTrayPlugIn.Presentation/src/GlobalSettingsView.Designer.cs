namespace Torderel.PeldeRel.DocTrayPlugIn.Presentation
{
    partial class GlobalSettingsView
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel;
        private System.Windows.Forms.Label lbIndexMask;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.CheckBox chkUseBetreffAuswahl;
        private Torderel.Framework.Windows.Forms.WindowSmartPartInfo windowSmartPartInfo;
        private System.Windows.Forms.CheckBox chkEditBetreff;
        private Torderel.Framework.PresentationModel.SmartParts.SmartPartInfoProvider infoProvider;
        private System.Windows.Forms.BindingSource bindingSourceBetreffAuswahl;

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
            this.components = new System.ComponentModel.Container();
            this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.lbIndexMask = new System.Windows.Forms.Label();
            this.chkUseBetreffAuswahl = new System.Windows.Forms.CheckBox();
            this.chkEditBetreff = new System.Windows.Forms.CheckBox();
            this.btnSave = new System.Windows.Forms.Button();
            this.infoProvider = new Torderel.Framework.PresentationModel.SmartParts.SmartPartInfoProvider();
            this.windowSmartPartInfo = new Torderel.Framework.Windows.Forms.WindowSmartPartInfo();
            this.bindingSourceBetreffAuswahl = new System.Windows.Forms.BindingSource(this.components);
            this.tableLayoutPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceBetreffAuswahl)).BeginInit();
            this.SuspendLayout();
            // 
            // tableLayoutPanel
            // 
            this.tableLayoutPanel.ColumnCount = 4;
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel.Controls.Add(this.lbIndexMask, 0, 0);
            this.tableLayoutPanel.Controls.Add(this.chkUseBetreffAuswahl, 1, 1);
            this.tableLayoutPanel.Controls.Add(this.chkEditBetreff, 1, 2);
            this.tableLayoutPanel.Controls.Add(this.btnSave, 1, 3);
            this.tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel.Name = "tableLayoutPanel";
            this.tableLayoutPanel.Padding = new System.Windows.Forms.Padding(20);
            this.tableLayoutPanel.RowCount = 4;
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel.Size = new System.Drawing.Size(1078, 581);
            this.tableLayoutPanel.TabIndex = 2;
            // 
            // lbIndexMask
            // 
            this.lbIndexMask.AutoSize = true;
            this.tableLayoutPanel.SetColumnSpan(this.lbIndexMask, 3);
            this.lbIndexMask.Location = new System.Drawing.Point(23, 20);
            this.lbIndexMask.Name = "lbIndexMask";
            this.lbIndexMask.Size = new System.Drawing.Size(68, 13);
            this.lbIndexMask.TabIndex = 6;
            this.lbIndexMask.Text = "IndexMaske:";
            // 
            // chkUseBetreffAuswahl
            // 
            this.chkUseBetreffAuswahl.AutoSize = true;
            this.chkUseBetreffAuswahl.Location = new System.Drawing.Point(43, 36);
            this.chkUseBetreffAuswahl.Name = "chkUseBetreffAuswahl";
            this.chkUseBetreffAuswahl.Padding = new System.Windows.Forms.Padding(0, 10, 0, 10);
            this.chkUseBetreffAuswahl.Size = new System.Drawing.Size(152, 37);
            this.chkUseBetreffAuswahl.TabIndex = 9;
            this.chkUseBetreffAuswahl.Text = "Betreffauswahl verwenden";
            this.chkUseBetreffAuswahl.UseVisualStyleBackColor = true;
            // 
            // chkEditBetreff
            // 
            this.chkEditBetreff.AutoSize = true;
            this.chkEditBetreff.Location = new System.Drawing.Point(43, 79);
            this.chkEditBetreff.Name = "chkEditBetreff";
            this.chkEditBetreff.Padding = new System.Windows.Forms.Padding(0, 10, 0, 10);
            this.chkEditBetreff.Size = new System.Drawing.Size(192, 37);
            this.chkEditBetreff.TabIndex = 10;
            this.chkEditBetreff.Text = "Betreff trotz Betreffknigge editierbar";
            this.chkEditBetreff.UseVisualStyleBackColor = true;
            // 
            // btnSave
            // 
            this.btnSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSave.Location = new System.Drawing.Point(160, 169);
            this.btnSave.Margin = new System.Windows.Forms.Padding(3, 50, 3, 3);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 2;
            this.btnSave.Text = "Speichern";
            this.btnSave.UseVisualStyleBackColor = true;
            // 
            // windowSmartPartInfo
            // 
            this.windowSmartPartInfo.AcceptButton = null;
            this.windowSmartPartInfo.CancelButton = null;
            this.windowSmartPartInfo.Description = "";
            this.windowSmartPartInfo.Title = "Globale Einstellungen";
            // 
            // infoProvider
            // 
            this.infoProvider.Items.Add(this.windowSmartPartInfo);
            // 
            // GlobalSettingsView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.Controls.Add(this.tableLayoutPanel);
            this.Name = "GlobalSettingsView";
            this.Size = new System.Drawing.Size(1078, 581);
            this.tableLayoutPanel.ResumeLayout(false);
            this.tableLayoutPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceBetreffAuswahl)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
