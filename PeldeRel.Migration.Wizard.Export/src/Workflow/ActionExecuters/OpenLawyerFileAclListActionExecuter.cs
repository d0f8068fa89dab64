/*
 * Opens a modal list of the access-control rules whose type is AclEntryType.Akte. Execute adds a
 * ListMicropartWorkItem under the calling work item, gives it a configuration and the row data,
 * then shows it as a dialog. The configuration builders read every visible text through
 * ResourceDataManager. The row builder reads the rules from the "AclRights" inspection of the
 * parent's CommunicationWorkItem. Column order in CreateDataColumns and index order in
 * CreateDataEntries must stay in step, because each row is a plain object array.
 */
using System.Collections.Generic;
using System.Linq;
using PeldeRel.Migration.Wizard.Base.Interface.BusinessObjects;
using PeldeRel.Migration.Wizard.Base.Workflow.ActionExecuters;
using PeldeRel.Migration.Wizard.Export.Interface.BusinessObjects;
using PeldeRel.Migration.Wizard.Export.Workflow.Extensions;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.ResourceDataModel;
using Torderel.Framework.ServiceModel;
using Torderel.Framework.WorkItemModel;

namespace PeldeRel.Migration.Wizard.Export.Workflow.ActionExecuters
{
    public class OpenLawyerFileAclListActionExecuter : ActionExecuterBase
    {
        /// <summary>
        /// Read by every configuration, button and column builder, so it must be set before Execute
        /// runs.
        /// </summary>
        [ServiceDependency]
        public IResourceDataManager ResourceDataManager { get; set; }

        /// <inheritdoc />
        public override void Execute(WorkItem parentWorkItem, object parameter)
        {
            Guard.ArgumentNotNull(parentWorkItem, nameof(parentWorkItem));

            // The list work item is added to the parent's WorkItems collection, so it is a child
            // of the calling work item.
            var listMicroPartWorkItem = parentWorkItem.WorkItems.AddNew<ListMicropartWorkItem>();
            // parameter must be null or a boxed bool. Null counts as false, so the list then opens
            // without the second bottom instruction button.
            var isBrvEnabled = (bool?)parameter ?? false;
            listMicroPartWorkItem.SetConfiguration(CreateAclListMicroPartConfiguration(isBrvEnabled));
            listMicroPartWorkItem.SetDataEntries(CreateDataEntries(parentWorkItem.As<WorkItemBase>()));
            listMicroPartWorkItem.ShowDialog();
        }

        private ListMicropartConfiguration CreateAclListMicroPartConfiguration(bool isBrvEnabled)
        {
            // Both configurations share the workspace key, titles, buttons, columns and grouping.
            // Only the true branch adds the second bottom instruction button with key
            // "OpenGroupOverviewDmsClassic".
            return isBrvEnabled
                ? CreateListMicroPartConfiguration()
                : CreateListMicroPartConfigurationWhenBrvIsDisabled();
        }

        private ListMicropartConfiguration CreateListMicroPartConfiguration()
        {
            return new ListMicropartConfiguration
            {
                WorkspaceKey = "PeldeRel.Migration.WorkspaceKeys.ListMicropart.LawyerFileAcl",
                WindowTitle = ResourceDataManager.Get<string>("LawyerFileListViewTitleText", "PeldeRel.Migration.Wizard.Export.Resources"),
                Caption = ResourceDataManager.Get<string>("LawyerFileListViewCaptionText", "PeldeRel.Migration.Wizard.Export.Resources"),
                InstructionBottomButton2Text = ResourceDataManager.Get<string>("AclDocumentListViewInstructionBottomButton2Text", "PeldeRel.Migration.Wizard.Export.Resources"),
                InstructionBottomButton2Key = "OpenGroupOverviewDmsClassic",
                Buttons = CreateButtonConfiguration(),
                Columns = CreateDataColumns(),
                GroupedColumns = CreateGroupedColumns()
            };
        }

        private ListMicropartConfiguration CreateListMicroPartConfigurationWhenBrvIsDisabled()
        {
            return new ListMicropartConfiguration
            {
                WorkspaceKey = "PeldeRel.Migration.WorkspaceKeys.ListMicropart.LawyerFileAcl",
                WindowTitle = ResourceDataManager.Get<string>("LawyerFileListViewTitleText", "PeldeRel.Migration.Wizard.Export.Resources"),
                Caption = ResourceDataManager.Get<string>("LawyerFileListViewCaptionText", "PeldeRel.Migration.Wizard.Export.Resources"),
                Buttons = CreateButtonConfiguration(),
                Columns = CreateDataColumns(),
                GroupedColumns = CreateGroupedColumns()
            };
        }

