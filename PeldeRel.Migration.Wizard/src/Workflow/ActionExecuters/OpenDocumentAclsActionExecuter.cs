/*
 * Shows a modal list of the document access-control entries collected by the post-migration
 * report, with one of two layouts chosen by a flag passed in as the action parameter. Execute
 * turns the parameter into that flag and creates a child list work item. It gives the work item a
 * configuration from one of two builders, attaches rows read from the report, and opens it as a
 * dialog. Both builders share the window title, size, workspace key and close button; they differ
 * in caption, hints, first column header, grouping and bottom buttons. All text and the button
 * icon come from the injected resource manager, which must be set before Execute runs.
 */
namespace PeldeRel.Migration.Wizard.Workflow.ActionExecuters
{
    using Base.Workflow.ActionExecuters;
    using Torderel.Framework.ResourceDataModel;
    using Torderel.Framework.ServiceModel;
    using Torderel.Framework.WorkItemModel;
    using Torderel.Framework.Windows.Forms;
    using Interface.BusinessObjects;
    using System.Collections.Generic;
    using System.Drawing;
    using Extensions;

    /// <summary>
    /// The OpenDocumentAclsActionExecuter displays the PE-DMS and Central-Archives ACLs during migration process.
    /// </summary>
    public class OpenDocumentAclsActionExecuter : ActionExecuterBase
    {
        #region Private members

        /// <summary>
        /// The default dialog width.
        /// </summary>
        private const int DefaultWidth = 950;

        /// <summary>
        /// The default dialog height.
        /// </summary>
        private const int DefaultHeight = 550;

        /// <summary>
        /// The default dialog size.
        /// </summary>
        private static readonly Size DefaultSize = new Size(950, 550);

        #endregion

        #region Public properties

        /// <summary>
        /// Gets or sets the ResourceDataManager.
        /// Auto injected by the Framework IoC container.
        /// </summary>
        [ServiceDependency]
        public IResourceDataManager ResourceDataManager { get; set; }

        #endregion

        #region Public methods

