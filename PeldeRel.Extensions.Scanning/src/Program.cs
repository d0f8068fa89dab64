/*
 * Starts a shell application whose root work item gets a child shell work item registered under
 * IShellWorkItem, and then picks one of two paths in Start. If the raw command line carries the
 * scan-only switch, Start gets the IScanning service and scans into a folder. Otherwise it gets
 * the doc tray start service and runs it. Both paths write matching enter and leave trace entries
 * under one category.
 */
using System;
using Torderel.Framework.ApplicationModel;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.PresentationModel;
using Torderel.Framework.PresentationModel.Workspaces;
using Torderel.Framework.WorkItemModel;

namespace PeldeRel.Extensions.Scanning
{
    /// <summary>
    /// Program startup class
    /// </summary>
    public class Program : ShellApplication<UIWorkItem>
    {
        /// <summary>
        /// Program constructor
        /// </summary>
        public Program()
        {
            ConfigurationProfile = new Torderel.Framework.ConfigurationModel.AppConfigProfile();
        }
        /// <summary>
        /// Main entry point to program
        /// </summary>
        /// <param name="args">Command line arguments</param>
        [STAThread]
        static void Main(string[] args)
        {
            new Program().Run();
        }
        /// <summary>
        /// Initializes the root work item
        /// </summary>
        protected override void OnRootWorkItemInitialized()
        {
            Tracer.Verbose(Namespace.TraceCategory, "--> Program::OnRootWorkItemInitialized");
            base.OnRootWorkItemInitialized();

            // Created as a child of the root work item and registered under IShellWorkItem, so
            // later lookups of that interface get this same instance.
            var shellWorkItem = RootWorkItem.WorkItems.AddNew<ShellWorkItem>();

            RootWorkItem.WorkItems.RegisterDependency(typeof(IShellWorkItem), null, shellWorkItem);
            Tracer.Verbose(Namespace.TraceCategory, "<-- Program::OnRootWorkItemInitialized");
        }

        /// <summary>
        /// Runs this program
        /// </summary>
        protected override void Start()
        {
          Tracer.Verbose(Namespace.TraceCategory, "--> Program::Start");

            // Wenn Programm per Link mit /StartScanDialogOnly=1 aufgerufen wird, sofort Scanvorgang starten
            String commandLine = Environment.CommandLine;
            // The switch is found as a substring of the full command line rather than in args, so
            // its place among the arguments does not matter.
            if (!String.IsNullOrEmpty(commandLine) && commandLine.Contains("/StartScanDialogOnly=1"))
            {   // Ermittle aktuellen Parameter
                Tracer.Verbose(Namespace.TraceCategory, "--> Program::Start - Commandline: /StartScanDialogOnly=1");
                var scanningService = RootWorkItem.Services.Get<PeldeRel.Extensions.Scanning.Interface.IScanning>();
                scanningService.ScanOnly(@"c:\TempScan");

                Tracer.Verbose(Namespace.TraceCategory, "<-- Program::Start");
                // Returning here means the doc tray is never started on this path, so the leave
                // trace is written just above.
                return;
            }

            var docTrayStartWorkItem = RootWorkItem.Services.Get<Workflow.IDocTrayStartWorkItem>();

            docTrayStartWorkItem.RunDocTrayAsApplication(true, null, null, null);

            Tracer.Verbose(Namespace.TraceCategory, "<-- Program::Start");
       }
    }
    /// <summary>
    /// The Shell work item that acts as the main workspace and is the parent for all other work items.
    /// </summary>
    [WorkItem(typeof(IShellWorkItem))]
    public class ShellWorkItem : UIWorkItem, IShellWorkItem
    {
        /// <summary>
        /// Stays null until Run is called, and Shell returns whatever Run stored.
        /// </summary>
        IShellWorkspace shellWorkspace;

        /// <summary>
        /// Activates this work item.
        /// </summary>
        void IShellWorkItem.Activate()
        {
            // The interface member only forwards to the inherited Activate.
            Activate();
        }
        public void Run(IShellWorkspace shell)
        {
            shellWorkspace = shell;

            base.Run();
        }

        public IShellWorkspace Shell
        {
            get
            { return shellWorkspace; }
        }
    }
    sealed class Namespace
    {
        /// <summary>
        /// Read once when the type initializes, giving the namespace name as the trace category.
        /// </summary>
        public static readonly string TraceCategory = typeof(Namespace).Namespace;
    }
}
