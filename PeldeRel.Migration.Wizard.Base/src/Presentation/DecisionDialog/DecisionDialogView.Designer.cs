using PeldeRel.HelperLibrary.Controls.Winforms.Presentation;
using PeldeRel.Migration.Wizard.Base.Presentation.Common;
using Torderel.Framework.Windows.Controls;
using Torderel.Framework.Windows.Forms;

namespace PeldeRel.Migration.Wizard.Base.Presentation.DecisionDialog
{
    partial class DecisionDialogView
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TableLayoutPanel _tableLayoutPanelOuter;
        private Headline2 _headline;
        private XmlLabel _xmlLabelTopHint;
        private XmlLabel _xmlLabelQuestion;
        private RoundedButtonFlowControl _roundedButtonFlowControl;
        private System.Windows.Forms.TableLayoutPanel _tableLayoutPanelWarning;
        private System.Windows.Forms.PictureBox _pictureBoxWarning;
        private XmlLabel _xmlLabelWarningText;
        private WindowSmartPartInfo _windowSmartPartInfo;

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this._tableLayoutPanelOuter = new System.Windows.Forms.TableLayoutPanel();
            this._headline = new Headline2();
            this._xmlLabelTopHint = new XmlLabel();
            this._tableLayoutPanelWarning = new System.Windows.Forms.TableLayoutPanel();
            this._pictureBoxWarning = new System.Windows.Forms.PictureBox();
            this._xmlLabelWarningText = new XmlLabel();
            this._xmlLabelQuestion = new XmlLabel();
            this._windowSmartPartInfo = new WindowSmartPartInfo();
            this._roundedButtonFlowControl = new RoundedButtonFlowControl();
            this._tableLayoutPanelOuter.SuspendLayout();
            this._tableLayoutPanelWarning.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._pictureBoxWarning)).BeginInit();
            this.SuspendLayout();
            // 
            // _tableLayoutPanelOuter
            // 
            this._tableLayoutPanelOuter.AutoSize = true;
            this._tableLayoutPanelOuter.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._tableLayoutPanelOuter.ColumnCount = 1;
            this._tableLayoutPanelOuter.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this._tableLayoutPanelOuter.Controls.Add(this._headline, 0, 0);
            this._tableLayoutPanelOuter.Controls.Add(this._xmlLabelTopHint, 0, 1);
            this._tableLayoutPanelOuter.Controls.Add(this._tableLayoutPanelWarning, 0, 2);
            this._tableLayoutPanelOuter.Controls.Add(this._xmlLabelQuestion, 0, 3);
            this._tableLayoutPanelOuter.Controls.Add(this._roundedButtonFlowControl, 0, 4);
            this._tableLayoutPanelOuter.Dock = System.Windows.Forms.DockStyle.Fill;
            this._tableLayoutPanelOuter.Location = new System.Drawing.Point(15, 15);
            this._tableLayoutPanelOuter.Margin = new System.Windows.Forms.Padding(0, 0, 0, 3);
            this._tableLayoutPanelOuter.Name = "_tableLayoutPanelOuter";
            this._tableLayoutPanelOuter.RowCount = 6;
            this._tableLayoutPanelOuter.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._tableLayoutPanelOuter.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._tableLayoutPanelOuter.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._tableLayoutPanelOuter.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._tableLayoutPanelOuter.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._tableLayoutPanelOuter.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 1F));
            this._tableLayoutPanelOuter.Size = new System.Drawing.Size(731, 120);
            this._tableLayoutPanelOuter.TabIndex = 0;
            // 
            // _headline
            // 
            this._headline.AutoSize = true;
            this._headline.Dock = System.Windows.Forms.DockStyle.Fill;
            this._headline.Location = new System.Drawing.Point(0, 3);
            this._headline.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
            this._headline.Name = "_headline";
            this._headline.OwnerWorkItem = null;
            this._headline.Size = new System.Drawing.Size(728, 13);
            this._headline.TabIndex = 0;
            this._headline.Text = "Headline";
            // 
            // _xmlLabelTopHint
            // 
            this._xmlLabelTopHint.AutoSize = true;
            this._xmlLabelTopHint.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._xmlLabelTopHint.Dock = System.Windows.Forms.DockStyle.Fill;
            this._xmlLabelTopHint.Location = new System.Drawing.Point(5, 29);
            this._xmlLabelTopHint.Margin = new System.Windows.Forms.Padding(5, 10, 3, 3);
            this._xmlLabelTopHint.MultiLineEnabled = true;
            this._xmlLabelTopHint.Name = "_xmlLabelTopHint";
            this._xmlLabelTopHint.Size = new System.Drawing.Size(723, 16);
            this._xmlLabelTopHint.TabIndex = 1;
            this._xmlLabelTopHint.TabStop = false;
            this._xmlLabelTopHint.Text = "xmlLabelTopHint";
            this._xmlLabelTopHint.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
            // 
            // _tableLayoutPanelWarning
            // 
            this._tableLayoutPanelWarning.AutoSize = true;
            this._tableLayoutPanelWarning.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._tableLayoutPanelWarning.ColumnCount = 2;
            this._tableLayoutPanelWarning.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this._tableLayoutPanelWarning.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this._tableLayoutPanelWarning.Controls.Add(this._pictureBoxWarning, 0, 0);
            this._tableLayoutPanelWarning.Controls.Add(this._xmlLabelWarningText, 1, 0);
            this._tableLayoutPanelWarning.Dock = System.Windows.Forms.DockStyle.Fill;
            this._tableLayoutPanelWarning.Location = new System.Drawing.Point(3, 53);
            this._tableLayoutPanelWarning.Margin = new System.Windows.Forms.Padding(3, 5, 3, 0);
            this._tableLayoutPanelWarning.Name = "_tableLayoutPanelWarning";
            this._tableLayoutPanelWarning.RowCount = 1;
            this._tableLayoutPanelWarning.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._tableLayoutPanelWarning.Size = new System.Drawing.Size(725, 50);
            this._tableLayoutPanelWarning.TabIndex = 4;
            // 
            // _pictureBoxWarning
            // 
            this._pictureBoxWarning.Dock = System.Windows.Forms.DockStyle.Fill;
            this._pictureBoxWarning.Location = new System.Drawing.Point(0, 0);
            this._pictureBoxWarning.Margin = new System.Windows.Forms.Padding(0);
            this._pictureBoxWarning.Name = "_pictureBoxWarning";
            this._pictureBoxWarning.Padding = new System.Windows.Forms.Padding(5, 5, 2, 0);
            this._pictureBoxWarning.Size = new System.Drawing.Size(30, 50);
            this._pictureBoxWarning.TabIndex = 0;
            this._pictureBoxWarning.TabStop = false;
            // 
            // _xmlLabelWarningText
            // 
            this._xmlLabelWarningText.AutoSize = true;
            this._xmlLabelWarningText.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._xmlLabelWarningText.Dock = System.Windows.Forms.DockStyle.Fill;
            this._xmlLabelWarningText.Location = new System.Drawing.Point(30, 3);
            this._xmlLabelWarningText.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
            this._xmlLabelWarningText.MultiLineEnabled = true;
            this._xmlLabelWarningText.Name = "_xmlLabelWarningText";
            this._xmlLabelWarningText.Padding = new System.Windows.Forms.Padding(2, 3, 0, 0);
            this._xmlLabelWarningText.Size = new System.Drawing.Size(692, 44);
            this._xmlLabelWarningText.TabIndex = 1;
            this._xmlLabelWarningText.TabStop = false;
            this._xmlLabelWarningText.Text = "xmlLabelWarningText";
            this._xmlLabelWarningText.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
            // 
            // _xmlLabelQuestion
            // 
            this._xmlLabelQuestion.AutoSize = true;
            this._xmlLabelQuestion.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._xmlLabelQuestion.Dock = System.Windows.Forms.DockStyle.Fill;
            this._xmlLabelQuestion.Location = new System.Drawing.Point(5, 103);
            this._xmlLabelQuestion.Margin = new System.Windows.Forms.Padding(5, 0, 3, 0);
            this._xmlLabelQuestion.MultiLineEnabled = true;
            this._xmlLabelQuestion.Name = "_xmlLabelQuestion";
            this._xmlLabelQuestion.Size = new System.Drawing.Size(723, 16);
            this._xmlLabelQuestion.TabIndex = 2;
            this._xmlLabelQuestion.TabStop = false;
            this._xmlLabelQuestion.Text = "_xmlLabelQuestion";
            this._xmlLabelQuestion.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
            // 
            // _windowSmartPartInfo
            // 
            this._windowSmartPartInfo.AcceptButton = null;
            this._windowSmartPartInfo.BorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this._windowSmartPartInfo.CancelButton = null;
            this._windowSmartPartInfo.Description = "";
            this._windowSmartPartInfo.MaximizeBox = false;
            this._windowSmartPartInfo.MinimizeBox = false;
            this._windowSmartPartInfo.Modal = true;
            this._windowSmartPartInfo.ShowInTaskbar = false;
            this._windowSmartPartInfo.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this._windowSmartPartInfo.Title = "";
            // 
            // _roundedButtonFlowControl
            // 
            this._roundedButtonFlowControl.AutoSize = true;
            this._roundedButtonFlowControl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._roundedButtonFlowControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this._roundedButtonFlowControl.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            this._roundedButtonFlowControl.Location = new System.Drawing.Point(0, 119);
            this._roundedButtonFlowControl.Margin = new System.Windows.Forms.Padding(0, 0, 10, 0);
            this._roundedButtonFlowControl.Name = "_roundedButtonFlowControl";
            this._roundedButtonFlowControl.Size = new System.Drawing.Size(721, 1);
            this._roundedButtonFlowControl.TabIndex = 3;
            // 
            // DecisionDialogView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this._tableLayoutPanelOuter);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.MinimumSize = new System.Drawing.Size(761, 100);
            this.Name = "DecisionDialogView";
            this.Padding = new System.Windows.Forms.Padding(15, 15, 15, 5);
            this.Size = new System.Drawing.Size(761, 140);
            this._tableLayoutPanelOuter.ResumeLayout(false);
            this._tableLayoutPanelOuter.PerformLayout();
            this._tableLayoutPanelWarning.ResumeLayout(false);
            this._tableLayoutPanelWarning.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._pictureBoxWarning)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
