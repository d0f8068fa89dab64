/*
 * Runs the tool's shell inside a recording scope opened with the process command line, with a
 * catch-all that routes failures to the central handler.
 */
namespace Torderel.PeldeRel.AppComponents.MasterDataTransfer
{
  using System;
  using System.Windows.Forms;
  using Torderel.PeldeRel.AppComponents.PrivateInterface.Exceptions.MasterDataTransfer;
  using Torderel.PeldeRel.AppComponents.PrivateInterface.MasterDataTransfer.OpCodes;
  using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;
  using Torderel.Framework.ApplicationModel;
  using Torderel.Framework.PresentationModel;

  /// <summary>
  /// Main application class.
  /// </summary>
  public class Program : ShellApplication<UIWorkItem>
  {
    /// <summary>
    /// The main method of the applications.
    /// </summary>
    [STAThread]
    private static void Main()
    {
      // The scope stays open until Run returns or the handler finishes, so the recording spans the
      // whole session, including error handling.
      using (DmsRecorder.RecordScope(Reasons.ProcessStart, ProgramModule.Main, Environment.CommandLine))
      {
        try
        {
          Application.EnableVisualStyles();
          // Both visual settings must be applied before the first window is created, which is why
          // they come before Run.
          Application.SetCompatibleTextRenderingDefault(false);

          new Program().Run();
        }
        catch (Exception ex)
        {
          DmsMasterDataTransferUnhandledExceptionHandler.HandleException(ex, null, null, ProgramModule.Main, Namespace.TraceCategory);
        }
      }
    }
  }
}
