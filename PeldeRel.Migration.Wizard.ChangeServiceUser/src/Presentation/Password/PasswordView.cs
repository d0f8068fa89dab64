/*
 * Hosts the password step: on load it sets the panel font, gives the controller's work item to the
 * headline and text box, and binds labels, error icon and button captions to the controller's
 * PasswordViewModel. Typed text flows one way into that model on every change, while Ok and Cancel
 * clicks go straight to controller handlers. Controller must be assigned before OnLoad, and
 * Dispose removes the handlers that SetBindings attached.
 */
using PeldeRel.HelperLibrary.Controls.Winforms.Presentation.Common;
using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.PresentationModel.SmartParts;
using Torderel.Framework.Windows.Forms;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace PeldeRel.Migration.Wizard.ChangeServiceUser.Presentation.Password
{
  [SmartPart("PeldeRel.Migration.Wizard.ChangeServiceUser.Presentation.PasswordView")]
  public partial class PasswordView : UserControl, ISmartPartInfoProvider
  {
    /// <summary>
    /// Created in SetBindings and disposed in Dispose; it stays null until the view has loaded.
    /// </summary>
    private ToolTip _toolTip;

    public event EventHandler RefreshSmartPartInfo = delegate { };

    private const float FontSize = 9;

    private static readonly FontFamily FontFamily = FontFamily.GenericSansSerif;

    [CreateNew]
    public PasswordController Controller { get; set; }

    public PasswordView()
    {
      InitializeComponent();
    }
	
    protected override void OnLoad(EventArgs e)
    {
      base.OnLoad(e);

      SetFontSize();
      SetOwnerWorkItem();
      SetBindings();
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing)
      {
        _toolTip?.Dispose();
        _extendedTextBoxPassword.TextChanged -= OnPasswordChanged;
        _roundedButtonOk.Click -= Controller.OnSetPassword;
        _roundedButtonCancel.Click -= Controller.OnCancel;
        components?.Dispose();
      }

      base.Dispose(disposing);
    }

    private void SetFontSize()
    {
      // Set on the outer panel, so its child controls use this font unless they set their own.
      _tableLayoutPanelOuter.Font = new Font(FontFamily, FontSize);
    }

    private void SetOwnerWorkItem()
    {
      _headline.OwnerWorkItem = Controller.WorkItem;
      _extendedTextBoxPassword.OwnerWorkItem = Controller.WorkItem;
    }

    private void SetBindings()
    {
      _headline.DataBindings.Add("Text", Controller.PasswordViewModel, "CaptionText");
      _xmlLabelHint.DataBindings.Add("Text", Controller.PasswordViewModel, "HintText");
      _xmlLabelUserNameText.DataBindings.Add("Text", Controller.PasswordViewModel, "UserNameText");
      _xmlLabelUserName.DataBindings.Add("Text", Controller.PasswordViewModel, "UserNameValue");
      _xmlLabelPasswordText.DataBindings.Add("Text", Controller.PasswordViewModel, "PasswordText");
      // IsErrorProviderVisible is the model property that raises PropertyChanged, so the icon
      // shows and hides each time SetIsErrorProviderVisible is called.
      _pictureBoxError.DataBindings.Add("Visible", Controller.PasswordViewModel, "IsErrorProviderVisible");
      _pictureBoxError.DataBindings.Add("Image", Controller.PasswordViewModel, "ErrorProviderImage");
      _roundedButtonOk.DataBindings.Add("Text", Controller.PasswordViewModel, "OkButtonText");
      _roundedButtonCancel.DataBindings.Add("Text", Controller.PasswordViewModel, "CancelButtonText");

      _toolTip = new ToolTip();
      // The tooltip text is copied once here rather than bound.
      _toolTip.SetToolTip(_pictureBoxError, Controller.PasswordViewModel.ErrorProviderHintText);

      // Cleared before TextChanged is hooked up, so the designer's placeholder text never reaches
      // the model and this reset fires no handler.
      _extendedTextBoxPassword.Text = string.Empty;

      _extendedTextBoxPassword.TextChanged += OnPasswordChanged;
      _roundedButtonOk.Click += Controller.OnSetPassword;
      _roundedButtonCancel.Click += Controller.OnCancel;
    }

    private void OnPasswordChanged(object sender, EventArgs e)
    {
      // Each change replaces the model's Password with a new protected copy of the full current
      // text.
      Controller.PasswordViewModel.PasswordValue = _extendedTextBoxPassword.Text;
    }

    public ISmartPartInfo GetSmartPartInfo(Type smartPartInfoType)
    {
      // Delegates to the designer's provider, which holds a WindowSmartPartInfo with Ok as the
      // accept button and Cancel as the cancel button.
      return infoProvider.GetSmartPartInfo(smartPartInfoType);
    }
  }
}
