/*
 * Shows the documents that failed migration with one given error type in a dialog, listing one row
 * per document. The dialog can also let the user set a migration action for each row. Execute
 * checks that the error type has display content, decides whether editing is allowed, and collects
 * the matching errors. It then builds the list configuration and the rows, shows the dialog and
 * records a tracking postfix. In editing mode, the row actions, the context menu, the OK button
 * and the bottom summary are tailored to the error reason. A selection-change callback recounts
 * the actions and pushes a fresh bottom text into the open list.
 */
namespace PeldeRel.Migration.Wizard.Workflow.ActionExecuters
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Linq;
    using PeldeRel.Base.Interface;
    using PeldeRel.Migration.Wizard.Base.Interface.BusinessObjects;
    using PeldeRel.Migration.Wizard.Base.Workflow.ActionExecuters;
    using PeldeRel.Migration.Wizard.Interface.BusinessObjects;
    using PeldeRel.Migration.Wizard.Interface.Business;
    using PeldeRel.Migration.Wizard.Interface.Extensions;
    using PeldeRel.Migration.Wizard.Workflow.Extensions;
    using Torderel.Framework.ActionModel;
    using Torderel.Framework.Diagnostics;
    using Torderel.Framework.ResourceDataModel;
    using Torderel.Framework.ServiceModel;
    using Torderel.Framework.WorkItemModel;

    /// <summary>
    /// This class implements the logic to execute the action "Open Document Error List" triggered by the "Details" button
    /// which is located right to a toggle button on the Migration Report UI. After the action is opened a micropart to
    /// display the error list is loaded.
    /// </summary>
    public class OpenDocumentErrorListActionExecuter : ActionExecuterBase
    {
        /// <summary>
        /// Width and height of the dialog's default size in pixels, combined into DefaultSize and
        /// passed to the list configuration.
        /// </summary>
        private const int DefaultWidth = 1000;
        private const int DefaultHeight = 500;

        private static readonly Size DefaultSize = new Size(DefaultWidth, DefaultHeight);

        /// <summary>
        /// Backing field for the lazily loaded error content; it stays null until
        /// MigrationErrorsContent is first read.
        /// </summary>
        private MigrationErrorsContent _migrationErrorContent;

        /// <summary>
        /// Cached resource text shown in the archive column for rows that are not Beleg; filled on
        /// first use by ArchiveDocumentText.
        /// </summary>
        private string _archiveDocumentText;

        /// <summary>
        /// Cached resource text shown in the archive column for rows whose error has IsBeleg set;
        /// filled on first use by ArchiveInvoiceText.
        /// </summary>
        private string _archiveInvoiceText;

        /// <summary>
        /// Loads the content once through TextsManager and then reuses it, so TextsManager must be
        /// injected before Execute runs. If the call returns null, the ?? check simply fetches
        /// again on the next read.
        /// </summary>
        private MigrationErrorsContent MigrationErrorsContent => _migrationErrorContent ?? (_migrationErrorContent =
            TextsManager.GetMigrationErrorsContent());

        /// <summary>
        /// Each of these two properties fetches its resource once and caches it, so every row in
        /// one dialog reuses the same string. A null result is not cached and is requested again on
        /// the next read.
        /// </summary>
        private string ArchiveDocumentText => _archiveDocumentText ?? (_archiveDocumentText = ResourceDataManager.Get<string>("ErrorDetailsViewArchiveDocumentText", "PeldeRel.Migration.Wizard.Resources"));

        private string ArchiveInvoiceText => _archiveInvoiceText ?? (_archiveInvoiceText = ResourceDataManager.Get<string>("ErrorDetailsViewArchiveInvoiceText", "PeldeRel.Migration.Wizard.Resources"));

        #region ServiceDependencies

        /// <summary>
        /// Both properties are filled by the service container. Every text lookup and the error
        /// content depend on them, so nothing here works before injection.
        /// </summary>
        [ServiceDependency]
        public ITextsManager TextsManager { get; set; }

        [ServiceDependency]
        public IResourceDataManager ResourceDataManager { get; set; }

        #endregion

        /// <summary>
        /// This method implements the logic to execute the action. It also sets the protocol status postfix for
        /// the logical action tracking operation.
        /// </summary>
        /// <param name="parentWorkItem">The parent work item instance.</param>
        /// <param name="parameter">
        /// The parameter instance. The used instance type is
        /// <see cref="MigrationErrorType"/>.
        /// </param>
        /// <exception cref="NotSupportedException">
        /// if the <see cref="MigrationErrorType"/> given in
        /// <paramref name="parameter"/> is not supported.
        /// </exception>
        public override void Execute(WorkItem parentWorkItem, object parameter)
        {
            // Only the work item is guarded; parameter is cast without a null check, so a wrong
            // type fails at the cast below.
            Guard.ArgumentNotNull(parentWorkItem, nameof(parentWorkItem));

            // The base view is needed for the navigation state, the report work items and the
            // MigrationSummaryWorkItem check used further down.
            WorkItemBase parentWorkItemBase = parentWorkItem.As<WorkItemBase>();

            // Callers pass the error type of the report row whose Details button was pressed; any
            // other object type throws at this cast.
            MigrationErrorType migrationErrorType = (MigrationErrorType)parameter;

            // Find right migration error content based on the given migration error type.
            MigrationErrorContentItem migrationErrorContentItem = MigrationErrorsContent.Errors.FirstOrDefault(x => x.Key == migrationErrorType);

            // Every error type shown here must have a content item, because its caption and
            // instruction text feed the configuration. A missing entry stops the action before any
            // work item is created.
            if (migrationErrorContentItem == null)
            {
                throw new NotSupportedException($@"Error type ""{parameter}"" is not supported");
            }

            // Show editing features if it is chosen to the MigrationSummaryView and the application isn't in read-only mod.
            bool isEditingEnabled = !parentWorkItemBase.NavigationStateWorkItem.IsApplicationInReadOnlyMode &&
                                    GetIsEditingEnabled(parentWorkItemBase);

            // The list work item is added as a child of the parent before it is configured, so it
            // lives within the parent's work item collection.
            ListMicropartWorkItem listMicropartWorkItem = parentWorkItem.WorkItems.AddNew<ListMicropartWorkItem>();

            // The same list is used both to count actions for the initial bottom text and to build
            // the rows, so the summary and the rows always start from the same errors.
            IList<MigrationError> migrationErrorItems = GetMigrationErrors(parentWorkItemBase, migrationErrorType);

            // The configuration is set before the data entries, and both must be in place before
            // ShowDialog is called.
            listMicropartWorkItem.SetConfiguration(CreateListMicroPartConfiguration(migrationErrorContentItem, migrationErrorItems, isEditingEnabled, migrationErrorType));

            listMicropartWorkItem.SetDataEntries(CreateErrorDetailsEntries(migrationErrorItems));

            // SetProStPostfix is called only after this call returns, so the tracking postfix is
            // set after the dialog has been shown.
            listMicropartWorkItem.ShowDialog();

            // The postfix depends on isEditingEnabled, so it is computed from the same flag that
            // shaped the dialog.
            SetProStPostfix(migrationErrorType, isEditingEnabled);
        }

        /// <summary>
        /// This method checks if editing features shall be shown after the migration is finished.
        /// </summary>
        /// <param name="parentWorkItem">The parent work item instance.</param>
        /// <returns>Returns <see langword="true"/> if editing features shall be shown.</returns>
        protected virtual bool GetIsEditingEnabled(WorkItemBase parentWorkItem)
        {
            // Editing is offered only when the dialog is opened from a MigrationSummaryWorkItem
            // and the report's buttons are not disabled. Execute also checks the global read-only
            // mode on top of this. Subclasses may override this to change when editing is shown.
            Guard.ArgumentNotNull(parentWorkItem, nameof(parentWorkItem));

            return parentWorkItem is MigrationSummaryWorkItem && (parentWorkItem.MigrationReportWorkItem.Report.ReadOnlyMode != ReadOnlyMode.ButtonsDisabled);
        }

        /// <summary>
        /// Get and filter migration errors based on given error type.
        /// </summary>
        /// <param name="parentWorkItem">The parent work item instance.</param>
        /// <param name="migrationErrorType">The given migration error type.</param>
        /// <returns>Returns filtered <see cref="IList{MigrationError}"/>.</returns>
        protected virtual IList<MigrationError> GetMigrationErrors(WorkItemBase parentWorkItem, MigrationErrorType migrationErrorType)
        {
            Guard.ArgumentNotNull(parentWorkItem, nameof(parentWorkItem));

            // While the migration is still running, errors the user already marked
            // ExcludeFromMigration are hidden. Once it has stopped, every error of the type is
            // listed, excluded ones included, so they can be re-included.
            if (parentWorkItem.MigrationReportWorkItem.Report.State.IsRunning())
            {
                // Example: for three errors of this type, one of them excluded, a running
                // migration lists two rows and a stopped one lists all three.
                return parentWorkItem.MigrationErrorReportWorkItem.Report.Errors.Where(x => x.ErrorType == migrationErrorType && x.Action != MigrationAction.ExcludeFromMigration).ToList();
            }

            return parentWorkItem.MigrationErrorReportWorkItem.Report.Errors.Where(x => x.ErrorType == migrationErrorType).ToList();
        }

        /// <summary>
        /// This method creates a <see cref="ListMicropartConfiguration"/> based on given parameters.
        /// </summary>
        /// <param name="migrationErrorContentItem">
        /// The <see cref="MigrationErrorContentItem"/> instance which is needed to set the text
        /// and caption.
        /// </param>
        /// <param name="migrationErrorItems">
        /// A filtered <see cref="IList{MigrationError}"/> instance which
        /// contains the information that will be displayed in the error list.
        /// </param>
        /// <param name="isEditingEnabled">
        /// Information if the editing features should be shown after the
        /// migration is finished.
        /// </param>
        /// <param name="migrationErrorType">
        /// The given <see cref="MigrationErrorType"/>. This migration error type
        /// is used to check what error reason it is and which options are offered for actions.
        /// </param>
        /// <returns>Returns created <see cref="ListMicropartConfiguration"/>.</returns>
        private ListMicropartConfiguration CreateListMicroPartConfiguration(MigrationErrorContentItem migrationErrorContentItem, IList<MigrationError> migrationErrorItems, bool isEditingEnabled, MigrationErrorType migrationErrorType)
        {
            // Every migrate variant counts toward documents to migrate; None counts in neither
            // total. Example: with actions Migrate, Migrate, MigrateWithBlackmarker,
            // ExcludeFromMigration and None, documentsToMigrate is 3 and documentsToExclude is 1.
            // OnSelectedActionChanged uses the same rule, so both places must change together.
            int documentsToMigrate = migrationErrorItems.Count(x => x.Action == MigrationAction.Migrate || x.Action == MigrationAction.MigrateWithBlackmarker || x.Action == MigrationAction.MigrateWithoutRetrieve || x.Action == MigrationAction.MigrateOnlyCurrentRevision);
            int documentsToExclude = migrationErrorItems.Count(x => x.Action == MigrationAction.ExcludeFromMigration);

            // In viewing mode the instruction text is empty, the bottom text is null, the only
            // button is Close, and the actions and context menu are empty lists. Only editing mode
            // gets the reason-specific controls. OnSelectedActionChanged is wired in both modes.
            var listMicropartConfiguration = new ListMicropartConfiguration
            {
                WorkspaceKey = "PeldeRel.Migration.WorkspaceKeys.ListMicropart.DocumentError",
                DefaultSize = DefaultSize,
                WindowTitle = GetContextSpecificWindowTitle(isEditingEnabled),
                Caption = migrationErrorContentItem.Details.Caption,
                InstructionText = isEditingEnabled ? GetInstructionTextForEditing(migrationErrorContentItem) : string.Empty,
                BottomText = isEditingEnabled ? GetBottomTextForEditing(documentsToMigrate, documentsToExclude) : null,
                Buttons = isEditingEnabled ? CreateButtonConfigurationForEditing(migrationErrorType) : CreateButtonConfigurationForViewing(),
                ColumnHeaderLineCount = 2,
                Columns = CreateErrorDetailsDataColumns(),
                GroupedColumns = CreateGroupedColumns(),
                Actions = isEditingEnabled ? CreateActionConfigurationForEditing(migrationErrorType) : new List<ListMicropartActionEntry>(),
                OnSelectedActionChanged = OnSelectedActionChanged,
                ContextMenuEntries = isEditingEnabled ? CreateContextMenuEntriesForEditing(migrationErrorType) : new List<ContextMenuEntry>()
            };
            // The returned object is kept by the list work item, and OnSelectedActionChanged later
            // edits it through listMicropartWorkItem.Configuration.
            return listMicropartConfiguration;
        }

        /// <summary>
        /// This method returns context-spectific text for editing.
        /// </summary>
        /// <param name="migrationErrorContentItem">
        /// The given <see cref="MigrationErrorContentItem"/> instance to get text for editing.
        /// </param>
        /// <returns>Returns context-specific instruction text.</returns>
        protected virtual string GetInstructionTextForEditing(MigrationErrorContentItem migrationErrorContentItem)
        {
            Guard.ArgumentNotNull(migrationErrorContentItem, nameof(migrationErrorContentItem));

            // The instruction text comes straight from the per-type content item that Execute
            // looked up, so each error type supplies its own wording.
            return migrationErrorContentItem.Details.InstructionText;
        }

        /// <summary>
        /// This method returns bottom text for editing based on given parameters.
        /// </summary>
        /// <param name="documentsToMigrate">Show how many documents should be migrated.</param>
        /// <param name="documentsToExclude">Show how many documents should be excluded from migration.</param>
        /// <returns>Returns created bottom text.</returns>
        protected virtual string GetBottomTextForEditing(int documentsToMigrate, int documentsToExclude)
        {
            // Both resource strings are used as composite format strings with the count as
            // argument {0}. A resource with an invalid placeholder makes string.Format throw a
            // FormatException.
            var toMigrateText = ResourceDataManager.Get<string>("ErrorDetailsViewDocumentsToMigrateText",
                "PeldeRel.Migration.Wizard.Resources");
            var toExcludeText = ResourceDataManager.Get<string>("ErrorDetailsViewDocumentsExcludedFromMigrationText",
                "PeldeRel.Migration.Wizard.Resources");

            var toMigrateString = string.Format(toMigrateText, documentsToMigrate);
            var toExcludeString = string.Format(toExcludeText, documentsToExclude);

            // The two formatted lines are joined with a literal <br> tag. Example: counts 3 and 1
            // give the migrate text with 3 inserted, then <br>, then the exclude text with 1
            // inserted.
            return $"{toMigrateString}<br>{toExcludeString}";
        }

        /// <summary>
        /// Builds one entry per error, in the order of the given list.
        /// </summary>
        private IList<ListMicropartDataEntry> CreateErrorDetailsEntries(IList<MigrationError> migrationErrorItems)
        {
            // An empty error list yields an empty entry list, and the dialog is still shown.
            IList<ListMicropartDataEntry> listMicropartDataEntries = new List<ListMicropartDataEntry>();

            foreach (MigrationError migrationError in migrationErrorItems)
            {
                IList<object> rowData = CreateRowData(migrationError);

                // Key is the error's Identifier, which AreAllSelectedEntriesOfActionType matches
                // against SelectedEntries. Action carries the stored choice, which the counts and
                // the context menu checks read.
                var listMicropartDataEntry = new ListMicropartDataEntry
                {
                    Key = migrationError.Identifier,
                    Action = migrationError.Action,
                    RowData = rowData.ToArray()
                };
                listMicropartDataEntries.Add(listMicropartDataEntry);
            }

            return listMicropartDataEntries;
        }

        private IList<object> CreateRowData(MigrationError migrationError)
        {
            // The value order must match the column order in CreateErrorDetailsDataColumns:
            // document id (column typed int), subject, client id, client name, area, archive text.
            // Reordering one list without the other shifts the data under the wrong headers.
            return new List<object>
            {
                migrationError.DocumentIdClassic,
                migrationError.Description,
                migrationError.ClientId,
                migrationError.ClientName,
                migrationError.Area,
                migrationError.IsBeleg ? ArchiveInvoiceText : ArchiveDocumentText,
            };
        }

        /// <summary>
        /// This method creates a button configuration for viewing.
        /// </summary>
        /// <returns>Returns created button configuration.</returns>
        protected virtual IList<ButtonsFlowControlItem> CreateButtonConfigurationForViewing()
        {
            // Viewing mode has no save path, so the only button closes the dialog under the Close
            // text.
            var closeButton = new ButtonsFlowControlItem
            {
                Key = "CloseDialog",
                Text = ResourceDataManager.Get<string>("DialogCloseText", "PeldeRel.Migration.Wizard.Resources"),
                Enabled = true,
                Visible = true
            };
            return new List<ButtonsFlowControlItem>
            {
                closeButton
            };
        }

        /// <summary>
        /// This method creates a button configuration for editing based on given migration error type.
        /// </summary>
        /// <param name="migrationErrorType">The given <see cref="MigrationErrorType"/> instance.</param>
        /// <returns>Returns created button configuration.</returns>
        protected virtual IList<ButtonsFlowControlItem> CreateButtonConfigurationForEditing(MigrationErrorType migrationErrorType)
        {
            Guard.ArgumentNotNull(migrationErrorType, nameof(migrationErrorType));
            // OK raises SaveErrorDialogActions with the error type as argument, so the handler
            // knows which error type's actions to store.
            var okButton = new ButtonsFlowControlItem
            {
                Key = "SaveErrorDialogActions",
                ClickEventArgs = new Base.Interface.Presentation.ActionClickedEventArgs("SaveErrorDialogActions", migrationErrorType),
                Text = ResourceDataManager.Get<string>("DialogOkText", "PeldeRel.Migration.Wizard.Resources"),
                Enabled = true,
                Visible = true
            };

            // This button has the same CloseDialog key as in viewing mode but shows the Cancel
            // text, because closing here drops unsaved choices.
            var closeButton = new ButtonsFlowControlItem
            {
                Key = "CloseDialog",
                Text = ResourceDataManager.Get<string>("DialogCancelText", "PeldeRel.Migration.Wizard.Resources"),
                Enabled = true,
                Visible = true
            };
            // Close is listed before OK, which sets their order in the button flow.
            return new List<ButtonsFlowControlItem>
            {
                closeButton,
                okButton
            };
        }

        /// <summary>
        /// This method creates a list of <see cref="ListMicropartColumn"/> to define error details to be displayed
        /// in the error list.
        /// </summary>
        /// <returns>Returns created list of columns.</returns>
        private IList<ListMicropartColumn> CreateErrorDetailsDataColumns()
        {
            // Six headers in the same order as CreateRowData. Only the document id column declares
            // a type (int); the rest use the column default.
            return new List<ListMicropartColumn>
            {
                new ListMicropartColumn { Text = ResourceDataManager.Get<string>("ErrorDetailsViewColumnDocumentIdText", "PeldeRel.Migration.Wizard.Resources"), Type = typeof(int)},
                new ListMicropartColumn { Text = ResourceDataManager.Get<string>("ErrorDetailsViewColumnSubjectText", "PeldeRel.Migration.Wizard.Resources")},
                new ListMicropartColumn { Text = ResourceDataManager.Get<string>("ErrorDetailsViewColumnClientIdText", "PeldeRel.Migration.Wizard.Resources") },
                new ListMicropartColumn { Text = ResourceDataManager.Get<string>("ErrorDetailsViewColumnClientNameText", "PeldeRel.Migration.Wizard.Resources")},
                new ListMicropartColumn { Text = ResourceDataManager.Get<string>("ErrorDetailsViewColumnAreaText", "PeldeRel.Migration.Wizard.Resources")},
                new ListMicropartColumn { Text = ResourceDataManager.Get<string>("ErrorDetailsViewColumnArchiveText", "PeldeRel.Migration.Wizard.Resources")}
            };
        }

        /// <summary>
        /// This method creates a list of <see cref="ContextMenuEntry"/> based on given Migration Error Type.
        /// </summary>
        /// <param name="migrationErrorType">The given migration error type instance.</param>
        /// <returns>Returns created list of context menu entries.</returns>
        protected virtual IList<ContextMenuEntry> CreateContextMenuEntriesForEditing(MigrationErrorType migrationErrorType)
        {
            Guard.ArgumentNotNull(migrationErrorType, nameof(migrationErrorType));

            // Exclude and include are offered for every error reason. Each entry gets a status
            // callback that hides it when it would change nothing for the current selection.
            var excludeEntry = new ContextMenuEntry
            {
                Key = "ExcludeDocumentsFromMigration",
                Text = ResourceDataManager.Get<string>("ErrorDetailsViewExcludeDocumentFromMigrationText", "PeldeRel.Migration.Wizard.Resources"),
                OnQueryStatus = OnQueryStatusExcludeFromMigration
            };

            // Include uses the same resource text as the Migrate action entry, so the menu and the
            // action dropdown read alike.
            var includeEntry = new ContextMenuEntry
            {
                Key = "IncludeDocumentsInMigration",
                Text = ResourceDataManager.Get<string>("ErrorDetailsViewIncludeDocumentInMigrationText", "PeldeRel.Migration.Wizard.Resources"),
                OnQueryStatus = OnQueryStatusIncludeInMigration
            };

            var contextMenuEntries = new List<ContextMenuEntry> { excludeEntry, includeEntry };

            // Each reason-specific check below adds its own extra entry: blackmarker errors get
            // migrate with blackmarker, failed mail retrieval gets migrate without retrieve, and
            // timeouts get migrate only the current revision. The action dropdown in
            // CreateActionConfigurationForEditing follows the same mapping, and the two must be
            // kept aligned.
            if (migrationErrorType.ErrorReason == MigrationErrorReason.ErrorBlackmarkerExists)
            {
                var migrationActionEntry = new ContextMenuEntry
                {
                    Key = "MigrateDocumentsWithBlackmarker",
                    Text = ResourceDataManager.Get<string>("MigrateDocumentsWithBlackmarkerText", "PeldeRel.Migration.Wizard.Resources"),
                    OnQueryStatus = OnQueryStatusMigrateDocumentsWithBlackmarker
                };

                contextMenuEntries.Add(migrationActionEntry);
            }

            if (migrationErrorType.ErrorReason == MigrationErrorReason.MailRetrieveFailed)
            {
                var migrationActionEntry = new ContextMenuEntry
                {
                    Key = "MigrateDocumentsWithoutRetrieve",
                    Text = ResourceDataManager.Get<string>("ErrorDetailsViewMigrateWithoutRetrieveText", "PeldeRel.Migration.Wizard.Resources"),
                    OnQueryStatus = OnQueryStatusMigrateWithoutRetrieve
                };

                contextMenuEntries.Add(migrationActionEntry);
            }

            if (migrationErrorType.ErrorReason == MigrationErrorReason.TimeoutOver)
            {
                var migrationActionEntry = new ContextMenuEntry
                {
                    Key = "MigrateDocumentsOnlyCurrentRevision",
                    Text = ResourceDataManager.Get<string>("ErrorDetailsViewMigrateOnlyCurrentRevisionText", "PeldeRel.Migration.Wizard.Resources"),
                    OnQueryStatus = OnQueryStatusMigrateOnlyCurrentRevision
                };

                contextMenuEntries.Add(migrationActionEntry);
            }

            return contextMenuEntries;
        }

        /// <summary>
        /// This method is used to check if the exclude from migration option should be visible or not.
        /// </summary>
        /// <param name="parentWorkItem">The parent work item instance which has to be a list micropart work item.</param>
        /// <param name="result">The resulting result instance, status typically set to visible or invisible.</param>
        private static void OnQueryStatusExcludeFromMigration(WorkItem parentWorkItem, CommandStatusQueryResult result)
        {
            // Hidden when every selected row is already excluded, because excluding them again
            // would change nothing.
            ListMicropartWorkItem listMicropartWorkItem = parentWorkItem.As<ListMicropartWorkItem>();
            result.Visible = !AreAllSelectedEntriesOfActionType(listMicropartWorkItem, MigrationAction.ExcludeFromMigration);
        }

        /// <summary>
        /// This method is used to check if the migration option should be visible or not.
        /// </summary>
        /// <param name="parentWorkItem">The parent work item instance which has to be a list micropart work item.</param>
        /// <param name="result">The resulting result instance, status typically set to visible or invisible.</param>
        private static void OnQueryStatusIncludeInMigration(WorkItem parentWorkItem, CommandStatusQueryResult result)
        {
            ListMicropartWorkItem listMicropartWorkItem = parentWorkItem.As<ListMicropartWorkItem>();
            // Compares only with plain Migrate, so rows set to a migrate variant such as
            // MigrateWithBlackmarker still show the include entry.
            result.Visible = !AreAllSelectedEntriesOfActionType(listMicropartWorkItem, MigrationAction.Migrate);
        }

        /// <summary>
        /// This method is used to check if the migration with black marker option should be visible or not.
        /// </summary>
        /// <param name="parentWorkItem">The parent work item instance which has to be a list micropart work item.</param>
        /// <param name="result">The resulting result instance, status typically set to visible or invisible.</param>
        private static void OnQueryStatusMigrateDocumentsWithBlackmarker(WorkItem parentWorkItem, CommandStatusQueryResult result)
        {
            ListMicropartWorkItem listMicropartWorkItem = parentWorkItem.As<ListMicropartWorkItem>();
            // Each reason-specific entry hides itself only when every selected row already carries
            // its own action.
            result.Visible = !AreAllSelectedEntriesOfActionType(listMicropartWorkItem, MigrationAction.MigrateWithBlackmarker);
        }

        /// <summary>
        /// This method is used to check if the migrate without retrieve option should be visible or not.
        /// </summary>
        /// <param name="parentWorkItem">The parent work item instance which has to be a list micropart work item.</param>
        /// <param name="result">The resulting result instance, status typically set to visible or invisible.</param>
        private static void OnQueryStatusMigrateWithoutRetrieve(WorkItem parentWorkItem, CommandStatusQueryResult result)
        {
            ListMicropartWorkItem listMicropartWorkItem = parentWorkItem.As<ListMicropartWorkItem>();
            result.Visible = !AreAllSelectedEntriesOfActionType(listMicropartWorkItem, MigrationAction.MigrateWithoutRetrieve);
        }

        /// <summary>
        /// This method is used to check if the migrate only current revision option should be visible or not.
        /// </summary>
        /// <param name="parentWorkItem">The parent work item instance which has to be a list micropart work item.</param>
        /// <param name="result">The resulting result instance, status typically set to visible or invisible.</param>
        private static void OnQueryStatusMigrateOnlyCurrentRevision(WorkItem parentWorkItem, CommandStatusQueryResult result)
        {
            ListMicropartWorkItem listMicropartWorkItem = parentWorkItem.As<ListMicropartWorkItem>();
            result.Visible = !AreAllSelectedEntriesOfActionType(listMicropartWorkItem, MigrationAction.MigrateOnlyCurrentRevision);
        }

        /// <summary>
        /// This method is used to check all selected entries for the given <see cref="MigrationAction"/> type.
        /// </summary>
        /// <param name="listMicropartWorkItem">The used <see cref="ListMicropartWorkItem"/>.</param>
        /// <param name="migrationAction">The given <see cref="MigrationAction"/>, which is checked.</param>
        /// <returns>Returns <see langword="true"/> if all entries have the given migration action; otherwise <see langword="false"/>.</returns>
        private static bool AreAllSelectedEntriesOfActionType(ListMicropartWorkItem listMicropartWorkItem, MigrationAction migrationAction)
        {
            // Starts true and is only ever and-ed, so one selected row with a different action
            // makes the result false. With no selected rows the loop changes nothing and the
            // result stays true, which hides every context menu entry. Example: selected rows
            // Migrate and ExcludeFromMigration, checked against ExcludeFromMigration, give false,
            // so the exclude entry shows.
            var hasCommonAction = true;
            foreach (ListMicropartDataEntry dataEntry in listMicropartWorkItem.DataEntries)
            {
                // Only the rows whose Key is in SelectedEntries are checked; unselected rows never
                // affect the result.
                if (listMicropartWorkItem.SelectedEntries.Contains(dataEntry.Key))
                {
                    hasCommonAction = hasCommonAction && (dataEntry.Action == migrationAction);
                }
            }

            return hasCommonAction;
        }

        /// <summary>
        /// This method creates a list of <see cref="ListMicropartActionEntry"/> which is needed to select
        /// different actions.
        /// </summary>
        /// <param name="migrationErrorType">The <see cref="MigrationErrorType"/> used to check which action entry should be shown.</param>
        /// <returns>Returns created <see cref="ListMicropartActionEntry"/> instance.</returns>
        protected virtual IList<ListMicropartActionEntry> CreateActionConfigurationForEditing(MigrationErrorType migrationErrorType)
        {
            Guard.ArgumentNotNull(migrationErrorType, nameof(migrationErrorType));

            // None is always the first choice and counts toward neither total in the bottom text.
            var noActionEntry = new ListMicropartActionEntry
            {
                Key = MigrationAction.None,
                Text = ResourceDataManager.Get<string>("ErrorDetailsViewNoActionSelectedText", "PeldeRel.Migration.Wizard.Resources")
            };

            var migrateActionEntry = new ListMicropartActionEntry
            {
                Key = MigrationAction.Migrate,
                Text = ResourceDataManager.Get<string>("ErrorDetailsViewIncludeDocumentInMigrationText", "PeldeRel.Migration.Wizard.Resources")
            };

            var excludeActionEntry = new ListMicropartActionEntry
            {
                Key = MigrationAction.ExcludeFromMigration,
                Text = ResourceDataManager.Get<string>("ErrorDetailsViewExcludeDocumentFromMigrationText", "PeldeRel.Migration.Wizard.Resources")
            };

            List<ListMicropartActionEntry> migrationActions = new List<ListMicropartActionEntry>
            {
                noActionEntry,
                migrateActionEntry,
                excludeActionEntry
            };

            // Only the action that fits the error reason is appended after the three common
            // entries, matching the extra context menu entry for that reason.
            if (migrationErrorType.ErrorReason == MigrationErrorReason.ErrorBlackmarkerExists)
            {
                var migrateWithBlackmarkerActionEntry = new ListMicropartActionEntry
                {
                    Key = MigrationAction.MigrateWithBlackmarker,
                    Text = ResourceDataManager.Get<string>("MigrateDocumentsWithBlackmarkerText", "PeldeRel.Migration.Wizard.Resources")
                };

                migrationActions.Add(migrateWithBlackmarkerActionEntry);
            }

            if (migrationErrorType.ErrorReason == MigrationErrorReason.MailRetrieveFailed)
            {
                var migrateWithoutRetrieveActionEntry = new ListMicropartActionEntry
                {
                    Key = MigrationAction.MigrateWithoutRetrieve,
                    Text = ResourceDataManager.Get<string>("ErrorDetailsViewMigrateWithoutRetrieveText", "PeldeRel.Migration.Wizard.Resources")
                };

                migrationActions.Add(migrateWithoutRetrieveActionEntry);
            }

            if (migrationErrorType.ErrorReason == MigrationErrorReason.TimeoutOver)
            {
                var migrateOnlyCurrentRevisionActionEntry = new ListMicropartActionEntry
                {
                    Key = MigrationAction.MigrateOnlyCurrentRevision,
                    Text = ResourceDataManager.Get<string>("ErrorDetailsViewMigrateOnlyCurrentRevisionText", "PeldeRel.Migration.Wizard.Resources")
                };

                migrationActions.Add(migrateOnlyCurrentRevisionActionEntry);
            }

            return migrationActions;
        }

        /// <summary>
        /// Here the ListMicropartConfiguration is updated after the selected entries where changed.
        /// </summary>
        /// <param name="workItem">The given workItem.</param>
        private void OnSelectedActionChanged(WorkItem workItem)
        {
            // Runs whenever a row's action changes. It recounts from the list's current data
            // entries rather than from the original errors, so it reflects unsaved choices.
            ListMicropartWorkItem listMicropartWorkItem = workItem.As<ListMicropartWorkItem>();

            // Same counting rule as in CreateListMicroPartConfiguration: all migrate variants
            // count as migrate, exclude counts as exclude, and None counts in neither.
            int documentsToMigrate = listMicropartWorkItem.DataEntries.Count(x => x.Action == MigrationAction.Migrate || x.Action == MigrationAction.MigrateWithBlackmarker || x.Action == MigrationAction.MigrateWithoutRetrieve || x.Action == MigrationAction.MigrateOnlyCurrentRevision);
            int documentsToExclude = listMicropartWorkItem.DataEntries.Count(x => x.Action == MigrationAction.ExcludeFromMigration);
            // Only BottomText is changed on the existing configuration; the other settings stay as
            // built.
            listMicropartWorkItem.Configuration.BottomText = GetBottomTextForEditing(documentsToMigrate, documentsToExclude);

            // Passing the edited configuration back through SetConfiguration makes the list take
            // up the new bottom text.
            listMicropartWorkItem.SetConfiguration(listMicropartWorkItem.Configuration);
        }

        /// <summary>
        /// This method is used to set the protocol status postfix depending on the state.
        /// It is used for the logical action tracking operation.
        /// </summary>
        /// <param name="migrationErrorType">
        /// The used <see cref="MigrationErrorType"/> to get the
        /// error reason for the proStPostifix.
        /// </param>
        /// <param name="isEditingEnabled">
        /// Information if editing is enabled to know in what context
        /// the error list should be shown.
        /// </param>
        private void SetProStPostfix(MigrationErrorType migrationErrorType, bool isEditingEnabled)
        {
            // The branch depends only on the editing flag, so a dialog shown without editing gets
            // the DuringMigration postfix even after the migration has stopped.
            if (!isEditingEnabled)
            {
                // The error reason is appended in its string form. Example: with editing off and
                // reason TimeoutOver, the postfix is .DuringMigration.TimeoutOver; with editing
                // on, it is .AfterMigrationFinished.TimeoutOver.
                ProStPostfix = $"{".DuringMigration."}{migrationErrorType.ErrorReason}";
            }
            else
            {
                ProStPostfix = $"{".AfterMigrationFinished."}{migrationErrorType.ErrorReason}";
            }
        }

        /// <summary>
        /// Creates a list for "moreish" information.
        /// (E.g. if we'd like to have a <see cref="ListMicropartColumn"/> "File location" with two subsections, those would be created here.)
        /// </summary>
        /// <returns>Returns created list.</returns>
        private List<string> CreateGroupedColumns()
        {
            // Always returns a list with exactly one entry, read from the same resource set as the
            // column headers.
            return new List<string>()
            {
                this.ResourceDataManager.Get<string>("", "PeldeRel.Migration.Wizard.Resources")
            };
        }

        /// <summary>
        /// This method creates context-spectific title for the error list.
        /// </summary>
        /// <param name="isEditingEnabled">
        /// Information if editing is enabled to know in what context
        /// the error list should be shown.
        /// </param>
        /// <returns>Returns created context-specific title.</returns>
        protected virtual string GetContextSpecificWindowTitle(bool isEditingEnabled)
        {
            // The editing flag picks the after-migration title, otherwise the while-migration
            // title, matching the choice made for the tracking postfix.
            if (isEditingEnabled)
            {
                return ResourceDataManager.Get<string>("ErrorDetailsViewTitleTextAfterMigration", "PeldeRel.Migration.Wizard.Resources");
            }

            return ResourceDataManager.Get<string>("ErrorDetailsViewTitleTextWhileMigration", "PeldeRel.Migration.Wizard.Resources");
        }
    }
}
