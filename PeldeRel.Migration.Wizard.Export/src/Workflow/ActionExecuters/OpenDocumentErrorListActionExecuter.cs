/*
 * Opens a modal list of the transfer errors of one error type and lets the user assign a migration
 * action to each affected document. Execute resolves the error type's content item, decides
 * whether editing is allowed, and collects the matching errors from the parent's error report. It
 * then builds a list configuration and one row per error, and shows the dialog as a child work
 * item. In edit mode the dialog gets an action picker, context-menu shortcuts, OK/Cancel buttons
 * and a bottom text with counts that OnSelectedActionChanged recomputes. In view mode it gets only
 * a Close button. After the dialog call, ProStPostfix is set from the error reason and the editing
 * flag.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using PeldeRel.Migration.Wizard.Base.Interface.BusinessObjects;
using PeldeRel.Migration.Wizard.Base.Interface.Presentation;
using PeldeRel.Migration.Wizard.Base.Workflow;
using PeldeRel.Migration.Wizard.Base.Workflow.ActionExecuters;
using PeldeRel.Migration.Wizard.Export.Interface.Business;
using PeldeRel.Migration.Wizard.Export.Interface.BusinessObjects;
using PeldeRel.Migration.Wizard.Export.Interface.Extensions;
using PeldeRel.Migration.Wizard.Export.Workflow.Extensions;
using Torderel.Framework.ActionModel;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.ResourceDataModel;
using Torderel.Framework.ServiceModel;
using Torderel.Framework.WorkItemModel;

namespace PeldeRel.Migration.Wizard.Export.Workflow.ActionExecuters
{
  /// <summary>
  /// Action executer to open the document error list for a specific error type
  /// </summary>
  public class OpenDocumentErrorListActionExecuter : ActionExecuterBase
  {
    /// <summary>
    /// Resource set used for every text lookup in this class: titles, column headers, buttons, menu
    /// and action texts.
    /// </summary>
    private const string ResourceSetName = "PeldeRel.Migration.Wizard.Export.Resources";

    /// <summary>
    /// Backing field for MigrationErrorsContent; filled on first access and then reused for the
    /// lifetime of this executer.
    /// </summary>
    private MigrationErrorsContent _migrationErrorContent;

    private string _archiveDocumentText;

    private string _archiveInvoiceText;

    /// <summary>
    /// Lazily fetched from TextsManager on first use. If the service returns null, the fetch
    /// repeats on every access.
    /// </summary>
    private MigrationErrorsContent MigrationErrorsContent => _migrationErrorContent ?? (_migrationErrorContent = TextsManager.GetMigrationErrorsContent());

    /// <summary>
    /// Cached archive label shown in the last column for errors whose IsBeleg is false; fetched
    /// once on first use.
    /// </summary>
    private string ArchiveDocumentText => _archiveDocumentText ?? (_archiveDocumentText = ResourceDataManager.Get<string>("ErrorDetailsViewArchiveDocumentText", ResourceSetName));

    /// <summary>
    /// Cached archive label shown in the last column for errors whose IsBeleg is true.
    /// </summary>
    private string ArchiveInvoiceText => _archiveInvoiceText ?? (_archiveInvoiceText = ResourceDataManager.Get<string>("ErrorDetailsViewArchiveInvoiceText", ResourceSetName));

    /// <summary>
    /// Gets the texts manager service.
    /// </summary>
    [ServiceDependency]
    public ITextsManager TextsManager { get; set; }

    /// <summary>
    /// Gets the resource data manager service.
    /// </summary>
    [ServiceDependency]
    public IResourceDataManager ResourceDataManager { get; set; }

    /// <summary>
    /// Opens the error detail view for the specified error type.
    /// </summary>
    /// <param name="parentWorkItem">Reference to parent work item.</param>
    /// <param name="parameter">The error type.</param>
    public override void Execute(WorkItem parentWorkItem, object parameter)
    {
      // parameter itself is not guarded; only the work item must be non-null.
      Guard.ArgumentNotNull(parentWorkItem, nameof (parentWorkItem));

      WorkItemBase parentWorkItemBase = parentWorkItem.As<WorkItemBase>();
      // The parameter must be a MigrationErrorType, or this cast throws before any lookup is done.
      MigrationErrorType migrationErrorType = (MigrationErrorType)parameter;
      // Finds the texts for this error type; only the first content item whose key matches is
      // used.
      MigrationErrorContentItem migrationErrorContentItem = MigrationErrorsContent.Errors.FirstOrDefault(x => x.Key == migrationErrorType);
      if (migrationErrorContentItem == null)
      {
        // Error types without a content item get no dialog, so every type that can be passed here
        // needs an entry in the errors content.
        throw new NotSupportedException($"Error type \"{parameter}\" is not supported");
      }

      // Application read-only mode always wins. Because of the short-circuit, GetIsEditingEnabled
      // is not even called in that case.
      bool isEditingEnabled = !parentWorkItemBase.NavigationStateWorkItem.IsApplicationInReadOnlyMode && GetIsEditingEnabled(parentWorkItemBase);

      // The list dialog is created as a child of the parent work item so that it can reach the
      // parent's services and state.
      var listMicroPartWorkitem = parentWorkItem.WorkItems.AddNew<ListMicropartWorkItem>();
      IList<MigrationError> migrationErrorItems = GetMigrationErrors(parentWorkItemBase, migrationErrorType);
      // Configuration is set before the data entries, and both before ShowDialog, so the dialog
      // opens fully populated. The same error list feeds both, which keeps the initial counts and
      // the rows consistent.
      listMicroPartWorkitem.SetConfiguration(CreateListMicroPartConfiguration(migrationErrorContentItem, migrationErrorItems, isEditingEnabled, migrationErrorType));
      listMicroPartWorkitem.SetDataEntries(CreateErrorDetailsEntries(migrationErrorItems));
      listMicroPartWorkitem.ShowDialog();

      // Runs only after the ShowDialog call has returned.
      SetProStPostfix(migrationErrorType, isEditingEnabled);
    }

    /// <summary>
    /// Gets whether the editing is enabled or not.
    /// </summary>
    /// <param name="parentWorkItem">The parent work item.</param>
    /// <returns>True, if editing is enabled.</returns>
    protected virtual bool GetIsEditingEnabled(WorkItemBase parentWorkItem)
    {
      Guard.ArgumentNotNull(parentWorkItem, nameof (parentWorkItem));

      // Editing is possible only from a MigrationSummaryWorkItem whose report does not have its
      // buttons disabled; any other parent type always gets the read-only view.
      return parentWorkItem is MigrationSummaryWorkItem && !(parentWorkItem.MigrationReportWorkItem.Report.ReadOnlyMode == ReadOnlyMode.ButtonsDisabled);
    }

    /// <summary>
    /// Gets all <see cref="MigrationError" /> items.
    /// </summary>
    /// <param name="parentWorkItem">The migration report work item.</param>
    /// <param name="migrationErrorType">The migration error type.</param>
    /// <returns>A instance of <see cref="MigrationError" /> items.</returns>
    protected virtual IList<MigrationError> GetMigrationErrors(WorkItemBase parentWorkItem, MigrationErrorType migrationErrorType)
    {
      Guard.ArgumentNotNull(parentWorkItem, nameof (parentWorkItem));

      // While the report state is running, errors already marked ExcludeFromMigration are left
      // out; otherwise every error of the type is listed, whatever its action.
      if (parentWorkItem.MigrationReportWorkItem.Report.State.IsRunning())
      // While the migration is running, provide to user only the migration errors which are not excluded from migration
      {
        return parentWorkItem.MigrationErrorReportWorkItem.Report.Errors
                             .Where(x => x.ErrorType == migrationErrorType && x.Action != MigrationAction.ExcludeFromMigration)
                             .ToList();
      }

      // Provide to user all migration errors of this type
      return parentWorkItem.MigrationErrorReportWorkItem.Report.Errors
                           .Where(x => x.ErrorType == migrationErrorType)
                           .ToList();
    }

    /// <summary>
    /// Builds the whole dialog setup. When isEditingEnabled is false the instruction text is empty,
    /// the bottom text is null, and there are no actions or context menu entries, only a Close
    /// button.
    /// </summary>
    private ListMicropartConfiguration CreateListMicroPartConfiguration(MigrationErrorContentItem migrationErrorContentItem, IList<MigrationError> migrationErrorItems, bool isEditingEnabled, MigrationErrorType migrationErrorType)
    {
      // Count all migration error items which will be migrated
      int documentsToBeMigrated = migrationErrorItems.Count(x => x.Action == MigrationAction.Migrate || x.Action == MigrationAction.MigrateWithBlackmarker || x.Action == MigrationAction.MigrateWithoutRetrieve || x.Action == MigrationAction.MigrateOnlyCurrentRevision);
      // Count all migration error items which will be excluded from migration
      int documentsToBeExcluded = migrationErrorItems.Count(x => x.Action == MigrationAction.ExcludeFromMigration);

      // The workspace key picks where the list micropart is shown. GroupedColumns and the data
      // columns are created the same way in both modes.
      var configuration = new ListMicropartConfiguration
      {
        WorkspaceKey = "PeldeRel.Migration.WorkspaceKeys.ListMicropart.DocumentError",
        WindowTitle = GetContextSpecificWindowTitle(isEditingEnabled),
        Caption = migrationErrorContentItem.Details.Caption,
        InstructionText = isEditingEnabled ? GetInstructionTextForEditing(migrationErrorContentItem) : string.Empty,
        BottomText = isEditingEnabled ? GetBottomTextForEditing(documentsToBeMigrated, documentsToBeExcluded) : null,
        Buttons = isEditingEnabled ? CreateButtonConfigurationForEditing(migrationErrorType) : CreateButtonConfigurationForViewing(),
        Columns = CreateErrorDetailsDataColumns(),
        GroupedColumns = CreateGroupedColumns(),
        Actions = isEditingEnabled ? CreateActionConfigurationForEditing(migrationErrorType) : new List<ListMicropartActionEntry>(),
        OnSelectedActionChanged = OnSelectedActionChanged,
        ContextMenuEntries = isEditingEnabled ? CreateContextMenuEntriesForEditing(migrationErrorType) : new List<ContextMenuEntry>()
      };

      // A new configuration object is created for every call, so two opened dialogs never share
      // settings.
      return configuration;
    }

    /// <summary>
    /// Gets the instruction text.
    /// </summary>
    /// <param name="migrationErrorContentItem"></param>
    /// <returns>Returns the instruction text.</returns>
    protected virtual string GetInstructionTextForEditing(MigrationErrorContentItem migrationErrorContentItem)
    {
      Guard.ArgumentNotNull(migrationErrorContentItem, nameof (migrationErrorContentItem));

      // The instruction text comes from the same content item as the caption, so it matches the
      // error type being shown.
      return migrationErrorContentItem.Details.InstructionText;
    }

    /// <summary>
    /// Gets the bottom text.
    /// </summary>
    /// <param name="documentsToMigrate">The number of documents to migrate.</param>
    /// <param name="documentsToExclude">The number of documents to exclude.</param>
    /// <returns>Returns the bottom text.</returns>
    protected virtual string GetBottomTextForEditing(int documentsToMigrate, int documentsToExclude)
    {
      // Both resource texts are used as composite format strings, with the count placed at {0}.
      string documentToMigrateText = ResourceDataManager.Get<string>("ErrorDetailsViewDocumentsToMigrateText", ResourceSetName);
      string documentToExcludeText = ResourceDataManager.Get<string>("ErrorDetailsViewDocumentsExcludedFromMigrationText", ResourceSetName);

      string formattedDocumentsToMigrateText = string.Format(documentToMigrateText, documentsToMigrate);
      string formattedDocumentsToExcludeText = string.Format(documentToExcludeText, documentsToExclude);

      // Joined by a <br> tag so that the two counts appear as two lines. For example, counts 4 and
      // 2 give the migrate text with 4, a break, then the exclude text with 2.
      return $"{formattedDocumentsToMigrateText}<br>{formattedDocumentsToExcludeText}";
    }

    /// <summary>
    /// Produces one row per error, in the order of the error list. The row key is the error's
    /// Identifier, which is the value that SelectedEntries are matched against.
    /// </summary>
    private IList<ListMicropartDataEntry> CreateErrorDetailsEntries(IList<MigrationError> migrationErrorItems)
    {
      IList<ListMicropartDataEntry> result = new List<ListMicropartDataEntry>();

      foreach (MigrationError migrationError in migrationErrorItems)
      {
        IList<object> rowData = CreateRowData(migrationError);

        // Add entry to list
        var listMicropartDataEntry = new ListMicropartDataEntry
        {
          Key = migrationError.Identifier,
          Action = migrationError.Action,
          RowData = rowData.ToArray()
        };
        result.Add(listMicropartDataEntry);
      }

      return result;
    }

    /// <summary>
    /// The six values must keep the same order as the six columns from
    /// CreateErrorDetailsDataColumns; adding or moving a value needs the same change there.
    /// </summary>
    private IList<object> CreateRowData(MigrationError migrationError)
    {
      return new List<object>
        {
          migrationError.DocumentIdClassic,
          migrationError.Description,
          migrationError.ClientId,
          migrationError.ClientName,
          migrationError.Area,
          migrationError.IsBeleg ? ArchiveInvoiceText : ArchiveDocumentText
        };
    }

    protected virtual IList<ButtonsFlowControlItem> CreateButtonConfigurationForViewing()
    {
      // In view mode Close is the only button; it shares the "CloseDialog" key with the Cancel
      // button of edit mode.
      var closeButton = new ButtonsFlowControlItem
      {
        Key = "CloseDialog",
        Text = ResourceDataManager.Get<string>("DialogCloseText", ResourceSetName),
        Enabled = true,
        Visible = true
      };
      return new List<ButtonsFlowControlItem> { closeButton };
    }

    protected virtual IList<ButtonsFlowControlItem> CreateButtonConfigurationForEditing(MigrationErrorType migrationErrorType)
    {
      Guard.ArgumentNotNull(migrationErrorType, nameof (migrationErrorType));

      // Only this button carries click arguments: the "SaveErrorDialogActions" key together with
      // the error type, so whatever handles the save knows which error type the rows belong to.
      var okButton = new ButtonsFlowControlItem
      {
        Key = "SaveErrorDialogActions",
        ClickEventArgs = new ActionClickedEventArgs("SaveErrorDialogActions", migrationErrorType),
        Text = ResourceDataManager.Get<string>("DialogOkText", ResourceSetName),
        Enabled = true,
        Visible = true
      };

      var cancelButton = new ButtonsFlowControlItem
      {
        Key = "CloseDialog",
        Text = ResourceDataManager.Get<string>("DialogCancelText", ResourceSetName),
        Enabled = true,
        Visible = true
      };

      // Cancel is listed before OK, and that is the order in which the buttons are handed to the
      // dialog.
      return new List<ButtonsFlowControlItem> { cancelButton, okButton };
    }

    private IList<ListMicropartColumn> CreateErrorDetailsDataColumns()
    {
      return new List<ListMicropartColumn>
        {
          new ListMicropartColumn
          {
            // Typed as int because the first row value is DocumentIdClassic. The other columns set
            // no Type.
            Text = ResourceDataManager.Get<string>("ErrorDetailsViewColumnDocumentIdText", ResourceSetName),
            Type = typeof(int)
          },
          new ListMicropartColumn
          {
            Text = ResourceDataManager.Get<string>("ErrorDetailsViewColumnSubjectText", ResourceSetName),
          },
          new ListMicropartColumn
          {
            Text = ResourceDataManager.Get<string>("ErrorDetailsViewColumnClientIdText", ResourceSetName),
          },
          new ListMicropartColumn
          {
            Text = ResourceDataManager.Get<string>("ErrorDetailsViewColumnClientNameText", ResourceSetName),
          },
          new ListMicropartColumn
          {
            Text = ResourceDataManager.Get<string>("ErrorDetailsViewColumnAreaText", ResourceSetName),
          },
          new ListMicropartColumn
          {
            Text = ResourceDataManager.Get<string>("ErrorDetailsViewColumnArchiveText", ResourceSetName),
          },
        };
    }

    /// <summary>
    /// Creates the context menu entries.
    /// </summary>
    /// <param name="migrationErrorType">The migration error type.</param>
    /// <returns>A new instance of <see cref="IList{ContextMenuEntry}" />.</returns>
    protected virtual IList<ContextMenuEntry> CreateContextMenuEntriesForEditing(MigrationErrorType migrationErrorType)
    {
      Guard.ArgumentNotNull(migrationErrorType, nameof (migrationErrorType));

      // The context menu offers shortcuts to the same actions as the action list, except None.
      // Each entry uses the same resource text as its action entry, so the two stay worded alike.
      var excludeDocumentsFromMigration = new ContextMenuEntry
      {
        Key = "ExcludeDocumentsFromMigration",
        Text = ResourceDataManager.Get<string>("ErrorDetailsViewExcludeDocumentFromMigrationText", ResourceSetName),
        OnQueryStatus = OnQueryStatusExcludeFromMigration
      };

      var includeDocumentsInMigration = new ContextMenuEntry
      {
        Key = "IncludeDocumentsInMigration",
        Text = ResourceDataManager.Get<string>("ErrorDetailsViewIncludeDocumentInMigrationText", ResourceSetName),
        OnQueryStatus = OnQueryStatusIncludeInMigration
      };

      // Exclude and Include are always offered. At most one reason-specific entry follows, because
      // the three checks below look at the same single ErrorReason.
      var contextMenuEntries = new List<ContextMenuEntry>
        {
          excludeDocumentsFromMigration,
          includeDocumentsInMigration
        };

      // Only BSP blackmarker problem error type supports the migration action "Migrate with blackmarker"
      if (migrationErrorType.ErrorReason == MigrationErrorReason.ErrorBlackmarkerExists)
      {
        var migrateDocumentsWithBlackmarker = new ContextMenuEntry
        {
          Key = "MigrateDocumentsWithBlackmarker",
          Text = ResourceDataManager.Get<string>("MigrateDocumentsWithBlackmarkerText", ResourceSetName),
          OnQueryStatus = OnQueryStatusMigrateDocumentsWithBlackmarker
        };
        contextMenuEntries.Add(migrateDocumentsWithBlackmarker);
      }

      // Only Mail retrieve error type supports the migration action "Migrate without retrieve"
      if (migrationErrorType.ErrorReason == MigrationErrorReason.MailRetrieveFailed)
      {
        var migrateDocumentsWithoutRetrieve = new ContextMenuEntry
        {
          Key = "MigrateDocumentsWithoutRetrieve",
          Text = ResourceDataManager.Get<string>("ErrorDetailsViewMigrateWithoutRetrieveText", ResourceSetName),
          OnQueryStatus = OnQueryStatusMigrateWithoutRetrieve
        };
        contextMenuEntries.Add(migrateDocumentsWithoutRetrieve);
      }

      // Only Retrieve timeout error type supports the migration action "Migrate only current revision"
      if (migrationErrorType.ErrorReason == MigrationErrorReason.TimeoutOver)
      {
        var migrateDocumentsOnlyCurrentRevision = new ContextMenuEntry
        {
          Key = "MigrateDocumentsOnlyCurrentRevision",
          Text = ResourceDataManager.Get<string>("ErrorDetailsViewMigrateOnlyCurrentRevisionText", ResourceSetName),
          OnQueryStatus = OnQueryStatusMigrateOnlyCurrentRevision
        };
        contextMenuEntries.Add(migrateDocumentsOnlyCurrentRevision);
      }

      return contextMenuEntries;
    }

    /// <summary>
    /// Visibility handlers run against the list work item. An entry is hidden only when every
    /// selected row already has its action.
    /// </summary>
    private static void OnQueryStatusExcludeFromMigration(WorkItem parentWorkItem, CommandStatusQueryResult result)
    {
      ListMicropartWorkItem listMicropartWorkItem = parentWorkItem.As<ListMicropartWorkItem>();

      result.Visible = !AreAllSelectedEntriesOfActionType(listMicropartWorkItem, MigrationAction.ExcludeFromMigration);
    }

    private static void OnQueryStatusIncludeInMigration(WorkItem parentWorkItem, CommandStatusQueryResult result)
    {
      ListMicropartWorkItem listMicropartWorkItem = parentWorkItem.As<ListMicropartWorkItem>();

      // Only plain Migrate hides Include. A selection whose rows use a migrate variant, such as
      // MigrateWithoutRetrieve, still shows Include.
      result.Visible = !AreAllSelectedEntriesOfActionType(listMicropartWorkItem, MigrationAction.Migrate);
    }

    private static void OnQueryStatusMigrateDocumentsWithBlackmarker(WorkItem parentWorkItem, CommandStatusQueryResult result)
    {
      ListMicropartWorkItem listMicropartWorkItem = parentWorkItem.As<ListMicropartWorkItem>();

      result.Visible = !AreAllSelectedEntriesOfActionType(listMicropartWorkItem, MigrationAction.MigrateWithBlackmarker);
    }

    private static void OnQueryStatusMigrateWithoutRetrieve(WorkItem parentWorkItem, CommandStatusQueryResult result)
    {
      ListMicropartWorkItem listMicropartWorkItem = parentWorkItem.As<ListMicropartWorkItem>();

      result.Visible = !AreAllSelectedEntriesOfActionType(listMicropartWorkItem, MigrationAction.MigrateWithoutRetrieve);
    }

    private static void OnQueryStatusMigrateOnlyCurrentRevision(WorkItem parentWorkItem, CommandStatusQueryResult result)
    {
      ListMicropartWorkItem listMicropartWorkItem = parentWorkItem.As<ListMicropartWorkItem>();

      result.Visible = !AreAllSelectedEntriesOfActionType(listMicropartWorkItem, MigrationAction.MigrateOnlyCurrentRevision);
    }

    /// <summary>
    /// Checks every data entry against the selection and ANDs the action comparison for the
    /// selected ones. With no selection, nothing is compared and the result stays true, so every
    /// context menu entry is hidden. For example, two selected rows with ExcludeFromMigration and
    /// Migrate give false, so both Exclude and Include are shown.
    /// </summary>
    private static bool AreAllSelectedEntriesOfActionType(ListMicropartWorkItem listMicropartWorkItem, MigrationAction migrationAction)
    {
      bool result = true;

      foreach (ListMicropartDataEntry selectedDataEntry in listMicropartWorkItem.DataEntries)
      {
        // Rows are matched by Key, that is the error Identifier set in CreateErrorDetailsEntries;
        // rows that are not selected do not affect the result.
        if (listMicropartWorkItem.SelectedEntries.Contains(selectedDataEntry.Key))
        {
          result &= selectedDataEntry.Action == migrationAction;
        }
      }

      return result;
    }

    /// <summary>
    /// Creates the action configuration.
    /// </summary>
    /// <param name="migrationErrorType">The migration error type.</param>
    /// <returns>A new instance of <see cref="IList{ListMicropartActionEntry}" />.</returns>
    protected virtual IList<ListMicropartActionEntry> CreateActionConfigurationForEditing(MigrationErrorType migrationErrorType)
    {
      Guard.ArgumentNotNull(migrationErrorType, nameof (migrationErrorType));

      // No selection (NONE) is always listed as first entry
      var migrationActionTypeNone = new ListMicropartActionEntry
      {
        Key = MigrationAction.None,
        Text = ResourceDataManager.Get<string>("ErrorDetailsViewNoActionSelectedText", ResourceSetName)
      };

      // Migrate and Exclude are offered for every error type. The reason-specific actions are
      // added after them, at most one, since ErrorReason has one value.
      var migrationActionTypeMigrate = new ListMicropartActionEntry
      {
        Key = MigrationAction.Migrate,
        Text = ResourceDataManager.Get<string>("ErrorDetailsViewIncludeDocumentInMigrationText", ResourceSetName)
      };

      var migrationActionTypeExclude = new ListMicropartActionEntry
      {
        Key = MigrationAction.ExcludeFromMigration,
        Text = ResourceDataManager.Get<string>("ErrorDetailsViewExcludeDocumentFromMigrationText", ResourceSetName)
      };

      var result = new List<ListMicropartActionEntry>
        {
          migrationActionTypeNone,
          migrationActionTypeMigrate,
          migrationActionTypeExclude
        };

      // Only BSP blackmarker problem error type supports the migration action "Migrate with blackmarker"
      if (migrationErrorType.ErrorReason == MigrationErrorReason.ErrorBlackmarkerExists)
      {
        var migrationActionTypeMigrateWithBlackmarker = new ListMicropartActionEntry
        {
          Key = MigrationAction.MigrateWithBlackmarker,
          Text = ResourceDataManager.Get<string>("MigrateDocumentsWithBlackmarkerText", ResourceSetName)
        };
        result.Add(migrationActionTypeMigrateWithBlackmarker);
      }

      // Only Mail retrieve error type supports the migration action "Migrate without retrieve"
      if (migrationErrorType.ErrorReason == MigrationErrorReason.MailRetrieveFailed)
      {
        var migrationActionTypeMigrateWithoutRetrieve = new ListMicropartActionEntry
        {
          Key = MigrationAction.MigrateWithoutRetrieve,
          Text = ResourceDataManager.Get<string>("ErrorDetailsViewMigrateWithoutRetrieveText", ResourceSetName)
        };
        result.Add(migrationActionTypeMigrateWithoutRetrieve);
      }

      // Retrieve timeout errors get the "Migrate only current revision" action as their extra
      // option.
      if (migrationErrorType.ErrorReason == MigrationErrorReason.TimeoutOver)
      {
        var migrationActionTypeMigrateOnlyCurrentRevision = new ListMicropartActionEntry
        {
          Key = MigrationAction.MigrateOnlyCurrentRevision,
          Text = ResourceDataManager.Get<string>("ErrorDetailsViewMigrateOnlyCurrentRevisionText", ResourceSetName)
        };
        result.Add(migrationActionTypeMigrateOnlyCurrentRevision);
      }

      return result;
    }

    /// <summary>
    /// Called when the user changes a row's action. The counts are recomputed from the actions now
    /// on all DataEntries, not only the changed row, so they cannot drift.
    /// </summary>
    private void OnSelectedActionChanged(WorkItem workItem)
    {
      ListMicropartWorkItem listMicroPartWorkItem = workItem.As<ListMicropartWorkItem>();

      int documentsToBeMigrated = listMicroPartWorkItem.DataEntries.Count(x => x.Action == MigrationAction.Migrate || x.Action == MigrationAction.MigrateWithBlackmarker || x.Action == MigrationAction.MigrateWithoutRetrieve || x.Action == MigrationAction.MigrateOnlyCurrentRevision);
      int documentsToBeExcluded = listMicroPartWorkItem.DataEntries.Count(x => x.Action == MigrationAction.ExcludeFromMigration);

      // The new text is written into the configuration the dialog already holds. Calling
      // SetConfiguration again with that same object is what passes the change on to the dialog.
      listMicroPartWorkItem.Configuration.BottomText = GetBottomTextForEditing(documentsToBeMigrated, documentsToBeExcluded);
      listMicroPartWorkItem.SetConfiguration(listMicroPartWorkItem.Configuration);
    }

    /// <summary>
    /// The suffix depends only on the editing flag and the error reason. A read-only view is
    /// labelled DuringMigration, even when it is read-only for another reason than a running
    /// migration.
    /// </summary>
    private void SetProStPostfix(MigrationErrorType migrationErrorType, bool isEditingEnabled)
    {
      if (!isEditingEnabled)
      {
        // For example, the reason MailRetrieveFailed without editing gives
        // ".DuringMigration.MailRetrieveFailed".
        ProStPostfix = $".DuringMigration.{migrationErrorType.ErrorReason}";
      }
      else
      {
        ProStPostfix = $".AfterMigrationFinished.{migrationErrorType.ErrorReason}";
      }
    }

    /// <summary>
    /// Returns a one-element list of grouped-column names, looked up in this class's resource set.
    /// </summary>
    private List<string> CreateGroupedColumns()
    {
      return new List<string>
      {
        ResourceDataManager.Get<string>("", ResourceSetName)
      };
    }

    /// <summary>
    /// Gets the context specific window title.
    /// </summary>
    /// <param name="isEditingEnabled">True, if editing is enabled.</param>
    /// <returns>Returns the window title.</returns>
    protected virtual string GetContextSpecificWindowTitle(bool isEditingEnabled)
    {
      // The title follows the same flag as the rest of the dialog: the after-migration title when
      // editing is enabled, otherwise the while-migration title.
      if (isEditingEnabled)
      {
        return ResourceDataManager.Get<string>("ErrorDetailsViewTitleTextAfterMigration", ResourceSetName);
      }

      return ResourceDataManager.Get<string>("ErrorDetailsViewTitleTextWhileMigration", ResourceSetName);
    }
  }
}
