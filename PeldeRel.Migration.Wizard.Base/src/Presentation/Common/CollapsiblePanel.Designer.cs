using PeldeRel.HelperLibrary.Controls.Winforms.Presentation;

namespace PeldeRel.Migration.Wizard.Base.Presentation.Common
{
  partial class CollapsiblePanel
  {
    /// <summary> 
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    private System.Windows.Forms.TableLayoutPanel _tableLayoutPanelOuter;
    private System.Windows.Forms.TableLayoutPanel _tableLayoutPanelCaption;
    private XmlLabel _labelCaption;
    private System.Windows.Forms.PictureBox _pictureBoxCaption;
    private XmlLabel _labelContent;
    private System.Windows.Forms.PictureBox _pictureBoxImage;
    private System.Windows.Forms.TableLayoutPanel _tableLayoutPanelContent;
    private XmlLabel _labelActionText;
    private ExtendedLinkLabelFlowControl _extendedLinkLabelFlowControl;
    private RoundedButtonFlowControl _roundedButtonFlowControl;
    
    #region Component Designer generated code

    /// <summary> 
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this._tableLayoutPanelOuter = new System.Windows.Forms.TableLayoutPanel();
      this._tableLayoutPanelCaption = new System.Windows.Forms.TableLayoutPanel();
      this._pictureBoxCaption = new System.Windows.Forms.PictureBox();
      this._pictureBoxImage = new System.Windows.Forms.PictureBox();
      this._labelCaption = new XmlLabel();
      this._tableLayoutPanelContent = new System.Windows.Forms.TableLayoutPanel();
      this._labelContent = new XmlLabel();
      this._labelActionText = new XmlLabel();
      this._extendedLinkLabelFlowControl = new ExtendedLinkLabelFlowControl();
      this._roundedButtonFlowControl = new RoundedButtonFlowControl();
      this._tableLayoutPanelOuter.SuspendLayout();
      this._tableLayoutPanelCaption.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this._pictureBoxCaption)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this._pictureBoxImage)).BeginInit();
      this._tableLayoutPanelContent.SuspendLayout();
      this.SuspendLayout();
      // 
      // _tableLayoutPanelOuter
      // 
      this._tableLayoutPanelOuter.AutoSize = true;
      this._tableLayoutPanelOuter.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this._tableLayoutPanelOuter.ColumnCount = 1;
      this._tableLayoutPanelOuter.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this._tableLayoutPanelOuter.Controls.Add(this._tableLayoutPanelCaption, 0, 0);
      this._tableLayoutPanelOuter.Controls.Add(this._tableLayoutPanelContent, 0, 1);
      this._tableLayoutPanelOuter.Dock = System.Windows.Forms.DockStyle.Fill;
      this._tableLayoutPanelOuter.Location = new System.Drawing.Point(0, 0);
      this._tableLayoutPanelOuter.Margin = new System.Windows.Forms.Padding(0);
      this._tableLayoutPanelOuter.Name = "_tableLayoutPanelOuter";
      this._tableLayoutPanelOuter.RowCount = 2;
      this._tableLayoutPanelOuter.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this._tableLayoutPanelOuter.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this._tableLayoutPanelOuter.Size = new System.Drawing.Size(484, 220);
      this._tableLayoutPanelOuter.TabIndex = 0;
      // 
      // _tableLayoutPanelCaption
      // 
      this._tableLayoutPanelCaption.AutoSize = true;
      this._tableLayoutPanelCaption.ColumnCount = 3;
      this._tableLayoutPanelCaption.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      this._tableLayoutPanelCaption.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      this._tableLayoutPanelCaption.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      this._tableLayoutPanelCaption.Controls.Add(this._pictureBoxCaption, 0, 0);
      this._tableLayoutPanelCaption.Controls.Add(this._pictureBoxImage, 1, 0);
      this._tableLayoutPanelCaption.Controls.Add(this._labelCaption, 2, 0);
      this._tableLayoutPanelCaption.Dock = System.Windows.Forms.DockStyle.Fill;
      this._tableLayoutPanelCaption.Location = new System.Drawing.Point(0, 0);
      this._tableLayoutPanelCaption.Margin = new System.Windows.Forms.Padding(0);
      this._tableLayoutPanelCaption.Name = "_tableLayoutPanelCaption";
      this._tableLayoutPanelCaption.RowCount = 1;
      this._tableLayoutPanelCaption.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this._tableLayoutPanelCaption.Size = new System.Drawing.Size(484, 21);
      this._tableLayoutPanelCaption.TabIndex = 0;
      // 
      // _pictureBoxCaption
      // 
      this._pictureBoxCaption.Anchor = System.Windows.Forms.AnchorStyles.Left;
      this._pictureBoxCaption.Location = new System.Drawing.Point(0, 4);
      this._pictureBoxCaption.Margin = new System.Windows.Forms.Padding(0, 4, 0, 0);
      this._pictureBoxCaption.Name = "_pictureBoxCaption";
      this._pictureBoxCaption.Size = new System.Drawing.Size(16, 16);
      this._pictureBoxCaption.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
      this._pictureBoxCaption.TabIndex = 1;
      this._pictureBoxCaption.TabStop = false;
      // 
      // _pictureBoxImage
      // 
      this._pictureBoxImage.Anchor = System.Windows.Forms.AnchorStyles.None;
      this._pictureBoxImage.Location = new System.Drawing.Point(19, 3);
      this._pictureBoxImage.Margin = new System.Windows.Forms.Padding(3, 2, 0, 0);
      this._pictureBoxImage.Name = "_pictureBoxImage";
      this._pictureBoxImage.Size = new System.Drawing.Size(16, 16);
      this._pictureBoxImage.TabIndex = 2;
      this._pictureBoxImage.TabStop = false;
      // 
      // _labelCaption
      // 
      this._labelCaption.AutoSize = true;
      this._labelCaption.Dock = System.Windows.Forms.DockStyle.Fill;
      this._labelCaption.Location = new System.Drawing.Point(37, 0);
      this._labelCaption.Margin = new System.Windows.Forms.Padding(2, 0, 0, 0);
      this._labelCaption.MultiLineEnabled = false;
      this._labelCaption.Name = "_labelCaption";
      this._labelCaption.Padding = new System.Windows.Forms.Padding(3, 5, 0, 0);
      this._labelCaption.Size = new System.Drawing.Size(447, 21);
      this._labelCaption.TabIndex = 0;
      this._labelCaption.TabStop = false;
      this._labelCaption.Text = "Caption";
      this._labelCaption.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
      // 
      // _tableLayoutPanelContent
      // 
      this._tableLayoutPanelContent.AutoSize = true;
      this._tableLayoutPanelContent.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this._tableLayoutPanelContent.ColumnCount = 1;
      this._tableLayoutPanelContent.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      this._tableLayoutPanelContent.Controls.Add(this._labelContent, 0, 0);
      this._tableLayoutPanelContent.Controls.Add(this._labelActionText, 0, 2);
      this._tableLayoutPanelContent.Controls.Add(this._extendedLinkLabelFlowControl, 0, 3);
      this._tableLayoutPanelContent.Controls.Add(this._roundedButtonFlowControl, 0, 4);
      this._tableLayoutPanelContent.Dock = System.Windows.Forms.DockStyle.Fill;
      this._tableLayoutPanelContent.Location = new System.Drawing.Point(20, 21);
      this._tableLayoutPanelContent.Margin = new System.Windows.Forms.Padding(20, 0, 0, 0);
      this._tableLayoutPanelContent.Name = "_tableLayoutPanelContent";
      this._tableLayoutPanelContent.RowCount = 5;
      this._tableLayoutPanelContent.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this._tableLayoutPanelContent.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this._tableLayoutPanelContent.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this._tableLayoutPanelContent.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this._tableLayoutPanelContent.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this._tableLayoutPanelContent.Size = new System.Drawing.Size(464, 199);
      this._tableLayoutPanelContent.TabIndex = 1;
      // 
      // _labelContent
      // 
      this._labelContent.AutoSize = true;
      this._labelContent.Dock = System.Windows.Forms.DockStyle.Fill;
      this._labelContent.Location = new System.Drawing.Point(0, 0);
      this._labelContent.Margin = new System.Windows.Forms.Padding(0);
      this._labelContent.MultiLineEnabled = true;
      this._labelContent.Name = "_labelContent";
      this._labelContent.Padding = new System.Windows.Forms.Padding(1, 3, 0, 0);
      this._labelContent.Size = new System.Drawing.Size(464, 19);
      this._labelContent.TabIndex = 1;
      this._labelContent.TabStop = false;
      this._labelContent.Text = "DetailsText";
      this._labelContent.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
      // 
      // _labelActionText
      // 
      this._labelActionText.AutoSize = true;
      this._labelActionText.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this._labelActionText.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(251)))), ((int)(((byte)(251)))), ((int)(((byte)(250)))));
      this._labelActionText.Location = new System.Drawing.Point(1, 22);
      this._labelActionText.Margin = new System.Windows.Forms.Padding(1, 3, 3, 0);
      this._labelActionText.MultiLineEnabled = true;
      this._labelActionText.Name = "_labelActionText";
      this._labelActionText.Padding = new System.Windows.Forms.Padding(6, 4, 8, 3);
      this._labelActionText.Size = new System.Drawing.Size(460, 23);
      this._labelActionText.TabIndex = 2;
      this._labelActionText.TabStop = false;
      this._labelActionText.Text = "Text";
      this._labelActionText.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
      // 
      // _extendedLinkLabelFlowControl
      // 
      this._extendedLinkLabelFlowControl.AutoSize = true;
      this._extendedLinkLabelFlowControl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this._extendedLinkLabelFlowControl.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(251)))), ((int)(((byte)(251)))), ((int)(((byte)(250)))));
      this._extendedLinkLabelFlowControl.Dock = System.Windows.Forms.DockStyle.Fill;
      this._extendedLinkLabelFlowControl.FlowDirection = System.Windows.Forms.FlowDirection.LeftToRight;
      this._extendedLinkLabelFlowControl.Location = new System.Drawing.Point(1, 45);
      this._extendedLinkLabelFlowControl.Margin = new System.Windows.Forms.Padding(1, 0, 3, 3);
      this._extendedLinkLabelFlowControl.Name = "_extendedLinkLabelFlowControl";
      this._extendedLinkLabelFlowControl.Padding = new System.Windows.Forms.Padding(0, 8, 0, 0);
      this._extendedLinkLabelFlowControl.Size = new System.Drawing.Size(460, 8);
      this._extendedLinkLabelFlowControl.TabIndex = 3;
      // 
      // _roundedButtonFlowControl
      // 
      this._roundedButtonFlowControl.AutoSize = true;
      this._roundedButtonFlowControl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this._roundedButtonFlowControl.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(251)))), ((int)(((byte)(251)))), ((int)(((byte)(250)))));
      this._roundedButtonFlowControl.Dock = System.Windows.Forms.DockStyle.Fill;
      this._roundedButtonFlowControl.FlowDirection = System.Windows.Forms.FlowDirection.LeftToRight;
      this._roundedButtonFlowControl.Location = new System.Drawing.Point(1, 56);
      this._roundedButtonFlowControl.Margin = new System.Windows.Forms.Padding(1, 0, 3, 3);
      this._roundedButtonFlowControl.Name = "_roundedButtonFlowControl";
      this._roundedButtonFlowControl.Padding = new System.Windows.Forms.Padding(4, 2, 0, 5);
      this._roundedButtonFlowControl.Size = new System.Drawing.Size(460, 140);
      this._roundedButtonFlowControl.TabIndex = 4;
      // 
      // CollapsiblePanel
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.AutoSize = true;
      this.Controls.Add(this._tableLayoutPanelOuter);
      this.Margin = new System.Windows.Forms.Padding(0);
      this.Name = "CollapsiblePanel";
      this.Size = new System.Drawing.Size(484, 220);
      this._tableLayoutPanelOuter.ResumeLayout(false);
      this._tableLayoutPanelOuter.PerformLayout();
      this._tableLayoutPanelCaption.ResumeLayout(false);
      this._tableLayoutPanelCaption.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this._pictureBoxCaption)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this._pictureBoxImage)).EndInit();
      this._tableLayoutPanelContent.ResumeLayout(false);
      this._tableLayoutPanelContent.PerformLayout();
      this.ResumeLayout(false);
      this.PerformLayout();
    }
	#endregion
  }
}
