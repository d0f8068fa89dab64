#pragma warning disable WFO1000
namespace PeldeRel.Migration.Wizard.Presentation.RequiredPostMigrationWork
{
    partial class RequiredPostMigrationWorkControl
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
            if (disposing)
            {
                _xmlLabelDescriptionText.LinkClicked -= OnLinkClicked;
                _roundedButton.Click -= OnButtonClicked;
                _checkBoxControl.CheckedChanged -= OnCheckBoxCheckedChanged;
                components?.Dispose();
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
            this._tableLayoutPanelOuter = new System.Windows.Forms.TableLayoutPanel();
            this._xmlLabelCaption = new PeldeRel.HelperLibrary.Controls.Winforms.Presentation.XmlLabel();
            this._xmlLabelDescriptionText = new PeldeRel.HelperLibrary.Controls.Winforms.Presentation.XmlLabel();
            this._xmlLabelInstructionText = new PeldeRel.HelperLibrary.Controls.Winforms.Presentation.XmlLabel();
            this._tableLayoutPanelHintText = new System.Windows.Forms.TableLayoutPanel();
            this._pictureBox = new System.Windows.Forms.PictureBox();
            this._xmlLabelHintText = new PeldeRel.HelperLibrary.Controls.Winforms.Presentation.XmlLabel();
            this._checkBoxControl = new PeldeRel.Migration.Wizard.Base.Presentation.Common.CheckBoxControl();
            this._roundedButton = new PeldeRel.HelperLibrary.Controls.Winforms.Presentation.Common.RoundedButton();
            this._tableLayoutPanelOuter.SuspendLayout();
            this._tableLayoutPanelHintText.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._pictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // _tableLayoutPanelOuter
            // 
            this._tableLayoutPanelOuter.AutoSize = true;
            this._tableLayoutPanelOuter.ColumnCount = 1;
            this._tableLayoutPanelOuter.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this._tableLayoutPanelOuter.Controls.Add(this._xmlLabelCaption, 0, 0);
            this._tableLayoutPanelOuter.Controls.Add(this._xmlLabelDescriptionText, 0, 1);
            this._tableLayoutPanelOuter.Controls.Add(this._xmlLabelInstructionText, 0, 3);
            this._tableLayoutPanelOuter.Controls.Add(this._tableLayoutPanelHintText, 0, 2);
            this._tableLayoutPanelOuter.Controls.Add(this._checkBoxControl, 0, 5);
            this._tableLayoutPanelOuter.Controls.Add(this._roundedButton, 0, 4);
            this._tableLayoutPanelOuter.Dock = System.Windows.Forms.DockStyle.Fill;
            this._tableLayoutPanelOuter.Location = new System.Drawing.Point(0, 0);
            this._tableLayoutPanelOuter.Margin = new System.Windows.Forms.Padding(0);
            this._tableLayoutPanelOuter.Name = "_tableLayoutPanelOuter";
            this._tableLayoutPanelOuter.RowCount = 7;
            this._tableLayoutPanelOuter.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._tableLayoutPanelOuter.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._tableLayoutPanelOuter.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._tableLayoutPanelOuter.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._tableLayoutPanelOuter.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._tableLayoutPanelOuter.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._tableLayoutPanelOuter.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 1F));
            this._tableLayoutPanelOuter.Size = new System.Drawing.Size(286, 183);
            this._tableLayoutPanelOuter.TabIndex = 0;
            // 
            // _xmlLabelCaption
            // 
            this._xmlLabelCaption.AutoSize = true;
            this._xmlLabelCaption.Dock = System.Windows.Forms.DockStyle.Fill;
            this._xmlLabelCaption.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
            this._xmlLabelCaption.Location = new System.Drawing.Point(2, 0);
            this._xmlLabelCaption.Margin = new System.Windows.Forms.Padding(2, 0, 0, 0);
            this._xmlLabelCaption.MultiLineEnabled = true;
            this._xmlLabelCaption.Name = "_xmlLabelCaption";
            this._xmlLabelCaption.Size = new System.Drawing.Size(284, 19);
            this._xmlLabelCaption.TabIndex = 0;
            this._xmlLabelCaption.TabStop = false;
            this._xmlLabelCaption.Text = "CaptionText";
            this._xmlLabelCaption.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
            // 
            // _xmlLabelDescriptionText
            // 
            this._xmlLabelDescriptionText.AutoSize = true;
            this._xmlLabelDescriptionText.Dock = System.Windows.Forms.DockStyle.Fill;
            this._xmlLabelDescriptionText.Location = new System.Drawing.Point(2, 19);
            this._xmlLabelDescriptionText.Margin = new System.Windows.Forms.Padding(2, 0, 0, 0);
            this._xmlLabelDescriptionText.MultiLineEnabled = true;
            this._xmlLabelDescriptionText.Name = "_xmlLabelDescriptionText";
            this._xmlLabelDescriptionText.Padding = new System.Windows.Forms.Padding(0, 6, 6, 6);
            this._xmlLabelDescriptionText.Size = new System.Drawing.Size(284, 32);
            this._xmlLabelDescriptionText.TabIndex = 1;
            this._xmlLabelDescriptionText.TabStop = false;
            this._xmlLabelDescriptionText.Text = "DescriptionText";
            this._xmlLabelDescriptionText.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
            // 
            // _xmlLabelInstructionText
            // 
            this._xmlLabelInstructionText.AutoSize = true;
            this._xmlLabelInstructionText.Dock = System.Windows.Forms.DockStyle.Fill;
            this._xmlLabelInstructionText.Location = new System.Drawing.Point(2, 79);
            this._xmlLabelInstructionText.Margin = new System.Windows.Forms.Padding(2, 0, 0, 0);
            this._xmlLabelInstructionText.MultiLineEnabled = true;
            this._xmlLabelInstructionText.Name = "_xmlLabelInstructionText";
            this._xmlLabelInstructionText.Padding = new System.Windows.Forms.Padding(6);
            this._xmlLabelInstructionText.Size = new System.Drawing.Size(284, 28);
            this._xmlLabelInstructionText.TabIndex = 3;
            this._xmlLabelInstructionText.TabStop = false;
            this._xmlLabelInstructionText.Text = "InstructionText";
            this._xmlLabelInstructionText.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
            // 
            // _tableLayoutPanelHintText
            // 
            this._tableLayoutPanelHintText.AutoSize = true;
            this._tableLayoutPanelHintText.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._tableLayoutPanelHintText.ColumnCount = 2;
            this._tableLayoutPanelHintText.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this._tableLayoutPanelHintText.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this._tableLayoutPanelHintText.Controls.Add(this._pictureBox, 0, 0);
            this._tableLayoutPanelHintText.Controls.Add(this._xmlLabelHintText, 1, 0);
            this._tableLayoutPanelHintText.Dock = System.Windows.Forms.DockStyle.Fill;
            this._tableLayoutPanelHintText.Location = new System.Drawing.Point(0, 54);
            this._tableLayoutPanelHintText.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
            this._tableLayoutPanelHintText.Name = "_tableLayoutPanelHintText";
            this._tableLayoutPanelHintText.RowCount = 1;
            this._tableLayoutPanelHintText.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._tableLayoutPanelHintText.Size = new System.Drawing.Size(283, 22);
            this._tableLayoutPanelHintText.TabIndex = 5;
            // 
            // _pictureBox
            // 
            this._pictureBox.Dock = System.Windows.Forms.DockStyle.Top;
            this._pictureBox.Location = new System.Drawing.Point(1, 3);
            this._pictureBox.Margin = new System.Windows.Forms.Padding(1, 3, 3, 3);
            this._pictureBox.Name = "_pictureBox";
            this._pictureBox.Size = new System.Drawing.Size(16, 16);
            this._pictureBox.TabIndex = 0;
            this._pictureBox.TabStop = false;
            // 
            // _xmlLabelHintText
            // 
            this._xmlLabelHintText.AutoSize = true;
            this._xmlLabelHintText.Dock = System.Windows.Forms.DockStyle.Fill;
            this._xmlLabelHintText.Location = new System.Drawing.Point(23, 3);
            this._xmlLabelHintText.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this._xmlLabelHintText.MultiLineEnabled = true;
            this._xmlLabelHintText.Name = "_xmlLabelHintText";
            this._xmlLabelHintText.Size = new System.Drawing.Size(260, 16);
            this._xmlLabelHintText.TabIndex = 1;
            this._xmlLabelHintText.TabStop = false;
            this._xmlLabelHintText.Text = "HintText";
            this._xmlLabelHintText.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
            // 
            // _checkBoxControl
            // 
            this._checkBoxControl.AutoSize = true;
            this._checkBoxControl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._checkBoxControl.Checked = false;
            this._checkBoxControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this._checkBoxControl.Location = new System.Drawing.Point(2, 139);
            this._checkBoxControl.Margin = new System.Windows.Forms.Padding(2, 7, 0, 3);
            this._checkBoxControl.Name = "_checkBoxControl";
            this._checkBoxControl.Size = new System.Drawing.Size(284, 28);
            this._checkBoxControl.TabIndex = 6;
            this._checkBoxControl.Text = "checkBoxText";
            // 
            // _roundedButton
            // 
            this._roundedButton.AutoSize = true;
            this._roundedButton.Location = new System.Drawing.Point(0, 107);
            this._roundedButton.Margin = new System.Windows.Forms.Padding(0);
            this._roundedButton.MinimumSize = new System.Drawing.Size(102, 25);
            this._roundedButton.Name = "_roundedButton";
            this._roundedButton.Size = new System.Drawing.Size(102, 25);
            this._roundedButton.TabIndex = 7;
            this._roundedButton.Text = "roundedButton";
            // 
            // RequiredPostMigrationWorkControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.Controls.Add(this._tableLayoutPanelOuter);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "RequiredPostMigrationWorkControl";
            this.Size = new System.Drawing.Size(286, 183);
            this._tableLayoutPanelOuter.ResumeLayout(false);
            this._tableLayoutPanelOuter.PerformLayout();
            this._tableLayoutPanelHintText.ResumeLayout(false);
            this._tableLayoutPanelHintText.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._pictureBox)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        private System.Windows.Forms.TableLayoutPanel _tableLayoutPanelOuter;
        private HelperLibrary.Controls.Winforms.Presentation.XmlLabel _xmlLabelCaption;
        private HelperLibrary.Controls.Winforms.Presentation.XmlLabel _xmlLabelDescriptionText;
        private HelperLibrary.Controls.Winforms.Presentation.XmlLabel _xmlLabelInstructionText;
        private System.Windows.Forms.TableLayoutPanel _tableLayoutPanelHintText;
        private System.Windows.Forms.PictureBox _pictureBox;
        private HelperLibrary.Controls.Winforms.Presentation.XmlLabel _xmlLabelHintText;
        private Base.Presentation.Common.CheckBoxControl _checkBoxControl;
        private HelperLibrary.Controls.Winforms.Presentation.Common.RoundedButton _roundedButton;
    }
}
#pragma warning restore WFO1000
