/*
 * Lists the access rules for areas, folders and registers that the AclRights inspection found, in
 * a modal dialog grouped by assignment. Execute stores the parent work item, then shows a wait
 * dialog whose action, GetAclDataEntries, builds the rows into AclDataEntries from that stored
 * work item. Only after that is the list work item configured and given those rows. The two
 * properties are the state shared between Execute and the wait action, so they must be set in that
 * order. The bool parameter chooses between two configurations that differ only in the bottom
 * instruction text.
 */
using PeldeRel.Migration.Wizard.Base.Interface.BusinessObjects;
using PeldeRel.Migration.Wizard.Base.Workflow;
using PeldeRel.Migration.Wizard.Base.Workflow.ActionExecuters;
using PeldeRel.Migration.Wizard.Export.Interface.BusinessObjects;
using PeldeRel.Migration.Wizard.Export.Workflow.Extensions;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.ResourceDataModel;
using Torderel.Framework.ServiceModel;
using Torderel.Framework.WorkItemModel;
using System.Collections.Generic;
using System.Linq;

namespace PeldeRel.Migration.Wizard.Export.Workflow.ActionExecuters
{
    public class OpenArpAclListActionExecuter : ActionExecuterBase
    {
        /// <summary>
        /// Injected through the ServiceDependency attribute; every resource lookup in this class
        /// uses it without a null check.
        /// </summary>
        [ServiceDependency]
        public IResourceDataManager ResourceDataManager { get; set; }

        /// <summary>
        /// Kept for GetAclDataEntries, which the wait dialog invokes without arguments; it is
        /// overwritten at the start of every Execute.
        /// </summary>
        private WorkItem ParentWorkItem { get; set; }

        /// <summary>
        /// Produced inside the wait dialog's action and read once the wait dialog has been shown;
        /// it is replaced on every run.
        /// </summary>
        private List<ListMicropartDataEntry> AclDataEntries { get; set; }

        public override void Execute(WorkItem parentWorkItem, object parameter)
        {
            Guard.ArgumentNotNull(parentWorkItem, nameof(parentWorkItem));

            ParentWorkItem = parentWorkItem;
            // The parameter must be a bool or null. Null becomes false, and any other type fails
            // the cast. For example, true selects the instruction text for the enabled case, while
            // null or false selects the disabled variant.
            var isBrvEnabled = (bool?)parameter ?? false;

            var waitDialogConfiguration = CreateActionWaitDialogConfiguration();

            // The wait dialog runs GetAclDataEntries as its action. SetDataEntries below reads
            // AclDataEntries, so this call must come first.
            parentWorkItem.WorkItems.AddNew<ActionWaitDialogWorkItem>().ShowDialog(waitDialogConfiguration);

            var listMicropartWorkItem = parentWorkItem.WorkItems.AddNew<ListMicropartWorkItem>();
            listMicropartWorkItem.SetConfiguration(CreateAclListMicroPartConfiguration(isBrvEnabled));
            listMicropartWorkItem.SetDataEntries(AclDataEntries);
            listMicropartWorkItem.ShowDialog();
        }

        /// <summary>
        /// The wait text and the animated image come from the Export resources; Action points at
        /// GetAclDataEntries, so the inspection is read while the wait dialog is up.
        /// </summary>
        ActionWaitDialogConfiguration CreateActionWaitDialogConfiguration()
        {

            return new ActionWaitDialogConfiguration
            {
                WaitingText = ResourceDataManager.Get<string>("WaitDialogText", "PeldeRel.Migration.Wizard.Export.Resources"),
                WaitingImage = ResourceDataManager.Get<System.Drawing.Image>("Uhr_24x24_animation", "PeldeRel.Migration.Wizard.Export.Resources"),
                Action = GetAclDataEntries
            };
        }

