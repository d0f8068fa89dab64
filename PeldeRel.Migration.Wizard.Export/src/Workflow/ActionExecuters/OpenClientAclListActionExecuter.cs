/*
 * Shows a modal list of the client and client-group access rules found by the AclRights
 * inspection. Execute first opens a wait dialog whose Action, GetAclDataEntries, reads the stored
 * ParentWorkItem and fills AclDataEntries. It then creates a ListMicropartWorkItem, configures it
 * and hands it those entries. The two private properties carry state from Execute into that
 * delegate, which takes no arguments. The boolean parameter chooses which bottom instruction text
 * is shown.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using PeldeRel.Base.Business.ServiceWrappers;
using PeldeRel.Migration.Wizard.Base.Interface.BusinessObjects;
using PeldeRel.Migration.Wizard.Base.Workflow;
using PeldeRel.Migration.Wizard.Base.Workflow.ActionExecuters;
using PeldeRel.Migration.Wizard.Export.Interface.BusinessObjects;
using PeldeRel.Migration.Wizard.Export.Workflow.Extensions;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.ResourceDataModel;
using Torderel.Framework.ServiceModel;
using Torderel.Framework.WorkItemModel;

namespace PeldeRel.Migration.Wizard.Export.Workflow.ActionExecuters
{
	public class OpenClientAclListActionExecuter : ActionExecuterBase
	{
		[ServiceDependency]
		public IResourceDataManager ResourceDataManager
		{
			get;
			set;
		}

		/// <summary>
		/// Set by Execute so that the parameterless wait-dialog action can reach the communication
		/// work item.
		/// </summary>
		private WorkItem ParentWorkItem
		{
			get;
			set;
		}

		/// <summary>
		/// Written only by GetAclDataEntries; until that action has run it stays null, or keeps the
		/// list from an earlier run on this instance.
		/// </summary>
		private List<ListMicropartDataEntry> AclDataEntries
		{
			get;
			set;
		}

		public override void Execute(WorkItem parentWorkItem, object parameter)
		{
			Guard.ArgumentNotNull(parentWorkItem, "parentWorkItem");
			ParentWorkItem = parentWorkItem;
			// A null parameter means false; a non-null value that is not a bool makes the cast
			// throw.
			bool boolParameter = ((parameter != null) ? ((bool)parameter) : false);
			ActionWaitDialogConfiguration waitDialogConfiguration = CreateActionWaitDialogConfiguration();
			// The wait dialog is shown before the list work item is created. The rows are read
			// from AclDataEntries only after ShowDialog returns, so this depends on the dialog's
			// Action having filled them.
			parentWorkItem.WorkItems.AddNew<ActionWaitDialogWorkItem>().ShowDialog(waitDialogConfiguration);
			ListMicropartWorkItem listMicropartWorkItem = parentWorkItem.WorkItems.AddNew<ListMicropartWorkItem>();
			listMicropartWorkItem.SetConfiguration(CreateAclListMicroPartConfiguration(boolParameter));
			listMicropartWorkItem.SetDataEntries(AclDataEntries);
			listMicropartWorkItem.ShowDialog();
		}

		private ActionWaitDialogConfiguration CreateActionWaitDialogConfiguration()
		{
			return new ActionWaitDialogConfiguration
			{
				WaitingText = ResourceDataManager.Get<string>("WaitDialogText", "PeldeRel.Migration.Wizard.Export.Resources"),
				WaitingImage = ResourceDataManager.Get<Image>("Uhr_24x24_animation", "PeldeRel.Migration.Wizard.Export.Resources"),
				Action = GetAclDataEntries
			};
		}

		private void GetAclDataEntries()
		{
			// The cast to List succeeds because CreateAclDataEntries always builds a List,
			// including the empty one returned when no rules exist.
			AclDataEntries = (List<ListMicropartDataEntry>)CreateAclDataEntries(ParentWorkItem.As<WorkItemBase>());
		}

		/// <summary>
		/// Both configurations share workspace key, title, caption, close button, columns and
		/// grouping, and both set OpenGroupOverviewDmsClassic as the bottom button key. They differ
		/// only in the resource key of the bottom instruction text.
		/// </summary>
		private ListMicropartConfiguration CreateAclListMicroPartConfiguration(bool isBrvEnabled)
		{
			if (isBrvEnabled)
			{
				return ListMicroPartConfigurationWhenBrvIsEnabled();
			}
			return ListMicroPartConfigurationWhenBrvIsDisabled();
		}

		private ListMicropartConfiguration ListMicroPartConfigurationWhenBrvIsEnabled()
		{
			return new ListMicropartConfiguration
			{
				WorkspaceKey = "PeldeRel.Migration.WorkspaceKeys.ListMicropart.ClientAcl",
				WindowTitle = ResourceDataManager.Get<string>("AclListViewTitleText", "PeldeRel.Migration.Wizard.Export.Resources"),
				Caption = ResourceDataManager.Get<string>("AclListViewClientCaptionText", "PeldeRel.Migration.Wizard.Export.Resources"),
				InstructionBottomText = ResourceDataManager.Get<string>("AclListViewClientInstructionText", "PeldeRel.Migration.Wizard.Export.Resources"),
				InstructionBottomButton1Text = ResourceDataManager.Get<string>("AclListViewInstructionButton2Text", "PeldeRel.Migration.Wizard.Export.Resources"),
				InstructionBottomButton1Key = "OpenGroupOverviewDmsClassic",
				Buttons = CreateAclButtonConfiguration(),
				Columns = CreateAclDataColumns(),
				GroupedColumns = CreateGroupedColumns()
			};
		}

		private ListMicropartConfiguration ListMicroPartConfigurationWhenBrvIsDisabled()
		{
			return new ListMicropartConfiguration
			{
				WorkspaceKey = "PeldeRel.Migration.WorkspaceKeys.ListMicropart.ClientAcl",
				WindowTitle = ResourceDataManager.Get<string>("AclListViewTitleText", "PeldeRel.Migration.Wizard.Export.Resources"),
				Caption = ResourceDataManager.Get<string>("AclListViewClientCaptionText", "PeldeRel.Migration.Wizard.Export.Resources"),
				InstructionBottomText = ResourceDataManager.Get<string>("AclListViewClientInstructionWhenBrvIsDisabledText", "PeldeRel.Migration.Wizard.Export.Resources"),
				InstructionBottomButton1Text = ResourceDataManager.Get<string>("AclListViewInstructionButton2Text", "PeldeRel.Migration.Wizard.Export.Resources"),
				InstructionBottomButton1Key = "OpenGroupOverviewDmsClassic",
				Buttons = CreateAclButtonConfiguration(),
				Columns = CreateAclDataColumns(),
				GroupedColumns = CreateGroupedColumns()
			};
		}

		private IList<ButtonsFlowControlItem> CreateAclButtonConfiguration()
		{
			ButtonsFlowControlItem item = new ButtonsFlowControlItem
			{
				Key = "CloseDialog",
				Text = ResourceDataManager.Get<string>("DialogCloseText", "PeldeRel.Migration.Wizard.Export.Resources"),
				Enabled = true,
				Visible = true
			};
			return new List<ButtonsFlowControlItem>
			{
				item
			};
		}

		/// <summary>
		/// Five headers in the same order as the five cells filled in CreateAclDataEntries: name,
		/// description, rule, member, rights.
		/// </summary>
		private IList<ListMicropartColumn> CreateAclDataColumns()
		{
			List<ListMicropartColumn> columns = new List<ListMicropartColumn>();
			columns.Add(new ListMicropartColumn
			{
				Text = ResourceDataManager.Get<string>("AclListViewColumnNameText", "PeldeRel.Migration.Wizard.Export.Resources")
			});
			columns.Add(new ListMicropartColumn
			{
				Text = ResourceDataManager.Get<string>("AclListViewColumnDescriptionText", "PeldeRel.Migration.Wizard.Export.Resources")
			});
			columns.Add(new ListMicropartColumn
			{
				Text = ResourceDataManager.Get<string>("AclListViewColumnAssignmentText", "PeldeRel.Migration.Wizard.Export.Resources")
			});
			columns.Add(new ListMicropartColumn
			{
				Text = ResourceDataManager.Get<string>("AclListViewColumnMemberText", "PeldeRel.Migration.Wizard.Export.Resources")
			});
			columns.Add(new ListMicropartColumn
			{
				Text = ResourceDataManager.Get<string>("AclListViewColumnRightsText", "PeldeRel.Migration.Wizard.Export.Resources")
			});
			return columns;
		}

		/// <summary>
		/// Groups by the header fetched with the same resource key as the third column, so the
		/// group name equals that column's header text; keep the two keys in step.
		/// </summary>
		private IList<string> CreateGroupedColumns()
		{
			return new List<string>
			{
				ResourceDataManager.Get<string>("AclListViewColumnAssignmentText", "PeldeRel.Migration.Wizard.Export.Resources")
			};
		}

		/// <summary>
		/// Returns an empty list when no rules are available, and the dialog then opens with no
		/// rows.
		/// </summary>
		private static IList<ListMicropartDataEntry> CreateAclDataEntries(WorkItemBase parentWorkItem)
		{
			IList<ListMicropartDataEntry> dataEntries = new List<ListMicropartDataEntry>();
			IEnumerable<AclEntry> aclRules = GetAclRules(parentWorkItem.CommunicationWorkItem);
			if (aclRules == null)
			{
				return dataEntries;
			}
			foreach (AclEntry aclRule in aclRules)
			{
				ListMicropartDataEntry listMicropartDataEntry = new ListMicropartDataEntry
				{
					RowData = new object[5]
				};
				listMicropartDataEntry.RowData[0] = aclRule.Name;
				listMicropartDataEntry.RowData[1] = aclRule.Description;
				listMicropartDataEntry.RowData[2] = aclRule.Rule;
				listMicropartDataEntry.RowData[3] = aclRule.AclMember;
				listMicropartDataEntry.RowData[4] = aclRule.AclRights;
				dataEntries.Add(listMicropartDataEntry);
			}
			return dataEntries;
		}

		private static IEnumerable<AclEntry> GetAclRules(CommunicationWorkItem communicationWorkItem)
		{
			// The as-cast gives null when GetInspection returns null or an object of another type.
			// Either that or a null rule list makes this return null, which the caller turns into
			// an empty list.
			InspectionCheckAclRights inspectionCheckAclRights = communicationWorkItem.GetInspection("AclRights") as InspectionCheckAclRights;
			IList<AclEntry> aclRules = inspectionCheckAclRights?.AclRules;
			if (aclRules == null)
			{
				return null;
			}
			// Keeps only Mandant and Mandantengruppe entries; the filter is deferred and runs when
			// the caller's foreach enumerates it.
			return aclRules.Where((AclEntry x) => x.Type == AclEntryType.Mandant || x.Type == AclEntryType.Mandantengruppe);
		}
	}
}
