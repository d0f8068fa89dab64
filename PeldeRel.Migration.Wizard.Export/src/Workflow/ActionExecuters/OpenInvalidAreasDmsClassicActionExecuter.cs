/*
 * Shows a modal list of filing areas that the areas inspection found invalid, with each area's
 * document count split into client-related and case-file-related. Execute creates a child list
 * work item under the parent and configures it with localized texts, an instruction text, four
 * columns and a close button. It then fills the list and opens it as a dialog. Rows come from the
 * first InspectionAreasDmsClassic in the requirements report, and each row carries the area's Guid
 * as its key. Without such an inspection the dialog opens empty. The configuration methods need
 * the injected resource manager, while the row methods are static.
 */
using System.Collections.Generic;
using System.Linq;
using PeldeRel.Migration.Wizard.Base.Interface.BusinessObjects;
using PeldeRel.Migration.Wizard.Base.Workflow.ActionExecuters;
using PeldeRel.Migration.Wizard.Export.Interface.BusinessObjects;
using PeldeRel.Migration.Wizard.Export.Workflow.Extensions;
using Torderel.Framework.ResourceDataModel;
using Torderel.Framework.ServiceModel;
using Torderel.Framework.WorkItemModel;
namespace PeldeRel.Migration.Wizard.Export.Workflow.ActionExecuters
{
    public class OpenInvalidAreasDmsClassicActionExecuter : ActionExecuterBase
    {
        /// <summary>
        /// Set by the service container and used for every visible text in this dialog.
        /// </summary>
        [ServiceDependency]
        public IResourceDataManager ResourceDataManager { get; set; }
        public override void Execute(WorkItem parentWorkItem, object parameter)
        {
            Torderel.Framework.Diagnostics.Guard.ArgumentNotNull(parentWorkItem, nameof(parentWorkItem));
            var listMicropartWorkItem = parentWorkItem.WorkItems.AddNew<ListMicropartWorkItem>();
            listMicropartWorkItem.SetConfiguration(CreateConfiguration());
            listMicropartWorkItem.SetDataEntries(CreateDataEntries(parentWorkItem.As<WorkItemBase>()));
            listMicropartWorkItem.ShowDialog();
        }
        /// <summary>
        /// Unlike the other list dialogs here, this one also sets InstructionBottomText, from its
        /// own resource.
        /// </summary>
        private ListMicropartConfiguration CreateConfiguration()
        {
            return new ListMicropartConfiguration
            {
                WorkspaceKey = "PeldeRel.Migration.WorkspaceKeys.ListMicropart.InvalidAreasDmsClassic",
                WindowTitle = ResourceDataManager.Get<string>(nameof(Resources.InvalidAreasInspectionDialogWindowTitleText), "PeldeRel.Migration.Wizard.Export.Resources"),
                Caption = ResourceDataManager.Get<string>(nameof(Resources.InvalidAreasInspectionDialogCaptionText), "PeldeRel.Migration.Wizard.Export.Resources"),
                TopHint = ResourceDataManager.Get<string>(nameof(Resources.InvalidAreasInspectionDialogTopHintText), "PeldeRel.Migration.Wizard.Export.Resources"),
                InstructionBottomText = ResourceDataManager.Get<string>(nameof(Resources.InvalidAreasInspectionDialogInstructionText), "PeldeRel.Migration.Wizard.Export.Resources"),
                Columns = CreateColumns(),
                Buttons = CreateButtons()
            };
        }
        /// <summary>
        /// The four headers follow the order of the values CreateRowData produces: id, name,
        /// client-related count, case-file-related count.
        /// </summary>
        private IList<ListMicropartColumn> CreateColumns()
        {
            return new List<ListMicropartColumn>
            {
                new ListMicropartColumn
                {
                    Text = ResourceDataManager.Get<string>(nameof(Resources.InvalidAreasInspectionDialogColumnAreaIdText), "PeldeRel.Migration.Wizard.Export.Resources")
                },
                new ListMicropartColumn
                {
                    Text = ResourceDataManager.Get<string>(nameof(Resources.InvalidAreasInspectionDialogColumnAreaNameText), "PeldeRel.Migration.Wizard.Export.Resources")
                },
                new ListMicropartColumn
                {
                    Text = ResourceDataManager.Get<string>(nameof(Resources.InvalidAreasInspectionDialogColumnDocumentCountClientRelatedText), "PeldeRel.Migration.Wizard.Export.Resources")
                },
                new ListMicropartColumn
                {
                    Text = ResourceDataManager.Get<string>(nameof(Resources.InvalidAreasInspectionDialogColumnDocumentCountCaseFileRelatedText), "PeldeRel.Migration.Wizard.Export.Resources")
                },
            };
        }
        /// <summary>
        /// Close is the only button, so the dialog offers no actions on the listed areas.
        /// </summary>
        private IList<ButtonsFlowControlItem> CreateButtons()
        {
            return new List<ButtonsFlowControlItem>
            {
                new ButtonsFlowControlItem
                {
                    Key = "CloseDialog",
                    Text = ResourceDataManager.Get<string>(nameof(Resources.DialogCloseText), "PeldeRel.Migration.Wizard.Export.Resources"),
                    Enabled = true,
                    Visible = true
                }
            };
        }
        private static IList<ListMicropartDataEntry> CreateDataEntries(WorkItemBase parentWorkItem)
        {
            IList<ListMicropartDataEntry> dataEntries = new List<ListMicropartDataEntry>();
            // The type test inside FirstOrDefault ensures that the as cast succeeds whenever a
            // match exists, so null here means the report has no such inspection. If there are
            // several, only the first one is listed.
            var inspectionAreasDmsClassic = parentWorkItem.RequirementsReportWorkItem.Report.Inspections.FirstOrDefault(x => x is InspectionAreasDmsClassic) as InspectionAreasDmsClassic;
            if (inspectionAreasDmsClassic == null)
            {
                return dataEntries;
            }
            foreach (AreaClassic areaClassic in inspectionAreasDmsClassic.InvalidAreasClassic)
            {
                // The row key is the area's Guid, which the other list dialogs here leave unset.
                // The visible values come from CreateRowData.
                var tableRow = new ListMicropartDataEntry {Key = areaClassic.Guid, RowData = CreateRowData(areaClassic)};
                dataEntries.Add(tableRow);
            }
            return dataEntries;
        }
        /// <summary>
        /// Builds the four values in column order. For an area with id 7, 12 client-related
        /// documents and 3 case-file-related documents, the row reads 7, its name, 12, 3.
        /// </summary>
        private static object[] CreateRowData(AreaClassic areaClassic)
        {
            var dataValues = new List<object>
            {
                areaClassic.Id,
                areaClassic.Name,
                areaClassic.DocumentCountClientRelated,
                areaClassic.DocumentCountCaseFileRelated,
            };
            return dataValues.ToArray();
        }
    }
}
