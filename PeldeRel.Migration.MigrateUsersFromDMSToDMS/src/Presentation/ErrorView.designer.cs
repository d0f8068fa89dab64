namespace PeldeRel.Migration.MigrateUsersFromDMSToDMS.Presentation
{
    partial class ErrorView
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this._tableLayoutPanelOuter = new System.Windows.Forms.TableLayoutPanel();
            this._labelErrorInstructionText = new System.Windows.Forms.Label();
            this._labelErrorHeadline = new System.Windows.Forms.Label();
            this._buttonClose = new System.Windows.Forms.Button();
            this._tableLayoutPanelOuter.SuspendLayout();
            this.SuspendLayout();
            // 
            // _tableLayoutPanelOuter
            // 
            this._tableLayoutPanelOuter.AutoSize = true;
            this._tableLayoutPanelOuter.ColumnCount = 1;
            this._tableLayoutPanelOuter.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this._tableLayoutPanelOuter.Controls.Add(this._labelErrorInstructionText, 0, 1);
            this._tableLayoutPanelOuter.Controls.Add(this._labelErrorHeadline, 0, 0);
            this._tableLayoutPanelOuter.Controls.Add(this._buttonClose, 0, 2);
            this._tableLayoutPanelOuter.Dock = System.Windows.Forms.DockStyle.Fill;
            this._tableLayoutPanelOuter.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this._tableLayoutPanelOuter.Location = new System.Drawing.Point(0, 0);
            this._tableLayoutPanelOuter.Name = "_tableLayoutPanelOuter";
            this._tableLayoutPanelOuter.RowCount = 3;
            this._tableLayoutPanelOuter.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._tableLayoutPanelOuter.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._tableLayoutPanelOuter.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._tableLayoutPanelOuter.Size = new System.Drawing.Size(357, 168);
            this._tableLayoutPanelOuter.TabIndex = 0;
            // 
            // _labelErrorInstructionText
            // 
            this._labelErrorInstructionText.AutoSize = true;
            this._labelErrorInstructionText.Dock = System.Windows.Forms.DockStyle.Fill;
            this._labelErrorInstructionText.Location = new System.Drawing.Point(3, 52);
            this._labelErrorInstructionText.Margin = new System.Windows.Forms.Padding(3, 10, 3, 0);
            this._labelErrorInstructionText.Name = "_labelErrorInstructionText";
            this._labelErrorInstructionText.Size = new System.Drawing.Size(351, 17);
            this._labelErrorInstructionText.TabIndex = 0;
            this._labelErrorInstructionText.Text = "InstructionText";
            this._labelErrorInstructionText.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // _labelErrorHeadline
            // 
            this._labelErrorHeadline.AutoSize = true;
            this._labelErrorHeadline.Dock = System.Windows.Forms.DockStyle.Fill;
            this._labelErrorHeadline.Location = new System.Drawing.Point(3, 15);
            this._labelErrorHeadline.Margin = new System.Windows.Forms.Padding(3, 15, 3, 10);
            this._labelErrorHeadline.Name = "_labelErrorHeadline";
            this._labelErrorHeadline.Size = new System.Drawing.Size(351, 17);
            this._labelErrorHeadline.TabIndex = 1;
            this._labelErrorHeadline.Text = "LabelErrorHeadline";
            this._labelErrorHeadline.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // _buttonClose
            // 
            this._buttonClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this._buttonClose.AutoSize = true;
            this._buttonClose.Location = new System.Drawing.Point(279, 138);
            this._buttonClose.Name = "_buttonClose";
            this._buttonClose.Size = new System.Drawing.Size(75, 27);
            this._buttonClose.TabIndex = 2;
            this._buttonClose.Text = "Button";
            this._buttonClose.UseVisualStyleBackColor = true;
            // 
            // ErrorView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._tableLayoutPanelOuter);
            this.MinimumSize = new System.Drawing.Size(357, 168);
            this.Name = "ErrorView";
            this.Size = new System.Drawing.Size(357, 168);
            this._tableLayoutPanelOuter.ResumeLayout(false);
            this._tableLayoutPanelOuter.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel _tableLayoutPanelOuter;
        private System.Windows.Forms.Label _labelErrorInstructionText;
        private System.Windows.Forms.Label _labelErrorHeadline;
        private System.Windows.Forms.Button _buttonClose;
    }
}
