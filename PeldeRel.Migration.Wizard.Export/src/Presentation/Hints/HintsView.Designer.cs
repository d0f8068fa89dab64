using System.Drawing;
using System.Windows.Forms;
using XmlLabel = PeldeRel.HelperLibrary.Controls.Winforms.Presentation.XmlLabel;

namespace PeldeRel.Migration.Wizard.Export.Presentation.Hints;

partial class HintsView
{
    private void InitializeComponent() 
    {
        this._tableLayoutPanelOuter = new System.Windows.Forms.TableLayoutPanel();
        this._labelTopHint = new XmlLabel();
        this._hintListControl = new PeldeRel.Migration.Wizard.Export.Presentation.Hints.HintListControl();
        this._tableLayoutPanelOuter.SuspendLayout();
        this.SuspendLayout();
        // 
        // _tableLayoutPanelOuter
        // 
        this._tableLayoutPanelOuter.AutoScroll = true;
        this._tableLayoutPanelOuter.AutoSize = true;
        this._tableLayoutPanelOuter.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
        this._tableLayoutPanelOuter.ColumnCount = 1;
        this._tableLayoutPanelOuter.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
        this._tableLayoutPanelOuter.Controls.Add(this._labelTopHint, 0, 0);
        this._tableLayoutPanelOuter.Controls.Add(this._hintListControl, 0, 2);
        this._tableLayoutPanelOuter.Dock = System.Windows.Forms.DockStyle.Fill;
        this._tableLayoutPanelOuter.Location = new System.Drawing.Point(0, 0);
        this._tableLayoutPanelOuter.Margin = new System.Windows.Forms.Padding(4);
        this._tableLayoutPanelOuter.Name = "_tableLayoutPanelOuter";
        this._tableLayoutPanelOuter.RowCount = 4;
        this._tableLayoutPanelOuter.RowStyles.Add(new System.Windows.Forms.RowStyle());
        this._tableLayoutPanelOuter.RowStyles.Add(new System.Windows.Forms.RowStyle());
        this._tableLayoutPanelOuter.RowStyles.Add(new System.Windows.Forms.RowStyle());
        this._tableLayoutPanelOuter.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 1F));
        this._tableLayoutPanelOuter.Size = new System.Drawing.Size(803, 526);
        this._tableLayoutPanelOuter.TabIndex = 0;
        // 
        // _labelTopHint
        // 
        this._labelTopHint.AutoSize = true;
        this._labelTopHint.Dock = System.Windows.Forms.DockStyle.Fill;
        this._labelTopHint.Location = new System.Drawing.Point(7, 4);
        this._labelTopHint.Margin = new System.Windows.Forms.Padding(7, 4, 4, 4);
        this._labelTopHint.MultiLineEnabled = true;
        this._labelTopHint.Name = "_labelTopHint";
        this._labelTopHint.Size = new System.Drawing.Size(792, 21);
        this._labelTopHint.TabIndex = 0;
        this._labelTopHint.Text = "label1";
        this._labelTopHint.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
        // 
        // _hintListControl
        // 
        this._hintListControl.AutoSize = true;
        this._hintListControl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
        this._hintListControl.Dock = System.Windows.Forms.DockStyle.Fill;
        this._hintListControl.Location = new System.Drawing.Point(0, 33);
        this._hintListControl.Margin = new System.Windows.Forms.Padding(0, 4, 4, 4);
        this._hintListControl.Name = "_hintListControl";
        this._hintListControl.Size = new System.Drawing.Size(799, 1);
        this._hintListControl.TabIndex = 1;
        // 
        // HintsView
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.Controls.Add(this._tableLayoutPanelOuter);
        this.Margin = new System.Windows.Forms.Padding(4);
        this.Name = "HintsView";
        this.Size = new System.Drawing.Size(803, 526);
        this._tableLayoutPanelOuter.ResumeLayout(false);
        this._tableLayoutPanelOuter.PerformLayout();
        this.ResumeLayout(false);
        this.PerformLayout();
    }
}
