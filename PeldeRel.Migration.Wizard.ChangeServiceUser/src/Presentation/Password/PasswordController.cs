/*
 * Controller of the password view (written here, its own is missing): builds the view model for
 * the account the program was started for. Ok with a password grants the account the right to log
 * on as a service and ends the program with exit code 1 (what the wizard takes for success); Ok
 * without a password shows the error icon; Cancel closes the window.
 */
using System;
using System.Windows.Forms;
using PeldeRel.Migration.Wizard.ChangeServiceUser.Interface.Business;
using PeldeRel.Migration.Wizard.ChangeServiceUser.Presentation.Password.ViewModels;
using Torderel.Framework.PresentationModel;
using Torderel.Framework.ResourceDataModel;

namespace PeldeRel.Migration.Wizard.ChangeServiceUser.Presentation.Password
{
  public class PasswordController : Controller
  {
    public const string AccountStateKey = "PeldeRel.Migration.Wizard.ChangeServiceUser.Account";
    public const string ServiceLogonRight = "SeServiceLogonRight";

    private PasswordViewModel _passwordViewModel;

    public PasswordViewModel PasswordViewModel
    {
      get
      {
        if (_passwordViewModel == null)
        {
          _passwordViewModel = new PasswordViewModel(WorkItem.Services.Get<IResourceDataManager>(true));
          _passwordViewModel.SetUserName((string)State[AccountStateKey]);
        }
        return _passwordViewModel;
      }
    }

    public void OnSetPassword(object sender, EventArgs e)
    {
      if (PasswordViewModel.Password == null || PasswordViewModel.Password.Length == 0)
      {
        PasswordViewModel.SetIsErrorProviderVisible(true);
        return;
      }

      PasswordViewModel.SetIsErrorProviderVisible(false);
      WorkItem.Services.Get<ILocalSecurityAuthorityRightsManager>(true).AddPrivileges((string)State[AccountStateKey], ServiceLogonRight);
      Program.ExitCode = 1;
      ((Control)sender).FindForm()?.Close();
    }

    public void OnCancel(object sender, EventArgs e)
    {
      ((Control)sender).FindForm()?.Close();
    }
  }
}
