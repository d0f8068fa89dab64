/*
 * Opens a list dialog of the invalid filing areas reported by the requirements inspection. Execute
 * adds a new ListMicropartWorkItem under the parent and gives it a title, caption, top hint,
 * bottom instruction text, four columns and a close button. It then fills the list with one keyed
 * row per invalid area and shows it. The rows come from the first InspectionAreasDmsClassic in the
 * requirements report, and an absent inspection yields an empty dialog.
 */
using System.Collections.Generic;
using System.Linq;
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
	public class OpenInvalidAreasDmsClassicActionExecuter : ActionExecuterBase
	{
		/// <summary>
		/// Injected by the service container and used for every text in the dialog, so it must be
		/// set before Execute runs.
		/// </summary>
		[ServiceDependency]
		public IResourceDataManager ResourceDataManager { get; set; }

		public override void Execute(WorkItem parentWorkItem, object parameter)
		{
			Guard.ArgumentNotNull(parentWorkItem, "parentWorkItem");

			var listMicropartWorkItem = parentWorkItem.WorkItems.AddNew<ListMicropartWorkItem>();

			listMicropartWorkItem.SetConfiguration(this.CreateConfiguration());
			listMicropartWorkItem.SetDataEntries(CreateDataEntries(parentWorkItem.As<WorkItemBase>()));
			listMicropartWorkItem.ShowDialog();
		}

        /// <summary>
        /// Unlike the other list dialogs here, this configuration also sets InstructionBottomText.
        /// </summary>
        private ListMicropartConfiguration CreateConfiguration()
        {
            return new ListMicropartConfiguration()
            { 
                WorkspaceKey = "PeldeRel.Migration.WorkspaceKeys.ListMicropart.InvalidAreasDmsClassic",
                WindowTitle = this.ResourceDataManager.Get<string>("InvalidAreasInspectionDialogWindowTitleText", "PeldeRel.Migration.Wizard.Resources"),
                Caption = this.ResourceDataManager.Get<string>("InvalidAreasInspectionDialogCaptionText", "PeldeRel.Migration.Wizard.Resources"),
                TopHint = this.ResourceDataManager.Get<string>("InvalidAreasInspectionDialogTopHintText", "PeldeRel.Migration.Wizard.Resources"),
                InstructionBottomText = this.ResourceDataManager.Get<string>("InvalidAreasInspectionDialogInstructionText", "PeldeRel.Migration.Wizard.Resources"),
                Columns = CreateColumns(),
                Buttons = CreateButtons()
            };
        }

        /// <summary>
        /// Headers come in the order AreaId, AreaName, then the client-related and
        /// case-file-related document counts, matching CreateRowData position by position.
        /// </summary>
        private IList<ListMicropartColumn> CreateColumns()
        {
            return new List<ListMicropartColumn>()
            {
                new ListMicropartColumn 
                {
                    Text = this.ResourceDataManager.Get<string>("InvalidAreasInspectionDialogColumnAreaIdText", "PeldeRel.Migration.Wizard.Resources")
                },

                new ListMicropartColumn 
                {
                    Text = this.ResourceDataManager.Get<string>("InvalidAreasInspectionDialogColumnAreaNameText", "PeldeRel.Migration.Wizard.Resources")
                },

                new ListMicropartColumn
                {
                    Text = this.ResourceDataManager.Get<string>("InvalidAreasInspectionDialogColumnDocumentCountClientRelatedText", "PeldeRel.Migration.Wizard.Resources")
                },

                new ListMicropartColumn
                {
                    Text = this.ResourceDataManager.Get<string>("InvalidAreasInspectionDialogColumnDocumentCountCaseFileRelatedText", "PeldeRel.Migration.Wizard.Resources")
                }
            };
        }

	    private IList<ButtonsFlowControlItem> CreateButtons()
	    {
	        return new List<ButtonsFlowControlItem>()
	        {
	            new ButtonsFlowControlItem
	            {
	                Key = "CloseDialog",
	                Text = this.ResourceDataManager.Get<string>("DialogCloseText", "PeldeRel.Migration.Wizard.Resources"),
	                Enabled = true,
	                Visible = true
	            }
	        };
	    }

		/// <summary>
		/// Builds one entry per invalid area, keyed by the area's Guid, with row values from
		/// CreateRowData.
		/// </summary>
		private static IList<ListMicropartDataEntry> CreateDataEntries(WorkItemBase parentWorkItem)
		{
			IList<ListMicropartDataEntry> inspectionAreasDmsClassicEntries = new List<ListMicropartDataEntry>();

			// FirstOrDefault picks the first inspection of that type and ignores any later one;
			// the as cast only narrows the item already matched.
			var inspectionAreasDmsClassic = parentWorkItem.RequirementsReportWorkItem.Report.Inspections
					.FirstOrDefault(x => x is InspectionAreasDmsClassic) as InspectionAreasDmsClassic;

			// With no such inspection the method returns an empty list, not null, so ShowDialog
			// still runs with no rows.
			if (inspectionAreasDmsClassic == null)
			{
				return inspectionAreasDmsClassicEntries;
			}
			foreach (var areaClassic in inspectionAreasDmsClassic.InvalidAreasClassic)
			{
				var dataEntry = new ListMicropartDataEntry
					{
						Key = areaClassic.Guid,
						RowData = CreateRowData(areaClassic)
					};
				inspectionAreasDmsClassicEntries.Add(dataEntry);
			}

			return inspectionAreasDmsClassicEntries;
		}

		/// <summary>
		/// Returns Id, Name, DocumentCountClientRelated and DocumentCountCaseFileRelated, in that
		/// order. An area with Id 12, name A and counts 3 and 0 becomes the row 12, A, 3, 0 under
		/// the four headers.
		/// </summary>
		private static object[] CreateRowData(AreaClassic areaClassic)
		{
			return new List<object> 
            { 
                areaClassic.Id, 
                areaClassic.Name, 
                areaClassic.DocumentCountClientRelated, 
                areaClassic.DocumentCountCaseFileRelated
            }.ToArray();
		}
	}
}
