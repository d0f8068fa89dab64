/*
 * Start of the service user helper (written here, its own is missing), started by the migration
 * wizard with the domain and the user: registers this program's services, asks for the account's
 * password in the password view and returns the controller's exit code (1 = right granted).
 */
using System;
using System.Windows.Forms;
using PeldeRel.Migration.Wizard.ChangeServiceUser.Presentation.Password;
using Torderel.Framework.ConfigurationModel;
using Torderel.Framework.PlugInModel;
using Torderel.Framework.PresentationModel;
using Torderel.Framework.Windows.Forms;

namespace PeldeRel.Migration.Wizard.ChangeServiceUser
{
  public class Program : Torderel.Framework.ApplicationModel.Application<UIWorkItem>
  {
    internal static int ExitCode;

    [STAThread]
    static int Main(string[] args)
    {
      Application.EnableVisualStyles();
      var program = new Program { ConfigurationProfile = new AppConfigProfile(), Arguments = args };
      program.Run();
      return ExitCode;
    }

    protected override void Start()
    {
      if (Arguments.Length != 2)
      {
        Console.WriteLine("PeldeRel.Migration.Wizard.ChangeServiceUser.exe <domain> <user>");
        return;
      }

      RootWorkItem.Services.Get<IPlugInManager>(true).LoadPlugIn(typeof(Program).Assembly.GetName().Name);
      RootWorkItem.State[PasswordController.AccountStateKey] = Arguments[0] + "\\" + Arguments[1];
      var view = RootWorkItem.Items.AddNew<PasswordView>();
      new WindowWorkspace().Show(view);
      Application.Run(view.FindForm());
    }
  }
}
