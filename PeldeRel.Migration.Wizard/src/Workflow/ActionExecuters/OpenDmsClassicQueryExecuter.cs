/*
 * Lists the saved classic queries from the post-migration report in a modal list dialog, one row
 * per query part, grouped by query. Execute refreshes that report first, then builds the
 * configuration and the rows and opens the dialog. A condition part fills the field, operator and
 * value columns, while an operator part fills only the operator column. Every row of a query
 * carries the same label in the first column, and that column is the one grouped on.
 */
using System.Collections.Generic;
using PeldeRel.Migration.Wizard.Interface;
using PeldeRel.Migration.ServiceContracts.BusinessObjects.DmsClassicQueries;
using PeldeRel.Migration.Wizard.Base.Interface.BusinessObjects;
using PeldeRel.Migration.Wizard.Base.Workflow.ActionExecuters;
using PeldeRel.Migration.Wizard.Interface.BusinessObjects;
using PeldeRel.Migration.Wizard.Workflow.Extensions;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.ResourceDataModel;
using Torderel.Framework.ServiceModel;
using Torderel.Framework.WorkItemModel;

namespace PeldeRel.Migration.Wizard.Workflow.ActionExecuters
{
    /// <summary>
    /// Klasse <see cref="OpenDmsClassicQueryExecuter"/>.
    /// </summary>
    public class OpenDmsClassicQueryExecuter : ActionExecuterBase
    {
        #region Constants

        private const string ResourceProjectName = "PeldeRel.Migration.Wizard.Resources";

        private const string WorkspaceKeyDmsClassicQuery = "PeldeRel.Migration.WorkspaceKeys.ListMicropart.DmsClassicQuery";

        #endregion

        #region Properties

        [ServiceDependency]
        public IResourceDataManager ResourceDataManager { get; set; }

        #endregion

        #region Methods

        public override void Execute(WorkItem parentWorkItem, object parameter)
        {
            Guard.ArgumentNotNull(parentWorkItem, nameof(parentWorkItem));

            // Cast so that the report work items, which are read below, can be reached.
            var wizardParentWorkItem = parentWorkItem.As<WorkItemBase>();

            // Refreshed before CreateDataEntries reads DmsClassicQueries, so the rows reflect the
            // current state.
            wizardParentWorkItem.PostMigrationReportWorkItem.UpdateReport();

            var listMicroPartWorkItem = parentWorkItem.WorkItems.AddNew<ListMicropartWorkItem>();

            listMicroPartWorkItem.SetConfiguration(CreateListMicroPartConfiguration());
            listMicroPartWorkItem.SetDataEntries(CreateDataEntries(wizardParentWorkItem));

            listMicroPartWorkItem.ShowDialog();
        }

        /// <summary>
        /// Grouping on the first column gathers all parts of a query under that query's label.
        /// </summary>
        private ListMicropartConfiguration CreateListMicroPartConfiguration()
        {
            return new ListMicropartConfiguration
            {
                WorkspaceKey = WorkspaceKeyDmsClassicQuery,
                WindowTitle = ResourceDataManager.Get<string>("PostMigrationWorkListMicropartTitleText", ResourceProjectName),
                Caption = ResourceDataManager.Get<string>("DmsClassicQueryListViewCaptionText", ResourceProjectName),
                TopHint = ResourceDataManager.Get<string>("DmsClassicQueryListViewTopHintText", ResourceProjectName),
                GroupedColumns = CreateGroupedColumns(),
                Buttons = CreateButtonConfiguration(),
                Columns = CreateDataColumns()
            };
        }

        /// <summary>
        /// Uses the same resource key as the first column header in CreateDataColumns, so the two
        /// must stay in step.
        /// </summary>
        private IList<string> CreateGroupedColumns()
        {
            return new List<string>
            {
                ResourceDataManager.Get<string>("DmsClassicQueryListViewColumnFilternameText", ResourceProjectName)
            };
        }

        private IList<ButtonsFlowControlItem> CreateButtonConfiguration()
        {
            var closeButtonItem = new ButtonsFlowControlItem { Key = nameof(ButtonKeys.CloseDialog), Text = ResourceDataManager.Get<string>("DialogCloseText", ResourceProjectName), Enabled = true, Visible = true };

            return new List<ButtonsFlowControlItem> { closeButtonItem };
        }

        /// <summary>
        /// The order must match the RowData cells: query label, field, operator, value.
        /// </summary>
        private IList<ListMicropartColumn> CreateDataColumns()
        {
            return new List<ListMicropartColumn>
            {
                new() { Text = ResourceDataManager.Get<string>("DmsClassicQueryListViewColumnFilternameText", ResourceProjectName) },
                new() { Text = ResourceDataManager.Get<string>("DmsClassicQueryListViewColumnFeldText", ResourceProjectName) },
                new() { Text = ResourceDataManager.Get<string>("DmsClassicQueryListViewColumnOperatorText", ResourceProjectName) },
                new() { Text = ResourceDataManager.Get<string>("DmsClassicQueryListViewColumnWertText", ResourceProjectName) }
            };
        }

        /// <summary>
        /// Flattens the queries into rows in their part order. For example, a query named "A" with
        /// the description "B" whose parts are condition, operator, condition gives three rows
        /// labelled "A - B", and the middle row has an empty field and an empty value.
        /// </summary>
        private static IList<ListMicropartDataEntry> CreateDataEntries(WorkItemBase parentWorkItem)
        {
            IList<ListMicropartDataEntry> dataEntries = new List<ListMicropartDataEntry>();

            foreach (var dmsClassicQuery in parentWorkItem.PostMigrationReportWorkItem.Report.DmsClassicQueries)
            {
                foreach (var dmsClassicQueryPart in dmsClassicQuery.QueryParts)
                {
                    var listMicroPartDataEntry = new ListMicropartDataEntry();

                    // The part's runtime type decides the shape of the row.
                    if (dmsClassicQueryPart is DmsClassicQueryCondition dmsClassicQueryCondition)
                    {
                        listMicroPartDataEntry.RowData = new object[] { dmsClassicQuery.Name + " - " + dmsClassicQuery.Description, dmsClassicQueryCondition.Field, dmsClassicQueryCondition.Condition, dmsClassicQueryCondition.Value };
                    }

                    if (dmsClassicQueryPart is DmsClassicQueryOperator dmsClassicQueryOperator)
                    {
                        // Empty strings keep the field and value cells blank and the row four
                        // cells wide, matching the columns.
                        listMicroPartDataEntry.RowData = new object[] { dmsClassicQuery.Name + " - " + dmsClassicQuery.Description, "", dmsClassicQueryOperator.Operator, "" };
                    }

                    dataEntries.Add(listMicroPartDataEntry);
                }
            }

            return dataEntries;
        }
        #endregion
    }
}
