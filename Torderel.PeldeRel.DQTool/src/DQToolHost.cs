/*
 * The part of the DQ tool (Torderel.PeldeRel.DQTool.exe, not in the repo) that runs the plug-ins: it finds the classes
 * marked [DQToolPlugIn] in the suite library, gives each a child work item holding the host's services, calls
 * Initialize, then Execute once per window of PackageSize document numbers up to the highest number of the index
 * tables the plug-ins read (DOKU_NR of I_KAMMER and I_ARCHIV, BELEG_NR of I_BELEG), and keeps what each found in the
 * issue-document holder, which groups the issues of each window.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Reflection;
using Torderel.Framework.WorkItemModel;
using Torderel.PeldeRel.DQTool.Interface.Business;
using Torderel.PeldeRel.DQTool.PlugIn.Interface;
using Torderel.PeldeRel.DQTool.PlugIn.Interface.Helper;
using Torderel.PeldeRel.Shared.Base.Data.DataAccess;
using Torderel.PeldeRel.Shared.Interfaces.Services.Data;

namespace Torderel.PeldeRel.DQTool.Host
{
    public class DQToolHost
    {
        public DQToolHost()
        {
            RootWorkItem = new WorkItem();
            ConnectionManager = RootWorkItem.Services.AddNew<DmsDataModelConnectionManager, IDmsDataModelConnectionManager>();
            var accessService = RootWorkItem.Services.AddNew<DmsDataModelAccessService, IDmsDataModelAccessService>();
            IssueDocumentHolder = new DQToolIssueDocumentHolderService();
            RootWorkItem.Services.Add<IDQToolIssueDocumentHolderService>(IssueDocumentHolder);
            RootWorkItem.Services.Add<IDQToolDocumentResultFactory>(new DQToolDocumentResultFactory());
            RootWorkItem.Services.Add<IDQToolSystemManager>(new DQToolSystemManager(ConnectionManager));
            RootWorkItem.Services.Add<IDQToolConfigurationManager>(new DQToolConfigurationManager());
            RootWorkItem.Services.Add<IDQToolUserManager>(new DQToolUserManager(accessService));
            RootWorkItem.Services.Add<IDQToolPersonSharedLayerAccess>(new DQToolPersonSharedLayerAccess(ConnectionManager));
            RootWorkItem.Services.Add<IDQToolMandantSharedLayerAccess>(new DQToolMandantSharedLayerAccess(ConnectionManager, accessService));
            RootWorkItem.Services.Add<IDQToolSeminarSharedLayerAccess>(new DQToolSeminarSharedLayerAccess(accessService));
            RootWorkItem.Services.Add<IDQToolFileNumberSharedLayerAccess>(new DQToolFileNumberSharedLayerAccess(accessService));
            RootWorkItem.Services.Add<IDQToolEreignisSharedLayerAccess>(new DQToolEreignisSharedLayerAccess(accessService));
            // The browse dialogs the plug-ins' browse calls open (IDataBrowseManager).
            RootWorkItem.Services.Get<Torderel.Framework.PlugInModel.IPlugInManager>(true).LoadPlugIn("Torderel.PeldeRel.AppComponents.DataBrowseDialog");
        }

        public WorkItem RootWorkItem { get; }

        public IDmsDataModelConnectionManager ConnectionManager { get; }

        public DQToolIssueDocumentHolderService IssueDocumentHolder { get; }

        /// <summary>The plug-in classes of an assembly, by name.</summary>
        public static IList<Type> FindPlugIns(Assembly assembly) =>
            assembly.GetTypes()
                .Where(t => t.GetCustomAttribute<DQToolPlugInAttribute>() != null && typeof(IDQToolPlugIn).IsAssignableFrom(t) && !t.IsAbstract)
                .OrderBy(t => t.FullName)
                .ToList();

        /// <summary>Initializes and runs one plug-in over all document windows; returns its status.</summary>
        public DQToolPlugInStatus Run(IDQToolPlugIn plugIn)
        {
            // The run's own handler opens the DMS connection the plug-ins' handlers share on this thread, and closes it.
            using (ConnectionManager.GetConnectionHandler())
            {
                plugIn.Initialize(RootWorkItem);
                DQToolPlugInStatus status = plugIn.GetPlugInStatus();
                int lastNumber = HighestDocumentNumber();
                status.CurrentDocumentPosition = 0;
                do
                {
                    IssueDocumentHolder.BeginWindow(plugIn.PlugInId);
                    status = plugIn.Execute() ?? status;
                    status.CurrentDocumentPosition += status.PackageSize;
                }
                while (status.CurrentDocumentPosition < lastNumber);

                return status;
            }
        }

        private int HighestDocumentNumber()
        {
            var systemManager = RootWorkItem.Services.Get<IDQToolSystemManager>();
            int highest = 0;
            var numbers = new Dictionary<string, string> { { "I_KAMMER", "DOKU_NR" }, { "I_ARCHIV", "DOKU_NR" }, { "I_BELEG", "BELEG_NR" } };
            foreach (var table in numbers.Keys.Where(systemManager.ExistsTable))
            {
                var handler = ConnectionManager.GetConnectionHandler();
                using (var command = new SqlCommand("SELECT MAX(" + numbers[table] + ") FROM " + table, handler.SqlConnection, handler.SqlTransaction))
                {
                    var value = command.ExecuteScalar();
                    if (value != null && value != DBNull.Value) highest = Math.Max(highest, Convert.ToInt32(value));
                }
            }

            return highest;
        }
    }
}