        /// <summary>
        /// Both configuration variants get this same one-button list.
        /// </summary>
        private IList<ButtonsFlowControlItem> CreateButtonConfiguration()
        {
            var closeButton = new ButtonsFlowControlItem
            {
                Key = "CloseDialog",
                Text = ResourceDataManager.Get<string>("DialogCloseText", "PeldeRel.Migration.Wizard.Export.Resources"),
                Enabled = true,
                Visible = true
            };

            return new List<ButtonsFlowControlItem>
            {
                closeButton
            };
        }

        /// <summary>
        /// Five columns in the order name, description, assignment, member, rights. RowData indexes
        /// 0 to 4 in CreateDataEntries follow this order.
        /// </summary>
        private IList<ListMicropartColumn> CreateDataColumns()
        {
            var resourceManager = ResourceDataManager;
            var columns = new List<ListMicropartColumn>();
            columns.Add(new ListMicropartColumn { Text = resourceManager.Get<string>("AclListViewColumnNameText", "PeldeRel.Migration.Wizard.Export.Resources") });
            columns.Add(new ListMicropartColumn { Text = resourceManager.Get<string>("AclListViewColumnDescriptionText", "PeldeRel.Migration.Wizard.Export.Resources") });
            columns.Add(new ListMicropartColumn { Text = resourceManager.Get<string>("AclListViewColumnAssignmentText", "PeldeRel.Migration.Wizard.Export.Resources") });
            columns.Add(new ListMicropartColumn { Text = resourceManager.Get<string>("AclListViewColumnMemberText", "PeldeRel.Migration.Wizard.Export.Resources") });
            columns.Add(new ListMicropartColumn { Text = resourceManager.Get<string>("AclListViewColumnRightsText", "PeldeRel.Migration.Wizard.Export.Resources") });

            return columns;
        }

        /// <summary>
        /// The grouped column is named by its header text, so this must resolve the same resource
        /// key as the first column in CreateDataColumns, the name column.
        /// </summary>
        private IList<string> CreateGroupedColumns()
        {
            var resourceManager = ResourceDataManager;
            var groupedColumns = new List<string>
            {
                resourceManager.Get<string>("AclListViewColumnNameText", "PeldeRel.Migration.Wizard.Export.Resources")
            };

            return groupedColumns;
        }

        /// <summary>
        /// When no rules are found, this returns an empty list rather than null, so SetDataEntries
        /// always receives a list.
        /// </summary>
        private static IList<ListMicropartDataEntry> CreateDataEntries(WorkItemBase parentWorkItem)
        {
            IList<ListMicropartDataEntry> dataEntries = new List<ListMicropartDataEntry>();

            var allAclRules = GetAclRules(parentWorkItem.CommunicationWorkItem);

            if (allAclRules == null)
            {
                return dataEntries;
            }

            // The rules arrive as a deferred Where query and are enumerated once here. For
            // example, three rules of type Akte give three rows of five cells each.
            foreach (var aclRule in allAclRules)
            {
                var dataEntry = new ListMicropartDataEntry
                {
                    RowData = new object[5],
                };
                dataEntry.RowData[0] = aclRule.Name;
                dataEntry.RowData[1] = aclRule.Description;
                dataEntry.RowData[2] = aclRule.Rule;
                dataEntry.RowData[3] = aclRule.AclMember;
                dataEntry.RowData[4] = aclRule.AclRights;

                dataEntries.Add(dataEntry);
            }

            return dataEntries;
        }

        /// <summary>
        /// Returns null when the "AclRights" inspection is missing or is not an
        /// InspectionCheckAclRights, because the as-cast and the null-conditional operators pass
        /// null along. Otherwise it keeps only the rules of type AclEntryType.Akte.
        /// </summary>
        private static IEnumerable<AclEntry> GetAclRules(CommunicationWorkItem communicationWorkItem)
        {
            var inspectionAclRights = (communicationWorkItem.GetInspection("AclRights") as InspectionCheckAclRights);
            var allAclRules = inspectionAclRights?.AclRules;
            return allAclRules?.Where(x => x.Type == AclEntryType.Akte);
        }
    }
}
