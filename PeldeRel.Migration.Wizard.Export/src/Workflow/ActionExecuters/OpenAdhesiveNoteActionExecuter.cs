/*
 * Shows a modal list of documents from the post-migration report whose notes were longer than the
 * allowed length. Execute first refreshes the report on the parent's PostMigrationReportWorkItem.
 * It then adds a child ListMicropartWorkItem and gives it a configuration built from resource
 * texts, with one close button and four columns. It fills that work item with one row per report
 * entry and shows it as a dialog. Row cells are placed by index in the same order as the columns,
 * so the two lists must change together.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using PeldeRel.Migration.Wizard.Base.Interface.BusinessObjects;
using PeldeRel.Migration.Wizard.Base.Workflow.ActionExecuters;
using PeldeRel.Migration.Wizard.Export.Interface.BusinessObjects;
using PeldeRel.Migration.Wizard.Export.Workflow.Extensions;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.ResourceDataModel;
using Torderel.Framework.ServiceModel;
using Torderel.Framework.WorkItemModel;
using Task = System.Threading.Tasks.Task;

namespace PeldeRel.Migration.Wizard.Export.Workflow.ActionExecuters
{
    public class OpenAdhesiveNoteActionExecuter : ActionExecuterBase
    {
        /// <summary>
        /// Set through the ServiceDependency attribute before Execute runs; every configuration
        /// method below dereferences it without a null check.
        /// </summary>
        [ServiceDependency]
        public IResourceDataManager ResourceDataManager { get; set; }
        public override void Execute(WorkItem parentWorkItem, object parameter)
        {
            Guard.ArgumentNotNull(parentWorkItem, nameof(parentWorkItem));

            // The report and its refresh are only reachable through WorkItemBase, so the parent is
            // viewed as that type first.
            var baseWorkItem = parentWorkItem.As<WorkItemBase>();

            // PostMigrationReportWorkItem auf aktuell halten (siehe IVSTO-1421)
            baseWorkItem.PostMigrationReportWorkItem.UpdateReport();

            // The list is created as a child of the parent work item, and configuration and rows
            // are both handed over before ShowDialog; nothing is passed to it after the dialog
            // opens.
            var listMicropartWorkItem = parentWorkItem.WorkItems.AddNew<ListMicropartWorkItem>(); 
            listMicropartWorkItem.SetConfiguration(CreateListMicroPartConfiguration());
            // Reads the report only after the refresh above, so the rows reflect the report as it
            // stands when the action runs.
            listMicropartWorkItem.SetDataEntries(CreateDataEntries(baseWorkItem));
            listMicropartWorkItem.ShowDialog();

        }
        /// <summary>
        /// All texts come from the Export resources; the workspace key is specific to this list,
        /// which keeps it apart from the remarks list that shares the same title resource.
        /// </summary>
        ListMicropartConfiguration CreateListMicroPartConfiguration()
        {

            return new ListMicropartConfiguration
            {
                WorkspaceKey = "PeldeRel.Migration.WorkspaceKeys.ListMicropart.AdhesiveNote",
                WindowTitle = ResourceDataManager.Get<string>("PostMigrationWorkListMicropartTitleText", "PeldeRel.Migration.Wizard.Export.Resources"),
                Caption = ResourceDataManager.Get<string>("DocumentsWithShortenNotesListViewCaptionText", "PeldeRel.Migration.Wizard.Export.Resources"),
                TopHint = ResourceDataManager.Get<string>("DocumentsWithShortenNotesListViewTopHintText", "PeldeRel.Migration.Wizard.Export.Resources"),
                Buttons = CreateButtonConfiguration(),
                Columns = CreateDataColumns()
            };
        }

        /// <summary>
        /// The dialog offers exactly one button, keyed CloseDialog and always enabled and visible,
        /// so closing is its only action.
        /// </summary>
        IList<ButtonsFlowControlItem> CreateButtonConfiguration()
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
        /// Header order is classic document number, subject, client number, client name;
        /// CreateDataEntries fills RowData by the same indices.
        /// </summary>
        IList<ListMicropartColumn> CreateDataColumns()
        {

            return new List<ListMicropartColumn>()
            {
                new ListMicropartColumn() {Text = ResourceDataManager.Get<string>("DocumentsWithShortenNotesListViewColumnDocumentIdClassicText","PeldeRel.Migration.Wizard.Export.Resources")},
                new ListMicropartColumn() {Text = ResourceDataManager.Get<string>("DocumentsWithShortenNotesListViewColumnSubjectText","PeldeRel.Migration.Wizard.Export.Resources")},
                new ListMicropartColumn() {Text = ResourceDataManager.Get<string>("DocumentsWithShortenNotesListViewColumnClientNrText","PeldeRel.Migration.Wizard.Export.Resources")},
                new ListMicropartColumn() {Text = ResourceDataManager.Get<string>("DocumentsWithShortenNotesListViewColumnClientNameText","PeldeRel.Migration.Wizard.Export.Resources")}
            };

        }

        /// <summary>
        /// Turns each entry of DocumentsWithNotesMoreThanMaxLenChars into one four-cell row; an
        /// empty report list yields an empty list, so the dialog opens with no rows. For example,
        /// two affected documents give two rows, each holding DocumentNrClassic, Description,
        /// ClientNr and ClientName, with Description shown under the subject header.
        /// </summary>
        IList<ListMicropartDataEntry> CreateDataEntries(WorkItemBase parentWorkItem)
        {
            var listMicropartDataEntries = new List<ListMicropartDataEntry>();

            foreach (var entry in parentWorkItem.PostMigrationReportWorkItem.Report.DocumentsWithNotesMoreThanMaxLenChars)
            {
                var listMicropartDataEntry = new ListMicropartDataEntry();

                listMicropartDataEntry.RowData = new object[] {
                    entry.DocumentNrClassic,
                    entry.Description,
                    entry.ClientNr,
                    entry.ClientName
                };

                listMicropartDataEntries.Add(listMicropartDataEntry);
            }
            return listMicropartDataEntries;
        }
    }
}
