/*
 * Starts the tool: Main turns on visual styles, sets the text rendering default, gives the
 * application a configuration profile and calls Run. The framework then calls Start, which adds
 * the main work item, runs it and opens the main form around it until that form closes. Exceptions
 * that are not system exceptions are shown to the user.
 */
namespace PeldeRel.Migration.MigrateUsersFromDMSToDMS
{
  using PeldeRel.ExtensionTypes;
  using PeldeRel.Migration.MigrateUsersFromDMSToDMS.Presentation;
  using PeldeRel.Migration.MigrateUsersFromDMSToDMS.Workflow;
  using Torderel.Framework.ApplicationModel;
  using Torderel.Framework.ConfigurationModel;
  using Torderel.Framework.Diagnostics;
  using Torderel.Framework.PresentationModel;
  using System;

  public class Program : Application<UIWorkItem>
  {
    /// <summary>
    /// The main entry point for the application.
    /// </summary>
    [STAThread]
    private static void Main()
    {
      try
      {
        System.Windows.Forms.Application.EnableVisualStyles();
        // Both calls must come before any window is created, so they come before Run.
        System.Windows.Forms.Application.SetCompatibleTextRenderingDefault(false);

        Program app = new Program();  // workflow application
        app.ConfigurationProfile = new AppConfigProfile();
        app.Run();
      }
      catch (Exception ex) when (!ex.IsSystemException())
      {
        // werfen wir das dem Anwender rein
        ExceptionInfo.ShowException(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, ex);
      }
    }

    /// <summary>
    /// Opens the first window and starts the MainWorkItem object.
    /// </summary>
    protected override void Start()
    {
      MainWorkItem mainDialog =
          this.RootWorkItem.WorkItems.AddNew<MainWorkItem>();

      mainDialog.Run();
      System.Windows.Forms.Application.Run(new MainForm(mainDialog));
    }
  }
}
