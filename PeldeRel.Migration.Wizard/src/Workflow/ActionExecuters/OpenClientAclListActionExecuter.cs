/*
 * Shows the access rules that an earlier inspection collected, in a modal list dialog, so the user
 * can review them before migrating. Execute first refreshes the requirements report, then opens a
 * wait dialog. That dialog's action loads the rows into AclDataEntries through ParentWorkItem. Only
 * then does Execute build the list configuration and hand it those rows, so the order of these
 * steps matters. The parameter picks one of two layouts, and only the enabled layout offers a
 * button keyed OpenBrv. The IsMittelstand flag from the requirements report chooses the caption
 * texts and also which rule types are listed.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using PeldeRel.Migration.Wizard.Interface;
using PeldeRel.Migration.Wizard.Base.Interface.BusinessObjects;
using PeldeRel.Migration.Wizard.Base.Workflow;
using PeldeRel.Migration.Wizard.Base.Workflow.ActionExecuters;
using PeldeRel.Migration.Wizard.Interface.BusinessObjects;
using PeldeRel.Migration.Wizard.Workflow.Extensions;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.ResourceDataModel;
using Torderel.Framework.ServiceModel;
using Torderel.Framework.WorkItemModel;
using Torderel.Framework.Windows.Forms;
using System.Linq;

namespace PeldeRel.Migration.Wizard.Workflow.ActionExecuters
{
    /// <summary>
    /// Klasse <see cref="OpenClientAclListActionExecuter"/>
    /// </summary>
    public class OpenClientAclListActionExecuter : ActionExecuterBase
    {
        #region Constants

        /// <summary>
        /// Every text, image and icon lookup in this class reads from this resource project.
        /// </summary>
        private const string ResourceProjectName = "PeldeRel.Migration.Wizard.Resources";

        /// <summary>
        /// Both layouts use this same workspace key.
        /// </summary>
        private const string WorkspaceKeyAclList = "PeldeRel.Migration.WorkspaceKeys.ListMicropart.ClientAcl";

        /// <summary>
        /// The inspection that holds the access rules is fetched from the communication work item
        /// under this name.
        /// </summary>
        private const string NameAclRights = "AclRights";

        #endregion

        #region Properties

        /// <summary>
        /// Filled through the framework's service dependency attribute. It must be set before
        /// Execute, because every configuration builder reads from it.
        /// </summary>
        [ServiceDependency]
        public IResourceDataManager ResourceDataManager { get; set; }

        /// <summary>
        /// Execute stores the work item here so that GetAclDataEntries can reach it, since the wait
        /// dialog calls that method without arguments.
        /// </summary>
        private WorkItem ParentWorkItem { get; set; }

        /// <summary>
        /// Stays null until the wait dialog's action has run, and Execute passes it to the list as
        /// it is at that point.
        /// </summary>
        private List<ListMicropartDataEntry>? AclDataEntries { get; set; }

        #endregion

        #region Methods

        public override void Execute(WorkItem parentWorkItem, object parameter)
        {
            Guard.ArgumentNotNull(parentWorkItem, nameof(parentWorkItem));

            ParentWorkItem = parentWorkItem;

            // A null parameter counts as false, and any value that is not a bool makes the cast
            // throw InvalidCastException.
            var isBrvEnabled = (bool)(parameter ?? false);
            var waitWorkItem = CreateActionWaitDialogConfiguration();

            var listMicroPartWorkItem = parentWorkItem.WorkItems.AddNew<ListMicropartWorkItem>();

            var wizardParentWorkItem = parentWorkItem.WorkItems.AddNew<WorkItemBase>();

            // The report is refreshed first so that the IsMittelstand flag read for captions and
            // rule filtering is current.
            wizardParentWorkItem.RequirementsReportWorkItem.UpdateReport();

            // AclDataEntries is read further down, so this dialog's action must have filled it by
            // the time ShowDialog returns.
            parentWorkItem.WorkItems.AddNew<ActionWaitDialogWorkItem>().ShowDialog(waitWorkItem);

            listMicroPartWorkItem.SetConfiguration(CreateAclListMicroPartConfiguration(isBrvEnabled, wizardParentWorkItem));
            listMicroPartWorkItem.SetDataEntries(AclDataEntries);

            listMicroPartWorkItem.ShowDialog();
        }

        private ActionWaitDialogConfiguration CreateActionWaitDialogConfiguration()
        {
            return new ActionWaitDialogConfiguration
            {
                WaitingText = ResourceDataManager.Get<string>("WaitDialogText", ResourceProjectName),
                WaitingImage = ResourceDataManager.Get<Image>("Uhr_24x24_animation", ResourceProjectName),
                Action = GetAclDataEntries
            };
        }

        /// <summary>
        /// The cast to List holds because CreateAclDataEntries declares IList but always builds a
        /// List.
        /// </summary>
        private void GetAclDataEntries()
        {
            AclDataEntries = (List<ListMicropartDataEntry>)CreateAclDataEntries(ParentWorkItem.As<WorkItemBase>());
        }

        private ListMicropartConfiguration CreateAclListMicroPartConfiguration(bool isBrvEnabled, WorkItemBase parentWorkItem)
        {
            var isMittelstand = parentWorkItem.RequirementsReportWorkItem.Report.IsMittelstand;
            // When the parameter is true, the layout with two buttons is used, and isMittelstand
            // then picks its texts.
            return isBrvEnabled ? ListMicroPartConfigurationWhenBrvIsEnabled(isMittelstand) : ListMicroPartConfigurationWhenBrvIsDisabled();
        }

        /// <summary>
        /// Caption and instruction each use a text variant chosen by isMittelstand. Button 1
        /// carries the OpenBrv key and an icon scaled through DpiDrawUtil, and button 2 carries the
        /// OpenGroupOverviewDmsClassic key.
        /// </summary>
        private ListMicropartConfiguration ListMicroPartConfigurationWhenBrvIsEnabled(bool isMittelstand)
        {
            return new ListMicropartConfiguration
            {
                WorkspaceKey = WorkspaceKeyAclList,
                WindowTitle = ResourceDataManager.Get<string>("AclListViewTitleText", ResourceProjectName),
                Caption = isMittelstand ? ResourceDataManager.Get<string>("AclListViewClientCaptionText1", ResourceProjectName) : ResourceDataManager.Get<string>("AclListViewClientCaptionText", ResourceProjectName),
                InstructionBottomText = isMittelstand ? ResourceDataManager.Get<string>("AclListViewClientInstructionText1", ResourceProjectName) : ResourceDataManager.Get<string>("AclListViewClientInstructionText", ResourceProjectName),
                InstructionBottomButton1Text = ResourceDataManager.Get<string>("AclListViewInstructionButton1Text", ResourceProjectName),
                InstructionBottomButton1Image = DpiDrawUtil.GetScaledImageFromIcon(ResourceDataManager.Get<Icon>("PI_Rechteverwaltung_ImageIcon", ResourceProjectName)),
                InstructionBottomButton1Key = nameof(ButtonKeys.OpenBrv),
                InstructionBottomButton2Text = ResourceDataManager.Get<string>("AclListViewInstructionButton2Text", ResourceProjectName),
                InstructionBottomButton2Key = nameof(ButtonKeys.OpenGroupOverviewDmsClassic),
                Buttons = CreateAclButtonConfiguration(),
                Columns = CreateAclDataColumns(),
                GroupedColumns = CreateGroupedColumns()
            };
        }

        /// <summary>
        /// Has a single instruction button keyed OpenGroupOverviewDmsClassic, labelled with the
        /// other layout's button-2 text. The caption is always the variant that is not the
        /// Mittelstand one.
        /// </summary>
        private ListMicropartConfiguration ListMicroPartConfigurationWhenBrvIsDisabled()
        {
            return new ListMicropartConfiguration
            {
                WorkspaceKey = WorkspaceKeyAclList,
                WindowTitle = ResourceDataManager.Get<string>("AclListViewTitleText", ResourceProjectName),
                Caption = ResourceDataManager.Get<string>("AclListViewClientCaptionText", ResourceProjectName),
                InstructionBottomText = ResourceDataManager.Get<string>("AclListViewClientInstructionWhenBrvIsDisabledText", ResourceProjectName),
                InstructionBottomButton1Text = ResourceDataManager.Get<string>("AclListViewInstructionButton2Text", ResourceProjectName),
                InstructionBottomButton1Key = nameof(ButtonKeys.OpenGroupOverviewDmsClassic),
                Buttons = CreateAclButtonConfiguration(),
                Columns = CreateAclDataColumns(),
                GroupedColumns = CreateGroupedColumns()
            };
        }

        private IList<ButtonsFlowControlItem> CreateAclButtonConfiguration()
        {
            var closeButtonItem = new ButtonsFlowControlItem { Key = nameof(ButtonKeys.CloseDialog), Text = ResourceDataManager.Get<string>("DialogCloseText", ResourceProjectName), Enabled = true, Visible = true };
            
            return new List<ButtonsFlowControlItem> { closeButtonItem };
        }

        /// <summary>
        /// The column order must match the RowData indices in CreateAclDataEntries: name,
        /// description, assignment, member, rights.
        /// </summary>
        private IList<ListMicropartColumn> CreateAclDataColumns()
        {
            var dataColumns = new List<ListMicropartColumn>
            {
                new() { Text = ResourceDataManager.Get<string>("AclListViewColumnNameText", ResourceProjectName) },
                new() { Text = ResourceDataManager.Get<string>("AclListViewColumnDescriptionText", ResourceProjectName) },
                new() { Text = ResourceDataManager.Get<string>("AclListViewColumnAssignmentText", ResourceProjectName) },
                new() { Text = ResourceDataManager.Get<string>("AclListViewColumnMemberText", ResourceProjectName) },
                new() { Text = ResourceDataManager.Get<string>("AclListViewColumnRightsText", ResourceProjectName) }
            };
            
            return dataColumns;
        }

        /// <summary>
        /// Names the assignment column by the same resource key as its header in
        /// CreateAclDataColumns, so the two lookups must keep that key in step.
        /// </summary>
        private IList<string> CreateGroupedColumns()
        {
            return new List<string>
            {
                ResourceDataManager.Get<string>("AclListViewColumnAssignmentText", ResourceProjectName)
            };
        }

        private static IList<ListMicropartDataEntry> CreateAclDataEntries(WorkItemBase parentWorkItem)
        {
            IList<ListMicropartDataEntry> dataEntries = new List<ListMicropartDataEntry>();

            var aclRules = GetAclRules(parentWorkItem);

            // When the inspection or its rules are missing, an empty list is returned instead of
            // null, and the dialog then shows no rows.
            if (aclRules is null)
            {
                return dataEntries;
            }
            
            foreach (var aclRuleEntry in aclRules)
            {
                // Five cells in the order of CreateAclDataColumns, with Rule filling the
                // assignment column.
                var entry = new ListMicropartDataEntry { RowData = new object[5] };
                entry.RowData[0] = aclRuleEntry.Name; 
                entry.RowData[1] = aclRuleEntry.Description;
                entry.RowData[2] = aclRuleEntry.Rule;
                entry.RowData[3] = aclRuleEntry.AclMember;
                entry.RowData[4] = aclRuleEntry.AclRights;

                dataEntries.Add(entry);
            }
            
            return dataEntries;
        }

        /// <summary>
        /// Filters the inspection's rules by type. Without the Mittelstand flag it keeps Mandant
        /// and Mandantengruppe entries, and with it only Unternehmen entries; for example, an
        /// Unternehmen rule appears only when IsMittelstand is true. Returns null when the
        /// inspection is absent or is not an InspectionCheckAclRights. The Where is deferred, so
        /// the filter runs during the foreach in CreateAclDataEntries.
        /// </summary>
        private static IEnumerable<AclEntry>? GetAclRules(WorkItemBase parentWorkItem)
        {
            var isMittelstand = parentWorkItem.RequirementsReportWorkItem.Report.IsMittelstand;
            var aclRights = (parentWorkItem.CommunicationWorkItem.GetInspection(NameAclRights) as InspectionCheckAclRights)?.AclRules;

            if (!isMittelstand)
            {
                return aclRights?.Where(x => x.Type is AclEntryType.Mandant or AclEntryType.Mandantengruppe);
            }

            return aclRights?.Where(x => x.Type is AclEntryType.Unternehmen);
        }
        #endregion
    }
}
