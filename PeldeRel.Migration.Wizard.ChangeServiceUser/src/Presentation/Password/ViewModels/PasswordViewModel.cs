/*
 * Supplies every caption, hint, image and error flag that the password view binds to, and loads
 * the fixed texts and the error icon from one resource set in the constructor. SetUserName later
 * fills in the account name and the hint text built from it. SetIsErrorProviderVisible toggles the
 * error icon and sends a change notification. The password arrives as plain text through
 * PasswordValue and is kept only as a SecureString.
 */
using Torderel.Framework.ResourceDataModel;
using Torderel.Framework.Utility;
using Torderel.Framework.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Security;

namespace PeldeRel.Migration.Wizard.ChangeServiceUser.Presentation.Password.ViewModels
{
  public class PasswordViewModel : INotifyPropertyChanged
  {
    /// <summary>
    /// The resource set name used for every lookup through _resourceDataManager.
    /// </summary>
    private const string ResourceName = "PeldeRel.Migration.Wizard.ChangeServiceUser.Resources";

    private readonly IResourceDataManager _resourceDataManager;

    public event PropertyChangedEventHandler PropertyChanged;

    public string CaptionText { get; private set; }
    public string HintText { get; private set; }
    public string UserNameText { get; private set; }
    public string UserNameValue { get; private set; }
    public string PasswordText { get; private set; }
    public string OkButtonText { get; private set; }
    public string CancelButtonText { get; private set; }
    public bool IsErrorProviderVisible { get; private set; }
    public Image ErrorProviderImage { get; private set; }
    public string ErrorProviderHintText { get; private set; }

    /// <summary>
    /// Write-only: each assignment converts the text with
    /// SecretsInMemoryHelpers.DangerousStringToSecureString and replaces Password, so no getter
    /// returns the plain string.
    /// </summary>
    public string PasswordValue
    {
      set
      {
        Password?.Dispose();
        Password = SecretsInMemoryHelpers.DangerousStringToSecureString(value);
      }
    }
    public SecureString Password { get; set; }

    #region constructor
    public PasswordViewModel(IResourceDataManager resourceDataManager)
    {
      _resourceDataManager = resourceDataManager;

      SetStaticTexts();
      SetStaticImages();
    }
    #endregion constructor

    #region public
    public void SetUserName(string userName)
    {
      UserNameValue = userName;

      // The resource string is used as a format pattern, and the account name is passed as its
      // first argument, so any {0} placeholder in it becomes that name.
      var hintTextBase = _resourceDataManager.Get<string>("PasswordViewHintText", ResourceName);

      HintText = string.Format(CultureInfo.InvariantCulture, hintTextBase, UserNameValue);
    }

    public void SetIsErrorProviderVisible(bool isErrorProviderVisible)
    {
      IsErrorProviderVisible = isErrorProviderVisible;
      // The name is passed explicitly because the caller is this method, and CallerMemberName
      // would otherwise supply SetIsErrorProviderVisible.
      FirePropertyChanged(nameof(IsErrorProviderVisible));
    }
    #endregion public

    #region protected
    protected virtual void FirePropertyChanged([CallerMemberName] string propertyName = null)
    {
      // The null-conditional invoke skips the notification when nothing has subscribed yet.
      PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }
    #endregion protected

    #region private
    private void SetStaticTexts()
    {
      CaptionText = _resourceDataManager.Get<string>("PasswordViewCaptionText", ResourceName);
      UserNameText = _resourceDataManager.Get<string>("PasswordViewUserNameText", ResourceName);
      PasswordText = _resourceDataManager.Get<string>("PasswordViewPasswordText", ResourceName);
      OkButtonText = _resourceDataManager.Get<string>("PasswordViewDialogOkText", ResourceName);
      CancelButtonText = _resourceDataManager.Get<string>("PasswordViewDialogCancelText", ResourceName);
      ErrorProviderHintText = _resourceDataManager.Get<string>("PassworViewErrorProviderHintText", ResourceName);
    }

    private void SetStaticImages()
    {
      // Converts the resource icon once into the image that the error picture box binds to.
      ErrorProviderImage = DpiDrawUtil.GetScaledImageFromIcon(_resourceDataManager.Get<Icon>("FI_Fehler_ImageIcon", ResourceName));
    }
    #endregion private
  }
}
