/*
 * Refreshes the post-migration report, then opens a list dialog that shows every saved search
 * filter of the old system broken into its parts, one row per part. Execute creates a child list
 * work item under the parent and hands it two things: a configuration and the rows. The
 * configuration holds localized resource texts for the title, caption and hint, one close button,
 * four columns and grouping by the filter-name column. The rows are read from the report.
 * UpdateReport must run before CreateDataEntries so the rows reflect the report's current state.
 */
using System.Collections.Generic;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.ResourceDataModel;
using Torderel.Framework.ServiceModel;
using Torderel.Framework.WorkItemModel;
using PeldeRel.Migration.ServiceContracts.BusinessObjects;
using PeldeRel.Migration.ServiceContracts.BusinessObjects.DmsClassicQueries;
using PeldeRel.Migration.Wizard.Base.Interface.BusinessObjects;
using PeldeRel.Migration.Wizard.Base.Workflow.ActionExecuters;
using PeldeRel.Migration.Wizard.Export.Interface.BusinessObjects;
using PeldeRel.Migration.Wizard.Export.Workflow.Extensions;

namespace PeldeRel.Migration.Wizard.Export.Workflow.ActionExecuters
{
    public class OpenDmsClassicQueryExecuter : ActionExecuterBase
    {
        private const string ResourcesNamespace = "PeldeRel.Migration.Wizard.Export.Resources";

        /// <summary>
        /// Injected by the framework; it must be set before Execute, because every text in the
        /// dialog configuration is fetched through it.
        /// </summary>
        [ServiceDependency]
        public IResourceDataManager ResourceDataManager { get; set; }

        public override void Execute(WorkItem parentWorkItem, object parameter)
        {
            Guard.ArgumentNotNull(parentWorkItem, "parentWorkItem");

            // The parent is viewed as the wizard work item because only that type exposes the
            // post-migration report needed below.
            WorkItemBase wizardWorkItem = parentWorkItem.As<WorkItemBase>();

            // Refreshes the report before CreateDataEntries reads its DmsClassicQueries, so the
            // list matches the latest migration state.
            wizardWorkItem.PostMigrationReportWorkItem.UpdateReport();

            // The dialog is created as a child of the parent's work items; configuration and data
            // entries are both set on it before it is shown.
            var workItem = parentWorkItem.WorkItems.AddNew<ListMicropartWorkItem>();
            workItem.SetConfiguration(this.CreateListMicroPartConfiguration());
            workItem.SetDataEntries(CreateDataEntries(wizardWorkItem));
            workItem.ShowDialog();
        }
            
        private ListMicropartConfiguration CreateListMicroPartConfiguration()
        {
            return new ListMicropartConfiguration
            {
                WorkspaceKey = "PeldeRel.Migration.WorkspaceKeys.ListMicropart.DmsClassicQuery",
                WindowTitle = ResourceDataManager.Get<string>("PostMigrationWorkListMicropartTitleText", ResourcesNamespace),
                Caption = ResourceDataManager.Get<string>("DmsClassicQueryListViewCaptionText", ResourcesNamespace),
                TopHint = ResourceDataManager.Get<string>("DmsClassicQueryListViewTopHintText", ResourcesNamespace),
                GroupedColumns = CreateGroupedColumns(),
                Buttons = CreateButtonConfiguration(),
                Columns = CreateDataColumns()
            };
        }

        private IList<string> CreateGroupedColumns()
        {
            // Groups by header text, which is the same resource string as the first column in
            // CreateDataColumns. Both places must use the same key, or the grouping names no
            // existing column.
            return new List<string> { ResourceDataManager.Get<string>("DmsClassicQueryListViewColumnFilternameText", ResourcesNamespace) };
        }

        private IList<ButtonsFlowControlItem> CreateButtonConfiguration()
        {
            // This is the dialog's only button; the Key "CloseDialog" identifies it, and it is
            // always enabled and visible.
            var buttonClose = new ButtonsFlowControlItem
            {
                Key = "CloseDialog",
                Text = ResourceDataManager.Get<string>("DialogCloseText", ResourcesNamespace),
                Enabled = true,
                Visible = true
            };

            return new List<ButtonsFlowControlItem> { buttonClose };
        }

        private IList<ListMicropartColumn> CreateDataColumns()
        {
            // Column order must match the four cells of each RowData built in CreateDataEntries:
            // filter name, field, condition or operator, value.
            return new List<ListMicropartColumn>
            {
                new ListMicropartColumn
                {
                    Text = ResourceDataManager.Get<string>("DmsClassicQueryListViewColumnFilternameText", ResourcesNamespace)
                },
                new ListMicropartColumn
                {
                    Text = ResourceDataManager.Get<string>("DmsClassicQueryListViewColumnFeldText", ResourcesNamespace)
                },
                new ListMicropartColumn
                {
                    Text = ResourceDataManager.Get<string>("DmsClassicQueryListViewColumnOperatorText", ResourcesNamespace)
                },
                new ListMicropartColumn
                {
                    Text = ResourceDataManager.Get<string>("DmsClassicQueryListViewColumnWertText", ResourcesNamespace)
                }
            };
        }

        private static IList<ListMicropartDataEntry> CreateDataEntries(WorkItemBase parentWorkItem)
        {
            var result = new List<ListMicropartDataEntry>();

            // Produces one row per query part, not per query, so a query without parts adds no
            // row. For example, a query made of condition, operator, condition yields three rows
            // that all share the same first cell.
            foreach (var query in parentWorkItem.PostMigrationReportWorkItem.Report.DmsClassicQueries)
            {
                foreach (var queryPart in query.QueryParts)
                {
                    var dataEntry = new ListMicropartDataEntry();

                    // A part is tested against both part types; the `as` casts return null for the
                    // type it is not.
                    var condition = queryPart as DmsClassicQueryCondition;

                    if (condition != null)
                    {
                        // The first cell joins the name and description, for example "Open orders"
                        // and "Sales" give "Open orders - Sales". The description is reached
                        // through a cast to OptionalMigrationWorkType.
                        dataEntry.RowData = new object[] { query.Name + " - " + ((OptionalMigrationWorkType)query).Description, condition.Field, condition.Condition, condition.Value };
                    }

                    var conditionOperator = queryPart as DmsClassicQueryOperator;

                    if (conditionOperator != null)
                    {
                        // Operator rows put the operator in the same third column that conditions
                        // use for their comparison, and leave field and value as empty strings.
                        dataEntry.RowData = new object[] { query.Name + " - " + ((OptionalMigrationWorkType)query).Description, "", conditionOperator.Operator, "" };
                    }

                    // The entry is added whatever the part's type; a part that is neither type
                    // keeps the RowData it had at construction.
                    result.Add(dataEntry);
                }
            }

            return result;
        }
    }
}
