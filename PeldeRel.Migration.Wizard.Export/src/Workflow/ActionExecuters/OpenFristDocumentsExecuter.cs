/*
 * Shows a modal list of documents with deadlines, taken from the post-migration report. Execute
 * refreshes that report first. It then creates a child list work item under the parent, gives it a
 * configuration built from localized resources and one row per report entry, and opens it as a
 * dialog. The configuration builders depend on the injected resource manager, so that manager has
 * to be set before Execute runs. The row builder is static and only reads the report.
 */
using System.Collections.Generic;
using PeldeRel.Migration.ServiceContracts.BusinessObjects;
using PeldeRel.Migration.Wizard.Base.Workflow.ActionExecuters;
using PeldeRel.Migration.Wizard.Export.Interface.BusinessObjects;
using PeldeRel.Migration.Wizard.Export.Workflow.Extensions;
using Torderel.Framework.ServiceModel;
using Torderel.Framework.WorkItemModel;
using Torderel.Framework.ResourceDataModel;
using PeldeRel.Migration.Wizard.Base.Interface.BusinessObjects;
namespace PeldeRel.Migration.Wizard.Export.Workflow.ActionExecuters
{
    public class OpenFristDocumentsExecuter : ActionExecuterBase
    {
        /// <summary>
        /// Set by the service container. Every text in the dialog is looked up through this
        /// manager, so if it is missing, building the configuration ends in a null reference.
        /// </summary>
        [ServiceDependency]
        public IResourceDataManager ResourceDataManager { get; set; }
        public override void Execute(WorkItem parentWorkItem, object parameter)
        {
            Torderel.Framework.Diagnostics.Guard.ArgumentNotNull(parentWorkItem, nameof(parentWorkItem));
            var workItem = parentWorkItem.As<WorkItemBase>();
            // The report is refreshed before the rows are built so that the list reflects its
            // current content rather than what it held when it was last filled.
            workItem.PostMigrationReportWorkItem.UpdateReport();
            // The dialog's work item is added to the parent's work item collection as a child.
            // Both its configuration and its rows are set before ShowDialog opens it.
            var listMicropartWorkItem = parentWorkItem.WorkItems.AddNew<ListMicropartWorkItem>();
            listMicropartWorkItem.SetConfiguration(CreateListMicroPartConfiguration());
            listMicropartWorkItem.SetDataEntries(CreateDataEntries(workItem));
            listMicropartWorkItem.ShowDialog();
        }
        private ListMicropartConfiguration CreateListMicroPartConfiguration()
        {
            return new ListMicropartConfiguration
            {
                WorkspaceKey = "PeldeRel.Migration.WorkspaceKeys.ListMicropart.FristDocuments",
                WindowTitle = ResourceDataManager.Get<string>(nameof(Resources.PostMigrationWorkListMicropartTitleText), "PeldeRel.Migration.Wizard.Export.Resources"),
                Caption = ResourceDataManager.Get<string>(nameof(Resources.FristDocumentsDmsListViewCaptionText), "PeldeRel.Migration.Wizard.Export.Resources"),
                TopHint = ResourceDataManager.Get<string>(nameof(Resources.FristDocumentsDmsListViewTopHintText), "PeldeRel.Migration.Wizard.Export.Resources"),
                Buttons = CreateButtonConfiguration(),
                Columns = CreateDataColumns()
            };
        }
        private IList<ButtonsFlowControlItem> CreateButtonConfiguration()
        {
            var button = new ButtonsFlowControlItem
            {
                Key = "CloseDialog",
                Text = ResourceDataManager.Get<string>(nameof(Resources.DialogCloseText), "PeldeRel.Migration.Wizard.Export.Resources"),
                Enabled = true,
                Visible = true
            };
            return new List<ButtonsFlowControlItem> { button };
        }
        /// <summary>
        /// There are five columns, in the same order as the five values in each row built by
        /// CreateDataEntries. Adding, removing or reordering a column needs the same change there.
        /// </summary>
        private IList<ListMicropartColumn> CreateDataColumns()
        {
            return new List<ListMicropartColumn>
            {
                new ListMicropartColumn
                {
                    Text = ResourceDataManager.Get<string>(nameof(Resources.FristDocumentsDmsListViewColumnDocumentIdClassicText), "PeldeRel.Migration.Wizard.Export.Resources")
                },
                new ListMicropartColumn
                {
                    Text = ResourceDataManager.Get<string>(nameof(Resources.FristDocumentsDmsListViewColumnSubjectText), "PeldeRel.Migration.Wizard.Export.Resources")
                },
                new ListMicropartColumn
                {
                    Text = ResourceDataManager.Get<string>(nameof(Resources.FristDocumentsDmsListViewColumnClientNrText), "PeldeRel.Migration.Wizard.Export.Resources")
                },
                new ListMicropartColumn
                {
                    Text = ResourceDataManager.Get<string>(nameof(Resources.FristDocumentsDmsListViewColumnClientNameText), "PeldeRel.Migration.Wizard.Export.Resources")
                },
                new ListMicropartColumn
                {
                    Text = ResourceDataManager.Get<string>(nameof(Resources.FristDocumentsDmsListViewColumnDateText), "PeldeRel.Migration.Wizard.Export.Resources")
                }
            };
        }
        private static IList<ListMicropartDataEntry> CreateDataEntries(WorkItemBase parentWorkItem)
        {
            IList<ListMicropartDataEntry> dataEntries =
                 new List<ListMicropartDataEntry>();
            // If the report has no deadline documents, the dialog opens with no rows.
            foreach (FristDocumentsDms fristDocument in parentWorkItem.PostMigrationReportWorkItem.Report.FristDocumentsDms)
            {
                var tableRow = new ListMicropartDataEntry();
                // The subject value comes from an explicit cast of the entry to
                // OptionalMigrationWorkType and shows its Description. The date is written as a
                // two-digit day, a two-digit month and a four-digit year joined by dots. The dots
                // are literal, so the culture passed in does not change them.
                tableRow.RowData = new object[]
                {
                    fristDocument.DokuNr,
                    ((OptionalMigrationWorkType)fristDocument).Description,
                    fristDocument.MandantenNummer,
                    fristDocument.MandantenName,
                    fristDocument.Date.ToString("dd.MM.yyyy", System.Globalization.CultureInfo.CurrentCulture)
                };
                dataEntries.Add(tableRow);
            }
            return dataEntries;
        }
    }
}