        /// <summary>
        /// Describes the action logic to be executed as part of a transition logic implementation.
        /// </summary>
        /// <param name="parentWorkItem">
        /// Represents the actual <see cref="Torderel.Framework.WorkItemModel.WorkItem"/> that acts as a base structural element of a client application.
        /// Main responsibilities of WorkItems: <br/>
        /// - Can open other WorkItems by means of layout, config-settings, etc. <br/>
        /// - Enables a isolated scope for states, serivces, etc.
        /// </param>
        /// <param name="parameter">Additional parameters that customize the action, for example BrvEnabled True/False.</param>
        public override void Execute(WorkItem parentWorkItem, object parameter)
        {
            // A null parameter yields false and a boxed bool yields its value; any other object
            // type makes the cast throw InvalidCastException before anything is created.
            var isBrvEnabled = (bool?)parameter ?? false;
            // The list work item is added to the parent's WorkItems collection, so it is created
            // inside the parent's scope rather than standing alone.
            var aclListMicroPartWorkItem = parentWorkItem.WorkItems.AddNew<ListMicropartWorkItem>();
            // The whole configuration, including the five column headers and the grouping, is
            // built here before any rows are attached.
            aclListMicroPartWorkItem.SetConfiguration(this.CreateAclListMicroPartConfiguration(isBrvEnabled));
            // Rows are read from the parent viewed as WorkItemBase, whose post-migration report
            // supplies the entries; the static helper does not depend on the resource manager.
            aclListMicroPartWorkItem.SetDataEntries(CreateAclDataEntries(parentWorkItem.As<WorkItemBase>()));
            aclListMicroPartWorkItem.ShowDialog();
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Creates the ACL list item micro part configuration.
        /// </summary>
        /// <param name="isBrvEnabled">True if brv is enabled, otherwise false.</param>
        /// <returns>Returns the list item micro part configuration for the acl list view.</returns>
        private ListMicropartConfiguration CreateAclListMicroPartConfiguration(bool isBrvEnabled)
        {
            // The flag selects one of two complete configurations rather than adjusting a shared
            // one, so a change to common settings must be made in both builders.
            if (isBrvEnabled)
            {
                return this.ListMicroPartConfigurationWhenBrvIsEnabled();
            }

            return this.ListMicroPartConfigurationWhenBrvIsDisabled();
        }

        /// <summary>
        /// Creates the ACL list item micro part configuration when brv is enabled.
        /// </summary>
        /// <returns>Returns the list item micro part configuration for the acl list view.</returns>
        private ListMicropartConfiguration ListMicroPartConfigurationWhenBrvIsEnabled()
        {
            // Enabled layout with two bottom buttons: button 1 carries the "OpenBrv" key and an
            // icon scaled through DpiDrawUtil, and button 2 carries the group-overview key.
            // Caption, top hint and instruction text use the plain resource keys, while the
            // "WhenBrvIsDisabled" variants belong to the other builder.
            return new ListMicropartConfiguration
            {
                WorkspaceKey = "PeldeRel.Migration.WorkspaceKeys.ListMicropart.DocumentAcl",
                DefaultSize = DefaultSize,
                WindowTitle = this.ResourceDataManager.Get<string>("AclListViewTitleText", "PeldeRel.Migration.Wizard.Resources"),
                Caption = this.ResourceDataManager.Get<string>("AclDocumentListViewCaptionText", "PeldeRel.Migration.Wizard.Resources"),
                TopHint = this.ResourceDataManager.Get<string>("AclDocumentListViewTopHintText", "PeldeRel.Migration.Wizard.Resources"),
                InstructionBottomText = this.ResourceDataManager.Get<string>("AclDocumentListViewInstructionBottomText", "PeldeRel.Migration.Wizard.Resources"),
                InstructionBottomButton1Text = this.ResourceDataManager.Get<string>("AclDocumentListViewInstructionBottomButton1Text", "PeldeRel.Migration.Wizard.Resources"),
                InstructionBottomButton1Image = DpiDrawUtil.GetScaledImageFromIcon(this.ResourceDataManager.Get<Icon>("PI_Rechteverwaltung_ImageIcon", "PeldeRel.Migration.Wizard.Resources")),
                InstructionBottomButton1Key = "OpenBrv",
                InstructionBottomButton2Text = this.ResourceDataManager.Get<string>("AclDocumentListViewInstructionBottomButton2Text", "PeldeRel.Migration.Wizard.Resources"),
                InstructionBottomButton2Key = "OpenGroupOverviewDmsClassic",
                Buttons = this.CreateAclButtonConfiguration(),
                Columns = this.CreateAclDataColumnsWhenBrvIsEnabled(),
                GroupedColumns = this.CreateGroupedColumnsWhenBrvIsEnabled()
            };
        }

        /// <summary>
        /// Creates the ACL list item micro part configuration when brv is disabled.
        /// </summary>
        /// <returns>Returns the list item micro part configuration for the acl list view.</returns>
        private ListMicropartConfiguration ListMicroPartConfigurationWhenBrvIsDisabled()
        {
            // Disabled layout with one bottom button: the group-overview action moves into slot 1
            // but reuses the button 2 text resource and key, and it has no image. As a result,
            // both layouts report the same "OpenGroupOverviewDmsClassic" key for that action,
            // whichever slot it sits in.
            return new ListMicropartConfiguration
            {
                WorkspaceKey = "PeldeRel.Migration.WorkspaceKeys.ListMicropart.DocumentAcl",
                DefaultSize = DefaultSize,
                WindowTitle = this.ResourceDataManager.Get<string>("AclListViewTitleText", "PeldeRel.Migration.Wizard.Resources"),
                Caption = this.ResourceDataManager.Get<string>("AclDocumentListViewCaptionWhenBrvIsDisabledText", "PeldeRel.Migration.Wizard.Resources"),
                TopHint = this.ResourceDataManager.Get<string>("AclDocumentListViewTopHintWhenBrvIsDisabledText", "PeldeRel.Migration.Wizard.Resources"),
                InstructionBottomText = this.ResourceDataManager.Get<string>("AclDocumentListViewInstructionWhenBrvIsDisabledText", "PeldeRel.Migration.Wizard.Resources"),
                InstructionBottomButton1Text = this.ResourceDataManager.Get<string>("AclDocumentListViewInstructionBottomButton2Text", "PeldeRel.Migration.Wizard.Resources"),
                InstructionBottomButton1Key = "OpenGroupOverviewDmsClassic",
                Buttons = this.CreateAclButtonConfiguration(),
                Columns = this.CreateAclDataColumnsWhenBrvIsDisabled(),
                GroupedColumns = this.CreateGroupedColumnsWhenBrvIsDisabled()
            };
        }

        /// <summary>
        /// Creates the ACL button configuration.
        /// </summary>
        /// <returns>Returns the button configuration of the acl list view.</returns>
        private IList<Base.Interface.BusinessObjects.ButtonsFlowControlItem> CreateAclButtonConfiguration()
        {
            // The only footer button closes the dialog and is always enabled and visible; both
            // layouts call this builder.
            Base.Interface.BusinessObjects.ButtonsFlowControlItem closeDialogButtonConfiguration = new Base.Interface.BusinessObjects.ButtonsFlowControlItem
            {
                Key = "CloseDialog",
                Text = this.ResourceDataManager.Get<string>("DialogCloseText", "PeldeRel.Migration.Wizard.Resources"),
                Enabled = true,
                Visible = true
            };

            // Each call returns a new list, so the two configurations never share a button list
            // instance.
            return new List<Base.Interface.BusinessObjects.ButtonsFlowControlItem> { closeDialogButtonConfiguration };
        }

        /// <summary>
        /// Creates the ACL data columns.
        /// </summary>
        /// <returns>Returns the column configuration when brv is enabled.</returns>
        private IList<ListMicropartColumn> CreateAclDataColumnsWhenBrvIsEnabled()
        {
            // Column order is fixed and matches, by position, the RowData array built in
            // CreateAclDataEntries: security area, ACL, description, member, rights.
            List<ListMicropartColumn> gridColumns = new List<ListMicropartColumn>
            {
                new ListMicropartColumn
                {
                    // This header text is read again in CreateGroupedColumnsWhenBrvIsEnabled, so
                    // the grouped-column entry equals this column's text.
                    Text = this.ResourceDataManager.Get<string>("AclDocumentListViewColumnSecurityAreaText", "PeldeRel.Migration.Wizard.Resources")
                },
                new ListMicropartColumn
                {
                    Text = this.ResourceDataManager.Get<string>("AclDocumentListViewColumnAclText", "PeldeRel.Migration.Wizard.Resources")
                },
                new ListMicropartColumn
                {
                    Text = this.ResourceDataManager.Get<string>("AclDocumentListViewColumnDescriptionText", "PeldeRel.Migration.Wizard.Resources")
                },
                new ListMicropartColumn
                {
                    Text = this.ResourceDataManager.Get<string>("AclDocumentListViewColumnAclMemberText", "PeldeRel.Migration.Wizard.Resources")
                },
                new ListMicropartColumn
                {
                    Text = this.ResourceDataManager.Get<string>("AclDocumentListViewColumnAclRightsText", "PeldeRel.Migration.Wizard.Resources")
                }
            };

            return gridColumns;
        }

        /// <summary>
        /// Creates the ACL data columns.
        /// </summary>
        /// <returns>Returns the column configuration when brv is disabled.</returns>
        private IList<ListMicropartColumn> CreateAclDataColumnsWhenBrvIsDisabled()
        {
            // This list is identical to the enabled version except for the resource key of the
            // first header; the other four columns and their order stay the same.
            List<ListMicropartColumn> gridColumns = new List<ListMicropartColumn>
            {
                new ListMicropartColumn
                {
                    // The same resource key is used in CreateGroupedColumnsWhenBrvIsDisabled, so
                    // grouping refers to this first column in the disabled layout.
                    Text = this.ResourceDataManager.Get<string>("AclDocumentListViewColumnSecurityAreaWhenBrsIsDisabledText", "PeldeRel.Migration.Wizard.Resources")
                },
                new ListMicropartColumn
                {
                    Text = this.ResourceDataManager.Get<string>("AclDocumentListViewColumnAclText", "PeldeRel.Migration.Wizard.Resources")
                },
                new ListMicropartColumn
                {
                    Text = this.ResourceDataManager.Get<string>("AclDocumentListViewColumnDescriptionText", "PeldeRel.Migration.Wizard.Resources")
                },
                new ListMicropartColumn
                {
                    Text = this.ResourceDataManager.Get<string>("AclDocumentListViewColumnAclMemberText", "PeldeRel.Migration.Wizard.Resources")
                },
                new ListMicropartColumn
                {
                    Text = this.ResourceDataManager.Get<string>("AclDocumentListViewColumnAclRightsText", "PeldeRel.Migration.Wizard.Resources")
                }
            };

            return gridColumns;
        }

        /// <summary>
        /// Creates the list of grouped columns for the list view.
        /// </summary>
        /// <returns>Returns the list of grouped columns.</returns>
        private List<string> CreateGroupedColumnsWhenBrvIsEnabled()
        {
            // Grouping is given as header text rather than an index. Because this reads the same
            // resource key as the first column header, the rows end up grouped under that first
            // column; changing one key without the other breaks the link.
            return new List<string>
            {
                this.ResourceDataManager.Get<string>("AclDocumentListViewColumnSecurityAreaText", "PeldeRel.Migration.Wizard.Resources")
            };
        }

        /// <summary>
        /// Creates the list of grouped columns for the list view.
        /// </summary>
        /// <returns>Returns the list of grouped columns.</returns>
        private List<string> CreateGroupedColumnsWhenBrvIsDisabled()
        {
            // Reads the same key as the first header of the disabled column list, which keeps the
            // grouping tied to that column.
            return new List<string>
            {
                this.ResourceDataManager.Get<string>("AclDocumentListViewColumnSecurityAreaWhenBrsIsDisabledText", "PeldeRel.Migration.Wizard.Resources")
            };
        }

        /// <summary>
        /// Creates the acl data entries.
        /// </summary>
        /// <param name="parentWorkItem">The parent work item.</param>
        /// <returns>Returns the list with acl data entries.</returns>
        private static IList<ListMicropartDataEntry> CreateAclDataEntries(WorkItemBase parentWorkItem)
        {
            // If the report holds no entries, the loop does not run and an empty list is returned,
            // so the dialog opens with no rows.
            IList<ListMicropartDataEntry> listMicropartDataEntries = new List<ListMicropartDataEntry>();

            // Entries are taken in the order the report enumerates them. If the report work item,
            // its report or its entry collection is null, the member access or foreach throws
            // NullReferenceException.
            foreach (var aclEntry in parentWorkItem.PostMigrationReportWorkItem.Report.DocumentAclEntries)
            {
                var dataEntry = new ListMicropartDataEntry();
                
                // The five values line up by position with the five configured columns. The first
                // and second cells both carry aclEntry.Name, placing it under the security-area
                // column and the ACL column.
                dataEntry.RowData = new object[] { aclEntry.Name, aclEntry.Name, aclEntry.Description, aclEntry.AclMember, aclEntry.AclRights };
                listMicropartDataEntries.Add(dataEntry);
            }

            // The list is returned as built, with one data entry per report entry and no sorting
            // or filtering.
            return listMicropartDataEntries;
        }

        #endregion
    }
}
