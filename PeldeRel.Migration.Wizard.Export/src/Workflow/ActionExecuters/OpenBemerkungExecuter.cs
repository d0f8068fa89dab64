/*
 * Shows a modal list of documents from the post-migration report whose remarks were longer than
 * the allowed length. Execute refreshes the report first, then adds a child ListMicropartWorkItem.
 * It configures that work item with resource texts, a close button and four columns, fills it with
 * one row per affected document and shows it. It shares its flow and layout with the
 * shortened-notes list, differing in the report list read, the resource keys and the workspace
 * key.
 */
using PeldeRel.Migration.Wizard.Base.Interface.BusinessObjects;
using PeldeRel.Migration.Wizard.Base.Workflow.ActionExecuters;
using Torderel.Framework.ServiceModel;
using Torderel.Framework.WorkItemModel;
using System.Collections.Generic;
using System.Threading.Tasks;
using PeldeRel.Migration.Wizard.Export.Workflow.Extensions;
using Torderel.Framework.Diagnostics;
using PeldeRel.Migration.Wizard.Export.Interface.BusinessObjects;
using Task = System.Threading.Tasks.Task;
using Torderel.Framework.ResourceDataModel;

namespace PeldeRel.Migration.Wizard.Export.Workflow.ActionExecuters
{
    public class OpenBemerkungExecuter : ActionExecuterBase
    {
        /// <summary>
        /// Set by the ServiceDependency attribute; the configuration methods use it without
        /// checking for null, so Execute relies on injection having happened.
        /// </summary>
        [ServiceDependency]
        public IResourceDataManager ResourceDataManager { get; set; }
        public override void Execute(WorkItem parentWorkItem, object parameter)
        {
            Guard.ArgumentNotNull(parentWorkItem, nameof(parentWorkItem));

            // Viewing the parent as WorkItemBase is what gives access to
            // PostMigrationReportWorkItem.
            var baseWorkItem = parentWorkItem.As<WorkItemBase>();

            // PostMigrationReportWorkItem auf aktuell halten (siehe IVSTO-1421)
            baseWorkItem.PostMigrationReportWorkItem.UpdateReport();

            // The list work item is a child of the parent; configuration and rows are set before
            // ShowDialog and not touched afterwards.
            var listMicropartWorkItem = parentWorkItem.WorkItems.AddNew<ListMicropartWorkItem>();
            listMicropartWorkItem.SetConfiguration(CreateListMicroPartConfiguration());
            // Runs after UpdateReport, so the rows come from the freshly refreshed report rather
            // than an earlier state.
            listMicropartWorkItem.SetDataEntries(CreateDataEntries(baseWorkItem));
            listMicropartWorkItem.ShowDialog();

        }
        /// <summary>
        /// The workspace key ends in Bemerkung to keep this list apart from the notes list, which
        /// uses the same window title resource.
        /// </summary>
        ListMicropartConfiguration CreateListMicroPartConfiguration()
        {

            return new ListMicropartConfiguration
            {
                WorkspaceKey = "PeldeRel.Migration.WorkspaceKeys.ListMicropart.Bemerkung",
                WindowTitle = ResourceDataManager.Get<string>("PostMigrationWorkListMicropartTitleText", "PeldeRel.Migration.Wizard.Export.Resources"),
                Caption = ResourceDataManager.Get<string>("DocumentsWithShortenBemerkungListViewCaptionText", "PeldeRel.Migration.Wizard.Export.Resources"),
                TopHint = ResourceDataManager.Get<string>("DocumentsWithShortenBemerkungListViewTopHintText", "PeldeRel.Migration.Wizard.Export.Resources"),
                Buttons = CreateButtonConfiguration(),
                Columns = CreateDataColumns()
            };
        }

        /// <summary>
        /// The single button is keyed CloseDialog, enabled and visible, so the dialog has no action
        /// other than closing.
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
        /// CreateDataEntries writes its cells by the same order.
        /// </summary>
        IList<ListMicropartColumn> CreateDataColumns()
        {

            return new List<ListMicropartColumn>()
            {
                new ListMicropartColumn() {Text = ResourceDataManager.Get<string>("DocumentsWithShortenBemerkungListViewColumnDocumentIdClassicText","PeldeRel.Migration.Wizard.Export.Resources")},
                new ListMicropartColumn() {Text = ResourceDataManager.Get<string>("DocumentsWithShortenBemerkungListViewColumnSubjectText","PeldeRel.Migration.Wizard.Export.Resources")},
                new ListMicropartColumn() {Text = ResourceDataManager.Get<string>("DocumentsWithShortenBemerkungListViewColumnClientNrText","PeldeRel.Migration.Wizard.Export.Resources")},
                new ListMicropartColumn() {Text = ResourceDataManager.Get<string>("DocumentsWithShortenBemerkungListViewColumnClientNameText","PeldeRel.Migration.Wizard.Export.Resources")}
            };

        }

        /// <summary>
        /// Maps each entry of DocumentsWithBemerkungMoreThanMaxLenChars to one row; with no entries
        /// the list is empty and the dialog shows no rows. For example, three affected documents
        /// give three rows of DocumentNrClassic, Description, ClientNr and ClientName, with
        /// Description shown as the subject.
        /// </summary>
        IList<ListMicropartDataEntry> CreateDataEntries(WorkItemBase parentWorkItem)
        {
            var listMicropartDataEntries = new List<ListMicropartDataEntry>();

            foreach (var entry in parentWorkItem.PostMigrationReportWorkItem.Report.DocumentsWithBemerkungMoreThanMaxLenChars)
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
