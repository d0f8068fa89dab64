/*
 * Shows a read-only list of the documents whose notes went over the maximum length, taken from the
 * post-migration report. Execute first refreshes that report. It then creates a child list work
 * item and gives it a configuration with a title, caption, hint, one close button and four
 * columns. It adds one row per reported document and opens the list as a dialog. Column headers
 * and row cells are built in separate methods and line up only by position.
 */
namespace PeldeRel.Migration.Wizard.Workflow.ActionExecuters
{
  using System.Collections.Generic;
  using PeldeRel.Migration.ServiceContracts.BusinessObjects;
  using PeldeRel.Migration.Wizard.Base.Interface.BusinessObjects;
  using PeldeRel.Migration.Wizard.Base.Interface.Resources;
  using PeldeRel.Migration.Wizard.Base.Workflow.ActionExecuters;
  using PeldeRel.Migration.Wizard.Interface;
  using PeldeRel.Migration.Wizard.Interface.BusinessObjects;
  using PeldeRel.Migration.Wizard.Workflow.Extensions;
  using Torderel.Framework.Diagnostics;
  using Torderel.Framework.ResourceDataModel;
  using Torderel.Framework.ServiceModel;
  using Torderel.Framework.WorkItemModel;

  /// <summary>
  /// Executer for the OpenAdhesiveNote action.
  /// </summary>
  public class OpenAdhesiveNoteActionExecuter : ActionExecuterBase
  {
    /// <summary>
    /// Resource set from which every text of this dialog is read through ResourceDataManager, which
    /// must be set before Execute runs.
    /// </summary>
    private const string ResourceBaseName = "PeldeRel.Migration.Wizard.Resources";

    /// <summary>
    /// Gets or sets the ResourceManager.
    /// </summary>
    [ServiceDependency]
    public IResourceDataManager ResourceDataManager { get; set; }

    /// <inheritdoc/>
    public override void Execute(WorkItem parentWorkItem, object parameter)
    {
      Guard.ArgumentNotNull(parentWorkItem, nameof(parentWorkItem));

      var parent = parentWorkItem.As<WorkItemBase>();

      // The report must be refreshed before CreateDataEntries reads Report below; otherwise the
      // rows would come from the report as it stood before this refresh.
      parent.PostMigrationReportWorkItem.UpdateReport();

      // The list work item is a new child of the caller, so one is added on every call.
      var workItem = parentWorkItem.WorkItems.AddNew<ListMicropartWorkItem>();
      workItem.SetConfiguration(this.CreateListMicroPartConfiguration());
      workItem.SetDataEntries(this.CreateDataEntries(parent));
      workItem.ShowDialog();
    }

    private ListMicropartConfiguration CreateListMicroPartConfiguration()
    {
      return new ListMicropartConfiguration
      {
        WorkspaceKey = MigrationWorkspaceKeys.ListMicropartAdhesiveNote,
        WindowTitle = this.ResourceDataManager.Get<string>(RegisterTorderel_Dms_Migration_WizardResourceKeys.PostMigrationWorkListMicropartTitleText, ResourceBaseName),
        Caption = this.ResourceDataManager.Get<string>(RegisterTorderel_Dms_Migration_WizardResourceKeys.DocumentsWithShortenNotesListViewCaptionText, ResourceBaseName),
        TopHint = this.ResourceDataManager.Get<string>(RegisterTorderel_Dms_Migration_WizardResourceKeys.DocumentsWithShortenNotesListViewTopHintText, ResourceBaseName),
        Buttons = this.CreateButtonConfiguration(),
        Columns = this.CreateDataColumns(),
      };
    }

    /// <summary>
    /// A single button keyed ActionKeys.CloseDialog is the only way out of the list; it is always
    /// enabled and visible.
    /// </summary>
    private IList<ButtonsFlowControlItem> CreateButtonConfiguration()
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
    /// The four headers are positional, so their order must match the cell order built in
    /// CreateDataEntries: classic document number, description, client number, client name.
    /// </summary>
    private IList<ListMicropartColumn> CreateDataColumns()
    {
      return new List<ListMicropartColumn>
      {
        new ListMicropartColumn { Text = this.ResourceDataManager.Get<string>(RegisterTorderel_Dms_Migration_WizardResourceKeys.DocumentsWithShortenNotesListViewColumnDocumentIdClassicText, ResourceBaseName) },
        new ListMicropartColumn { Text = this.ResourceDataManager.Get<string>(RegisterTorderel_Dms_Migration_WizardResourceKeys.DocumentsWithShortenNotesListViewColumnSubjectText, ResourceBaseName) },
        new ListMicropartColumn { Text = this.ResourceDataManager.Get<string>(RegisterTorderel_Dms_Migration_WizardResourceKeys.DocumentsWithShortenNotesListViewColumnClientNrText, ResourceBaseName) },
        new ListMicropartColumn { Text = this.ResourceDataManager.Get<string>(RegisterTorderel_Dms_Migration_WizardResourceKeys.DocumentsWithShortenNotesListViewColumnClientNameText, ResourceBaseName) },
      };
    }

    private IList<ListMicropartDataEntry> CreateDataEntries(WorkItemBase parentWorkItem)
    {
      IList<ListMicropartDataEntry> dataEntries = new List<ListMicropartDataEntry>();

      // An empty DocumentsWithNotesMoreThanMaxLenChars gives an empty list, and Execute still
      // opens the dialog with headers only.
      foreach (DocumentWithShortenNote documentWithShortenNote in parentWorkItem.PostMigrationReportWorkItem.Report.DocumentsWithNotesMoreThanMaxLenChars)
      {
        var newDataEntry = new ListMicropartDataEntry();
        // The Description cell comes from casting the entry to OptionalMigrationWorkType; if the
        // entry is not of that type at run time and no conversion is defined, the cast throws
        // InvalidCastException.
        newDataEntry.RowData = new object[]
        {
          documentWithShortenNote.DocumentNrClassic,
          ((OptionalMigrationWorkType)documentWithShortenNote).Description,
          documentWithShortenNote.ClientNr,
          documentWithShortenNote.ClientName,
        };
        dataEntries.Add(newDataEntry);
      }

      return dataEntries;
    }
  }
}
