/*
 * Shows a modal list of the access rules that apply to client files (entries whose Type is
 * AclEntryType.Akte), taken from the "AclRights" inspection of the communication work item.
 * Execute first opens a wait dialog whose Action loads the rows into AclDataEntries. It then
 * creates a list dialog, configures it and hands it those rows. ParentWorkItem and AclDataEntries
 * are the state shared between Execute and that parameterless action. The parameter picks one of
 * two layouts: with Brv enabled the instructions carry two extra buttons, otherwise only a
 * different instruction text appears; columns, grouping and the close button are the same in both.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

using PeldeRel.HelperLibrary.Interface.Recorder.Implementation;
using PeldeRel.Migration.Wizard.Base.Interface.BusinessObjects;
using PeldeRel.Migration.Wizard.Base.Workflow;
using PeldeRel.Migration.Wizard.Base.Workflow.ActionExecuters;
using PeldeRel.Migration.Wizard.Interface.BusinessObjects;
using PeldeRel.Migration.Wizard.Workflow.Extensions;
using PeldeRel.OpCodes;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.ResourceDataModel;
using Torderel.Framework.ServiceModel;
using Torderel.Framework.WorkItemModel;
using Torderel.Framework.Windows.Forms;


namespace PeldeRel.Migration.Wizard.Workflow.ActionExecuters
{
    public class OpenLawyerFileAclListActionExecuter : ActionExecuterBase
    {
        #region Public Properties

        /// <summary>
        /// Injected by the framework; every caption, column header and image below is read through
        /// it from the "PeldeRel.Migration.Wizard.Resources" set.
        /// </summary>
        [ServiceDependency]
        public IResourceDataManager ResourceDataManager { get; set; }

        #endregion

        #region Private Properties

        /// <summary>
        /// Kept so that GetAclDataEntries, which takes no arguments because it serves as the wait
        /// dialog's Action, can reach the work item passed to Execute.
        /// </summary>
        private WorkItem ParentWorkItem { get; set; }

        /// <summary>
        /// Filled only by GetAclDataEntries and read by Execute when it hands the rows to the list
        /// dialog; it stays null until that action has run.
        /// </summary>
        private List<ListMicropartDataEntry> AclDataEntries { get; set; }

        #endregion

        #region Public Methods

        public override void Execute(WorkItem parentWorkItem, object parameter)
        {
            Guard.ArgumentNotNull(parentWorkItem, "parentWorkItem");

            // Must be set before the wait dialog is configured, because the action the dialog
            // receives reads ParentWorkItem.
            ParentWorkItem = parentWorkItem;

            var configuration = CreateActionWaitDialogConfiguration();
            // The wait dialog is given GetAclDataEntries as its Action; SetDataEntries below reads
            // AclDataEntries afterwards, so that action has to have run by then or the list dialog
            // receives null.
            parentWorkItem.WorkItems.AddNew<ActionWaitDialogWorkItem>().ShowDialog(configuration);

            var workItem = parentWorkItem.WorkItems.AddNew<ListMicropartWorkItem>();

            // parameter must be a boxed bool or null; null counts as false and selects the layout
            // without the Brv buttons, while a value of any other type makes the unboxing cast
            // throw InvalidCastException.
            var isBrvEnabled = (bool)(parameter ?? false);
            workItem.SetConfiguration(CreateAclListMicroPartConfiguration(isBrvEnabled));
            workItem.SetDataEntries(AclDataEntries);
            workItem.ShowDialog();
        }

        #endregion

        #region Private Methods

        private ActionWaitDialogConfiguration CreateActionWaitDialogConfiguration()
        {
            return new ActionWaitDialogConfiguration
            {
                WaitingText = ResourceDataManager.Get<string>("WaitDialogText", "PeldeRel.Migration.Wizard.Resources"),
                WaitingImage = ResourceDataManager.Get<Image>("Uhr_24x24_animation", "PeldeRel.Migration.Wizard.Resources"),
                Action = GetAclDataEntries,
            };
        }
        
        private void GetAclDataEntries()
        {
            // The cast holds because CreateDataEntries always builds a
            // List<ListMicropartDataEntry>, including the empty one it returns when no rules
            // exist.
            AclDataEntries = (List<ListMicropartDataEntry>)CreateDataEntries(ParentWorkItem.As<WorkItemBase>());
        }

        private ListMicropartConfiguration CreateAclListMicroPartConfiguration(bool isBrvEnabled)
        {
            // true gives the layout with two instruction buttons keyed "OpenBrv" and
            // "OpenGroupOverviewDmsClassic"; false gives one with its own instruction text and no
            // such buttons. Workspace key, title, caption, close button, columns and grouping are
            // identical in both.
            if (isBrvEnabled)
            { 
                return CreateListMicroPartConfiguration();
            }
            else
            {
                return CreateListMicroPartConfigurationWhenBrvIsDisabled();
            }
        }

        private ListMicropartConfiguration CreateListMicroPartConfiguration()
        {
            return new ListMicropartConfiguration
            {
                WorkspaceKey = "PeldeRel.Migration.WorkspaceKeys.ListMicropart.LawyerFile",

                WindowTitle = ResourceDataManager.Get<string>("LawyerFileListViewTitleText", "PeldeRel.Migration.Wizard.Resources"),
                Caption = ResourceDataManager.Get<string>("LawyerFileListViewCaptionText", "PeldeRel.Migration.Wizard.Resources"),

                InstructionBottomText = ResourceDataManager.Get<string>("LawyerFileListViewInstructionBottomText", "PeldeRel.Migration.Wizard.Resources"),

                InstructionBottomButton1Text = ResourceDataManager.Get<string>("AclListViewInstructionButton1Text", "PeldeRel.Migration.Wizard.Resources"),
                InstructionBottomButton1Image = ResourceDataManager.Get<Icon>("PI_Rechteverwaltung_ImageIcon", "PeldeRel.Migration.Wizard.Resources").GetScaledImageFromIcon(),
                InstructionBottomButton1Key = "OpenBrv",

                InstructionBottomButton2Text = ResourceDataManager.Get<string>("AclDocumentListViewInstructionBottomButton2Text", "PeldeRel.Migration.Wizard.Resources"),
                InstructionBottomButton2Key = "OpenGroupOverviewDmsClassic",

                Buttons = CreateButtonConfiguration(),
                Columns = CreateDataColumns(),
                GroupedColumns = CreateGroupedColumns(),
            };
        }

        private ListMicropartConfiguration CreateListMicroPartConfigurationWhenBrvIsDisabled()
        {
            return new ListMicropartConfiguration
            {
                WorkspaceKey = "PeldeRel.Migration.WorkspaceKeys.ListMicropart.LawyerFile",

                WindowTitle = ResourceDataManager.Get<string>("LawyerFileListViewTitleText", "PeldeRel.Migration.Wizard.Resources"),
                Caption = ResourceDataManager.Get<string>("LawyerFileListViewCaptionText", "PeldeRel.Migration.Wizard.Resources"),

                InstructionBottomText = ResourceDataManager.Get<string>("LawyerFileListViewInstructionWhenBrvIsDisabledText", "PeldeRel.Migration.Wizard.Resources"),
                
                Buttons = CreateButtonConfiguration(),
                Columns = CreateDataColumns(),
                GroupedColumns = CreateGroupedColumns(),
            };
        }

        private IList<ButtonsFlowControlItem> CreateButtonConfiguration()
        {
            // "CloseDialog" is the only button in the dialog's button bar, and it is always
            // enabled and visible.
            var dialogButton = new ButtonsFlowControlItem
            {
                Key = "CloseDialog",
                
                Text = ResourceDataManager.Get<string>("DialogCloseText", "PeldeRel.Migration.Wizard.Resources"),
                Enabled = true,
                Visible = true
            };
            
            return new List<ButtonsFlowControlItem>() { dialogButton};
        }


        private IList<ListMicropartColumn> CreateDataColumns()
        {
            // Column order must match the RowData indexes filled in CreateDataEntries: name,
            // description, assignment (the rule's Rule), member, rights.
            var columns = new List<ListMicropartColumn>();

            columns.Add(new ListMicropartColumn { Text = ResourceDataManager.Get<string>("AclListViewColumnNameText", "PeldeRel.Migration.Wizard.Resources") });
            columns.Add(new ListMicropartColumn { Text = ResourceDataManager.Get<string>("AclListViewColumnDescriptionText", "PeldeRel.Migration.Wizard.Resources") });
            columns.Add(new ListMicropartColumn { Text = ResourceDataManager.Get<string>("AclListViewColumnAssignmentText", "PeldeRel.Migration.Wizard.Resources") });
            columns.Add(new ListMicropartColumn { Text = ResourceDataManager.Get<string>("AclListViewColumnMemberText", "PeldeRel.Migration.Wizard.Resources") });
            columns.Add(new ListMicropartColumn { Text = ResourceDataManager.Get<string>("AclListViewColumnRightsText", "PeldeRel.Migration.Wizard.Resources") });

            return columns;
        }

        private IList<string> CreateGroupedColumns()
        {
            // The grouped column is named by the same resource text as the first column header, so
            // the two resource keys must stay identical for the grouping to refer to the name
            // column.
            return new List<string>() { ResourceDataManager.Get<string>("AclListViewColumnNameText", "PeldeRel.Migration.Wizard.Resources") };
        }

        private static IList<ListMicropartDataEntry> CreateDataEntries(WorkItemBase parentWorkItem)
        {
            IList<ListMicropartDataEntry> dataEntries = new List<ListMicropartDataEntry>();

            // GetAclRules returns null when the inspection is missing or has no rule list; that
            // case yields an empty list rather than null.
            var aclRules = GetAclRules(parentWorkItem.CommunicationWorkItem);
            if (aclRules == null)
            {
                return dataEntries;
            }

            foreach (var aclRule in aclRules)
            {
                // Five cells, one per column of CreateDataColumns and in the same order; e.g. a
                // rule with Name "A" and Rule "R" becomes the row ["A", Description, "R",
                // AclMember, AclRights].
                var listViewItem = new ListMicropartDataEntry
                {
                    RowData = new object[5]
                };
                listViewItem.RowData[0] = aclRule.Name;
                listViewItem.RowData[1] = aclRule.Description;
                listViewItem.RowData[2] = aclRule.Rule;
                listViewItem.RowData[3] = aclRule.AclMember;
                listViewItem.RowData[4] = aclRule.AclRights;

                dataEntries.Add(listViewItem);
            }
            return dataEntries;
        }

        private static IEnumerable<AclEntry> GetAclRules(CommunicationWorkItem communicationWorkItem)
        {
            // The "AclRights" inspection is cast with as, so a missing inspection and one of
            // another type both become null and are handled by the null-conditional read below.
            var inspection = communicationWorkItem.GetInspection("AclRights") as InspectionCheckAclRights;
            var aclRules = inspection?.AclRules;
            if (aclRules == null)
            {
                return null;
            }

            // Only entries of type AclEntryType.Akte are kept; the Where is lazy and is evaluated
            // when CreateDataEntries enumerates it.
            return aclRules.Where(x => x.Type == AclEntryType.Akte);
        }
        #endregion
    }
}
