/*
 * Start of the individual user filter export (written here, its own is missing): loads the
 * classic-DMS export base, reads the users' individual queries and hands their flattened
 * conditions to the main work item, which saves them as CSV at the path given as argument 0.
 */
using System;
using System.Collections.Generic;
using PeldeRel.Migration.Interface;
using PeldeRel.Migration.ReadIndividualUserFilter.Interface;
using PeldeRel.Migration.ReadIndividualUserFilter.Presentation.Extensions;
using PeldeRel.Migration.ReadIndividualUserFilter.Workflow;
using PeldeRel.Migration.ServiceContracts.BusinessObjects.DmsClassicQueries;
using Torderel.Framework.ApplicationModel;
using Torderel.Framework.ConfigurationModel;
using Torderel.Framework.PlugInModel;
using Torderel.Framework.WorkItemModel;

namespace PeldeRel.Migration.ReadIndividualUserFilter
{
    public class Program : Application<WorkItem>
    {
        private string[] Arguments { get; set; }

        [STAThread]
        static int Main(string[] args)
        {
            if (args.Length != 1)
            {
                Console.WriteLine(Interface.Globals.ApplicationInfo.Title + ": <CSV file>");
                return 1;
            }

            var program = new Program { ConfigurationProfile = new AppConfigProfile(), Arguments = args };
            program.Run();
            return 0;
        }

        protected override void Start()
        {
            this.RootWorkItem.Services.Get<IPlugInManager>(true).LoadPlugIn("PeldeRel.Migration.ExportBase");
            IList<DmsClassicQuery> queries = this.RootWorkItem.Services.Get<IDmsClassicQueryController>(true).GetIndividualUserQueries();
            var mainWorkItem = this.RootWorkItem.WorkItems.AddNew<MainWorkItem>();
            mainWorkItem.CsvPath = this.Arguments[0];
            ((IMainWorkItemHandler)mainWorkItem).SaveAsCsv(queries.ConvertToDmsClassicQueryConditions());
            Console.WriteLine(Interface.Globals.ApplicationInfo.Title + ": " + queries.Count + " -> " + mainWorkItem.CsvPath);
        }
    }
}
