/*
 * Loads the access rules for areas, folders and registers from the communication work item's
 * AclRights inspection and shows them in a list dialog. Execute stores the parent work item and
 * runs GetAclDataEntries behind a wait dialog. That callback fills AclRules, which Execute then
 * reads to build both the configuration and the rows. The boolean parameter decides whether the
 * bottom instructions offer the rights-management button. Whether any rule has a destination
 * domain switches columns and rows together between a six-cell and a nine-cell layout.
 */
namespace PeldeRel.Migration.Wizard.Workflow.ActionExecuters
{
  using System;
  using System.Collections.Generic;
  using System.Drawing;
  using System.Linq;
  using PeldeRel.Migration.Wizard.Base.Interface.BusinessObjects;
  using PeldeRel.Migration.Wizard.Base.Interface.Resources;
  using PeldeRel.Migration.Wizard.Base.Workflow;
  using PeldeRel.Migration.Wizard.Base.Workflow.ActionExecuters;
  using PeldeRel.Migration.Wizard.Interface;
  using PeldeRel.Migration.Wizard.Interface.BusinessObjects;
  using PeldeRel.Migration.Wizard.Resources;
  using Torderel.Framework.Diagnostics;
  using Torderel.Framework.ResourceDataModel;
  using Torderel.Framework.ServiceModel;
  using Torderel.Framework.Windows.Forms;
  using Torderel.Framework.WorkItemModel;

  /// <summary>
  /// Executer for the OpenArpAclList action.
  /// </summary>
  public class OpenArpAclListActionExecuter : ActionExecuterBase
  {
    /// <summary>
    /// Initial dialog size of 1000 by 550, used by both configurations.
    /// </summary>
    private static readonly Size DefaultSize = new Size(1000, 550);

    private const int DefaultWidth = 1000;

    private const int DefaultHeight = 550;

    /// <summary>
    /// Resource set from which every text and image of this dialog is read through
    /// ResourceDataManager.
    /// </summary>
    private const string ResourceBaseName = "PeldeRel.Migration.Wizard.Resources";

    /// <summary>
    /// Set by Execute so that the parameterless wait-dialog callback can reach the communication
    /// work item.
    /// </summary>
    private WorkItem ParentWorkItem { get; set; }

    /// <summary>
    /// Written only by GetAclDataEntries. It is null when the inspection is missing, is not an ACL
    /// inspection, or carries no rule list.
    /// </summary>
    private IList<AclEntry> AclRules { get; set; }

    /// <summary>
    /// Gets or sets the ResourceManager.
    /// </summary>
    [ServiceDependency]
    public IResourceDataManager ResourceDataManager { get; set; }

    /// <inheritdoc/>
    public override void Execute(WorkItem parentWorkItem, object parameter)
    {
      Guard.ArgumentNotNull(parentWorkItem, nameof(parentWorkItem));

      this.ParentWorkItem = parentWorkItem;
      // A null parameter means disabled and a boxed bool is used as it is; any other type makes
      // this unboxing cast throw InvalidCastException.
      var isBrvEnabled = (bool?)parameter ?? false;

      // Get AclEntries
      ActionWaitDialogConfiguration configuration = this.CreateActionWaitDialogConfiguration();
      // The wait dialog's Action is GetAclDataEntries, the only writer of AclRules, which both
      // lines below read. If AclRules is null, the list gets the six default columns and no rows.
      parentWorkItem.WorkItems.AddNew<ActionWaitDialogWorkItem>().ShowDialog(configuration);

      // show data
      var workItem = parentWorkItem.WorkItems.AddNew<ListMicropartWorkItem>();
      workItem.SetConfiguration(this.CreateAclListMicroPartConfiguration(isBrvEnabled, this.AclRules));
      workItem.SetDataEntries(this.CreateAclDataEntries(this.AclRules));
      workItem.ShowDialog();
    }

    /// <summary>
    /// Builds the wait dialog with a localized text, an animated clock image and GetAclDataEntries
    /// as the work to run.
    /// </summary>
    private ActionWaitDialogConfiguration CreateActionWaitDialogConfiguration()
    {
      return new ActionWaitDialogConfiguration
      {
        WaitingText = this.ResourceDataManager.Get<string>(RegisterTorderel_Dms_Migration_WizardResourceKeys.WaitDialogText, ResourceBaseName),
        WaitingImage = this.ResourceDataManager.Get<Image>(RegisterTorderel_Dms_Migration_WizardResourceKeys.Uhr_24x24_animation, ResourceBaseName),
        Action = this.GetAclDataEntries,
      };
    }

    /// <summary>
    /// The direct cast throws if the parent is not a WorkItemBase. ToList runs the lazy filter
    /// once, so column choice and row building see the same list.
    /// </summary>
    private void GetAclDataEntries()
    {
      this.AclRules = GetAclRules(((WorkItemBase)this.ParentWorkItem).CommunicationWorkItem)?.ToList();
    }

