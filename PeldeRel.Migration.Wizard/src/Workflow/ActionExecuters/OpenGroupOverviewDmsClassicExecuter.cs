/*
 * Opens a list dialog of the permission groups found by the CheckAclGroups inspection. Execute
 * adds a new ListMicropartWorkItem under the parent and sets a configuration with a close button,
 * four columns and one grouped column. It then fills the list with one row per AclGroups entry and
 * shows it. When that inspection is missing or of another type, the dialog still opens with no
 * rows. Headers and row values line up by position.
 */
using System.Collections.Generic;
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
    public class OpenGroupOverviewDmsClassicExecuter : ActionExecuterBase
    {
        /// <summary>
        /// Set by the service container. All texts come from the wizard resources through it, so
        /// Execute fails with a null reference if it was not injected.
        /// </summary>
        [ServiceDependency]
        public IResourceDataManager ResourceDataManager { get; set; }

        public override void Execute(WorkItem parentWorkItem, object parameter)
        {
            Guard.ArgumentNotNull(parentWorkItem, "parentWorkItem");

            // A fresh child work item is created on each call and is configured and filled before
            // ShowDialog is called.
            var listMicropartWorkItem = parentWorkItem.WorkItems.AddNew<ListMicropartWorkItem>();

            listMicropartWorkItem.SetConfiguration(this.CreateAclListMicroPartConfiguration());
            listMicropartWorkItem.SetDataEntries(CreateAclDataEntries(parentWorkItem.As<WorkItemBase>()));
            listMicropartWorkItem.ShowDialog();
        }

        /// <summary>
        /// Combines the button, column and grouping lists with the workspace key and the three
        /// resource texts for title, caption and top hint.
        /// </summary>
        private ListMicropartConfiguration CreateAclListMicroPartConfiguration()
        {
            return new ListMicropartConfiguration
            {
                Buttons = this.CreateAclButtonConfiguration(),
                Columns = this.CreateAclDataColumns(),
                GroupedColumns = this.CreateGroupedColumns(),
                WorkspaceKey = "PeldeRel.Migration.WorkspaceKeys.ListMicropart.GroupOverviewDmsClassic",
                WindowTitle = this.ResourceDataManager.Get<string>("DmsClassicGroupsViewTitleText", "PeldeRel.Migration.Wizard.Resources"),
                Caption = this.ResourceDataManager.Get<string>("DmsClassicGroupsViewCaptionText", "PeldeRel.Migration.Wizard.Resources"),
                TopHint = this.ResourceDataManager.Get<string>("DmsClassicGroupsViewTopHintText", "PeldeRel.Migration.Wizard.Resources")
            };
        }

        private IList<ButtonsFlowControlItem> CreateAclButtonConfiguration()
        {
            var closeButton = new ButtonsFlowControlItem
            {
                Key = "CloseDialog",
                Text = this.ResourceDataManager.Get<string>("DialogCloseText", "PeldeRel.Migration.Wizard.Resources"),
                Enabled = true,
                Visible = true
            };

            return new List<ButtonsFlowControlItem>()
            {
                closeButton
            };
        }

        /// <summary>
        /// Headers come in the order DisplayName, FullName, MemberType and Group;
        /// CreateAclDataEntries writes each row in the same order.
        /// </summary>
        private IList<ListMicropartColumn> CreateAclDataColumns()
        {
            return new List<ListMicropartColumn>()
            {
                new ListMicropartColumn 
                {
                    Text = this.ResourceDataManager.Get<string>("DmsClassicGroupsViewColumnDisplayName", "PeldeRel.Migration.Wizard.Resources")
                },


                new ListMicropartColumn 
                {
                    Text = this.ResourceDataManager.Get<string>("DmsClassicGroupsViewColumnFullName", "PeldeRel.Migration.Wizard.Resources")
                },

                new ListMicropartColumn
                {
                    Text = this.ResourceDataManager.Get<string>("DmsClassicGroupsViewColumnMemberType", "PeldeRel.Migration.Wizard.Resources")
                },

                new ListMicropartColumn
                {
                    Text = this.ResourceDataManager.Get<string>("DmsClassicGroupsViewColumnGroup", "PeldeRel.Migration.Wizard.Resources")
                }
            };
        }

        /// <summary>
        /// Uses the same resource key as the last column header, so the grouped name and that
        /// header resolve to the same text. Changing one key without the other would make them
        /// differ.
        /// </summary>
        private IList<string> CreateGroupedColumns()
        {
            return new List<string>()
            { 
                this.ResourceDataManager.Get<string>("DmsClassicGroupsViewColumnGroup", "PeldeRel.Migration.Wizard.Resources")
            };
        }

        private static IList<ListMicropartDataEntry> CreateAclDataEntries(WorkItemBase parentWorkItem)
        {
            IList<ListMicropartDataEntry> listMicropartDataEntries = new List<ListMicropartDataEntry>();

            // The as cast yields null both when GetInspection returns null and when it returns an
            // object of another inspection type.
            var inspectionCheckAclGroups = parentWorkItem.CommunicationWorkItem.GetInspection("CheckAclGroups") as InspectionCheckAclGroups;
            if (inspectionCheckAclGroups == null)
            {
                // Returns the empty list rather than null, so the dialog opens with no rows.
                return listMicropartDataEntries;
            }

            foreach (var aclGroup in inspectionCheckAclGroups.AclGroups)
            {
                var dataEntry = new ListMicropartDataEntry();
                // GroupName goes last, under the Group header whose text CreateGroupedColumns also
                // returns.
                dataEntry.RowData = new object[]
                    {
                        aclGroup.DisplayName,
                        aclGroup.FullName,
                        aclGroup.MemberType,
                        aclGroup.GroupName
                    };
                listMicropartDataEntries.Add(dataEntry);
            }

            return listMicropartDataEntries;
        }
    }
}
