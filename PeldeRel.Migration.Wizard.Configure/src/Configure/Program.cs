/*
 * Runs a console tool that does one action per run, chosen by the first command-line argument and
 * matched without regard to case. Main stores the arguments and a configuration profile on a
 * Program instance before calling Run, because Start reads Arguments. Every option except stopping
 * processes first loads and activates the migration plug-in. It then sends the request to one of
 * two work items, which are created on first use and cached. Each action's result is turned into
 * console text by a static print helper, and the method returns as soon as one option has been
 * handled.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Management;
using PeldeRel.Migration.Service.Interface.BusinessObjects;
using PeldeRel.Migration.Wizard.Configure.BusinessObjects;
using PeldeRel.Migration.Wizard.Configure.Interface.BusinessObjects;
using PeldeRel.Migration.Wizard.Configure.Workflow;
using Torderel.Framework.ApplicationModel;
using Torderel.Framework.ConfigurationModel;
using Torderel.Framework.PlugInModel;
using Torderel.Framework.PresentationModel;
using Torderel.Framework.WorkItemModel.Extensions;

namespace Configure
{
	public class Program : Application<UIWorkItem>
	{
		private IPlugInManager _plugInManager;
		private ConfigureWorkItem _configureWorkItem;
		private DdmaMigrationWorkItem _ddmaMigrationWorkItem;

		private string[] Arguments { get; set; }
		/// <summary>
		/// Each of these three properties fetches or creates its object on first access and caches
		/// it in the backing field. A run therefore adds at most one ConfigureWorkItem and one
		/// DdmaMigrationWorkItem to RootWorkItem.WorkItems, however many times a property is read.
		/// </summary>
		private IPlugInManager PlugInManager => this._plugInManager ?? (this._plugInManager = this.RootWorkItem.Services.Get<IPlugInManager>(true));
		private ConfigureWorkItem ConfigureWorkItem => this._configureWorkItem ?? (this._configureWorkItem = this.RootWorkItem.WorkItems.AddNew<ConfigureWorkItem>());
		private DdmaMigrationWorkItem DdmaMigrationWorkItem => this._ddmaMigrationWorkItem ?? (this._ddmaMigrationWorkItem = this.RootWorkItem.WorkItems.AddNew<DdmaMigrationWorkItem>());

		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[STAThread]
		static void Main(string[] args)
		{
			var app = new Program();
			app.ConfigurationProfile = new AppConfigProfile();
			app.Arguments = args;
			app.Run();
		}

		protected override void Start()
		{
			// With no arguments nothing is done apart from printing the help text, and
			// Arguments[0] is never indexed.
			if (this.Arguments.Length < 1)
			{
				Console.WriteLine("No option selected -> Do nothing");
				Console.WriteLine();
				PrintHelp();
				return;
			}

			// This option is tested before LoadMigrationPlugIn, so stopping processes never loads
			// or activates the plug-in. It only looks for running processes by name.
			if (string.Equals(this.Arguments[0], "-StopMigrationProcesses", StringComparison.InvariantCultureIgnoreCase))
			{
				KillMigrationProcesses();
				Console.WriteLine("All migration processes stopped");
				return;
			}

			// Every option past this point, even an unknown one that ends at the final message,
			// loads and activates the plug-in first.
			this.LoadMigrationPlugIn();

			if (string.Equals(this.Arguments[0], "-InstallGlobalMigrationService", StringComparison.InvariantCultureIgnoreCase))
			{
				WriteInstallBrokerServiceResult(this.ConfigureWorkItem.InstallBrokerService(), "installed");
				return;
			}

			if (string.Equals(this.Arguments[0], "-UninstallGlobalMigrationService", StringComparison.InvariantCultureIgnoreCase))
			{
				WriteInstallBrokerServiceResult(this.ConfigureWorkItem.UninstallBrokerService(), "uninstalled");
				return;
			}

			if (string.Equals(this.Arguments[0], "-EnableDefaultAspSchedule", StringComparison.InvariantCultureIgnoreCase))
			{
				this.ConfigureWorkItem.EnableDefaultAspSchedule();
				Console.WriteLine("Default ASP schedule enabled");
				return;
			}

			if (string.Equals(this.Arguments[0], "-DisableDefaultAspSchedule", StringComparison.InvariantCultureIgnoreCase))
			{
				this.ConfigureWorkItem.DisableDefaultAspSchedule();
				Console.WriteLine("Default ASP schedule disabled");
				return;
			}
					
			if (string.Equals(this.Arguments[0], "-EnableCustomSchedule", StringComparison.InvariantCultureIgnoreCase))
			{
				// Only a missing path is rejected; arguments after the path are ignored.
				if (this.Arguments.Length < 2)
				{
					Console.WriteLine("No path to custom schedule given");
					return;
				}

				PrintEnableCustomScheduleResult(this.ConfigureWorkItem.EnableCustomSchedule(this.Arguments[1]));
				return;
			}

			if (string.Equals(this.Arguments[0], "-CheckAspScenario1", StringComparison.InvariantCultureIgnoreCase))
			{
				// The count must be exactly three, for example "-CheckAspScenario1 DOMAIN user"
				// gives Length 3. Both a missing and an extra argument print the same message.
				if (this.Arguments.Length != 3)
				{
					Console.WriteLine("Domain and user missing");
					return;
				}

				PrintCheckAspScenarioResult(this.ConfigureWorkItem.CheckAspScenario1(this.Arguments[1], this.Arguments[2]));
				return;
			}

			if (string.Equals(this.Arguments[0], "-CheckAspScenario2", StringComparison.InvariantCultureIgnoreCase))
			{
				if (this.Arguments.Length != 3)
				{
					Console.WriteLine("Domain and user missing");
					return;
				}

				PrintCheckAspScenarioResult(this.ConfigureWorkItem.CheckAspScenario2(this.Arguments[1], this.Arguments[2]));
				return;
			}

			if (string.Equals(this.Arguments[0], "-RestoreLogFiles", StringComparison.InvariantCultureIgnoreCase))
			{
				RestoreLogFiles();
				return;
			}

			if (string.Equals(this.Arguments[0], "-RestoreMigrationSettings", StringComparison.InvariantCultureIgnoreCase))
			{
				RestoreMigrationSettings();
				return;
			}

			if (string.Equals(this.Arguments[0], "-ListDdmaPlugIns", StringComparison.InvariantCultureIgnoreCase))
			{
				this.PrintDdmaMigrationPlugInList();
				return;
			}

			if (string.Equals(this.Arguments[0], "-ExecuteDdmaPlugIn", StringComparison.InvariantCultureIgnoreCase))
			{
				// The whole argument array, the option itself included, goes to the work item, so
				// -PlugInKey= and -RegistrationKey= are parsed there and not here.
				PrintDdmaMigrationResult(this.DdmaMigrationWorkItem.ExecuteDdmaPlugIn(this.Arguments));
				return;
			}

			// This is reached only when no option above matched the first argument.
			Console.WriteLine(String.Format("{0} is no valid option -> do nothing", this.Arguments[0]));
		}

		private void LoadMigrationPlugIn()
		{
			this.PlugInManager.LoadPlugIn("PeldeRel.Migration.PlugIn");
			this.PlugInManager.ActivatePlugIns();
		}

		/// <summary>
		/// Only the success message uses text, for example "installed" gives "Global migration
		/// service successfully installed". Any value outside the three named cases prints the
		/// generic error.
		/// </summary>
		private static void WriteInstallBrokerServiceResult(InstallBrokerServiceResult result, string text)
		{
			string output;
			switch (result)
			{
				case InstallBrokerServiceResult.Success:
					output = "Global migration service successfully " + text;
					break;
				case InstallBrokerServiceResult.ErrorNoAdminRights:
					output = "Error: Missing admin rights";
					break;
				case InstallBrokerServiceResult.ErrorNoHostingServer:
					output = "Error: Server is no DFL hosting server";
					break;
				default:
					output = "Unknown error occurred";
					break;
			}

			Console.WriteLine(output);
		}

		/// <summary>
		/// GUI processes are ended before the background service hosts.
		/// </summary>
		private static void KillMigrationProcesses()
		{
			KillGuiProcesses();
			KillBackgroundProcesses();
		}

		private static void KillGuiProcesses()
		{
			// GetProcessesByName matches the process name without its ".exe" extension. Kill
			// requests termination, and the loop does not wait for the process to exit.
			Process[] processlist = Process.GetProcessesByName("TORDEREL DMS Umstellungsassistent");
			foreach (Process process in processlist)
			{
				process.Kill();
			}
		}

		private static void KillBackgroundProcesses()
		{
			// This host executable can run other services as well. Its process name alone
			// therefore does not pick out migration processes, and each command line is inspected.
			Process[] processlist = Process.GetProcessesByName("Torderel.Framework.RemoteServiceModel.GenericService2010");
			foreach (Process process in processlist)
			{
				string commandLine = GetCommandLine(process);
				// A null command line means WMI returned no row for the process, or the
				// CommandLine property had no value. Such a process is left running.
				if (commandLine == null)
				{
					continue;
				}

				// The process is killed if its command line contains any one of the three names.
				// The test is an ordinal, case-sensitive substring match.
				if (!commandLine.Contains("PeldeRel.Migration.PlugIn") && 
					!commandLine.Contains("PeldeRel.Migration.MigrationService") && 
					!commandLine.Contains("PeldeRel.Migration.Requirements"))
				{
					continue;
				}

				process.Kill();
			}
		}

		private static string GetCommandLine(Process process)
		{			
			// The WQL query selects just the CommandLine column for one process id. Both the
			// searcher and the returned collection are disposed when the block exits.
			using (var searcher = new ManagementObjectSearcher("SELECT CommandLine FROM Win32_Process WHERE ProcessId = " + process.Id))
			using (var objects = searcher.Get())
			{
				// SingleOrDefault yields null when no row matches, and each ?. then passes that
				// null through instead of throwing. Only one row can match, because ProcessId
				// identifies a single process.
				return objects.Cast<ManagementBaseObject>().SingleOrDefault()?["CommandLine"]?.ToString();
			}
		}

		/// <summary>
		/// Each named outcome gets its own message, and any other value prints "Error".
		/// </summary>
		private static void PrintEnableCustomScheduleResult(EnableScheduleResult enableScheduleResult)
		{
			switch (enableScheduleResult)
			{
				case EnableScheduleResult.Success:
					Console.WriteLine("Custom schedule successfully enabled");
					break;
				case EnableScheduleResult.ScheduleInvalid:
					Console.WriteLine("Custom schedule invalid");
					break;
				case EnableScheduleResult.FileNotExisting:
					Console.WriteLine("File doesn't exist");
					break;
				case EnableScheduleResult.FileNotAccessible:
					Console.WriteLine("File can't be opened");
					break;
				case EnableScheduleResult.ScheduleEmpty:
					Console.WriteLine("Schedule is empty");
					break;
				default:
					Console.WriteLine("Error");
					break;
			}
		}

		private void PrintDdmaMigrationPlugInList()
		{
			// The count is printed first, then one line per configuration with its plug-in key and
			// registration key.
			var executionConfigurations = this.DdmaMigrationWorkItem.GetPlugInList();
			Console.WriteLine("Found {0} PlugIns:", executionConfigurations.Count);

			foreach (var executionConfiguration in executionConfigurations)
			{
				Console.WriteLine("PlugIn: {0}, RegistrationKey: {1}", executionConfiguration.PlugInKey, executionConfiguration.RegistrationKey);
			}
		}

		/// <summary>
		/// The leading blank line separates this result from earlier output. Only Succeeded goes on
		/// to print the plug-in's detailed result; every other outcome prints a single line.
		/// </summary>
		private static void PrintDdmaMigrationResult(PeldeRel.Migration.ServiceContracts.BusinessObjects.RemoteDdmaMigrationResult executionResult)
		{
			Console.WriteLine();

			switch (executionResult.ExecutionResult)
			{
				case PeldeRel.Migration.ServiceContracts.BusinessObjects.RemoteDdmaMigrationExecutionResult.NoRegisteredTypeFound:
					Console.WriteLine("Registered type not found");
					break;
				case PeldeRel.Migration.ServiceContracts.BusinessObjects.RemoteDdmaMigrationExecutionResult.NoInterfaceImplementationFound:
					Console.WriteLine("No interface implementation found");
					break;
				case PeldeRel.Migration.ServiceContracts.BusinessObjects.RemoteDdmaMigrationExecutionResult.Cancel:
					Console.WriteLine("Cancel");
					break;
				case PeldeRel.Migration.ServiceContracts.BusinessObjects.RemoteDdmaMigrationExecutionResult.MappingXmlFileNotFound:
					Console.WriteLine("Mapping XML file not found");
					break;
				case PeldeRel.Migration.ServiceContracts.BusinessObjects.RemoteDdmaMigrationExecutionResult.NoPlugInsFound:
					Console.WriteLine("No PlugIns found");
					break;
				case PeldeRel.Migration.ServiceContracts.BusinessObjects.RemoteDdmaMigrationExecutionResult.LoadPlugInFailed:
					Console.WriteLine("Loading PlugIn failed");
					break;
				case PeldeRel.Migration.ServiceContracts.BusinessObjects.RemoteDdmaMigrationExecutionResult.PlugInExecuted:
					Console.WriteLine("PlugIn executed");
					PrintDdmaMigrationPlugInResult(executionResult.PlugInResult);
					break;
				default:
					Console.WriteLine("Unknown error");
					break;
			}
		}

		private static void PrintDdmaMigrationPlugInResult(PeldeRel.Migration.ServiceContracts.BusinessObjects.RemoteDdmaMigrationPlugInResult ddmaMigrationPlugInResult)
		{
			Console.WriteLine("ApplicationName: " + ddmaMigrationPlugInResult.ApplicationName);
			Console.WriteLine(string.Format("Succeeded: {0}", ddmaMigrationPlugInResult.Succeeded));
						
			// There is one block per data path, and an error message is printed only for paths
			// that did not succeed.
			foreach (var dataPathResult in ddmaMigrationPlugInResult.DataPathResults)
			{
				Console.WriteLine();
				Console.WriteLine("DataPath: " + dataPathResult.DataPath);
				Console.WriteLine(string.Format("Succeeded: {0}", dataPathResult.Succeeded));

				if (!dataPathResult.Succeeded)
				{
					Console.WriteLine("ErrorMessage: " + dataPathResult.ErrorMessage);
				}
			}
		}

		/// <summary>
		/// The result is a flags value. Success is tested by equality, and otherwise each known
		/// flag is tested on its own. A combined result therefore prints one line per set flag:
		/// WindowsServiceNotInstalled together with ForceUseTimeConfigurationNotSet prints two
		/// lines. A value whose bits match none of these flags prints nothing.
		/// </summary>
		private static void PrintCheckAspScenarioResult(CheckAspScenarioResult checkAspScenarioResult)
		{
			if (checkAspScenarioResult == CheckAspScenarioResult.Success)
			{
				Console.WriteLine("Success");
			}
			else
			{
				if (checkAspScenarioResult.HasFlag(CheckAspScenarioResult.WindowsServiceNotInstalled))
				{
					Console.WriteLine("Windows service not configured");
				}
				if (checkAspScenarioResult.HasFlag(CheckAspScenarioResult.WindowsServiceUserNotCorrect))
				{
					Console.WriteLine("Windows service user not correct");
				}
				if (checkAspScenarioResult.HasFlag(CheckAspScenarioResult.WindowsServiceUserPasswordChanged))
				{
					Console.WriteLine("Windows service user password changed");
				}
				if (checkAspScenarioResult.HasFlag(CheckAspScenarioResult.WindowsBrokerServiceNotInstalled))
				{
					Console.WriteLine("Windows broker service not configured");
				}
				if (checkAspScenarioResult.HasFlag(CheckAspScenarioResult.ForceUseTimeConfigurationNotSet))
				{
					Console.WriteLine("Force use time configuration not set");
				}
			}
		}

		/// <summary>
		/// This prints the folder path returned by the work item and asks the user to clean the
		/// folder up once it is no longer needed. The folder itself is left in place.
		/// </summary>
		private void RestoreLogFiles()
		{
			Console.WriteLine("Pfad für Wiederherstellung: {0}", this.DdmaMigrationWorkItem.RestoreLogFiles());
			Console.WriteLine();
			Console.WriteLine("Bitte Ordner wieder bereinigen, sobald er nicht mehr benötigt wird.");
		}

		private void RestoreMigrationSettings()
		{		
			// This follows the same pattern as RestoreLogFiles, but with the path returned for the
			// restored migration settings.
			Console.WriteLine("Pfad für Wiederherstellung: {0}", this.DdmaMigrationWorkItem.RestoreMigrationSettings());
			Console.WriteLine();
			Console.WriteLine("Bitte Ordner wieder bereinigen, sobald er nicht mehr benötigt wird.");
		}

		/// <summary>
		/// This prints German usage text listing every option, its parameters and sample calls. It
		/// is shown only when no argument is given.
		/// </summary>
		private static void PrintHelp()
		{
			Console.WriteLine("Verwendung: PeldeRel.Migration.Wizard.Configuration.exe [Option]");
			Console.WriteLine();
			Console.WriteLine("Optionen:");
			Console.WriteLine(" -StopMigrationProcesses");
			Console.WriteLine(" -InstallGlobalMigrationService");
			Console.WriteLine(" -UninstallGlobalMigrationService");
			Console.WriteLine(" -EnableDefaultAspSchedule");
			Console.WriteLine(" -DisableDefaultAspSchedule");
			Console.WriteLine(" -CheckAspScenario1<Domäne> <Benutzername>");
			Console.WriteLine(" -CheckAspScenario2<Domäne> <Benutzername>");
			Console.WriteLine(" -EnableCustomSchedule [Datei-Pfad für CustomSchedule.csv]");
			Console.WriteLine(" -RestoreLogFiles");
			Console.WriteLine(" -RestoreMigrationSettings");
			Console.WriteLine(" -ListDdmaPlugIns");
			Console.WriteLine(" -ExecuteDdmaPlugIn -PlugInKey=<PlugInKey> [-RegistrationKey=<RegistrationKey>]");
			Console.WriteLine();
			Console.WriteLine("Parameter:");
			Console.WriteLine("  PlugInKey:\tKey des DFL-PlugIns");
			Console.WriteLine("  RegistrationKey:\tName des RegistrationKey im DdmaMigrationPlugInAttribute");
			Console.WriteLine();
			Console.WriteLine("Hinweise:");
			Console.WriteLine("Wird kein PlugIn angegeben, dann werden alle verfügbaren PlugIns aufgelistet und man kann das auszuführende PlugIn wählen.");
			Console.WriteLine("Wird keine MappingXml angegeben, dann wird ein generiertes Dummy-Mapping erzeugt und an das auszuführende PlugIn übergeben.");
			Console.WriteLine();
			Console.WriteLine("Beispielaufrufe:");
			Console.WriteLine("PeldeRel.Migration.Wizard.Configuration.exe -EnableDefaultAspSchedule");
			Console.WriteLine("PeldeRel.Migration.Wizard.Configuration.exe -CheckAspScenario1TORDEREL_MD T01234A");
			Console.WriteLine(@"PeldeRel.Migration.Wizard.Configuration.exe -EnableCustomSchedule D:\Temp\CustomSchedule.csv");
			Console.WriteLine("PeldeRel.Migration.Wizard.Configuration.exe -ListDdmaPlugIns");
			Console.WriteLine("PeldeRel.Migration.Wizard.Configuration.exe -ExecuteDdmaPlugIn -PlugInKey=PeldeRel.Migration.Ddma.TestPlugIn");
			Console.WriteLine("PeldeRel.Migration.Wizard.Configuration.exe -ExecuteDdmaPlugIn -PlugInKey=PeldeRel.Migration.Ddma.TestPlugIn -RegistrationKey=PeldeRel.Migration.Ddma.RegistrationKey");
		}
	}
}
