/*
 * Shows a modal list of access-group members found by the CheckAclGroups inspection, grouped by
 * group name. Execute creates a child list work item under the parent and configures it with
 * localized texts, four columns and one grouped column. It then fills the list from the inspection
 * and opens it as a dialog. The inspection is fetched from the communication work item at call
 * time, and no report is refreshed first. The configuration builders need the injected resource
 * manager.
 */
using System.Collections.Generic;
using PeldeRel.Migration.Wizard.Base.Interface.BusinessObjects;
using PeldeRel.Migration.Wizard.Base.Workflow.ActionExecuters;
using PeldeRel.Migration.Wizard.Export.Interface.BusinessObjects;
using PeldeRel.Migration.Wizard.Export.Workflow.Extensions;
using Torderel.Framework.ResourceDataModel;
using Torderel.Framework.ServiceModel;
using Torderel.Framework.WorkItemModel;
namespace PeldeRel.Migration.Wizard.Export.Workflow.ActionExecuters
{
    public class OpenGroupOverviewDmsClassicExecuter : ActionExecuterBase
    {
        /// <summary>
        /// Set by the service container. All headings, titles and button texts come from this
        /// manager.
        /// </summary>
        [ServiceDependency]
        public IResourceDataManager ResourceDataManager { get; set; }
        public override void Execute(WorkItem parentWorkItem, object parameter)
        {
            Torderel.Framework.Diagnostics.Guard.ArgumentNotNull(parentWorkItem, nameof(parentWorkItem));
            // The dialog runs as a child work item of the parent. Its configuration and rows are
            // both set before ShowDialog.
            var listMicropartWorkItem = parentWorkItem.WorkItems.AddNew<ListMicropartWorkItem>();
            listMicropartWorkItem.SetConfiguration(CreateAclListMicroPartConfiguration());
            listMicropartWorkItem.SetDataEntries(CreateAclDataEntries(parentWorkItem.As<WorkItemBase>()));
            listMicropartWorkItem.ShowDialog();
        }
        private ListMicropartConfiguration CreateAclListMicroPartConfiguration()
        {
            return new ListMicropartConfiguration
            {
                Buttons = CreateAclButtonConfiguration(),
                Columns = CreateAclDataColumns(),
                GroupedColumns = CreateGroupedColumns(),
                WorkspaceKey = "PeldeRel.Migration.WorkspaceKeys.ListMicropart.GroupOverviewDmsClassic",
                WindowTitle = ResourceDataManager.Get<string>(nameof(Resources.DmsClassicGroupsViewTitleText), "PeldeRel.Migration.Wizard.Export.Resources"),
                Caption = ResourceDataManager.Get<string>(nameof(Resources.DmsClassicGroupsViewCaptionText), "PeldeRel.Migration.Wizard.Export.Resources"),
                TopHint = ResourceDataManager.Get<string>(nameof(Resources.DmsClassicGroupsViewTopHintText), "PeldeRel.Migration.Wizard.Export.Resources")
            };
        }
        private IList<ButtonsFlowControlItem> CreateAclButtonConfiguration()
        {
            var button = new ButtonsFlowControlItem
            {
                Key = "CloseDialog",
                Text = ResourceDataManager.Get<string>(nameof(Resources.DialogCloseText), "PeldeRel.Migration.Wizard.Export.Resources"),
                Enabled = true,
                Visible = true
            };
            return new List<ButtonsFlowControlItem> { button };
        }
        /// <summary>
        /// The column order matches the value order in CreateAclDataEntries: display name, full
        /// name, member type, group.
        /// </summary>
        private IList<ListMicropartColumn> CreateAclDataColumns()
        {
            return new List<ListMicropartColumn>
            {
                new ListMicropartColumn
                {
                    Text = ResourceDataManager.Get<string>(nameof(Resources.DmsClassicGroupsViewColumnDisplayName), "PeldeRel.Migration.Wizard.Export.Resources")
                },
                new ListMicropartColumn
                {
                    Text = ResourceDataManager.Get<string>(nameof(Resources.DmsClassicGroupsViewColumnFullName), "PeldeRel.Migration.Wizard.Export.Resources")
                },
                new ListMicropartColumn
                {
                    Text = ResourceDataManager.Get<string>(nameof(Resources.DmsClassicGroupsViewColumnMemberType), "PeldeRel.Migration.Wizard.Export.Resources")
                },
                new ListMicropartColumn
                {
                    Text = ResourceDataManager.Get<string>(nameof(Resources.DmsClassicGroupsViewColumnGroup), "PeldeRel.Migration.Wizard.Export.Resources")
                }
            };
        }
        /// <summary>
        /// The grouped column is named with the same resource key as the fourth column header
        /// above, so both resolve to the same text. If one key changes without the other, the
        /// grouping name no longer matches any column heading.
        /// </summary>
        private IList<string> CreateGroupedColumns()
        {
            return new List<string> { ResourceDataManager.Get<string>(nameof(Resources.DmsClassicGroupsViewColumnGroup), "PeldeRel.Migration.Wizard.Export.Resources") };
        }
        private static IList<ListMicropartDataEntry> CreateAclDataEntries(WorkItemBase parentWorkItem)
        {
            IList<ListMicropartDataEntry> dataEntries =
                 new List<ListMicropartDataEntry>();
            // The as cast yields null when the returned inspection is null or is not an
            // InspectionCheckAclGroups. In that case the list stays empty, and the dialog still
            // opens, with no rows.
            var inspectionAcl = parentWorkItem.CommunicationWorkItem.GetInspection("CheckAclGroups") as InspectionCheckAclGroups;
            if (inspectionAcl == null)
            {
                return dataEntries;
            }
            // Each member entry becomes one row of four values in column order, and the grouped
            // column gathers rows that share a GroupName.
            foreach (AclGroupMember aclGroup in inspectionAcl.AclGroups)
            {
                var tableRow = new ListMicropartDataEntry();
                tableRow.RowData = new object[]
                {
                    aclGroup.DisplayName,
                    aclGroup.FullName,
                    aclGroup.MemberType,
                    aclGroup.GroupName,
                };
                dataEntries.Add(tableRow);
            }
            return dataEntries;
        }
    }
}