        private void GetAclDataEntries()
        {
            // ToList materializes the lazily filtered rules right here, inside the wait action,
            // rather than later when the list reads them.
            AclDataEntries = CreateAclDataEntries(ParentWorkItem.As<WorkItemBase>()).ToList();
        }

        /// <summary>
        /// Both branches share the workspace key, title, caption, close button, columns and
        /// grouping; only InstructionBottomText differs.
        /// </summary>
        ListMicropartConfiguration CreateAclListMicroPartConfiguration(bool isBrvEnabled)
        {
            if (isBrvEnabled)
            {
                return ListMicroPartConfigurationWhenBrvIsEnabled();
            }
            else
            {
                return ListMicroPartConfigurationWhenBrvIsDisabled();
            }
        }

        /// <summary>
        /// Adds one bottom button keyed OpenGroupOverviewDmsClassic, whose caption comes from the
        /// Button2 resource even though the key names Button1.
        /// </summary>
        ListMicropartConfiguration ListMicroPartConfigurationWhenBrvIsEnabled()
        {
            return new ListMicropartConfiguration
            {
                WorkspaceKey = "PeldeRel.Migration.WorkspaceKeys.ListMicropart.ArpAcl",
                WindowTitle = ResourceDataManager.Get<string>("AclListViewTitleText", "PeldeRel.Migration.Wizard.Export.Resources"),
                Caption = ResourceDataManager.Get<string>("AclListViewArpCaptionText", "PeldeRel.Migration.Wizard.Export.Resources"),
                InstructionBottomText = ResourceDataManager.Get<string>("AclListViewArpInstructionText", "PeldeRel.Migration.Wizard.Export.Resources"),
                InstructionBottomButton1Text = ResourceDataManager.Get<string>("AclListViewInstructionButton2Text", "PeldeRel.Migration.Wizard.Export.Resources"),
                InstructionBottomButton1Key = "OpenGroupOverviewDmsClassic",
                Buttons = CreateAclButtonConfiguration(),
                Columns = CreateAclDataColumns(),
                GroupedColumns = CreateGroupedColumns()
            };
        }

        /// <summary>
        /// Mirrors the enabled variant except for the WhenBrvIsDisabled instruction resource, so
        /// the other settings must be kept in step with it.
        /// </summary>
        ListMicropartConfiguration ListMicroPartConfigurationWhenBrvIsDisabled()
        {
            return new ListMicropartConfiguration
            {
                WorkspaceKey = "PeldeRel.Migration.WorkspaceKeys.ListMicropart.ArpAcl",
                WindowTitle = ResourceDataManager.Get<string>("AclListViewTitleText", "PeldeRel.Migration.Wizard.Export.Resources"),
                Caption = ResourceDataManager.Get<string>("AclListViewArpCaptionText", "PeldeRel.Migration.Wizard.Export.Resources"),
                InstructionBottomText = ResourceDataManager.Get<string>("AclListViewArpInstructionWhenBrvIsDisabledText", "PeldeRel.Migration.Wizard.Export.Resources"),
                InstructionBottomButton1Text = ResourceDataManager.Get<string>("AclListViewInstructionButton2Text", "PeldeRel.Migration.Wizard.Export.Resources"),
                InstructionBottomButton1Key = "OpenGroupOverviewDmsClassic",
                Buttons = CreateAclButtonConfiguration(),
                Columns = CreateAclDataColumns(),
                GroupedColumns = CreateGroupedColumns()
            };
        }

        IList<ButtonsFlowControlItem> CreateAclButtonConfiguration()
        {
            var closeButton = new ButtonsFlowControlItem
            {
                Key = "CloseDialog",
                Text = ResourceDataManager.Get<string>("DialogCloseText", "PeldeRel.Migration.Wizard.Export.Resources"),
                Enabled = true,
                Visible = true
            };

            return new List<ButtonsFlowControlItem>() { closeButton };
        }

