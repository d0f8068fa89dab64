/*
 * Launches the data quality tool from the program folder of an installed component, or shows a
 * message when the executable cannot be found there.
 */
using System.Diagnostics;
using System.IO;
using Torderel.Framework.Environment;
using Torderel.Framework.PresentationModel;
using Torderel.Framework.ServiceModel;
using PeldeRel.Base.Business.ServiceWrappers;
using PeldeRel.Migration.Wizard.Base.Workflow.ActionExecuters;
using Torderel.Framework.WorkItemModel;

namespace PeldeRel.Migration.Wizard.Export.Workflow.ActionExecuters
{
	public class OpenDataQualityToolActionExecuter : ActionExecuterBase
	{
		public OpenDataQualityToolActionExecuter(UIWorkItem uiWorkItem)
			: base(uiWorkItem)
		{
		}

		public override void Execute(WorkItem parentWorkItem, object parameter)
		{
			string dataQualityToolPath = GetDataQualityToolPath(parentWorkItem);
			StartProcess(base.UiWorkItem, parentWorkItem, dataQualityToolPath, "Torderel.PeldeRel.DQTool.exe");
		}

		private static string GetDataQualityToolPath(WorkItem parentWorkItem)
		{
			IComponent component = parentWorkItem.Services.Get<IEnvironmentManager>().GetComponent("K0005161");
			// A component that is not successfully installed gives no tool folder; otherwise the
			// tool lies in the DQTool subfolder of its ProgPath.
			if (!component.IsSuccessfullyInstalled())
			{
				return string.Empty;
			}
			return Path.Combine(component.ProgPath, "DQTool");
		}

		private static void StartProcess(UIWorkItem uiWorkItem, WorkItem parentWorkItem, string exePath, string exe)
		{
			string exeFilePath = Path.Combine(exePath, exe);
			// A missing executable shows the DOK50001 message, with the UI work item from the
			// constructor as owner, and starts nothing.
			if (!File.Exists(exeFilePath))
			{
				parentWorkItem.Services.Get<IDmsMessageManager>().Show(uiWorkItem, "DOK50001");
				return;
			}
			// Starts through the shell with the tool folder as working directory, and does not
			// wait for the process.
			ProcessStartInfo startInfo = new ProcessStartInfo
			{
				FileName = exeFilePath,
				WorkingDirectory = exePath,
				UseShellExecute = true
			};
			System.Diagnostics.Process.Start(startInfo);
		}
	}
}