    /// <summary>
    /// Both branches use the same columns, buttons and grouping; they differ only in the
    /// instruction text and the bottom buttons.
    /// </summary>
    private ListMicropartConfiguration CreateAclListMicroPartConfiguration(bool isBrvEnabled, IEnumerable<AclEntry> aclEntries)
    {
      if (isBrvEnabled)
      {
        return this.ListMicroPartConfigurationWhenBrvIsEnabled(aclEntries);
      }
      else
      {
        return this.ListMicroPartConfigurationWhenBrvIsDisabled(aclEntries);
      }
    }

    /// <summary>
    /// Two bottom buttons are offered: the first, with the DPI-scaled rights-management icon, is
    /// keyed to OpenBrv, and the second opens the classic group overview.
    /// </summary>
    private ListMicropartConfiguration ListMicroPartConfigurationWhenBrvIsEnabled(IEnumerable<AclEntry> aclEntries)
    {
      return new ListMicropartConfiguration
      {
        WorkspaceKey = MigrationWorkspaceKeys.ListMicropartArpAcl,
        DefaultSize = DefaultSize,
        WindowTitle = this.ResourceDataManager.Get<string>(RegisterTorderel_Dms_Migration_WizardResourceKeys.AclListViewTitleText, ResourceBaseName),
        Caption = this.ResourceDataManager.Get<string>(RegisterTorderel_Dms_Migration_WizardResourceKeys.AclListViewArpCaptionText, ResourceBaseName),
        InstructionBottomText = this.ResourceDataManager.Get<string>(RegisterTorderel_Dms_Migration_WizardResourceKeys.AclListViewArpInstructionText, ResourceBaseName),
        InstructionBottomButton1Text = this.ResourceDataManager.Get<string>(RegisterTorderel_Dms_Migration_WizardResourceKeys.AclListViewInstructionButton1Text, ResourceBaseName),
        InstructionBottomButton1Image = DpiDrawUtil.GetScaledImageFromIcon(this.ResourceDataManager.Get<Icon>(RegisterTorderel_Dms_Migration_WizardResourceKeys.PI_Rechteverwaltung_ImageIcon, ResourceBaseName)),
        InstructionBottomButton1Key = ClientApplicationActions.OpenBrv,
        InstructionBottomButton2Text = this.ResourceDataManager.Get<string>(RegisterTorderel_Dms_Migration_WizardResourceKeys.AclListViewInstructionButton2Text, ResourceBaseName),
        InstructionBottomButton2Key = ClientApplicationActions.OpenGroupOverviewDmsClassic,
        Buttons = this.CreateAclButtonConfiguration(),
        Columns = this.CreateAclDataColumns(aclEntries),
        GroupedColumns = this.CreateGroupedColumns(),
      };
    }

    /// <summary>
    /// The first bottom-button slot carries the second button's text and the group-overview key,
    /// and the Button2 fields stay unset, so only that one button is offered, without an image.
    /// </summary>
    private ListMicropartConfiguration ListMicroPartConfigurationWhenBrvIsDisabled(IEnumerable<AclEntry> aclEntries)
    {
      return new ListMicropartConfiguration
      {
        WorkspaceKey = MigrationWorkspaceKeys.ListMicropartArpAcl,
        DefaultSize = DefaultSize,
        WindowTitle = this.ResourceDataManager.Get<string>(RegisterTorderel_Dms_Migration_WizardResourceKeys.AclListViewTitleText, ResourceBaseName),
        Caption = this.ResourceDataManager.Get<string>(RegisterTorderel_Dms_Migration_WizardResourceKeys.AclListViewArpCaptionText, ResourceBaseName),
        InstructionBottomText = this.ResourceDataManager.Get<string>(RegisterTorderel_Dms_Migration_WizardResourceKeys.AclListViewArpInstructionWhenBrvIsDisabledText, ResourceBaseName),
        InstructionBottomButton1Text = this.ResourceDataManager.Get<string>(RegisterTorderel_Dms_Migration_WizardResourceKeys.AclListViewInstructionButton2Text, ResourceBaseName),
        InstructionBottomButton1Key = ClientApplicationActions.OpenGroupOverviewDmsClassic,
        Buttons = this.CreateAclButtonConfiguration(),
        Columns = this.CreateAclDataColumns(aclEntries),
        GroupedColumns = this.CreateGroupedColumns(),
      };
    }

