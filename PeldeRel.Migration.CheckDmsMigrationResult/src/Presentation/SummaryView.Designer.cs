namespace PeldeRel.Migration.CheckDmsMigrationResult.Presentation
{
    partial class SummaryView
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
            if(disposing)
            {
                _buttonClose.Click -= CloseApplication;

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
            this._headlineTop = new Torderel.Framework.Windows.Controls.Headline2();
            this._tableLayoutPanelInner = new System.Windows.Forms.TableLayoutPanel();
            this._labelDocumentCountDmsClassicText = new System.Windows.Forms.Label();
            this._labelDocumentCountDmsText = new System.Windows.Forms.Label();
            this._labelDocumentCountDmsClassicValue = new System.Windows.Forms.Label();
            this._labelDocumentCountDmsValue = new System.Windows.Forms.Label();
            this._labelDocumentCountExcludedText = new System.Windows.Forms.Label();
            this._labelDocumentCountExcludedValue = new System.Windows.Forms.Label();
            this._labelDocumentsWithMissingRevisionsText = new System.Windows.Forms.Label();
            this._labelDocumentsWithMissingRevisionsValue = new System.Windows.Forms.Label();
            this._headline = new System.Windows.Forms.Label();
            this._labelDmsActivationTime = new System.Windows.Forms.Label();
            this._labelDmsActivationTimeValue = new System.Windows.Forms.Label();
            this._xmlLabelResultText = new PeldeRel.HelperLibrary.Controls.Winforms.Presentation.XmlLabel();
            this._xmlLabelExcludedDocuments = new PeldeRel.HelperLibrary.Controls.Winforms.Presentation.XmlLabel();
            this._buttonClose = new System.Windows.Forms.Button();
            this._tableLayoutPanelOuter.SuspendLayout();
            this._tableLayoutPanelInner.SuspendLayout();
            this.SuspendLayout();
            // 
            // _tableLayoutPanelOuter
            // 
            this._tableLayoutPanelOuter.AutoSize = true;
            this._tableLayoutPanelOuter.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._tableLayoutPanelOuter.ColumnCount = 1;
            this._tableLayoutPanelOuter.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this._tableLayoutPanelOuter.Controls.Add(this._headlineTop, 0, 0);
            this._tableLayoutPanelOuter.Controls.Add(this._tableLayoutPanelInner, 0, 1);
            this._tableLayoutPanelOuter.Controls.Add(this._xmlLabelResultText, 0, 2);
            this._tableLayoutPanelOuter.Controls.Add(this._xmlLabelExcludedDocuments, 0, 3);
            this._tableLayoutPanelOuter.Controls.Add(this._buttonClose, 0, 4);
            this._tableLayoutPanelOuter.Dock = System.Windows.Forms.DockStyle.Fill;
            this._tableLayoutPanelOuter.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._tableLayoutPanelOuter.Location = new System.Drawing.Point(0, 0);
            this._tableLayoutPanelOuter.Name = "_tableLayoutPanelOuter";
            this._tableLayoutPanelOuter.RowCount = 5;
            this._tableLayoutPanelOuter.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._tableLayoutPanelOuter.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._tableLayoutPanelOuter.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._tableLayoutPanelOuter.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._tableLayoutPanelOuter.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._tableLayoutPanelOuter.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this._tableLayoutPanelOuter.Size = new System.Drawing.Size(411, 287);
            this._tableLayoutPanelOuter.TabIndex = 7;
            // 
            // _headlineTop
            // 
            this._headlineTop.AutoSize = true;
            this._headlineTop.Dock = System.Windows.Forms.DockStyle.Fill;
            this._headlineTop.Location = new System.Drawing.Point(3, 0);
            this._headlineTop.Margin = new System.Windows.Forms.Padding(3, 0, 3, 5);
            this._headlineTop.Name = "_headlineTop";
            this._headlineTop.OwnerWorkItem = null;
            this._headlineTop.Size = new System.Drawing.Size(405, 17);
            this._headlineTop.TabIndex = 1;
            this._headlineTop.Text = "HeadlineTop";
            // 
            // _tableLayoutPanelInner
            // 
            this._tableLayoutPanelInner.AutoSize = true;
            this._tableLayoutPanelInner.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._tableLayoutPanelInner.ColumnCount = 2;
            this._tableLayoutPanelInner.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this._tableLayoutPanelInner.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this._tableLayoutPanelInner.Controls.Add(this._labelDocumentCountDmsClassicText, 0, 2);
            this._tableLayoutPanelInner.Controls.Add(this._labelDocumentCountDmsText, 0, 3);
            this._tableLayoutPanelInner.Controls.Add(this._labelDocumentCountDmsClassicValue, 1, 2);
            this._tableLayoutPanelInner.Controls.Add(this._labelDocumentCountDmsValue, 1, 3);
            this._tableLayoutPanelInner.Controls.Add(this._labelDocumentCountExcludedText, 0, 4);
            this._tableLayoutPanelInner.Controls.Add(this._labelDocumentCountExcludedValue, 1, 4);
            this._tableLayoutPanelInner.Controls.Add(this._labelDocumentsWithMissingRevisionsText, 0, 5);
            this._tableLayoutPanelInner.Controls.Add(this._labelDocumentsWithMissingRevisionsValue, 1, 5);
            this._tableLayoutPanelInner.Controls.Add(this._headline, 0, 0);
            this._tableLayoutPanelInner.Controls.Add(this._labelDmsActivationTime, 0, 1);
            this._tableLayoutPanelInner.Controls.Add(this._labelDmsActivationTimeValue, 1, 1);
            this._tableLayoutPanelInner.Dock = System.Windows.Forms.DockStyle.Fill;
            this._tableLayoutPanelInner.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._tableLayoutPanelInner.Location = new System.Drawing.Point(3, 37);
            this._tableLayoutPanelInner.Margin = new System.Windows.Forms.Padding(3, 15, 3, 3);
            this._tableLayoutPanelInner.Name = "_tableLayoutPanelInner";
            this._tableLayoutPanelInner.Padding = new System.Windows.Forms.Padding(0, 0, 0, 5);
            this._tableLayoutPanelInner.RowCount = 6;
            this._tableLayoutPanelInner.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._tableLayoutPanelInner.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._tableLayoutPanelInner.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._tableLayoutPanelInner.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._tableLayoutPanelInner.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._tableLayoutPanelInner.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._tableLayoutPanelInner.Size = new System.Drawing.Size(405, 144);
            this._tableLayoutPanelInner.TabIndex = 1;
            // 
            // _labelDocumentCountDmsClassicText
            // 
            this._labelDocumentCountDmsClassicText.AutoSize = true;
            this._labelDocumentCountDmsClassicText.Location = new System.Drawing.Point(3, 51);
            this._labelDocumentCountDmsClassicText.Name = "_labelDocumentCountDmsClassicText";
            this._labelDocumentCountDmsClassicText.Padding = new System.Windows.Forms.Padding(0, 0, 0, 5);
            this._labelDocumentCountDmsClassicText.Size = new System.Drawing.Size(88, 22);
            this._labelDocumentCountDmsClassicText.TabIndex = 0;
            this._labelDocumentCountDmsClassicText.Text = "DMS classic:";
            // 
            // _labelDocumentCountDmsText
            // 
            this._labelDocumentCountDmsText.AutoSize = true;
            this._labelDocumentCountDmsText.Location = new System.Drawing.Point(3, 73);
            this._labelDocumentCountDmsText.Name = "_labelDocumentCountDmsText";
            this._labelDocumentCountDmsText.Padding = new System.Windows.Forms.Padding(0, 0, 0, 5);
            this._labelDocumentCountDmsText.Size = new System.Drawing.Size(40, 22);
            this._labelDocumentCountDmsText.TabIndex = 1;
            this._labelDocumentCountDmsText.Text = "Dms:";
            // 
            // _labelDocumentCountDmsClassicValue
            // 
            this._labelDocumentCountDmsClassicValue.AutoSize = true;
            this._labelDocumentCountDmsClassicValue.Location = new System.Drawing.Point(256, 51);
            this._labelDocumentCountDmsClassicValue.Name = "_labelDocumentCountDmsClassicValue";
            this._labelDocumentCountDmsClassicValue.Size = new System.Drawing.Size(16, 17);
            this._labelDocumentCountDmsClassicValue.TabIndex = 2;
            this._labelDocumentCountDmsClassicValue.Text = "0";
            // 
            // _labelDocumentCountDmsValue
            // 
            this._labelDocumentCountDmsValue.AutoSize = true;
            this._labelDocumentCountDmsValue.Location = new System.Drawing.Point(256, 73);
            this._labelDocumentCountDmsValue.Name = "_labelDocumentCountDmsValue";
            this._labelDocumentCountDmsValue.Size = new System.Drawing.Size(16, 17);
            this._labelDocumentCountDmsValue.TabIndex = 3;
            this._labelDocumentCountDmsValue.Text = "0";
            // 
            // _labelDocumentCountExcludedText
            // 
            this._labelDocumentCountExcludedText.AutoSize = true;
            this._labelDocumentCountExcludedText.Location = new System.Drawing.Point(3, 95);
            this._labelDocumentCountExcludedText.Name = "_labelDocumentCountExcludedText";
            this._labelDocumentCountExcludedText.Padding = new System.Windows.Forms.Padding(0, 0, 0, 5);
            this._labelDocumentCountExcludedText.Size = new System.Drawing.Size(115, 22);
            this._labelDocumentCountExcludedText.TabIndex = 4;
            this._labelDocumentCountExcludedText.Text = "Ausgeschlossen:";
            // 
            // _labelDocumentCountExcludedValue
            // 
            this._labelDocumentCountExcludedValue.AutoSize = true;
            this._labelDocumentCountExcludedValue.Location = new System.Drawing.Point(256, 95);
            this._labelDocumentCountExcludedValue.Name = "_labelDocumentCountExcludedValue";
            this._labelDocumentCountExcludedValue.Size = new System.Drawing.Size(16, 17);
            this._labelDocumentCountExcludedValue.TabIndex = 5;
            this._labelDocumentCountExcludedValue.Text = "0";
            // 
            // _labelDocumentsWithMissingRevisionsText
            // 
            this._labelDocumentsWithMissingRevisionsText.AutoSize = true;
            this._labelDocumentsWithMissingRevisionsText.Location = new System.Drawing.Point(3, 117);
            this._labelDocumentsWithMissingRevisionsText.Name = "_labelDocumentsWithMissingRevisionsText";
            this._labelDocumentsWithMissingRevisionsText.Padding = new System.Windows.Forms.Padding(0, 0, 0, 5);
            this._labelDocumentsWithMissingRevisionsText.Size = new System.Drawing.Size(247, 22);
            this._labelDocumentsWithMissingRevisionsText.TabIndex = 6;
            this._labelDocumentsWithMissingRevisionsText.Text = "Dokumente mit fehlenden Revisionen:";
            // 
            // _labelDocumentsWithMissingRevisionsValue
            // 
            this._labelDocumentsWithMissingRevisionsValue.AutoSize = true;
            this._labelDocumentsWithMissingRevisionsValue.Location = new System.Drawing.Point(256, 117);
            this._labelDocumentsWithMissingRevisionsValue.Name = "_labelDocumentsWithMissingRevisionsValue";
            this._labelDocumentsWithMissingRevisionsValue.Size = new System.Drawing.Size(16, 17);
            this._labelDocumentsWithMissingRevisionsValue.TabIndex = 7;
            this._labelDocumentsWithMissingRevisionsValue.Text = "0";
            // 
            // _headline
            // 
            this._headline.AutoSize = true;
            this._tableLayoutPanelInner.SetColumnSpan(this._headline, 2);
            this._headline.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._headline.Location = new System.Drawing.Point(0, 3);
            this._headline.Margin = new System.Windows.Forms.Padding(0, 3, 3, 10);
            this._headline.Name = "_headline";
            this._headline.Size = new System.Drawing.Size(137, 16);
            this._headline.TabIndex = 6;
            this._headline.Text = "Zusammenfassung";
            // 
            // _labelDmsActivationTime
            // 
            this._labelDmsActivationTime.AutoSize = true;
            this._labelDmsActivationTime.Location = new System.Drawing.Point(3, 29);
            this._labelDmsActivationTime.Name = "_labelDmsActivationTime";
            this._labelDmsActivationTime.Padding = new System.Windows.Forms.Padding(0, 0, 0, 5);
            this._labelDmsActivationTime.Size = new System.Drawing.Size(82, 22);
            this._labelDmsActivationTime.TabIndex = 7;
            this._labelDmsActivationTime.Text = "Aktivierung:";
            // 
            // _labelDmsActivationTimeValue
            // 
            this._labelDmsActivationTimeValue.AutoSize = true;
            this._labelDmsActivationTimeValue.Location = new System.Drawing.Point(256, 29);
            this._labelDmsActivationTimeValue.Name = "_labelDmsActivationTimeValue";
            this._labelDmsActivationTimeValue.Size = new System.Drawing.Size(13, 17);
            this._labelDmsActivationTimeValue.TabIndex = 8;
            this._labelDmsActivationTimeValue.Text = "-";
            // 
            // _xmlLabelResultText
            // 
            this._xmlLabelResultText.AutoSize = true;
            this._xmlLabelResultText.Dock = System.Windows.Forms.DockStyle.Fill;
            this._xmlLabelResultText.Location = new System.Drawing.Point(3, 194);
            this._xmlLabelResultText.Margin = new System.Windows.Forms.Padding(3, 10, 5, 2);
            this._xmlLabelResultText.MultiLineEnabled = true;
            this._xmlLabelResultText.Name = "_xmlLabelResultText";
            this._xmlLabelResultText.Size = new System.Drawing.Size(403, 20);
            this._xmlLabelResultText.TabIndex = 6;
            this._xmlLabelResultText.TabStop = false;
            this._xmlLabelResultText.Text = "XmlLabelResultText";
            this._xmlLabelResultText.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
            // 
            // _xmlLabelExcludedDocuments
            // 
            this._xmlLabelExcludedDocuments.AutoSize = true;
            this._xmlLabelExcludedDocuments.Dock = System.Windows.Forms.DockStyle.Fill;
            this._xmlLabelExcludedDocuments.Location = new System.Drawing.Point(4, 228);
            this._xmlLabelExcludedDocuments.Margin = new System.Windows.Forms.Padding(4, 12, 7, 4);
            this._xmlLabelExcludedDocuments.MultiLineEnabled = true;
            this._xmlLabelExcludedDocuments.Name = "_xmlLabelExcludedDocuments";
            this._xmlLabelExcludedDocuments.Size = new System.Drawing.Size(400, 20);
            this._xmlLabelExcludedDocuments.TabIndex = 7;
            this._xmlLabelExcludedDocuments.TabStop = false;
            this._xmlLabelExcludedDocuments.Text = "XmlLabelExcludedDocumentsText";
            this._xmlLabelExcludedDocuments.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
            // 
            // _buttonClose
            // 
            this._buttonClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this._buttonClose.AutoSize = true;
            this._buttonClose.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._buttonClose.Location = new System.Drawing.Point(332, 255);
            this._buttonClose.Margin = new System.Windows.Forms.Padding(3, 3, 5, 5);
            this._buttonClose.Name = "_buttonClose";
            this._buttonClose.Size = new System.Drawing.Size(74, 27);
            this._buttonClose.TabIndex = 4;
            this._buttonClose.Text = "beenden";
            this._buttonClose.UseVisualStyleBackColor = true;
            // 
            // SummaryView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this._tableLayoutPanelOuter);
            this.Name = "SummaryView";
            this.Size = new System.Drawing.Size(411, 287);
            this._tableLayoutPanelOuter.ResumeLayout(false);
            this._tableLayoutPanelOuter.PerformLayout();
            this._tableLayoutPanelInner.ResumeLayout(false);
            this._tableLayoutPanelInner.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel _tableLayoutPanelOuter;
        private Torderel.Framework.Windows.Controls.Headline2 _headlineTop;
        private System.Windows.Forms.TableLayoutPanel _tableLayoutPanelInner;
        private System.Windows.Forms.Label _labelDocumentCountDmsClassicText;
        private System.Windows.Forms.Label _labelDocumentCountDmsText;
        private System.Windows.Forms.Label _labelDocumentCountDmsClassicValue;
        private System.Windows.Forms.Label _labelDocumentCountDmsValue;
        private System.Windows.Forms.Label _labelDocumentCountExcludedText;
        private System.Windows.Forms.Label _labelDocumentCountExcludedValue;
        private System.Windows.Forms.Label _labelDocumentsWithMissingRevisionsText;
        private System.Windows.Forms.Label _labelDocumentsWithMissingRevisionsValue;
        private System.Windows.Forms.Label _headline;
        private System.Windows.Forms.Button _buttonClose;
        private HelperLibrary.Controls.Winforms.Presentation.XmlLabel _xmlLabelResultText;
        private System.Windows.Forms.Label _labelDmsActivationTime;
        private System.Windows.Forms.Label _labelDmsActivationTimeValue;
        private HelperLibrary.Controls.Winforms.Presentation.XmlLabel _xmlLabelExcludedDocuments;
    }
}
