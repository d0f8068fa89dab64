/*
 * Opens a modal, read-only list of the classic system's active users. Execute adds a child list
 * work item and configures it from resource strings: window texts, one Close button and three
 * columns. It fills one row per user from the parameter and shows the dialog. The column order
 * must match the value order in each row.
 */
using System.Collections.Generic;
using PeldeRel.Migration.Wizard.Base.Interface.BusinessObjects;
using PeldeRel.Migration.Wizard.Base.Workflow.ActionExecuters;
using PeldeRel.Migration.Wizard.Interface.BusinessObjects;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.ResourceDataModel;
using Torderel.Framework.ServiceModel;
using Torderel.Framework.WorkItemModel;

namespace PeldeRel.Migration.Wizard.Workflow.ActionExecuters
{
  public class ShowActiveDmsClassicUsersActionExecuter : ActionExecuterBase
  {
    /// <summary>
    /// Set by the framework's service injection and must be present before Execute runs, because
    /// every text below is read through it.
    /// </summary>
    [ServiceDependency]
    public IResourceDataManager ResourceDataManager { get; set; }

    public override void Execute(WorkItem parentWorkItem, object parameter)
    {
      Guard.ArgumentNotNull(parentWorkItem, "parentWorkItem");

      // The list work item is created as a child of the parent's WorkItems collection.
      ListMicropartWorkItem listMicropartWorkItem = parentWorkItem.WorkItems.AddNew<ListMicropartWorkItem>();
      listMicropartWorkItem.SetConfiguration(CreateListMicroPartConfiguration());
      // A null parameter, or one that is not an IList<DmsClassicUser>, makes the loop in
      // CreateDataEntries throw NullReferenceException.
      listMicropartWorkItem.SetDataEntries(CreateDataEntries(parameter as IList<DmsClassicUser>));

      listMicropartWorkItem.ShowDialog();
    }

    private ListMicropartConfiguration CreateListMicroPartConfiguration()
    {
      var result = new ListMicropartConfiguration
      {
        WorkspaceKey = "PeldeRel.Migration.WorkspaceKeys.ListMicropart.ActiveDmsClassicUsers",
        WindowTitle = ResourceDataManager.Get<string>("ActiveDmsClassicUsersViewWindowTitleText", "PeldeRel.Migration.Wizard.Resources"),
        Caption = ResourceDataManager.Get<string>("ActiveDmsClassicUsersViewCaptionText", "PeldeRel.Migration.Wizard.Resources"),
        TopHint = ResourceDataManager.Get<string>("ActiveDmsClassicUsersViewTopHintText", "PeldeRel.Migration.Wizard.Resources"),
        InstructionBottomText = ResourceDataManager.Get<string>("ActiveDmsClassicUsersViewInstructionText", "PeldeRel.Migration.Wizard.Resources"),
        Buttons = CreateButtonConfiguration(),
        Columns = CreateDataColumns()
      };

      return result;
    }

    private IList<ButtonsFlowControlItem> CreateButtonConfiguration()
    {
      // The key CloseDialog is the same action name the other dialogs run to close the list.
      var closeButton = new ButtonsFlowControlItem
      {
        Key = "CloseDialog",
        Text = ResourceDataManager.Get<string>("DialogCloseText", "PeldeRel.Migration.Wizard.Resources"),
        Enabled = true,
        Visible = true
      };

      var buttons = new List<ButtonsFlowControlItem> {closeButton};

      return buttons;
    }

    private IList<ListMicropartColumn> CreateDataColumns()
    {
      var result = new List<ListMicropartColumn>()
      {
        new ListMicropartColumn {Text = ResourceDataManager.Get<string>("ActiveDmsClassicUsersViewColumnUserNameText", "PeldeRel.Migration.Wizard.Resources")},
        new ListMicropartColumn {Text = ResourceDataManager.Get<string>("ActiveDmsClassicUsersViewColumnFullUserNameText", "PeldeRel.Migration.Wizard.Resources")},
        new ListMicropartColumn {Text = ResourceDataManager.Get<string>("ActiveDmsClassicUsersViewColumnSystemText", "PeldeRel.Migration.Wizard.Resources")}
      };

      return result;
    }

    /// <summary>
    /// Rows get no Key, only RowData holding user name, full user name and system in column order;
    /// an empty list shows an empty dialog.
    /// </summary>
    private IList<ListMicropartDataEntry> CreateDataEntries(IList<DmsClassicUser> activeDmsClassicUsers)
    {
      IList<ListMicropartDataEntry> result = new List<ListMicropartDataEntry>();

      foreach (DmsClassicUser activeDmsClassicUser in activeDmsClassicUsers)
      {
        ListMicropartDataEntry dataEntry = new ListMicropartDataEntry
        {
          RowData = new object[]
          {
              activeDmsClassicUser.UserName,
              activeDmsClassicUser.FullUserName,
              activeDmsClassicUser.System
          }
        };

        result.Add(dataEntry);
      }

      return result;
    }
  }
}
