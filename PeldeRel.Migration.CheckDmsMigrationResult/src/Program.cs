/*
 * Main sets up Windows Forms and runs the framework application with the app.config profile. Start
 * then creates the main work item, starts its check, and blocks in the main form's message loop
 * until the form closes.
 */
using System;
using Torderel.Framework.ApplicationModel;
using Torderel.Framework.ConfigurationModel;
using Torderel.Framework.PresentationModel;

namespace PeldeRel.Migration.CheckDmsMigrationResult
{
  public class Program : Application<UIWorkItem>
  {
    # region ### methods ###

    [STAThread]
    static void Main()
    {
      System.Windows.Forms.Application.EnableVisualStyles();
      System.Windows.Forms.Application.SetCompatibleTextRenderingDefault(false);
      Program program = new Program();
      program.ConfigurationProfile = new AppConfigProfile();
      program.Run();
    }

    protected override void Start()
    {
      Workflow.MainWorkItem mainWorkItem = RootWorkItem.WorkItems.AddNew<Workflow.MainWorkItem>();
      mainWorkItem.Run();
      
      System.Windows.Forms.Application.Run(new MainForm( mainWorkItem ));
    }

    # endregion
  }
}
