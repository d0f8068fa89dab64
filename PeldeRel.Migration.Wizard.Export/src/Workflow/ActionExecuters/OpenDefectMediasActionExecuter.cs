/*
 * Shows a modal list of the defective media reported by the requirements check. Execute creates a
 * child ListMicropartWorkItem and sets a configuration with one close button and a single name
 * column. It then sets one row per medium and shows the dialog. The rows come from the first
 * InspectionDefectMediaState among the requirements report's inspections.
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
	public class OpenDefectMediasActionExecuter : ActionExecuterBase
	{
		[ServiceDependency]
		public IResourceDataManager ResourceDataManager
		{
			get;
			set;
		}

		/// <summary>
		/// The parameter is not used.
		/// </summary>
		public override void Execute(WorkItem parentWorkItem, object parameter)
		{
			Guard.ArgumentNotNull(parentWorkItem, "parentWorkItem");
			ListMicropartWorkItem listMicropartWorkItem = parentWorkItem.WorkItems.AddNew<ListMicropartWorkItem>();
			listMicropartWorkItem.SetConfiguration(CreateListMicroPartConfiguration());
			listMicropartWorkItem.SetDataEntries(CreateDataEntries(parentWorkItem.As<WorkItemBase>()));
			listMicropartWorkItem.ShowDialog();
		}

		private ListMicropartConfiguration CreateListMicroPartConfiguration()
		{
			// Unlike the other two list dialogs here, this one sets no grouped columns.
			return new ListMicropartConfiguration
			{
				WorkspaceKey = "PeldeRel.Migration.WorkspaceKeys.ListMicropart.DefectMedias",
				WindowTitle = ResourceDataManager.Get<string>("DefectMediasListViewTitleText", "PeldeRel.Migration.Wizard.Export.Resources"),
				Caption = ResourceDataManager.Get<string>("DefectMediasListViewCaptionText", "PeldeRel.Migration.Wizard.Export.Resources"),
				TopHint = ResourceDataManager.Get<string>("DefectMediasListViewTopHintText", "PeldeRel.Migration.Wizard.Export.Resources"),
				Buttons = CreateButtonConfiguration(),
				Columns = CreateDataColumns()
			};
		}

		private IList<ButtonsFlowControlItem> CreateButtonConfiguration()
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
		/// A single column, so each row carries exactly one cell, the medium's name.
		/// </summary>
		private IList<ListMicropartColumn> CreateDataColumns()
		{
			return new List<ListMicropartColumn>
			{
				new ListMicropartColumn
				{
					Text = ResourceDataManager.Get<string>("DefectMediasListViewColumnNameText", "PeldeRel.Migration.Wizard.Export.Resources")
				}
			};
		}

		private static IList<ListMicropartDataEntry> CreateDataEntries(WorkItemBase parentWorkItem)
		{
			IList<ListMicropartDataEntry> dataEntries = new List<ListMicropartDataEntry>();
			// Only the first inspection of this type is used, and any later ones are ignored.
			// RequirementsReportWorkItem, Report and Inspections are read without null checks.
			InspectionDefectMediaState inspectionDefectMediaState = parentWorkItem.RequirementsReportWorkItem.Report.Inspections.FirstOrDefault((InspectionState x) => x is InspectionDefectMediaState) as InspectionDefectMediaState;
			// Without such an inspection the list stays empty and the dialog shows no rows.
			if (inspectionDefectMediaState == null)
			{
				return dataEntries;
			}
			// Each entry becomes its own row in list order; duplicates are listed as often as they
			// occur.
			foreach (string defectMedia in inspectionDefectMediaState.DefectMedias)
			{
				ListMicropartDataEntry dataEntry = new ListMicropartDataEntry
				{
					RowData = new object[1] { defectMedia }
				};
				dataEntries.Add(dataEntry);
			}
			return dataEntries;
		}
	}
}
