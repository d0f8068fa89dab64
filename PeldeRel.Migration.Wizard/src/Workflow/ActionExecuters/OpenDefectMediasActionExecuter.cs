/*
 * Shows the storage media flagged by the defect media inspection, one per row, in a single-column
 * modal list that has only a close button. Execute builds the configuration and the rows from the
 * requirements report, then opens the dialog. Unlike the access rule list, it neither refreshes
 * the report nor shows a wait dialog, so the list reflects whatever the report held last.
 */
using System.Collections.Generic;
using System.Linq;
using PeldeRel.Migration.Wizard.Interface;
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
    /// <summary>
    /// Klasse <see cref="OpenDefectMediasActionExecuter"/>
    /// </summary>
    public class OpenDefectMediasActionExecuter : ActionExecuterBase
    {
        #region Constants

        /// <summary>
        /// Every text lookup in this class reads from this resource project.
        /// </summary>
        private const string ResourceProjectName = "PeldeRel.Migration.Wizard.Resources";

        private const string WorkspaceKeyDefectMediaList = "PeldeRel.Migration.WorkspaceKeys.ListMicropart.DefectMedias";

        #endregion

        #region Properties

        /// <summary>
        /// Must be injected before Execute, because every configuration builder reads from it.
        /// </summary>
        [ServiceDependency]
        public IResourceDataManager ResourceDataManager { get; set; }

        #endregion

        #region Methods

        public override void Execute(WorkItem parentWorkItem, object parameter)
        {
            Guard.ArgumentNotNull(parentWorkItem, nameof(parentWorkItem));

            var listMicroPartWorkItem = parentWorkItem.WorkItems.AddNew<ListMicropartWorkItem>();

            listMicroPartWorkItem.SetConfiguration(CreateListMicroPartConfiguration());
            listMicroPartWorkItem.SetDataEntries(CreateDataEntries(parentWorkItem.As<WorkItemBase>()));

            listMicroPartWorkItem.ShowDialog();
        }


        /// <summary>
        /// This layout has a top hint but no instruction buttons and no column grouping.
        /// </summary>
        private ListMicropartConfiguration CreateListMicroPartConfiguration()
        {
            return new ListMicropartConfiguration
            {
                WorkspaceKey = WorkspaceKeyDefectMediaList,
                WindowTitle = ResourceDataManager.Get<string>("DefectMediasListViewTitleText", ResourceProjectName),
                Caption = ResourceDataManager.Get<string>("DefectMediasListViewCaptionText", ResourceProjectName),
                TopHint = ResourceDataManager.Get<string>("DefectMediasListViewTopHintText", ResourceProjectName),
                Buttons = CreateButtonConfiguration(),
                Columns = CreateDataColumns()
            };
        }

        private IList<ButtonsFlowControlItem> CreateButtonConfiguration()
        {
            var closeButtonItem = new ButtonsFlowControlItem { Key = nameof(ButtonKeys.CloseDialog), Text = ResourceDataManager.Get<string>("DialogCloseText", ResourceProjectName), Enabled = true, Visible = true };

            return new List<ButtonsFlowControlItem> { closeButtonItem };
        }

        /// <summary>
        /// The single column matches the one-cell rows built in CreateDataEntries.
        /// </summary>
        private IList<ListMicropartColumn> CreateDataColumns()
        {
            return new List<ListMicropartColumn>
            {
                new() { Text = ResourceDataManager.Get<string>("DefectMediasListViewColumnNameText", ResourceProjectName) }
            };
        }

        /// <summary>
        /// Uses the first inspection in the report that is an InspectionDefectMediaState. If there
        /// is none, an empty list is returned and the dialog opens with no rows.
        /// </summary>
        private static IList<ListMicropartDataEntry> CreateDataEntries(WorkItemBase parentWorkItem)
        {
            IList<ListMicropartDataEntry> dataEntries = new List<ListMicropartDataEntry>();

            var inspectionDefectMediaState = parentWorkItem.RequirementsReportWorkItem.Report.Inspections.FirstOrDefault(x => x is InspectionDefectMediaState) as InspectionDefectMediaState;

            if (inspectionDefectMediaState is null)
            {
                return dataEntries;
            }

            foreach (var defectMedia in inspectionDefectMediaState.DefectMedias)
            {
                // Each defect media object goes into the only cell as it is, without conversion to
                // text.
                var listMicroPartDataEntry = new ListMicropartDataEntry { RowData = new object[] { defectMedia } };
                dataEntries.Add(listMicroPartDataEntry);
            }

            return dataEntries;
        }
        #endregion
    }
}
