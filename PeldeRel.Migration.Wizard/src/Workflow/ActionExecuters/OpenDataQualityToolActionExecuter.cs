/*
 * Launches the data quality tool from the installation folder of an environment component, or
 * shows a message when the executable is not there. Execute resolves the folder first, then
 * StartProcess checks that the file exists and starts it. The UI work item given to the
 * constructor is used only as the owner of that message.
 */
using System.Diagnostics;
using System.IO;
using PeldeRel.Base.Business.ServiceWrappers;
using PeldeRel.Migration.Wizard.Base.Workflow.ActionExecuters;
using PeldeRel.Migration.Wizard.Workflow.Components;
using PeldeRel.Migration.Wizard.Workflow.Extensions;
using Torderel.Framework.Environment;
using Torderel.Framework.PresentationModel;
using Torderel.Framework.WorkItemModel;

namespace PeldeRel.Migration.Wizard.Workflow.ActionExecuters
{
    /// <summary>
    /// Klasse <see cref="OpenDataQualityToolActionExecuter"/>
    /// </summary>
    public class OpenDataQualityToolActionExecuter : ActionExecuterBase
    {
        #region Constants

        private const string ExeNamePeldeRelDQTool = "Torderel.PeldeRel.DQTool.exe";

        #endregion

        #region Fields

        /// <summary>
        /// Used as the owner of the message shown when the executable is missing.
        /// </summary>
        private readonly UIWorkItem _uiWorkItem;

        #endregion

        #region Constructors

        public OpenDataQualityToolActionExecuter(UIWorkItem uiWorkItem)
        {
            _uiWorkItem = uiWorkItem;
        }

        #endregion

        #region Methods

        public override void Execute(WorkItem parentWorkItem, object parameter)
        {
            var exePath = GetDataQualityToolPath(parentWorkItem);

            StartProcess(_uiWorkItem, parentWorkItem, exePath, ExeNamePeldeRelDQTool);
        }
        /// <summary>
        /// Returns the DQTool subfolder under the component's program path. A component that is not
        /// installed gives an empty path rather than an error, and StartProcess then reports the
        /// missing file.
        /// </summary>
        private static string GetDataQualityToolPath(WorkItem parentWorkItem)
        {
            var dqtool = parentWorkItem.Services.Get<IEnvironmentManager>().GetComponent("K0005161");
            
            if (!dqtool.IsSuccessfullyInstalled())
            {
                return string.Empty;
            }
            
            return Path.Combine(dqtool.ProgPath, "DQTool");
        }

        private static void StartProcess(UIWorkItem uiWorkItem, WorkItem parentWorkItem, string exePath, string exe)
        {
            var exeToStart = Path.Combine(exePath, exe);

            // If the executable is not found, the message is shown and nothing is started.
            if (!File.Exists(exeToStart))
            {
                parentWorkItem.Services.Get<IDmsMessageManager>().Show(uiWorkItem, "DOK50001");
                return;
            }

            // Uses shell execute, and sets the working directory to the tool folder so that
            // relative paths the tool opens resolve there.
            Process.Start(new ProcessStartInfo(exeToStart) { WorkingDirectory = exePath, UseShellExecute = true });
        }
        #endregion
    }
}
