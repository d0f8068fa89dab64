namespace PeldeRel.Migration.Wizard.Base.Presentation.Progress
{
    partial class ProgressView
    {
        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                components?.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Komponenten-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this._tableLayoutPanelRequirementsProgress = new System.Windows.Forms.TableLayoutPanel();
            this._progressControl = new PeldeRel.Migration.Wizard.Base.Presentation.Progress.ProgressControl();
            this._tableLayoutPanelRequirementsProgress.SuspendLayout();
            this.SuspendLayout();
            // 
            // _tableLayoutPanelRequirementsProgress
            // 
            this._tableLayoutPanelRequirementsProgress.AutoSize = true;
            this._tableLayoutPanelRequirementsProgress.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._tableLayoutPanelRequirementsProgress.ColumnCount = 1;
            this._tableLayoutPanelRequirementsProgress.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this._tableLayoutPanelRequirementsProgress.Controls.Add(this._progressControl, 0, 1);
            this._tableLayoutPanelRequirementsProgress.Dock = System.Windows.Forms.DockStyle.Fill;
            this._tableLayoutPanelRequirementsProgress.Location = new System.Drawing.Point(0, 0);
            this._tableLayoutPanelRequirementsProgress.Margin = new System.Windows.Forms.Padding(0);
            this._tableLayoutPanelRequirementsProgress.Name = "_tableLayoutPanelRequirementsProgress";
            this._tableLayoutPanelRequirementsProgress.RowCount = 3;
            this._tableLayoutPanelRequirementsProgress.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this._tableLayoutPanelRequirementsProgress.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._tableLayoutPanelRequirementsProgress.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this._tableLayoutPanelRequirementsProgress.Size = new System.Drawing.Size(292, 123);
            this._tableLayoutPanelRequirementsProgress.TabIndex = 4;
            // 
            // _progressControl
            // 
            this._progressControl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._progressControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this._progressControl.Location = new System.Drawing.Point(0, 11);
            this._progressControl.Margin = new System.Windows.Forms.Padding(0);
            this._progressControl.MinimumSize = new System.Drawing.Size(150, 100);
            this._progressControl.Name = "_progressControl";
            this._progressControl.Size = new System.Drawing.Size(292, 100);
            this._progressControl.TabIndex = 4;
            // 
            // ProgressView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._tableLayoutPanelRequirementsProgress);
            this.MinimumSize = new System.Drawing.Size(150, 123);
            this.Name = "ProgressView";
            this.Size = new System.Drawing.Size(292, 123);
            this._tableLayoutPanelRequirementsProgress.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel _tableLayoutPanelRequirementsProgress;
        private ProgressControl _progressControl;
    }
}
