/*
 * Starts the document management program from the program path of an environment component, with
 * that path as the working directory. The parameter is ignored.
 */
using System.Diagnostics;
using System.IO;
using PeldeRel.Migration.Wizard.Base.Workflow.ActionExecuters;
using PeldeRel.Migration.Wizard.Workflow.Components;
using Torderel.Framework.Environment;
using Torderel.Framework.WorkItemModel;

namespace PeldeRel.Migration.Wizard.Workflow.ActionExecuters
{
    /// <summary>
    /// Klasse <see cref="OpenPeldeRelActionExecuter"/>
    /// </summary>
    public class OpenPeldeRelActionExecuter : ActionExecuterBase
    {
        #region Constants

        private const string ComponentNumberDokorg = "K0005100";

        private const string ExeNameDokorg = "Dokorg.exe";

        #endregion

        #region Methods

        public override void Execute(WorkItem parentWorkItem, object parameter)
        {
            StartProcess(parentWorkItem);
        }
        private static void StartProcess(WorkItem parentWorkItem)
        {
            var component = parentWorkItem.Services.Get<IEnvironmentManager>().GetComponent(ComponentNumberDokorg);
            
            // The executable is not checked beforehand, so if it is absent Process.Start throws
            // instead of a message being shown.
            Process.Start(new ProcessStartInfo(Path.Combine(component.ProgPath, ExeNameDokorg)) { WorkingDirectory = component.ProgPath, UseShellExecute = true });
        }
        #endregion

    }
}
