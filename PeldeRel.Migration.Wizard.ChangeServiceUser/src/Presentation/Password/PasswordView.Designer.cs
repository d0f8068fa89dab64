using PeldeRel.HelperLibrary.Controls.Winforms.Presentation;
using PeldeRel.HelperLibrary.Controls.Winforms.Presentation.Common;
using Torderel.Framework.PresentationModel.SmartParts;
using Torderel.Framework.Windows.Controls;
using Torderel.Framework.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace PeldeRel.Migration.Wizard.ChangeServiceUser.Presentation.Password
{
  public partial class PasswordView
  {
    private IContainer components;
    private Headline2 _headline;
    private TableLayoutPanel _tableLayoutPanelOuter;
    private XmlLabel _xmlLabelHint;
    private TableLayoutPanel _tableLayoutPanelInput;
    private TableLayoutPanel _tableLayoutPanelButtons;
    private XmlLabel _xmlLabelUserNameText;
    private XmlLabel _xmlLabelPasswordText;
    private XmlLabel _xmlLabelUserName;
    private ExtendedTextBox _extendedTextBoxPassword;
    private RoundedButton _roundedButtonOk;
    private RoundedButton _roundedButtonCancel;
    private PictureBox _pictureBoxError;
    private SmartPartInfoProvider infoProvider;
    private WindowSmartPartInfo _windowSmartPartInfo;

    private void InitializeComponent()
    {
      this._headline = new Headline2();
      this._tableLayoutPanelOuter = new TableLayoutPanel();
      this._xmlLabelHint = new XmlLabel();
      this._tableLayoutPanelInput = new TableLayoutPanel();
      this._extendedTextBoxPassword = new ExtendedTextBox();
      this._xmlLabelUserNameText = new XmlLabel();
      this._xmlLabelPasswordText = new XmlLabel();
      this._xmlLabelUserName = new XmlLabel();
      this._pictureBoxError = new PictureBox();
      this._tableLayoutPanelButtons = new TableLayoutPanel();
      this._roundedButtonOk = new RoundedButton();
      this._roundedButtonCancel = new RoundedButton();
      this.infoProvider = new SmartPartInfoProvider();
      this._windowSmartPartInfo = new WindowSmartPartInfo();
      this._tableLayoutPanelOuter.SuspendLayout();
      this._tableLayoutPanelInput.SuspendLayout();
      ((ISupportInitialize)this._pictureBoxError).BeginInit();
      this._tableLayoutPanelButtons.SuspendLayout();
      this.SuspendLayout();
      // 
      // _headline
      // 
      this._headline.AutoSize = true;
      this._headline.Location = new Point(10, 10);
      this._headline.Margin = new Padding(0, 0, 3, 0);
      this._headline.Name = "_headline";
      this._headline.OwnerWorkItem = null;
      this._headline.Size = new Size(115, 13);
      this._headline.TabIndex = 0;
      this._headline.Text = "Anmeldung erforderlich";
      // 
      // _tableLayoutPanelOuter
      // 
      this._tableLayoutPanelOuter.AutoSize = true;
      this._tableLayoutPanelOuter.AutoSizeMode = AutoSizeMode.GrowAndShrink;
      this._tableLayoutPanelOuter.ColumnCount = 1;
      this._tableLayoutPanelOuter.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
      this._tableLayoutPanelOuter.Controls.Add(this._headline, 0, 0);
      this._tableLayoutPanelOuter.Controls.Add(this._xmlLabelHint, 0, 1);
      this._tableLayoutPanelOuter.Controls.Add(this._tableLayoutPanelInput, 0, 2);
      this._tableLayoutPanelOuter.Controls.Add(this._tableLayoutPanelButtons, 0, 3);
      this._tableLayoutPanelOuter.Dock = DockStyle.Fill;
      this._tableLayoutPanelOuter.Location = new Point(0, 0);
      this._tableLayoutPanelOuter.Margin = new Padding(0);
      this._tableLayoutPanelOuter.Name = "_tableLayoutPanelOuter";
      this._tableLayoutPanelOuter.Padding = new Padding(10);
      this._tableLayoutPanelOuter.RowCount = 4;
      this._tableLayoutPanelOuter.RowStyles.Add(new RowStyle());
      this._tableLayoutPanelOuter.RowStyles.Add(new RowStyle());
      this._tableLayoutPanelOuter.RowStyles.Add(new RowStyle());
      this._tableLayoutPanelOuter.RowStyles.Add(new RowStyle());
      this._tableLayoutPanelOuter.Size = new Size(450, 162);
      this._tableLayoutPanelOuter.TabIndex = 1;
      // 
      // _xmlLabelHint
      // 
      this._xmlLabelHint.AutoSize = true;
      this._xmlLabelHint.Location = new Point(15, 38);
      this._xmlLabelHint.Margin = new Padding(5, 15, 3, 10);
      this._xmlLabelHint.MultiLineEnabled = true;
      this._xmlLabelHint.Name = "_xmlLabelHint";
      this._xmlLabelHint.Size = new Size(422, 16);
      this._xmlLabelHint.TabIndex = 1;
      this._xmlLabelHint.TabStop = false;
      this._xmlLabelHint.Text = "Geben sie das";
      this._xmlLabelHint.TextAlignment = ContentAlignment.TopLeft;
      // 
      // _tableLayoutPanelInput
      // 
      this._tableLayoutPanelInput.AutoSize = true;
      this._tableLayoutPanelInput.AutoSizeMode = AutoSizeMode.GrowAndShrink;
      this._tableLayoutPanelInput.ColumnCount = 3;
      this._tableLayoutPanelInput.ColumnStyles.Add(new ColumnStyle());
      this._tableLayoutPanelInput.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 22F));
      this._tableLayoutPanelInput.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
      this._tableLayoutPanelInput.Controls.Add(this._extendedTextBoxPassword, 2, 1);
      this._tableLayoutPanelInput.Controls.Add(this._xmlLabelUserNameText, 0, 0);
      this._tableLayoutPanelInput.Controls.Add(this._xmlLabelPasswordText, 0, 1);
      this._tableLayoutPanelInput.Controls.Add(this._xmlLabelUserName, 2, 0);
      this._tableLayoutPanelInput.Controls.Add(this._pictureBoxError, 1, 1);
      this._tableLayoutPanelInput.Dock = DockStyle.Fill;
      this._tableLayoutPanelInput.Location = new Point(12, 64);
      this._tableLayoutPanelInput.Margin = new Padding(2, 0, 0, 0);
      this._tableLayoutPanelInput.Name = "_tableLayoutPanelInput";
      this._tableLayoutPanelInput.RowCount = 2;
      this._tableLayoutPanelInput.RowStyles.Add(new RowStyle());
      this._tableLayoutPanelInput.RowStyles.Add(new RowStyle());
      this._tableLayoutPanelInput.Size = new Size(428, 47);
      this._tableLayoutPanelInput.TabIndex = 2;
      // 
      // _extendedTextBoxPassword
      // 
      this._extendedTextBoxPassword.CaptionAlign = default(CaptionAlignment);
      this._extendedTextBoxPassword.Cursor = Cursors.Default;
      this._extendedTextBoxPassword.Dock = DockStyle.Fill;
      this._extendedTextBoxPassword.Location = new Point(103, 25);
      this._extendedTextBoxPassword.MaximumSize = new Size(200, 0);
      this._extendedTextBoxPassword.Name = "_extendedTextBoxPassword";
      this._extendedTextBoxPassword.Size = new Size(200, 22);
      this._extendedTextBoxPassword.TabIndex = 3;
      this._extendedTextBoxPassword.Text = "extendedTextBox1";
      this._extendedTextBoxPassword.UsePasswordChar = true;
      // 
      // _xmlLabelUserNameText
      // 
      this._xmlLabelUserNameText.AutoSize = true;
      this._xmlLabelUserNameText.Location = new Point(3, 3);
      this._xmlLabelUserNameText.MultiLineEnabled = false;
      this._xmlLabelUserNameText.Name = "_xmlLabelUserNameText";
      this._xmlLabelUserNameText.Size = new Size(72, 16);
      this._xmlLabelUserNameText.TabIndex = 0;
      this._xmlLabelUserNameText.TabStop = false;
      this._xmlLabelUserNameText.Text = "Benutzername:";
      this._xmlLabelUserNameText.TextAlignment = ContentAlignment.TopLeft;
      // 
      // _xmlLabelPasswordText
      // 
      this._xmlLabelPasswordText.Anchor = AnchorStyles.Left;
      this._xmlLabelPasswordText.AutoSize = true;
      this._xmlLabelPasswordText.Location = new Point(3, 26);
      this._xmlLabelPasswordText.MultiLineEnabled = false;
      this._xmlLabelPasswordText.Name = "_xmlLabelPasswordText";
      this._xmlLabelPasswordText.Size = new Size(49, 16);
      this._xmlLabelPasswordText.TabIndex = 1;
      this._xmlLabelPasswordText.TabStop = false;
      this._xmlLabelPasswordText.Text = "Kennwort:";
      this._xmlLabelPasswordText.TextAlignment = ContentAlignment.TopLeft;
      // 
      // _xmlLabelUserName
      // 
      this._xmlLabelUserName.AutoSize = true;
      this._xmlLabelUserName.Location = new Point(103, 3);
      this._xmlLabelUserName.MultiLineEnabled = false;
      this._xmlLabelUserName.Name = "_xmlLabelUserName";
      this._xmlLabelUserName.Size = new Size(87, 16);
      this._xmlLabelUserName.TabIndex = 2;
      this._xmlLabelUserName.TabStop = false;
      this._xmlLabelUserName.Text = "TORDEREL_MD\\User";
      this._xmlLabelUserName.TextAlignment = ContentAlignment.TopLeft;
      // 
      // _pictureBoxError
      // 
      this._pictureBoxError.Location = new Point(81, 28);
      this._pictureBoxError.Margin = new Padding(3, 6, 3, 3);
      this._pictureBoxError.Name = "_pictureBoxError";
      this._pictureBoxError.Size = new Size(16, 16);
      this._pictureBoxError.TabIndex = 4;
      this._pictureBoxError.TabStop = false;
      // 
      // _tableLayoutPanelButtons
      // 
      this._tableLayoutPanelButtons.AutoSize = true;
      this._tableLayoutPanelButtons.AutoSizeMode = AutoSizeMode.GrowAndShrink;
      this._tableLayoutPanelButtons.ColumnCount = 3;
      this._tableLayoutPanelButtons.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
      this._tableLayoutPanelButtons.ColumnStyles.Add(new ColumnStyle());
      this._tableLayoutPanelButtons.ColumnStyles.Add(new ColumnStyle());
      this._tableLayoutPanelButtons.Controls.Add(this._roundedButtonOk, 1, 0);
      this._tableLayoutPanelButtons.Controls.Add(this._roundedButtonCancel, 2, 0);
      this._tableLayoutPanelButtons.Dock = DockStyle.Fill;
      this._tableLayoutPanelButtons.Location = new Point(10, 121);
      this._tableLayoutPanelButtons.Margin = new Padding(0, 10, 0, 0);
      this._tableLayoutPanelButtons.Name = "_tableLayoutPanelButtons";
      this._tableLayoutPanelButtons.RowCount = 1;
      this._tableLayoutPanelButtons.RowStyles.Add(new RowStyle());
      this._tableLayoutPanelButtons.Size = new Size(430, 31);
      this._tableLayoutPanelButtons.TabIndex = 3;
      // 
      // _roundedButtonOk
      // 
      this._roundedButtonOk.AutoSize = true;
      this._roundedButtonOk.Location = new Point(257, 3);
      this._roundedButtonOk.MinimumSize = new Size(80, 25);
      this._roundedButtonOk.Name = "_roundedButtonOk";
      this._roundedButtonOk.Size = new Size(80, 25);
      this._roundedButtonOk.TabIndex = 0;
      this._roundedButtonOk.Text = "Ok";
      // 
      // _roundedButtonCancel
      // 
      this._roundedButtonCancel.AutoSize = true;
      this._roundedButtonCancel.Location = new Point(343, 3);
      this._roundedButtonCancel.MinimumSize = new Size(84, 25);
      this._roundedButtonCancel.Name = "_roundedButtonCancel";
      this._roundedButtonCancel.Size = new Size(84, 25);
      this._roundedButtonCancel.TabIndex = 1;
      this._roundedButtonCancel.Text = "Abbrechen";
      // 
      // _windowSmartPartInfo
      // 
      this._windowSmartPartInfo.AcceptButton = this._roundedButtonOk;
      this._windowSmartPartInfo.CancelButton = this._roundedButtonCancel;
      this._windowSmartPartInfo.Description = "";
      this._windowSmartPartInfo.Title = "";
      this.infoProvider.Items.Add(this._windowSmartPartInfo);
      // 
      // PasswordView
      // 
      this.AutoScaleDimensions = new SizeF(6F, 13F);
      this.AutoScaleMode = AutoScaleMode.Font;
      this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
      this.Controls.Add(this._tableLayoutPanelOuter);
      this.Name = "PasswordView";
      this.Size = new Size(450, 162);
      this._tableLayoutPanelOuter.ResumeLayout(false);
      this._tableLayoutPanelOuter.PerformLayout();
      this._tableLayoutPanelInput.ResumeLayout(false);
      this._tableLayoutPanelInput.PerformLayout();
      ((ISupportInitialize)this._pictureBoxError).EndInit();
      this._tableLayoutPanelButtons.ResumeLayout(false);
      this._tableLayoutPanelButtons.PerformLayout();
      this.ResumeLayout(false);
      this.PerformLayout();
    }
  }
}
