namespace PeldeRel.Migration.Wizard.Export.Presentation.OptionalPostMigrationWork
{
    partial class OptionalPostMigrationWorkView
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TableLayoutPanel _tableLayoutPanel;
        private OptionalPostMigrationWorkListControl _optionalPostMigrationWorkListControl;

        private void InitializeComponent()
        {
            this._tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this._optionalPostMigrationWorkListControl = new OptionalPostMigrationWorkListControl();
            this._tableLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // _tableLayoutPanel
            // 
            this._tableLayoutPanel.AutoScroll = true;
            this._tableLayoutPanel.AutoSize = true;
            this._tableLayoutPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._tableLayoutPanel.ColumnCount = 1;
            this._tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this._tableLayoutPanel.Controls.Add(this._optionalPostMigrationWorkListControl, 0, 0);
            this._tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this._tableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this._tableLayoutPanel.Margin = new System.Windows.Forms.Padding(0);
            this._tableLayoutPanel.Name = "_tableLayoutPanel";
            this._tableLayoutPanel.RowCount = 2;
            this._tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 1F));
            this._tableLayoutPanel.Size = new System.Drawing.Size(609, 405);
            this._tableLayoutPanel.TabIndex = 1;
            // 
            // _optionalPostMigrationWorkListControl
            // 
            this._optionalPostMigrationWorkListControl.AutoSize = true;
            this._optionalPostMigrationWorkListControl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._optionalPostMigrationWorkListControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this._optionalPostMigrationWorkListControl.Location = new System.Drawing.Point(0, 0);
            this._optionalPostMigrationWorkListControl.Margin = new System.Windows.Forms.Padding(0);
            this._optionalPostMigrationWorkListControl.Name = "_optionalPostMigrationWorkListControl";
            this._optionalPostMigrationWorkListControl.Size = new System.Drawing.Size(609, 1);
            this._optionalPostMigrationWorkListControl.TabIndex = 0;
            // 
            // OptionalPostMigrationWorkView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._tableLayoutPanel);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "OptionalPostMigrationWorkView";
            this.Size = new System.Drawing.Size(609, 405);
            this._tableLayoutPanel.ResumeLayout(false);
            this._tableLayoutPanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
