/*
 * Opens a list dialog of the Frist documents held in the post-migration report. Execute first asks
 * the post-migration report work item to update its report. It then adds a new
 * ListMicropartWorkItem under the parent and gives it titles, a single close button and five
 * columns. Finally it fills the list with one row per FristDocumentsDms entry and shows it. Column
 * headers and row values are matched by position, so both lists must keep the same order.
 */
using System.Collections.Generic;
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
    public class OpenFristDocumentsExecuter : ActionExecuterBase
    {
        /// <summary>
        /// Set by the service container through ServiceDependency. Every title, hint, button text
        /// and column header is looked up through it, so it must be set before Execute runs.
        /// </summary>
        [ServiceDependency]
        public IResourceDataManager ResourceDataManager { get; set; }

        public override void Execute(WorkItem parentWorkItem, object parameter)
        {
            Guard.ArgumentNotNull(parentWorkItem, "parentWorkItem");

            WorkItemBase workItem = parentWorkItem.As<WorkItemBase>();
            // Runs before the entries are built, so CreateDataEntries reads the report as it
            // stands after this call.
            workItem.PostMigrationReportWorkItem.UpdateReport();
            // A new child work item is added on every call; nothing here reuses or removes one
            // from an earlier call.
            var listMicropartWorkItem = parentWorkItem.WorkItems.AddNew<ListMicropartWorkItem>();

            listMicropartWorkItem.SetConfiguration(this.CreateListMicroPartConfiguration());
            listMicropartWorkItem.SetDataEntries(CreateDataEntries(workItem));

            listMicropartWorkItem.ShowDialog();
        }

       

        private ListMicropartConfiguration CreateListMicroPartConfiguration()
        {
            return new ListMicropartConfiguration
            {
                WorkspaceKey = "PeldeRel.Migration.WorkspaceKeys.ListMicropart.FristDocuments",
                WindowTitle = this.ResourceDataManager.Get<string>("PostMigrationWorkListMicropartTitleText", "PeldeRel.Migration.Wizard.Resources"),
                Caption = this.ResourceDataManager.Get<string>("FristDocumentsDmsListViewCaptionText", "PeldeRel.Migration.Wizard.Resources"),
                TopHint = this.ResourceDataManager.Get<string>("FristDocumentsDmsListViewTopHintText", "PeldeRel.Migration.Wizard.Resources"),
                Buttons = CreateButtonConfiguration(),
                Columns = CreateDataColumns()
            };
        }

        /// <summary>
        /// Only a close button keyed CloseDialog is offered, so the dialog has no save or action
        /// button.
        /// </summary>
        private IList<ButtonsFlowControlItem> CreateButtonConfiguration()
        {
            var closeButton = new ButtonsFlowControlItem
            {
                Key = "CloseDialog",
                Text = this.ResourceDataManager.Get<string>("DialogCloseText", "PeldeRel.Migration.Wizard.Resources"),
                Enabled = true,
                Visible = true
            };

            return new List<ButtonsFlowControlItem>()
            {
                closeButton
            };
        }

        /// <summary>
        /// Headers come in the order DocumentIdClassic, Subject, ClientNr, ClientName and Date;
        /// CreateDataEntries fills RowData in the same order.
        /// </summary>
        private IList<ListMicropartColumn> CreateDataColumns()
        {
            return new List<ListMicropartColumn>()
            {
                new ListMicropartColumn
                {
                    Text = this.ResourceDataManager.Get<string>("FristDocumentsDmsListViewColumnDocumentIdClassicText", "PeldeRel.Migration.Wizard.Resources"),
                },


                 new ListMicropartColumn
                {
                    Text = this.ResourceDataManager.Get<string>("FristDocumentsDmsListViewColumnSubjectText", "PeldeRel.Migration.Wizard.Resources"),
                },

                new ListMicropartColumn
                {
                    Text = this.ResourceDataManager.Get<string>("FristDocumentsDmsListViewColumnClientNrText", "PeldeRel.Migration.Wizard.Resources"),
                },

                new ListMicropartColumn
                {
                    Text = this.ResourceDataManager.Get<string>("FristDocumentsDmsListViewColumnClientNameText", "PeldeRel.Migration.Wizard.Resources"),
                },

                new ListMicropartColumn
                {
                    Text = this.ResourceDataManager.Get<string>("FristDocumentsDmsListViewColumnDateText", "PeldeRel.Migration.Wizard.Resources"),
                 }
            };
        }


        /// <summary>
        /// Builds one entry per FristDocumentsDms item without setting a Key. An empty collection
        /// gives an empty list and so a dialog with no rows.
        /// </summary>
        private static IList<ListMicropartDataEntry> CreateDataEntries(WorkItemBase parentWorkItem)
            {
                IList<ListMicropartDataEntry> fristDocumentsEntries = new List<ListMicropartDataEntry>();
                foreach (var documentsDms in parentWorkItem.PostMigrationReportWorkItem.Report.FristDocumentsDms)
                {
                    var dataEntry = new ListMicropartDataEntry();
                    // Position matters: DokuNr, Description, MandantenNummer, MandantenName, then
                    // the date. The date uses the fixed pattern dd.MM.yyyy with literal dots, so
                    // day 7 of month 3 shows as 07.03 followed by the four-digit year.
                    dataEntry.RowData = new object[]
                    { 
                        documentsDms.DokuNr,
                        documentsDms.Description,
                        documentsDms.MandantenNummer,
                        documentsDms.MandantenName,
                        documentsDms.Date.ToString("dd.MM.yyyy", System.Globalization.CultureInfo.CurrentCulture),

                    };

                    fristDocumentsEntries.Add(dataEntry);
                }

                return fristDocumentsEntries;
            }
   }
}
