/*
 * Shows a modal two-column list of access rules with missing rights and the documents each one
 * concerns, built from the requirements report held by the parent work item. Execute configures a
 * list dialog, fills it with rows from the first InspectionMissingAclRightsState found in that
 * report, and shows it. Unlike the client-file list, the rows are built directly on the calling
 * thread without a wait dialog, and nothing is kept between calls.
 */
using System.Collections.Generic;
using System.Linq;

using PeldeRel.HelperLibrary.Interface.Recorder.Implementation;
using PeldeRel.Migration.Wizard.Base.Interface.BusinessObjects;
using PeldeRel.Migration.Wizard.Base.Workflow.ActionExecuters;
using PeldeRel.Migration.Wizard.Interface.BusinessObjects;
using PeldeRel.Migration.Wizard.Workflow.Extensions;
using PeldeRel.OpCodes;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.ResourceDataModel;
using Torderel.Framework.ServiceModel;
using Torderel.Framework.WorkItemModel;


namespace PeldeRel.Migration.Wizard.Workflow.ActionExecuters
{
    public class OpenMissingAclRightsListActionExecuter : ActionExecuterBase
    {
        #region Public Properties

        /// <summary>
        /// Injected by the framework; supplies all texts from the
        /// "PeldeRel.Migration.Wizard.Resources" set.
        /// </summary>
        [ServiceDependency]
        public IResourceDataManager ResourceDataManager { get; set; }
        #endregion

        #region Public Methods

        public override void Execute(WorkItem parentWorkItem, object parameter)
        {
            Guard.ArgumentNotNull(parentWorkItem, "parentWorkItem");

            var workItem = parentWorkItem.WorkItems.AddNew<ListMicropartWorkItem>();

            workItem.SetConfiguration(CreateAclListMicroPartConfiguration());
            // Rows are built here, synchronously, after the configuration is set and before the
            // dialog opens.
            workItem.SetDataEntries(CreateAclDataEntries(parentWorkItem.As<WorkItemBase>()));

            workItem.ShowDialog();
        }

        #endregion

        #region Private Methods

        private ListMicropartConfiguration CreateAclListMicroPartConfiguration()
        {
            // Besides title and caption, this layout has a top hint, an instruction text and a
            // link text, but no grouping; the only button is "CloseDialog".
            return new ListMicropartConfiguration
            {
                WorkspaceKey = "PeldeRel.Migration.WorkspaceKeys.ListMicropart.MissingAclRights",

                WindowTitle = ResourceDataManager.Get<string>("MissingAclRightsListViewTitleText", "PeldeRel.Migration.Wizard.Resources"),
                Caption = ResourceDataManager.Get<string>("MissingAclRightsListViewCaptionText", "PeldeRel.Migration.Wizard.Resources"),
                
                TopHint = ResourceDataManager.Get<string>("MissingAclRightsListViewTopHintText", "PeldeRel.Migration.Wizard.Resources"),
                InstructionText = ResourceDataManager.Get<string>("MissingAclRightsListViewInstructionText", "PeldeRel.Migration.Wizard.Resources"),
                InstructionLinkText = ResourceDataManager.Get<string>("MissingAclRightsListViewInstructionLinkText", "PeldeRel.Migration.Wizard.Resources"),

                Buttons = CreateAclButtonConfiguration(),
                Columns = CreateAclDataColumns(),
            };
        }

        private IList<ButtonsFlowControlItem> CreateAclButtonConfiguration()
        {
            var dialogButton = new ButtonsFlowControlItem
            {
                Key = "CloseDialog",
                
                Text = ResourceDataManager.Get<string>("DialogCloseText", "PeldeRel.Migration.Wizard.Resources"),
                Enabled = true,
                Visible = true
            };
            
            return new List<ButtonsFlowControlItem>() { dialogButton};
        }

        private IList<ListMicropartColumn> CreateAclDataColumns()
        {
            // Two columns that match the two-cell RowData built in CreateAclDataEntries: ACL name
            // first, then documents.
            return new List<ListMicropartColumn>()
            {
                new ListMicropartColumn
                {
                    Text = ResourceDataManager.Get<string>("MissingAclRightsListViewColumnNameText", "PeldeRel.Migration.Wizard.Resources")
                },
                new ListMicropartColumn
                {
                    Text = ResourceDataManager.Get<string>("MissingAclRightsListViewColumnDocumentsText", "PeldeRel.Migration.Wizard.Resources")
                }
            };
        }

        private static IList<ListMicropartDataEntry> CreateAclDataEntries(WorkItemBase parentWorkItem)
        {
            IList<ListMicropartDataEntry> dataEntries = new List<ListMicropartDataEntry>();

            // Only the first inspection of type InspectionMissingAclRightsState is used, so any
            // further ones in the report are ignored. If there is none, the dialog gets an empty
            // list rather than null.
            var inspection = parentWorkItem.RequirementsReportWorkItem.Report.Inspections.FirstOrDefault(x => x is InspectionMissingAclRightsState) as InspectionMissingAclRightsState;
            if (inspection == null)
            {
                return dataEntries;
            }

            // One row per entry; the Documents value goes into its cell unchanged.
            foreach (var missingAclEntry in inspection.MissingAclRightsEntries)
            {
                var listViewItem = new ListMicropartDataEntry();
                {
                    // Cell order must match CreateAclDataColumns; e.g. an entry with AclName "X"
                    // becomes the row ["X", Documents].
                    listViewItem.RowData = new object[]
                    {
                        missingAclEntry.AclName,
                        missingAclEntry.Documents
                    };
                }

                dataEntries.Add(listViewItem);
            }
            return dataEntries;
        }
        #endregion
    }
}