        /// <summary>
        /// Six headers are used: name, description, assignment, member, rights and domain.
        /// CreateAclDataEntries fills RowData at the same indices 0 to 5.
        /// </summary>
        IList<ListMicropartColumn> CreateAclDataColumns()
        {
            var columns = new List<ListMicropartColumn>();

            columns.Add(new ListMicropartColumn() { Text = ResourceDataManager.Get<string>("AclListViewColumnNameText", "PeldeRel.Migration.Wizard.Export.Resources") });

            columns.Add(new ListMicropartColumn() { Text = ResourceDataManager.Get<string>("AclListViewColumnDescriptionText", "PeldeRel.Migration.Wizard.Export.Resources") });

            columns.Add(new ListMicropartColumn() { Text = ResourceDataManager.Get<string>("AclListViewColumnAssignmentText", "PeldeRel.Migration.Wizard.Export.Resources") });

            columns.Add(new ListMicropartColumn() { Text = ResourceDataManager.Get<string>("AclListViewColumnMemberText", "PeldeRel.Migration.Wizard.Export.Resources") });

            columns.Add(new ListMicropartColumn() { Text = ResourceDataManager.Get<string>("AclListViewColumnRightsText", "PeldeRel.Migration.Wizard.Export.Resources") });

            columns.Add(new ListMicropartColumn() { Text = ResourceDataManager.Get<string>("AclListViewColumnDomainText", "PeldeRel.Migration.Wizard.Export.Resources") });

            return columns;
        }

        /// <summary>
        /// The grouping names its column by header text, looked up with the same resource key as
        /// the third column in CreateAclDataColumns; both must use the same key for the grouping to
        /// match.
        /// </summary>
        IList<string> CreateGroupedColumns()
        {
            return new List<string>()
            {
                ResourceDataManager.Get<string>("AclListViewColumnAssignmentText", "PeldeRel.Migration.Wizard.Export.Resources")
            };
        }

        /// <summary>
        /// When GetAclRules returns null, an empty list is returned, so the dialog shows no rows
        /// instead of the loop failing on null.
        /// </summary>
        IList<ListMicropartDataEntry> CreateAclDataEntries(WorkItemBase parentWorkItem)
        {
            IList<ListMicropartDataEntry> aclDataEntries = new List<ListMicropartDataEntry>();

            var aclRules = GetAclRules(parentWorkItem.CommunicationWorkItem);

            if (aclRules == null)
            {
                return aclDataEntries;
            }

            foreach (var entry in aclRules)
            {
                var listMicropartDataEntry = new ListMicropartDataEntry();

                listMicropartDataEntry.RowData = new object[6];

                listMicropartDataEntry.RowData[0] = entry.Name;

                listMicropartDataEntry.RowData[1] = entry.Description;

                // The assignment column, which is also the grouped one, shows Rule.
                listMicropartDataEntry.RowData[2] = entry.Rule;

                listMicropartDataEntry.RowData[3] = entry.AclMember;

                listMicropartDataEntry.RowData[4] = entry.AclRights;

                // The domain column shows AdditionalInfos.
                listMicropartDataEntry.RowData[5] = entry.AdditionalInfos;

                aclDataEntries.Add(listMicropartDataEntry);
            }

            return aclDataEntries;
        }

        /// <summary>
        /// Looks up the inspection registered as AclRights and returns null if it is missing, of
        /// another type, or has no rules. Otherwise it keeps only Bereich, Ordner and Register
        /// entries, lazily. For example, rules of types Bereich, another type and Register give two
        /// rows.
        /// </summary>
        static IEnumerable<AclEntry> GetAclRules(CommunicationWorkItem communicationWorkItem)
        {
            var rights = communicationWorkItem.GetInspection("AclRights") as InspectionCheckAclRights;

            if (rights?.AclRules == null)
            {
                return null;
            }

            return rights.AclRules.Where(x => x.Type == AclEntryType.Bereich ||
               x.Type == AclEntryType.Ordner ||
               x.Type == AclEntryType.Register);
        }
    }
}
