/*
 * Opens a list dialog of document access rights taken from the post-migration report, one row per
 * entry, grouped by the access-list name column. Execute reads an optional boolean from its
 * parameter and uses it to pick between two configurations. They differ only in title, caption and
 * bottom instruction texts. Both share the workspace key, the close button, the bottom button key
 * and the same four columns. The rows are built the same way in either case. The report is read as
 * it stands, without calling UpdateReport first.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.ResourceDataModel;
using Torderel.Framework.ServiceModel;
using Torderel.Framework.WorkItemModel;
using PeldeRel.Migration.Wizard.Base.Interface.BusinessObjects;
using PeldeRel.Migration.Wizard.Base.Workflow.ActionExecuters;
using PeldeRel.Migration.Wizard.Export.Interface.BusinessObjects;
using PeldeRel.Migration.Wizard.Export.Workflow.Extensions;

namespace PeldeRel.Migration.Wizard.Export.Workflow.ActionExecuters
{
    public class OpenDocumentAclsActionExecuter : ActionExecuterBase
    {
        private const string ResourcesNamespace = "PeldeRel.Migration.Wizard.Export.Resources";

        /// <summary>
        /// Injected by the framework; every header, title and button text below is fetched through
        /// it, so it must be set before Execute runs.
        /// </summary>
        [ServiceDependency]
        public IResourceDataManager ResourceDataManager { get; set; }

        public override void Execute(WorkItem parentWorkItem, object parameter)
        {
            // A null parameter counts as false, which selects the second configuration. A non-null
            // parameter must be a boxed bool; any other type makes the cast throw
            // InvalidCastException.
            var canSetAclsOnMetadata = (bool) (parameter ?? false);

            var workItem = parentWorkItem.WorkItems.AddNew<ListMicropartWorkItem>();
            workItem.SetConfiguration(this.CreateAclListMicroPartConfiguration(canSetAclsOnMetadata));
            // The rows do not depend on the flag; only the texts around the list change.
            workItem.SetDataEntries(CreateAclDataEntries(parentWorkItem.As<WorkItemBase>()));
            workItem.ShowDialog();
        }

        private ListMicropartConfiguration CreateAclListMicroPartConfiguration(bool canSetAclsOnMetadata)
        {
            if (canSetAclsOnMetadata)
            {
                return ListMicroPartConfigurationWhenCanSetAclsOnMetadataIsTrue();
            }

            return ListMicroPartConfigurationWhenCanSetAclsOnMetadataIsFalse();
        }

        /// <summary>
        /// The bottom instruction area gets a button whose key "OpenGroupOverviewDmsClassic"
        /// identifies it to the dialog. Its text comes from the same resource key as in the other
        /// configuration.
        /// </summary>
        private ListMicropartConfiguration ListMicroPartConfigurationWhenCanSetAclsOnMetadataIsTrue()
        {
            return new ListMicropartConfiguration
            {
                WorkspaceKey = "PeldeRel.Migration.WorkspaceKeys.ListMicropart.DocumentAcls",
                WindowTitle = ResourceDataManager.Get<string>("AclListViewTitleText", ResourcesNamespace),
                Caption = ResourceDataManager.Get<string>("AclDocumentListViewCaptionText", ResourcesNamespace),
                InstructionBottomText = ResourceDataManager.Get<string>("AclDocumentListViewInstructionBottomText", ResourcesNamespace),
                InstructionBottomButton1Text = ResourceDataManager.Get<string>("AclDocumentListViewInstructionBottomButton2Text", ResourcesNamespace),
                InstructionBottomButton1Key = "OpenGroupOverviewDmsClassic",
                Buttons = CreateAclButtonConfiguration(),
                Columns = CreateAclDataColumnsWhenCanSetAclsOnMetadataIsTrue(),
                GroupedColumns = CreateGroupedColumnsWhenCanSetAclsOnMetadataIsTrue()
            };
        }

        /// <summary>
        /// Matches the configuration above except for the title, caption and instruction resource
        /// keys. The workspace key, buttons, columns and grouping are built the same way.
        /// </summary>
        private ListMicropartConfiguration ListMicroPartConfigurationWhenCanSetAclsOnMetadataIsFalse()
        {
            return new ListMicropartConfiguration
            {
                WorkspaceKey = "PeldeRel.Migration.WorkspaceKeys.ListMicropart.DocumentAcls",
                WindowTitle = ResourceDataManager.Get<string>("AclDocumentListViewTitleWhenBrvIsDisabledText", ResourcesNamespace),
                Caption = ResourceDataManager.Get<string>("AclDocumentListViewCaptionWhenBrvIsDisabledText", ResourcesNamespace),
                InstructionBottomText = ResourceDataManager.Get<string>("AclDocumentListViewInstructionWhenBrvIsDisabledText", ResourcesNamespace),
                InstructionBottomButton1Text = ResourceDataManager.Get<string>("AclDocumentListViewInstructionBottomButton2Text", ResourcesNamespace),
                InstructionBottomButton1Key = "OpenGroupOverviewDmsClassic",
                Buttons = CreateAclButtonConfiguration(),
                Columns = CreateAclDataColumnsWhenCanSetAclsOnMetadataIsFalse(),
                GroupedColumns = CreateGroupedColumnsWhenCanSetAclsOnMetadataIsFalse()
            };
        }

        /// <summary>
        /// Returns a single close button keyed "CloseDialog", always enabled and visible; both
        /// configurations call this.
        /// </summary>
        private IList<ButtonsFlowControlItem> CreateAclButtonConfiguration()
        {
            var buttonClose = new ButtonsFlowControlItem
            {
                Key = "CloseDialog",
                Text = ResourceDataManager.Get<string>("DialogCloseText", ResourcesNamespace),
                Enabled = true,
                Visible = true
            };

            return new List<ButtonsFlowControlItem> { buttonClose };
        }

        private IList<ListMicropartColumn> CreateAclDataColumnsWhenCanSetAclsOnMetadataIsTrue()
        {
            // Column order must match the RowData order in CreateAclDataEntries: name,
            // description, member, rights.
            return new List<ListMicropartColumn>
            {   new ListMicropartColumn
                {
                    Text = ResourceDataManager.Get<string>("AclDocumentListViewColumnAclText", ResourcesNamespace)
                },
                new ListMicropartColumn
                {
                    Text = ResourceDataManager.Get<string>("AclDocumentListViewColumnDescriptionText", ResourcesNamespace)
                },
                new ListMicropartColumn
                {
                    Text = ResourceDataManager.Get<string>("AclDocumentListViewColumnAclMemberText", ResourcesNamespace)
                },
                new ListMicropartColumn
                {
                    Text = ResourceDataManager.Get<string>("AclDocumentListViewColumnAclRightsText", ResourcesNamespace)
                }
            };
        }

        private IList<ListMicropartColumn> CreateAclDataColumnsWhenCanSetAclsOnMetadataIsFalse()
        {
            // Builds the same four headers from the same resource keys as the method above, in the
            // same order.
            return new List<ListMicropartColumn>
            {   new ListMicropartColumn
                {
                    Text = ResourceDataManager.Get<string>("AclDocumentListViewColumnAclText", ResourcesNamespace)
                },
                new ListMicropartColumn
                {
                    Text = ResourceDataManager.Get<string>("AclDocumentListViewColumnDescriptionText", ResourcesNamespace)
                },
                new ListMicropartColumn
                {
                    Text = ResourceDataManager.Get<string>("AclDocumentListViewColumnAclMemberText", ResourcesNamespace)
                },
                new ListMicropartColumn
                {
                    Text = ResourceDataManager.Get<string>("AclDocumentListViewColumnAclRightsText", ResourcesNamespace)
                }
            };
        }

        private List<string> CreateGroupedColumnsWhenCanSetAclsOnMetadataIsTrue()
        {
            // Groups by header text, the same resource string as the first column. As a result,
            // all entries with the same access-list name fall under one group.
            return new List<string> { ResourceDataManager.Get<string>("AclDocumentListViewColumnAclText", ResourcesNamespace) };
        }

        private List<string> CreateGroupedColumnsWhenCanSetAclsOnMetadataIsFalse()
        {
            return new List<string> { ResourceDataManager.Get<string>("AclDocumentListViewColumnAclText", ResourcesNamespace) };
        }

        private static IList<ListMicropartDataEntry> CreateAclDataEntries(WorkItemBase parentWorkItem)
        {
            var result = new List<ListMicropartDataEntry>();

            // The explicit AclEntry loop variable casts each element of DocumentAclEntries. An
            // empty collection gives an empty list, and entries keep their report order.
            foreach (AclEntry aclEntry in parentWorkItem.PostMigrationReportWorkItem.Report.DocumentAclEntries)
            {
                var dataEntry = new ListMicropartDataEntry();

                // Each row holds exactly four cells, one per column defined above; adding a column
                // requires adding a cell here in the same position.
                dataEntry.RowData = new object[]
                {
                    aclEntry.Name, aclEntry.Description, aclEntry.AclMember, aclEntry.AclRights
                };

                result.Add(dataEntry);
            }

            return result;
        }
    }
}
