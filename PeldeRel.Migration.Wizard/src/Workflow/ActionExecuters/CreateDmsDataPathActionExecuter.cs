/*
 * Runs the wizard command that creates the new data folder. It first requires the licence
 * component to be installed; if the requirements report says creation has already been started, it
 * shows a message and reruns the inspections instead. It also refuses a folder that already holds
 * DOKORG.mdf, then launches the helper elevated, waits for it to exit, and on exit code 0 reports
 * success and reruns the inspections. Services are resolved from the parent work item, which
 * Execute stores first.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using PeldeRel.Base.Business.ServiceWrappers;
using PeldeRel.Migration.Wizard.Base.Workflow.ActionExecuters;
using PeldeRel.Migration.Wizard.Workflow.Extensions;
using Torderel.Framework.Environment;
using Torderel.Framework.PresentationModel;
using Torderel.Framework.WorkItemModel;

namespace PeldeRel.Migration.Wizard.Workflow.ActionExecuters
{
    /// <summary>
    /// Executes the command to Create DOKORG Data.
    /// </summary>
    public class CreateDmsDataPathActionExecuter : ActionExecuterBase
    {
        private readonly UIWorkItem _uiWorkItem;

        private WorkItemBase WorkItemBase { get; set; }

        private IEnvironmentManager _environmentManager;
        private IDmsMessageManager _messageManager;

        /// <summary>
        /// Both managers are resolved on first use and then cached for the executer's lifetime, so
        /// WorkItemBase must be set before the first access, and later calls reuse the managers
        /// from the first parent.
        /// </summary>
        private IEnvironmentManager EnvironmentManager => _environmentManager ?? (_environmentManager = WorkItemBase.Services.Get<IEnvironmentManager>());
        private IDmsMessageManager MessageManager => _messageManager ?? (_messageManager = WorkItemBase.Services.Get<IDmsMessageManager>());

        public CreateDmsDataPathActionExecuter(UIWorkItem uiWorkItem)
        {
            _uiWorkItem = uiWorkItem;
        }

        /// <summary>
        /// Execute the command: Create the data path.
        /// </summary>
        /// <param name="parentWorkItem">Parent workitem.</param>
        /// <param name="parameter">Paramters for the command.</param>
        public override void Execute(WorkItem parentWorkItem, object parameter)
        {
            // This must come first, because CheckLicense and the messages resolve services through
            // WorkItemBase.
            WorkItemBase = parentWorkItem as WorkItemBase;            

            if (!CheckLicense()) {
                MessageManager.Show(_uiWorkItem, "DOK50012");
                return;
            }

            var requirementsReportWorkItem = WorkItemBase?.RequirementsReportWorkItem;
            if (requirementsReportWorkItem != null && requirementsReportWorkItem.IsDokOrgStarted())
            {
                MessageManager.Show(_uiWorkItem, "DOK50013");

                // The inspections are refreshed so the screen reflects the already started state.
                new UpdateInspectionsActionExecuter().Execute(parentWorkItem, null);
                return;
            }           

            StartProcess(WorkItemBase, parameter);
        }

        private void StartProcess(WorkItemBase parentWorkItem, object parameter)
        {
            // The helper executable is expected in the program folder of the component with this
            // key.
            var component = EnvironmentManager.GetComponent("K0000264");
            string exePath = Path.Combine(component.ProgPath, "PeldeRel.Migration.Wizard.CreateDmsDataPath.exe");

            // The parameter must be a string. For null, Directory.Exists returns false and the
            // helper receives "/CreateDataPath:" with no path.
            var path = (string)parameter;
            // A folder that does not exist yet is not an error and is passed on to the helper;
            // only an existing folder that contains DOKORG.mdf is refused.
            if (Directory.Exists(path))
            {
                if (File.Exists(Path.Combine(path, "DOKORG.mdf")))
                {
                    MessageManager.Show(_uiWorkItem, "DOK50007", path);
                    return;
                }
            }
            // Shell execution with the "runas" verb asks Windows for elevation, so the helper runs
            // with administrator rights.
            ProcessStartInfo processStartInfo = new ProcessStartInfo(exePath)
            {
                Arguments = QuoteArgument("/CreateDataPath:" + path),
                WorkingDirectory = component.ProgPath,
                UseShellExecute = true,
                Verb = "runas"
            };

            Process process;
            try
            {
                process = Process.Start(processStartInfo);
            }
            catch (Win32Exception e) when (e.NativeErrorCode == 1223)
            {
                // Declining the elevation prompt raises Win32Exception with ERROR_CANCELLED; the
                // command then ends without any message.
                return;
            }

            // With shell execution, Process.Start may return null when no new process is started.
            if (process != null)
            {
                // This blocks the calling thread until the helper exits; a non-zero exit code
                // shows nothing here.
                process.WaitForExit();
                var exitCode = process.ExitCode;
                process.Dispose();
                if (exitCode == 0)
                {
                    MessageManager.Show(_uiWorkItem, "DOK50010");
                    new UpdateInspectionsActionExecuter().Execute(parentWorkItem, null);
                }
            }
        }

        /// <summary>
        /// Wraps the value in quotes for Windows command-line parsing. Embedded quotes become \",
        /// and trailing backslashes are doubled so they do not escape the closing quote. Example:
        /// /CreateDataPath:C:\Data\ has one trailing backslash and becomes
        /// "/CreateDataPath:C:\Data\\".
        /// </summary>
        private static string QuoteArgument(string value)
        {
            var text = (value ?? string.Empty).Replace("\"", "\\\"");
            var trailingBackslashes = text.Length - text.TrimEnd('\\').Length;
            return "\"" + text + new string('\\', trailingBackslashes) + "\"";
        }

        /// <summary>
        /// The licence counts as present only when the component with this key exists and reports a
        /// successful installation.
        /// </summary>
        private bool CheckLicense()
        {
            bool hasLicense = false;
            var component = EnvironmentManager.GetComponent("K0005300");
            if (component != null && component.IsSuccessfullyInstalled())
            {
                hasLicense = true;
            }
            return hasLicense;
        }
    }
}
