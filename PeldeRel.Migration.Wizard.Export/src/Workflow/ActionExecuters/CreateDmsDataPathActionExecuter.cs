/*
 * Creates the data folder by starting a helper program with elevation, but only after a license
 * component check and a check that IsDokOrgStarted is false on the requirements report. If
 * IsDokOrgStarted is true, it shows a message and refreshes the inspections instead. A helper exit
 * code of zero also refreshes the inspections. The services are resolved lazily from the parent
 * work item that Execute stores first.
 */
using Win32Exception = System.ComponentModel.Win32Exception;
using System.Diagnostics;
using System.IO;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.Environment;
using Torderel.Framework.WorkItemModel;
using Torderel.Framework.PresentationModel;
using PeldeRel.Base.Business.ServiceWrappers;
using PeldeRel.Migration.Wizard.Base.Workflow.ActionExecuters;

namespace PeldeRel.Migration.Wizard.Export.Workflow.ActionExecuters
{
   public class CreateDmsDataPathActionExecuter : ActionExecuterBase
   {
      private IEnvironmentManager _environmentManager;
      private IDmsMessageManager _messageManager;

      private WorkItemBase WorkItemBase { get; set; }

      /// <summary>
      /// Resolved from WorkItemBase's services on first use and cached for this instance's
      /// lifetime, so WorkItemBase must already be set.
      /// </summary>
      private IEnvironmentManager EnvironmentManager 
         => _environmentManager ??= WorkItemBase.Services.Get<IEnvironmentManager>();

      private IDmsMessageManager MessageManager 
         => _messageManager ??= WorkItemBase.Services.Get<IDmsMessageManager>();
      
      public CreateDmsDataPathActionExecuter(UIWorkItem uiWorkItem) : base(uiWorkItem)
      {
      }

      public override void Execute(WorkItem parentWorkItem, object parameter)
      {
         // parentWorkItem must be a WorkItemBase; otherwise this becomes null and resolving the
         // services below throws.
         WorkItemBase = parentWorkItem as WorkItemBase;

         if (!CheckLicense())
         {
            MessageManager.Show(UiWorkItem, "DOK50012");
            return;
         }

         RequirementsReportWorkItem requirementsReportWorkItem = WorkItemBase?.RequirementsReportWorkItem;
         if (requirementsReportWorkItem != null && requirementsReportWorkItem.IsDokOrgStarted())
         {
            MessageManager.Show(UiWorkItem, "DOK50013");
            new UpdateInspectionsActionExecuter().Execute(parentWorkItem, null);
            return;
         }

         StartProcess(WorkItemBase, parameter) ;
      }

      /// <summary>
      /// The parameter must be the target path as a string, and the cast throws for any other type.
      /// A folder that already contains DOKORG.mdf is reported, and nothing is started.
      /// </summary>
      private void StartProcess(WorkItemBase parentWorkItem, object parameter)
      {
         IComponent dokorgComponent = EnvironmentManager.GetComponent("K0000264");
         var processName = Path.Combine(dokorgComponent.ProgPath, "PeldeRel.Migration.Wizard.CreateDmsDataPath.exe");
         string dataPath = (string) parameter;

         if (Directory.Exists(dataPath) && File.Exists(Path.Combine(dataPath, "DOKORG.mdf")))
         {
            MessageManager.Show(UiWorkItem, "DOK50007", dataPath);
            return;
         }

         // UseShellExecute together with the runas verb makes Windows start the helper elevated,
         // behind the elevation prompt.
         var startInfo = new ProcessStartInfo(processName)
         {
            Arguments = "/CreateDataPath:" + QuoteArgument(dataPath),
            WorkingDirectory = dokorgComponent.ProgPath,
            UseShellExecute = true,
            Verb = "runas"
         };

         Process process;
         try
         {
            // Declining the elevation prompt raises Win32Exception with ERROR_CANCELLED, and the
            // action then ends without a message; other start failures are passed on to the caller.
            process = Process.Start(startInfo);
         }
         catch (Win32Exception e) when (e.NativeErrorCode == 1223)
         {
            //User canceled
            return;
         }

         if (process != null)
         {
            // Blocks the calling thread until the helper exits. Only exit code 0 shows the success
            // message and refreshes the inspections; any other code ends silently.
            process.WaitForExit();
            var exitCode = process.ExitCode;
            process.Dispose();
            if (exitCode == 0)
            {
               MessageManager.Show(UiWorkItem, "DOK50010");
               new UpdateInspectionsActionExecuter().Execute(parentWorkItem, null);
            }               
         }
      }

      /// <summary>
      /// Embedded quotes are removed, and trailing backslashes are doubled so they cannot escape
      /// the closing quote. For example, C:\Data\ has one trailing backslash and becomes
      /// "C:\Data\\". Null or empty input is returned unchanged.
      /// </summary>
      private static string QuoteArgument(string value)
      {
         if (string.IsNullOrEmpty(value))
            return value;

         value = value.Replace("\"", string.Empty);
         int trailingBackslashes = value.Length - value.TrimEnd('\\').Length;
         return "\"" + value + new string('\\', trailingBackslashes) + "\"";
      }

      /// <summary>
      /// Licensed only when component K0005300 exists and reports a successful installation.
      /// </summary>
      private bool CheckLicense()
      {
         bool isLicensed = false;

         IComponent component = EnvironmentManager.GetComponent("K0005300");

         if (component != null && component.IsSuccessfullyInstalled())
         {
            isLicensed = true;
         }

         return isLicensed;
      }
   }
}
