/*
 * Opens a modal list of access-control entries reported as lacking rights, each shown with its
 * documents. Execute adds a ListMicropartWorkItem under the caller and gives it a two-column
 * configuration with hint and instruction texts. It fills the list from the
 * InspectionMissingAclRightsState found in the parent's requirements report, then shows it as a
 * dialog. Unlike the lawyer file ACL list, this list has no grouped columns and always uses the
 * same configuration, whatever parameter holds.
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
    public class OpenMissingAclRightsListActionExecuter : ActionExecuterBase
    {
        /// <summary>
        /// Read by the configuration, button and column builders, so it must be set before Execute
        /// runs.
        /// </summary>
        [ServiceDependency]
        public IResourceDataManager ResourceDataManager { get; set; }

        /// <inheritdoc />
        public override void Execute(WorkItem parentWorkItem, object parameter)
        {
            Guard.ArgumentNotNull(parentWorkItem, nameof(parentWorkItem));

            var listMicroPartWorkItem = parentWorkItem.WorkItems.AddNew<ListMicropartWorkItem>();
            listMicroPartWorkItem.SetConfiguration(CreateAclListMicroPartConfiguration());
            // The rows come from the requirements report, not from the CommunicationWorkItem. When
            // the report holds no missing-rights inspection, the dialog still opens with an empty
            // list.
            listMicroPartWorkItem.SetDataEntries(CreateAclDataEntries(parentWorkItem.As<WorkItemBase>()));
            listMicroPartWorkItem.ShowDialog();
        }

        private ListMicropartConfiguration CreateAclListMicroPartConfiguration()
        {
            return new ListMicropartConfiguration
            {
                WorkspaceKey = "PeldeRel.Migration.WorkspaceKeys.ListMicropart.MissingAclRights",
                WindowTitle = ResourceDataManager.Get<string>("MissingAclRightsListViewTitleText", "PeldeRel.Migration.Wizard.Export.Resources"),
                Caption = ResourceDataManager.Get<string>("MissingAclRightsListViewCaptionText", "PeldeRel.Migration.Wizard.Export.Resources"),
                TopHint =
                    ResourceDataManager.Get<string>("MissingAclRightsListViewTopHintText",
                        "PeldeRel.Migration.Wizard.Export.Resources"),
                InstructionText =
                    ResourceDataManager.Get<string>("MissingAclRightsListViewInstructionText",
                        "PeldeRel.Migration.Wizard.Export.Resources"),
                InstructionLinkText =
                    ResourceDataManager.Get<string>("MissingAclRightsListViewInstructionLinkText",
                        "PeldeRel.Migration.Wizard.Export.Resources"),
                Buttons = CreateAclButtonConfiguration(),
                Columns = CreateAclDataColumns()
            };
        }

        /// <summary>
        /// A single close button keyed "CloseDialog"; this list offers no other button.
        /// </summary>
        private IList<ButtonsFlowControlItem> CreateAclButtonConfiguration()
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
        /// Two columns, name then documents. CreateAclDataEntries fills RowData in the same order.
        /// </summary>
        private IList<ListMicropartColumn> CreateAclDataColumns()
        {
            return new List<ListMicropartColumn>
            {
                new ListMicropartColumn { Text = ResourceDataManager.Get<string>("MissingAclRightsListViewColumnNameText", "PeldeRel.Migration.Wizard.Export.Resources")},
                new ListMicropartColumn { Text = ResourceDataManager.Get<string>("MissingAclRightsListViewColumnDocumentsText", "PeldeRel.Migration.Wizard.Export.Resources")}
            };
        }

        private static IList<ListMicropartDataEntry> CreateAclDataEntries(WorkItemBase parentWorkItem)
        {
            IList<ListMicropartDataEntry> dataEntries = new List<ListMicropartDataEntry>();

            // FirstOrDefault takes the first inspection of this type, so when there are several
            // only the first one is listed. The as-cast leaves null when none exists.
            var inspectionMissingAclRightsState = parentWorkItem.RequirementsReportWorkItem.Report.Inspections.FirstOrDefault(x => x is InspectionMissingAclRightsState) as InspectionMissingAclRightsState;
            if (inspectionMissingAclRightsState == null)
            {
                return dataEntries;
            }

            // One row per entry. For example, two entries give two rows, each holding the ACL name
            // and its Documents value as stored.
            foreach (var aclCheckEntry in inspectionMissingAclRightsState.MissingAclRightsEntries)
            {
                var dataEntry = new ListMicropartDataEntry
                {
                    RowData = new object[]
                    {
                        aclCheckEntry.AclName,
                        aclCheckEntry.Documents
                    }
                };

                dataEntries.Add(dataEntry);
            }

            return dataEntries;
        }
    }
}
