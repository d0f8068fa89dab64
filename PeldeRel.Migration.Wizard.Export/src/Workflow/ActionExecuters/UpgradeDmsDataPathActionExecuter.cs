/*
 * Upgrades the DMS data path by running a separate helper program with shell execution and waiting
 * for it. Execute stores the parent as WorkItem first, because the environment and message
 * services are resolved lazily from it. It then requires a licence component to be installed, or
 * shows DOK50012 and stops. The helper is taken from another component's program folder and
 * receives the data path as a single quoted argument. Only exit code 0 leads to a success message
 * and a fresh requirements check.
 */
using System.Diagnostics;
using System.IO;
using PeldeRel.Base.Business.ServiceWrappers;
using PeldeRel.Migration.Wizard.Base.Workflow.ActionExecuters;
using PeldeRel.Migration.Wizard.Export.Workflow.Extensions;
using Torderel.Framework.Environment;
using Torderel.Framework.PresentationModel;
using Torderel.Framework.WorkItemModel;

namespace PeldeRel.Migration.Wizard.Export.Workflow.ActionExecuters
{
	/// <summary>
	/// Starts the CreateDmsDataPath as super admin on the ARP.
	/// </summary>
	public class UpgradeDmsDataPathActionExecuter : ActionExecuterBase
	{
		/// <summary>
		/// Cached on first use and never reset, so a later Execute with another parent keeps the
		/// first parent's services.
		/// </summary>
		private IEnvironmentManager _environmentManager;

		private IDmsMessageManager _messageManager;

		/// <summary>
		/// Set at the start of every Execute; both lazy service properties read it, so they must
		/// not be used before Execute.
		/// </summary>
		private UIWorkItem WorkItem { get; set; }

		private IEnvironmentManager EnvironmentManager
		{
			get { return _environmentManager ?? (_environmentManager = WorkItem.Services.Get<IEnvironmentManager>()); }
		}

		private IDmsMessageManager MessageManager
		{
			get { return _messageManager ?? (_messageManager = WorkItem.Services.Get<IDmsMessageManager>()); }
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="UpgradeDmsDataPathActionExecuter" /> class.
		/// </summary>
		/// <param name="uiWorkItem">The ui work item.</param>
		public UpgradeDmsDataPathActionExecuter(UIWorkItem uiWorkItem)
			: base(uiWorkItem)
		{
		}

		/// <summary>
		/// Execute the workflow action.
		/// </summary>
		/// <param name="parentWorkItem">The parent work item.</param>
		/// <param name="parameter">A parameter for the workflow action execution.</param>
		public override void Execute(WorkItem parentWorkItem, object parameter)
		{
			// Must come before CheckLicense, since CheckLicense reaches EnvironmentManager, which
			// needs WorkItem.
			WorkItem = parentWorkItem.As<UIWorkItem>();

			if (!CheckLicense())
			{
				// Shown on the base class's UiWorkItem given to the constructor, not on the parent
				// work item.
				MessageManager.Show(UiWorkItem, "DOK50012");
				return;
			}

			StartProcess(parentWorkItem, parameter);
		}

		/// <summary>
		/// Starts the dms data path upgrade process.
		/// </summary>
		/// <param name="parentWorkItem">The parent work item.</param>
		/// <param name="parameter">The parameter.</param>
		private void StartProcess(WorkItem parentWorkItem, object parameter)
		{
			// get program path
			IComponent component = EnvironmentManager.GetComponent("K0000264");
			// The helper path is built from the component's ProgPath, which also serves as the
			// working directory below.
			string processPath = Path.Combine(component.ProgPath, "PeldeRel.Migration.Wizard.CreateDmsDataPath.exe");

			// get data path
			string path = (string)parameter;
			
			// start as administrator
			var info = new ProcessStartInfo(processPath)
			{
				Arguments = "/UpgradeDataPath:" + QuoteArgument(path),
				WorkingDirectory = component.ProgPath,
				UseShellExecute = true
			};

			Process process;
			try
			{
				// With UseShellExecute a Win32Exception with ERROR_CANCELLED is raised when the user
				// cancels the prompt, and the method ends without any message; other start failures
				// are passed on to the caller.
				process = Process.Start(info);
			}
			catch (System.ComponentModel.Win32Exception e) when (e.NativeErrorCode == 1223)
			{
				// user has cancelled the dialog
				return;
			}

			// Process.Start may return null when no new process was started; then nothing further
			// happens.
			using (process)
			if (process != null)
			{
				// Blocks the calling thread until the helper exits, so the wizard waits for the
				// upgrade to finish.
				process.WaitForExit();
				// Any non-zero exit code ends the action silently: no message and no requirements
				// recheck.
				if (process.ExitCode == 0)
				{
					MessageManager.Show(UiWorkItem, "DOK50011", path);					
					// A new executer is built here because this step only needs its call into the
					// communication work item; the same parent is passed on.
					var updateInspectionsActionExecuter = new UpdateInspectionsActionExecuter();
					updateInspectionsActionExecuter.Execute(parentWorkItem, null);
				}
			}
		}

		/// <summary>
		/// Quotes a command line argument so that it is passed as a single argument.
		/// </summary>
		/// <param name="value">The argument value.</param>
		private static string QuoteArgument(string value)
		{
			// Null or empty is returned unchanged, so the argument becomes just
			// "/UpgradeDataPath:" with no value.
			if (string.IsNullOrEmpty(value))
			{
				return value;
			}

			// Each embedded double quote gets a backslash, e.g. a"b becomes "a\"b" after wrapping.
			string escaped = value.Replace("\"", "\\\"");
			// A trailing backslash is doubled so it does not escape the closing quote under
			// Windows command-line parsing, e.g. C:\Data\ becomes "C:\Data\\".
			if (escaped.EndsWith("\\"))
			{
				escaped += "\\";
			}

			return "\"" + escaped + "\"";
		}

		/// <summary>
		/// Checks the upgrade license to run the dms migration.
		/// </summary>
		private bool CheckLicense()
		{
			// Returns true only when the component exists and reports a successful installation; a
			// missing component gives false rather than an exception.
			bool blnReturn = false;
			IComponent component = EnvironmentManager.GetComponent(@"K0005300");
			if (null != component && component.IsSuccessfullyInstalled())
			{
				blnReturn = true;
			}

			return blnReturn;
		}
	}
}
