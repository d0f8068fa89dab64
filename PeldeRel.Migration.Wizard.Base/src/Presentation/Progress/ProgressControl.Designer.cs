namespace PeldeRel.Migration.Wizard.Base.Presentation.Progress
{
    partial class ProgressControl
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
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this._tableLayoutPanelRequirementsProgress = new System.Windows.Forms.TableLayoutPanel();
            this._labelTopHint = new System.Windows.Forms.Label();
            this._labelCurrentRequirement = new PeldeRel.HelperLibrary.Controls.Winforms.Presentation.XmlLabel();
            this._progressBar = new PeldeRel.HelperLibrary.Controls.Winforms.Presentation.Common.ProgressBar();
            this._tableLayoutPanelRequirementsProgress.SuspendLayout();
            this.SuspendLayout();
            // 
            // _tableLayoutPanelRequirementsProgress
            // 
            this._tableLayoutPanelRequirementsProgress.AutoSize = true;
            this._tableLayoutPanelRequirementsProgress.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._tableLayoutPanelRequirementsProgress.ColumnCount = 1;
            this._tableLayoutPanelRequirementsProgress.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this._tableLayoutPanelRequirementsProgress.Controls.Add(this._labelTopHint, 0, 0);
            this._tableLayoutPanelRequirementsProgress.Controls.Add(this._labelCurrentRequirement, 0, 2);
            this._tableLayoutPanelRequirementsProgress.Controls.Add(this._progressBar, 0, 1);
            this._tableLayoutPanelRequirementsProgress.Dock = System.Windows.Forms.DockStyle.Fill;
            this._tableLayoutPanelRequirementsProgress.Location = new System.Drawing.Point(0, 0);
            this._tableLayoutPanelRequirementsProgress.Margin = new System.Windows.Forms.Padding(0);
            this._tableLayoutPanelRequirementsProgress.Name = "_tableLayoutPanelRequirementsProgress";
            this._tableLayoutPanelRequirementsProgress.RowCount = 4;
            this._tableLayoutPanelRequirementsProgress.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._tableLayoutPanelRequirementsProgress.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._tableLayoutPanelRequirementsProgress.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._tableLayoutPanelRequirementsProgress.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 1F));
            this._tableLayoutPanelRequirementsProgress.Size = new System.Drawing.Size(590, 110);
            this._tableLayoutPanelRequirementsProgress.TabIndex = 5;
            // 
            // _labelTopHint
            // 
            this._labelTopHint.Anchor = System.Windows.Forms.AnchorStyles.None;
            this._labelTopHint.AutoSize = true;
            this._labelTopHint.ForeColor = System.Drawing.Color.FromArgb(123, 123, 123);
            this._labelTopHint.Location = new System.Drawing.Point(261, 0);
            this._labelTopHint.Margin = new System.Windows.Forms.Padding(3, 0, 3, 10);
            this._labelTopHint.Name = "_labelTopHint";
            this._labelTopHint.Size = new System.Drawing.Size(67, 13);
            this._labelTopHint.TabIndex = 1;
            this._labelTopHint.Text = "labelTopHint";
            // 
            // _labelCurrentRequirement
            // 
            this._labelCurrentRequirement.Anchor = System.Windows.Forms.AnchorStyles.None;
            this._labelCurrentRequirement.AutoSize = true;
            this._labelCurrentRequirement.ForeColor = System.Drawing.Color.FromArgb(123, 123, 123);
            this._labelCurrentRequirement.Location = new System.Drawing.Point(3, 67);
            this._labelCurrentRequirement.Margin = new System.Windows.Forms.Padding(3, 8, 3, 0);
            this._labelCurrentRequirement.MultiLineEnabled = true;
            this._labelCurrentRequirement.Name = "_labelCurrentRequirement";
            this._labelCurrentRequirement.Size = new System.Drawing.Size(584, 16);
            this._labelCurrentRequirement.TabIndex = 3;
            this._labelCurrentRequirement.TabStop = false;
            this._labelCurrentRequirement.Text = "labelCurrentRequirement";
            this._labelCurrentRequirement.TextAlignment = System.Drawing.ContentAlignment.TopCenter;
            // 
            // _progressBar
            // 
            this._progressBar.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this._progressBar.Location = new System.Drawing.Point(45, 26);
            this._progressBar.Margin = new System.Windows.Forms.Padding(20, 3, 20, 3);
            this._progressBar.Maximum = 100;
            this._progressBar.MaximumSize = new System.Drawing.Size(500, 30);
            this._progressBar.MinimumSize = new System.Drawing.Size(200, 30);
            this._progressBar.Name = "_progressBar";
            this._progressBar.Size = new System.Drawing.Size(500, 30);
            this._progressBar.TabIndex = 0;
            this._progressBar.Value = 0;
            // 
            // ProgressControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._tableLayoutPanelRequirementsProgress);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.MinimumSize = new System.Drawing.Size(150, 100);
            this.Name = "ProgressControl";
            this.Size = new System.Drawing.Size(590, 110);
            this._tableLayoutPanelRequirementsProgress.ResumeLayout(false);
            this._tableLayoutPanelRequirementsProgress.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel _tableLayoutPanelRequirementsProgress;
        private System.Windows.Forms.Label _labelTopHint;
        private HelperLibrary.Controls.Winforms.Presentation.XmlLabel _labelCurrentRequirement;
        private HelperLibrary.Controls.Winforms.Presentation.Common.ProgressBar _progressBar;
    }
}
