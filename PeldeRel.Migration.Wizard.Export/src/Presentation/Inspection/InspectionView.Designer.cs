// The export wizard's own copy of 028's InspectionView.Designer.cs (the export wizard has no file of it; each wizard builds its own).
using PeldeRel.HelperLibrary.Controls.Winforms.Presentation;

namespace PeldeRel.Migration.Wizard.Export.Presentation.Inspection
{
    partial class InspectionView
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
            this._labelCaptionSuccess = new XmlLabel();
            this._labelCaptionFailed = new XmlLabel();
            this._inspectionsSuccessfullView = new InspectionsSuccessfulListView();
            this._inspectionsFailedFailedView = new InspectionsFailedListView();
            this._tableLayoutPanelOuter.SuspendLayout();
            this.SuspendLayout();
            // 
            // _tableLayoutPanelOuter
            // 
            this._tableLayoutPanelOuter.AutoScroll = true;
            this._tableLayoutPanelOuter.ColumnCount = 1;
            this._tableLayoutPanelOuter.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this._tableLayoutPanelOuter.Controls.Add(this._labelCaptionSuccess, 0, 3);
            this._tableLayoutPanelOuter.Controls.Add(this._labelCaptionFailed, 0, 1);
            this._tableLayoutPanelOuter.Controls.Add(this._inspectionsSuccessfullView, 0, 4);
            this._tableLayoutPanelOuter.Controls.Add(this._inspectionsFailedFailedView, 0, 2);
            this._tableLayoutPanelOuter.Dock = System.Windows.Forms.DockStyle.Fill;
            this._tableLayoutPanelOuter.Location = new System.Drawing.Point(0, 0);
            this._tableLayoutPanelOuter.Margin = new System.Windows.Forms.Padding(0);
            this._tableLayoutPanelOuter.Name = "_tableLayoutPanelOuter";
            this._tableLayoutPanelOuter.RowCount = 6;
            this._tableLayoutPanelOuter.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._tableLayoutPanelOuter.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._tableLayoutPanelOuter.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._tableLayoutPanelOuter.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._tableLayoutPanelOuter.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._tableLayoutPanelOuter.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 1F));
            this._tableLayoutPanelOuter.Size = new System.Drawing.Size(509, 480);
            this._tableLayoutPanelOuter.TabIndex = 1;
            // 
            // _labelCaptionSuccess
            // 
            this._labelCaptionSuccess.AutoSize = true;
            this._labelCaptionSuccess.Location = new System.Drawing.Point(3, 46);
            this._labelCaptionSuccess.Margin = new System.Windows.Forms.Padding(3, 0, 3, 10);
            this._labelCaptionSuccess.MultiLineEnabled = true;
            this._labelCaptionSuccess.Name = "_labelCaptionSuccess";
            this._labelCaptionSuccess.Size = new System.Drawing.Size(503, 16);
            this._labelCaptionSuccess.TabIndex = 2;
            this._labelCaptionSuccess.Text = "Text";
            this._labelCaptionSuccess.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
            // 
            // _labelCaptionFailed
            // 
            this._labelCaptionFailed.AutoSize = true;
            this._labelCaptionFailed.Location = new System.Drawing.Point(3, 0);
            this._labelCaptionFailed.Margin = new System.Windows.Forms.Padding(3, 0, 3, 10);
            this._labelCaptionFailed.MultiLineEnabled = true;
            this._labelCaptionFailed.Name = "_labelCaptionFailed";
            this._labelCaptionFailed.Size = new System.Drawing.Size(503, 16);
            this._labelCaptionFailed.TabIndex = 3;
            this._labelCaptionFailed.Text = "Text";
            this._labelCaptionFailed.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
            // 
            // _inspectionsSuccessfullView
            // 
            this._inspectionsSuccessfullView.AutoSize = true;
            this._inspectionsSuccessfullView.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._inspectionsSuccessfullView.Dock = System.Windows.Forms.DockStyle.Fill;
            this._inspectionsSuccessfullView.Location = new System.Drawing.Point(0, 72);
            this._inspectionsSuccessfullView.Margin = new System.Windows.Forms.Padding(0);
            this._inspectionsSuccessfullView.Name = "_inspectionsSuccessfullView";
            this._inspectionsSuccessfullView.Size = new System.Drawing.Size(509, 1);
            this._inspectionsSuccessfullView.TabIndex = 1;
            // 
            // _inspectionsFailedFailedView
            // 
            this._inspectionsFailedFailedView.AutoSize = true;
            this._inspectionsFailedFailedView.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._inspectionsFailedFailedView.Dock = System.Windows.Forms.DockStyle.Fill;
            this._inspectionsFailedFailedView.Location = new System.Drawing.Point(0, 26);
            this._inspectionsFailedFailedView.Margin = new System.Windows.Forms.Padding(0, 0, 0, 20);
            this._inspectionsFailedFailedView.Name = "_inspectionsFailedFailedView";
            this._inspectionsFailedFailedView.Size = new System.Drawing.Size(509, 1);
            this._inspectionsFailedFailedView.TabIndex = 2;
            // 
            // InspectionView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._tableLayoutPanelOuter);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "InspectionView";
            this.Size = new System.Drawing.Size(509, 480);
            this._tableLayoutPanelOuter.ResumeLayout(false);
            this._tableLayoutPanelOuter.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel _tableLayoutPanelOuter;
        private InspectionsSuccessfulListView _inspectionsSuccessfullView;
        private InspectionsFailedListView _inspectionsFailedFailedView;
        private XmlLabel _labelCaptionFailed;
        private XmlLabel _labelCaptionSuccess;
    }
}
