namespace PeldeRel.Migration.Wizard.Export.Presentation.MigrationDocuments
{
    partial class MigrationDocumentsView
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this._tableLayoutPanelOuter = new System.Windows.Forms.TableLayoutPanel();
            this._errorDetailsView = new PeldeRel.Migration.Wizard.Export.Presentation.ErrorDetails.ErrorDetailsView();
            this._xmlLabelTopHint = new PeldeRel.HelperLibrary.Controls.Winforms.Presentation.XmlLabel();
            this._xmlLabelHeadline = new PeldeRel.HelperLibrary.Controls.Winforms.Presentation.XmlLabel();
            this._tableLayoutPanelOuter.SuspendLayout();
            this.SuspendLayout();
            // 
            // _tableLayoutPanelOuter
            // 
            this._tableLayoutPanelOuter.ColumnCount = 1;
            this._tableLayoutPanelOuter.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this._tableLayoutPanelOuter.Controls.Add(this._errorDetailsView, 0, 2);
            this._tableLayoutPanelOuter.Controls.Add(this._xmlLabelTopHint, 0, 1);
            this._tableLayoutPanelOuter.Controls.Add(this._xmlLabelHeadline, 0, 0);
            this._tableLayoutPanelOuter.Dock = System.Windows.Forms.DockStyle.Fill;
            this._tableLayoutPanelOuter.Location = new System.Drawing.Point(0, 0);
            this._tableLayoutPanelOuter.Margin = new System.Windows.Forms.Padding(0);
            this._tableLayoutPanelOuter.Name = "_tableLayoutPanelOuter";
            this._tableLayoutPanelOuter.RowCount = 3;
            this._tableLayoutPanelOuter.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._tableLayoutPanelOuter.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._tableLayoutPanelOuter.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this._tableLayoutPanelOuter.Size = new System.Drawing.Size(794, 356);
            this._tableLayoutPanelOuter.TabIndex = 0;
            // 
            // _errorDetailsView
            // 
            this._errorDetailsView.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._errorDetailsView.BottomTextMiddle = "xmlLabelEstimatedTime";
            this._errorDetailsView.ButtonActionKey = null;
            this._errorDetailsView.ButtonEnabled = true;
            this._errorDetailsView.ButtonImage = null;
            this._errorDetailsView.ButtonText = "Button Text";
            this._errorDetailsView.ButtonVisible = true;
            this._errorDetailsView.Items = null;
            this._errorDetailsView.Location = new System.Drawing.Point(0, 64);
            this._errorDetailsView.Margin = new System.Windows.Forms.Padding(0, 15, 0, 0);
            this._errorDetailsView.Name = "_errorDetailsView";
            this._errorDetailsView.NoItemsText = null;
            this._errorDetailsView.Size = new System.Drawing.Size(794, 292);
            this._errorDetailsView.TabIndex = 0;
            // 
            // _xmlLabelTopHint
            // 
            this._xmlLabelTopHint.AutoSize = true;
            this._xmlLabelTopHint.Location = new System.Drawing.Point(3, 30);
            this._xmlLabelTopHint.MultiLineEnabled = true;
            this._xmlLabelTopHint.Name = "_xmlLabelTopHint";
            this._xmlLabelTopHint.Size = new System.Drawing.Size(788, 16);
            this._xmlLabelTopHint.TabIndex = 1;
            this._xmlLabelTopHint.TabStop = false;
            this._xmlLabelTopHint.Text = "xmlLabel1";
            this._xmlLabelTopHint.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
            // 
            // _xmlLabelHeadline
            // 
            this._xmlLabelHeadline.AutoSize = true;
            this._xmlLabelHeadline.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._xmlLabelHeadline.Location = new System.Drawing.Point(3, 3);
            this._xmlLabelHeadline.Margin = new System.Windows.Forms.Padding(3, 3, 3, 5);
            this._xmlLabelHeadline.MultiLineEnabled = true;
            this._xmlLabelHeadline.Name = "_xmlLabelHeadline";
            this._xmlLabelHeadline.Size = new System.Drawing.Size(788, 19);
            this._xmlLabelHeadline.TabIndex = 2;
            this._xmlLabelHeadline.TabStop = false;
            this._xmlLabelHeadline.Text = "xmlLabel1";
            this._xmlLabelHeadline.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
            // 
            // MigrationDocumentsView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._tableLayoutPanelOuter);
            this.Name = "MigrationDocumentsView";
            this.Size = new System.Drawing.Size(794, 356);
            this._tableLayoutPanelOuter.ResumeLayout(false);
            this._tableLayoutPanelOuter.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel _tableLayoutPanelOuter;
        private PeldeRel.Migration.Wizard.Export.Presentation.ErrorDetails.ErrorDetailsView _errorDetailsView;
        private PeldeRel.HelperLibrary.Controls.Winforms.Presentation.XmlLabel _xmlLabelTopHint;
        private PeldeRel.HelperLibrary.Controls.Winforms.Presentation.XmlLabel _xmlLabelHeadline;
    }
}