    /// <summary>
    /// A single button keyed ActionKeys.CloseDialog is the only way out of the list; it is always
    /// enabled and visible.
    /// </summary>
    private IList<ButtonsFlowControlItem> CreateAclButtonConfiguration()
    {
      ButtonsFlowControlItem buttonCancel = new ButtonsFlowControlItem
      {
        Key = ActionKeys.CloseDialog,
        Text = this.ResourceDataManager.Get<string>(RegisterTorderel_Dms_Migration_WizardResourceKeys.DialogCloseText, ResourceBaseName),
        Enabled = true,
        Visible = true,
      };

      return new List<ButtonsFlowControlItem> { buttonCancel };
    }

    /// <summary>
    /// Uses the same test as CreateAclDataEntries on the same list, so header count and cell count
    /// agree: nine when any rule has a destination Brv domain, six otherwise.
    /// </summary>
    private IList<ListMicropartColumn> CreateAclDataColumns(IEnumerable<AclEntry> aclEntries)
    {
      if (IsAnyDestDomainFilled(aclEntries))
      {
        return this.CreateExtendedAclDataColumns();
      }
      else
      {
        return this.CreateDefaultAclDataColumns();
      }
    }

    /// <summary>
    /// Header order matches the cell indices 0 to 5 in CreateDefaultListEntry; the Domain header
    /// sits over AdditionalInfos.
    /// </summary>
    private IList<ListMicropartColumn> CreateDefaultAclDataColumns()
    {
      var columns = new List<ListMicropartColumn>();

      columns.Add(new ListMicropartColumn { Text = this.ResourceDataManager.Get<string>(RegisterTorderel_Dms_Migration_WizardResourceKeys.AclListViewColumnNameText, ResourceBaseName) });
      columns.Add(new ListMicropartColumn { Text = this.ResourceDataManager.Get<string>(RegisterTorderel_Dms_Migration_WizardResourceKeys.AclListViewColumnDescriptionText, ResourceBaseName) });
      columns.Add(new ListMicropartColumn { Text = this.ResourceDataManager.Get<string>(RegisterTorderel_Dms_Migration_WizardResourceKeys.AclListViewColumnAssignmentText, ResourceBaseName) });
      columns.Add(new ListMicropartColumn { Text = this.ResourceDataManager.Get<string>(RegisterTorderel_Dms_Migration_WizardResourceKeys.AclListViewColumnMemberText, ResourceBaseName) });
      columns.Add(new ListMicropartColumn { Text = this.ResourceDataManager.Get<string>(RegisterTorderel_Dms_Migration_WizardResourceKeys.AclListViewColumnRightsText, ResourceBaseName) });
      columns.Add(new ListMicropartColumn { Text = this.ResourceDataManager.Get<string>(RegisterTorderel_Dms_Migration_WizardResourceKeys.AclListViewColumnDomainText, ResourceBaseName) });

      return columns;
    }

    /// <summary>
    /// Header order matches CreateExtendedListEntry: the domain-changer column is inserted at index
    /// 2, and the last two headers sit over DestDmsDomain and DestBrvDomain.
    /// </summary>
    private IList<ListMicropartColumn> CreateExtendedAclDataColumns()
    {
      var columns = new List<ListMicropartColumn>();

      columns.Add(new ListMicropartColumn { Text = this.ResourceDataManager.Get<string>(RegisterTorderel_Dms_Migration_WizardResourceKeys.AclListViewColumnNameText, ResourceBaseName) });
      columns.Add(new ListMicropartColumn { Text = this.ResourceDataManager.Get<string>(RegisterTorderel_Dms_Migration_WizardResourceKeys.AclListViewColumnDescriptionText, ResourceBaseName) });
      columns.Add(new ListMicropartColumn { Text = this.ResourceDataManager.Get<string>(RegisterTorderel_Dms_Migration_WizardResourceKeys.AclListViewColumnDestDomainChanger, ResourceBaseName) });
      columns.Add(new ListMicropartColumn { Text = this.ResourceDataManager.Get<string>(RegisterTorderel_Dms_Migration_WizardResourceKeys.AclListViewColumnAssignmentText, ResourceBaseName) });
      columns.Add(new ListMicropartColumn { Text = this.ResourceDataManager.Get<string>(RegisterTorderel_Dms_Migration_WizardResourceKeys.AclListViewColumnMemberText, ResourceBaseName) });
      columns.Add(new ListMicropartColumn { Text = this.ResourceDataManager.Get<string>(RegisterTorderel_Dms_Migration_WizardResourceKeys.AclListViewColumnRightsText, ResourceBaseName) });
      columns.Add(new ListMicropartColumn { Text = this.ResourceDataManager.Get<string>(RegisterTorderel_Dms_Migration_WizardResourceKeys.AclListViewColumnDomainText, ResourceBaseName) });
      columns.Add(new ListMicropartColumn { Text = this.ResourceDataManager.Get<string>(RegisterTorderel_Dms_Migration_WizardResourceKeys.AclListViewColumnDestDmsDomainText, ResourceBaseName) });
      columns.Add(new ListMicropartColumn { Text = this.ResourceDataManager.Get<string>(RegisterTorderel_Dms_Migration_WizardResourceKeys.AclListViewColumnDestDomainText, ResourceBaseName) });

      return columns;
    }

