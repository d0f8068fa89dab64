/*
 * Start of the PEA diagnostics tool (its own start is not in the repository): the shortest one that creates the tool's
 * work items with their views and sets them going. A root work item with the recognition client helper (plug-in
 * PeldeRel.Recognition.ClientHelperPlugIn) and the tool's managers (recognition service with the analysis results of
 * its queue, service administration)
 * shows one tab per tool page: service administration, queue (with the analysis result of an entry), data paths,
 * tracing, configuration, the file system watcher's settings and the subject mapping (the PEA database through the
 * PEA client's data layer, 053). Each page it opens is
 * printed as "page <tool page>: <view>", then the window runs until it is closed.
 */
namespace PeldeRel.Pea.Diag
{
    using System;
    using System.Windows.Forms;
    using PeldeRel.Pea.Client.Base.Business;
    using PeldeRel.Pea.Client.Base.Data;
    using PeldeRel.Pea.Client.Base.InternalInterface.Business;
    using PeldeRel.Pea.Client.Base.InternalInterface.Data;
    using PeldeRel.Pea.Diag.Business;
    using PeldeRel.Pea.Diag.Data;
    using PeaISubjectMappingController = PeldeRel.Pea.Client.Base.InternalInterface.Data.ISubjectMappingController;
    using PeaSubjectMappingController = PeldeRel.Pea.Client.Base.Data.SubjectMappingController;
    using ISubjectMappingController = PeldeRel.Pea.Diag.Data.ISubjectMappingController;
    using SubjectMappingController = PeldeRel.Pea.Diag.Data.SubjectMappingController;
    using PeldeRel.Pea.Diag.Globals;
    using PeldeRel.Pea.Diag.Workflow;
    using Torderel.Framework.PlugInModel;
    using Torderel.Framework.PresentationModel;
    using Torderel.Framework.PresentationModel.SmartParts;
    using Torderel.Framework.Windows.Forms;

    public static class Program
    {
        [STAThread]
        public static int Main(string[] args)
        {
            Application.EnableVisualStyles();
            var root = new UIWorkItem();
            root.Services.Get<IPlugInManager>(true).LoadPlugIn("PeldeRel.Recognition.ClientHelperPlugIn");
            root.Services.AddNew<DDAManager, IDDAManager>();
            root.Services.AddNew<DdaResultController, IDdaResultController>();
            root.Services.AddNew<ServiceAdminManager, IServiceAdminManager>();
            root.Services.AddNew<FileSystemWatcherManager, IFileSystemWatcherManager>();
            root.Services.AddNew<DbConnectionManager, IDbConnectionController>();
            root.Services.AddNew<PeaSubjectMappingController, PeaISubjectMappingController>();
            root.Services.AddNew<PeaSubjectMappingManager, IPeaSubjectMappingManager>();
            root.Services.AddNew<SubjectMappingController, ISubjectMappingController>();
            root.Services.AddNew<SubjectMappingManager, ISubjectMappingManager>();

            var pages = new TabWorkspace { Dock = DockStyle.Fill };
            root.Workspaces.Add(pages, DiagWorkItemBase.ToolPagesWorkspace);
            using (var form = new Form { Text = "TORDEREL Dokumentenanalyse - Diagnose", Width = 900, Height = 600 })
            {
                form.Controls.Add(pages);
                Open<ServiceAdminWorkItem>(root, EntryPointKeys.ServiceAdminWorkItem, ToolPageKeys.ServiceAdmin);
                var queue = Open<DdaQueueWorkItem>(root, EntryPointKeys.DdaQueueWorkItem, ToolPageKeys.DdaQueue);
                var result = queue.Services.Get<ISmartPartManager>(true).AddNewSmartPart(SmartPartKeys.AnalyseResultView, SmartPartKeys.AnalyseResultView, queue);
                pages.Show(result.PlatformObject);
                // The result view takes the chosen entry's result once it has loaded: its tab is shown once as the window loads,
                // then the first tab, so that the tab strip starts at the first tabs.
                form.Load += (sender, e) => { pages.Show(result.PlatformObject); pages.SelectedIndex = 0; };
                Console.WriteLine("page " + ToolPageKeys.AnalyseResult + ": " + result.PlatformObject.GetType().Name);
                var datapaths = new DatapathsWorkItem();
                root.WorkItems.Add(datapaths, EntryPointKeys.DatapathsWorkItem);
                datapaths.Run();
                Console.WriteLine("page " + ToolPageKeys.Datapaths + ": " + datapaths.SmartPart.PlatformObject.GetType().Name);
                Open<DiagnosticWorkItem>(root, EntryPointKeys.DiagnosticWorkItem, ToolPageKeys.Diagnostic);
                Open<DdaConfigWorkItem>(root, EntryPointKeys.DdaConfigWorkItem, ToolPageKeys.DdaConfig);
                Open<FileSystemWatcherWorkItem>(root, EntryPointKeys.FileSystemWatcherWorkItem, ToolPageKeys.FileSystemWatcher);
                Open<SubjectMappingWorkItem>(root, EntryPointKeys.SubjectMappingWorkItem, ToolPageKeys.SubjectMapping);
                Console.Out.Flush();
                Application.Run(form);
            }

            root.Dispose();
            return 0;
        }

        private static T Open<T>(UIWorkItem root, string entryPoint, string toolPage)
            where T : DiagWorkItemBase
        {
            var workItem = root.WorkItems.AddNew<T>(entryPoint);
            try
            {
                workItem.Run();
                Console.WriteLine("page " + toolPage + ": " + (workItem.SmartPart?.PlatformObject.GetType().Name ?? "(no view)"));
            }
            catch (Exception ex)
            {
                // A page whose service does not answer stays out; the others run.
                Console.WriteLine("page " + toolPage + ": " + (ex.InnerException ?? ex).Message);
            }

            return workItem;
        }

        /// <summary>The data-path page: its view only (its controller has no members).</summary>
        private sealed class DatapathsWorkItem : DiagWorkItemBase
        {
            public DatapathsWorkItem()
                : base(typeof(DatapathsWorkItem), SmartPartKeys.DatapathsView)
            {
            }
        }
    }
}
