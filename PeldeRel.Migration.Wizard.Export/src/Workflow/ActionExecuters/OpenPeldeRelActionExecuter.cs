/*
 * Starts Dokorg.exe through the shell from the program folder of an installed component, using
 * that folder as its working directory.
 */
using System.Diagnostics;
using System.IO;
using Torderel.Framework.Environment;
using Torderel.Framework.PresentationModel;
using Torderel.Framework.ServiceModel;
using PeldeRel.Migration.Wizard.Base.Workflow.ActionExecuters;
using Torderel.Framework.WorkItemModel;

namespace PeldeRel.Migration.Wizard.Export.Workflow.ActionExecuters
{
	public class OpenPeldeRelActionExecuter : ActionExecuterBase
	{
		public override void Execute(WorkItem parentWorkItem, object parameter)
		{
			StartProcess(parentWorkItem);
		}

		private static void StartProcess(WorkItem parentWorkItem)
		{
			// No installation or file check is made here; if the file is absent, Process.Start
			// throws and nothing here catches it.
			IComponent component = parentWorkItem.Services.Get<IEnvironmentManager>().GetComponent("K0005100");
			string fileName = Path.Combine(component.ProgPath, "Dokorg.exe");
			ProcessStartInfo startInfo = new ProcessStartInfo
			{
				FileName = fileName,
				WorkingDirectory = component.ProgPath,
				UseShellExecute = true
			};
			System.Diagnostics.Process.Start(startInfo);
		}
	}
}