    /// <summary>
    /// Grouping refers to columns by header text, so these strings must equal the headers built
    /// above; the destination-domain header exists only in the extended layout.
    /// </summary>
    private IList<string> CreateGroupedColumns()
    {
      var groupedColumns = new List<string>();

      groupedColumns.Add(this.ResourceDataManager.Get<string>(RegisterTorderel_Dms_Migration_WizardResourceKeys.AclListViewColumnAssignmentText, ResourceBaseName));
      groupedColumns.Add(this.ResourceDataManager.Get<string>(RegisterTorderel_Dms_Migration_WizardResourceKeys.AclListViewColumnDestDomainText, ResourceBaseName));

      return groupedColumns;
    }

    private IList<ListMicropartDataEntry> CreateAclDataEntries(IList<AclEntry> aclEntries)
    {
      IList<ListMicropartDataEntry> dataEntries = new List<ListMicropartDataEntry>();

      // GetAclRules returned null. Error occurred. Return empty list to show empty ListMicropart.
      if (aclEntries == null)
      {
        return dataEntries;
      }

      // The test runs once for the whole list, so every row has the same width. Example: rule A
      // with an empty DestBrvDomain and rule B with "X" give true, so both rows get nine cells and
      // A's last cell holds its empty domain.
      var isAnyDestDomainFilled = IsAnyDestDomainFilled(aclEntries);

      foreach (AclEntry aclEntry in aclEntries)
      {
        if (isAnyDestDomainFilled)
        {
          var newDataEntry = this.CreateExtendedListEntry(aclEntry);
          dataEntries.Add(newDataEntry);
        }
        else
        {
          var newDataEntry = this.CreateDefaultListEntry(aclEntry);
          dataEntries.Add(newDataEntry);
        }
      }

      return dataEntries;
    }

    private ListMicropartDataEntry CreateDefaultListEntry(AclEntry aclEntry)
    {
      var newDataEntry = new ListMicropartDataEntry { RowData = new object[6] };

      newDataEntry.RowData[0] = aclEntry.Name;
      newDataEntry.RowData[1] = aclEntry.Description;
      newDataEntry.RowData[2] = aclEntry.Rule;
      newDataEntry.RowData[3] = aclEntry.AclMember;
      newDataEntry.RowData[4] = aclEntry.AclRights;
      newDataEntry.RowData[5] = aclEntry.AdditionalInfos;

      return newDataEntry;
    }

    private ListMicropartDataEntry CreateExtendedListEntry(AclEntry aclEntry)
    {
      var newDataEntry = new ListMicropartDataEntry { RowData = new object[9] };

      newDataEntry.RowData[0] = aclEntry.Name;
      newDataEntry.RowData[1] = aclEntry.Description;
      // Domain changers show the literal text Ja; all other rules show an empty cell.
      newDataEntry.RowData[2] = aclEntry.IsDomainChanger ? "Ja" : string.Empty;
      newDataEntry.RowData[3] = aclEntry.Rule;
      newDataEntry.RowData[4] = aclEntry.AclMember;
      newDataEntry.RowData[5] = aclEntry.AclRights;
      newDataEntry.RowData[6] = aclEntry.AdditionalInfos;
      newDataEntry.RowData[7] = aclEntry.DestDmsDomain;
      newDataEntry.RowData[8] = aclEntry.DestBrvDomain;

      return newDataEntry;
    }

    private static IEnumerable<AclEntry> GetAclRules(CommunicationWorkItem communicationWorkItem)
    {
      // If the inspection returned for this key is null or is not an InspectionCheckAclRights,
      // rules is null and the method returns null, not an empty sequence.
      var inspection = communicationWorkItem.GetInspection("AclRights");

      IList<AclEntry> rules = (inspection as InspectionCheckAclRights)?.AclRules;

      // Only rules of type Bereich, Ordner or Register are kept and all other types are dropped;
      // the filter stays lazy until the caller's ToList.
      return rules?.Where(x =>
          x.Type == AclEntryType.Bereich ||
          x.Type == AclEntryType.Ordner ||
          x.Type == AclEntryType.Register);
    }

    private static bool IsAnyDestDomainFilled(IEnumerable<AclEntry> aclEntries)
    {
      // A null list counts as not filled. A rule counts as filled when DestBrvDomain is neither
      // null nor empty, so a whitespace-only value counts as filled.
      return aclEntries != null && aclEntries.Any(aclEntry => !string.IsNullOrEmpty(aclEntry.DestBrvDomain));
    }
  }
}
