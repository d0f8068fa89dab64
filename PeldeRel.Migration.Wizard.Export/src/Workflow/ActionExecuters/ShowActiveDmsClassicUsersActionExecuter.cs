/*
 * Shows a read-only dialog listing active users of the legacy system. Execute creates a new list
 * micropart work item as a child of the parent. It configures the dialog's titles, hint texts, a
 * single close button and three columns from the export resources, fills it with one row per user
 * and shows it. All user-visible texts are read through the injected ResourceDataManager, so that
 * service must be set before Execute runs.
 */
using System.Collections.Generic;
using PeldeRel.Migration.Wizard.Base.Workflow.ActionExecuters;
using PeldeRel.Migration.Wizard.Export.Interface.BusinessObjects;
using PeldeRel.Migration.Wizard.Export.Workflow.Extensions;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.ResourceDataModel;
using Torderel.Framework.ServiceModel;
using Torderel.Framework.WorkItemModel;

namespace PeldeRel.Migration.Wizard.Export.Workflow.ActionExecuters
{
    /// <summary>
    /// Workflow action executer to show the active DMS classic users.
    /// </summary>
    public class ShowActiveDmsClassicUsersActionExecuter : ActionExecuterBase
    {
        /// <summary>
        /// ResourceData manager instance for accessing resources.
        /// </summary>
        [ServiceDependency]
        public IResourceDataManager ResourceDataManager { get; set; }

        /// <summary>
        ///   Execute this workflow action.
        /// </summary>
        /// <param name="parentWorkItem">The parent work item.</param>
        /// <param name="parameter">A parameter for the workflow action execution.</param>
        public override void Execute(WorkItem parentWorkItem, object parameter)
        {
            Guard.ArgumentNotNull(parentWorkItem, nameof(parentWorkItem));

            // Each call adds a new child work item to the parent, so every show builds its own
            // dialog instead of reusing an earlier one.
            ListMicropartWorkItem listMicropartWorkItem = parentWorkItem.WorkItems.AddNew<ListMicropartWorkItem>();
            // Configuration, then data entries, then ShowDialog: the dialog is shown only once
            // both are set.
            listMicropartWorkItem.SetConfiguration(CreateListMicroPartConfiguration());
            
            // The parameter must be a list of users; null or any other type makes the foreach in
            // CreateDataEntries throw NullReferenceException.
            var activeUsers = parameter as IList<DmsClassicUser>; 
            listMicropartWorkItem.SetDataEntries(CreateDataEntries(activeUsers));

            // Show the dialog
            listMicropartWorkItem.ShowDialog();
        }

        private ListMicropartConfiguration CreateListMicroPartConfiguration()
        {
            // The workspace key selects where the list view is shown; every text is looked up
            // under the same resource base name.
            return new ListMicropartConfiguration
            {
                WorkspaceKey = "PeldeRel.Migration.WorkspaceKeys.ListMicropart.ActiveDmsClassicUsers",
                WindowTitle = ResourceDataManager.Get<string>("ActiveDmsClassicUsersViewWindowTitleText", "PeldeRel.Migration.Wizard.Export.Resources"),
                Caption = ResourceDataManager.Get<string>("ActiveDmsClassicUsersViewCaptionText", "PeldeRel.Migration.Wizard.Export.Resources"),
                TopHint = ResourceDataManager.Get<string>("ActiveDmsClassicUsersViewTopHintText", "PeldeRel.Migration.Wizard.Export.Resources"),
                InstructionBottomText = ResourceDataManager.Get<string>("ActiveDmsClassicUsersViewInstructionText", "PeldeRel.Migration.Wizard.Export.Resources"),
                Buttons = CreateButtonConfiguration(),
                Columns = CreateDataColumns()
            };
        }

        private IList<Base.Interface.BusinessObjects.ButtonsFlowControlItem> CreateButtonConfiguration()
        {
            // Its key is the same CloseDialog action name other executers pass to ExecuteAction on
            // the list work item to close it.
            var closeDialogButton =
                new Base.Interface.BusinessObjects.ButtonsFlowControlItem
                {
                    Key = "CloseDialog",
                    Text = ResourceDataManager.Get<string>("DialogCloseText", "PeldeRel.Migration.Wizard.Export.Resources"),
                    Enabled = true,
                    Visible = true
                };

            return new List<Base.Interface.BusinessObjects.ButtonsFlowControlItem> { closeDialogButton };
        }

        private IList<ListMicropartColumn> CreateDataColumns()
        {
            // Column order must match the RowData order in CreateDataEntries: user name, full user
            // name, system.
            return new List<ListMicropartColumn>
            {
                new ListMicropartColumn { Text = ResourceDataManager.Get<string>("ActiveDmsClassicUsersViewColumnUserNameText", "PeldeRel.Migration.Wizard.Export.Resources") },
                new ListMicropartColumn { Text = ResourceDataManager.Get<string>("ActiveDmsClassicUsersViewColumnFullUserNameText", "PeldeRel.Migration.Wizard.Export.Resources") },
                new ListMicropartColumn { Text = ResourceDataManager.Get<string>("ActiveDmsClassicUsersViewColumnSystemText", "PeldeRel.Migration.Wizard.Export.Resources") }
            };
        }

        private IList<ListMicropartDataEntry> CreateDataEntries(IList<DmsClassicUser> activeDmsClassicUsers)
        {
            IList<ListMicropartDataEntry> listMicropartDataEntries = new List<ListMicropartDataEntry>();

            // An empty list produces a dialog with no rows.
            foreach (DmsClassicUser activeUser in activeDmsClassicUsers)
            {
                // Entries carry only RowData and no Key, so rows here cannot be matched to
                // selections the way the error dialogs' rows are.
                var listMicropartDataEntry = new ListMicropartDataEntry
                {
                    RowData = new object[]
                    {
                        activeUser.UserName,
                        activeUser.FullUserName,
                        activeUser.System
                    }
                };

                listMicropartDataEntries.Add(listMicropartDataEntry);
            }

            return listMicropartDataEntries;
        }
    }
}
