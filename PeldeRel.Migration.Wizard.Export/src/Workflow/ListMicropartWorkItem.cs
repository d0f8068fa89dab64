/*
 * Shows a list of entries in its own workspace, tracks which entries the user has selected and
 * applies a chosen MigrationAction to every selected entry. SetConfiguration must run first,
 * because it creates the action context that every context-menu entry is registered into.
 * SetConfiguration and SetDataEntries publish their values into State under view keys. The
 * selection methods work out one shared selected action, store it in State and requery command
 * status. ShowDialog opens the view, and closing it removes the workspace and disposes this item.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PeldeRel.HelperLibrary.Interface.Recorder.Implementation;
using PeldeRel.Migration.Wizard.Base.Interface.Workflow;
using PeldeRel.Migration.Wizard.Export.Interface.BusinessObjects;
using PeldeRel.Migration.Wizard.Export.Interface.Workflow;
using PeldeRel.OpCodes;
using Torderel.Framework.ActionModel;
using Torderel.Framework.PresentationModel;
using Torderel.Framework.PresentationModel.Workspaces;

namespace PeldeRel.Migration.Wizard.Export.Workflow
{
    public class ListMicropartWorkItem : SmartPartWorkItemBase, IListMicropartWorkItemHandler, IActionHandler
    {
        #region Fields
        private IWorkspaceManager _workspaceManager;
        private IActionManager _actionManager;
        private IActionSourceHost _actionSourceHost;
        private IWorkspace _listMicropartWorkspace;
        private IActionContext _actionContext;

        /// <summary>
        /// Holds only the targets and statuses this item created, so OnDisposed removes those and
        /// leaves entries that already existed in the shared context alone.
        /// </summary>
        private readonly IList<IActionTarget> _actionTargets = new List<IActionTarget>();
        private readonly IList<IActionStatus> _actionStatus = new List<IActionStatus>();
        /// <summary>
        /// Holds entry keys, which are matched against ListMicropartDataEntry.Key.
        /// UpdateSelectedEntries replaces the whole set with the caller's instance rather than
        /// copying it.
        /// </summary>
        private HashSet<object> _selectedEntries;
        private IList<ListMicropartDataEntry> _dataEntries;
        #endregion

        #region Properties
        /// <summary>
        /// Each service is resolved from Services on first use and then cached in its field.
        /// </summary>
        private IWorkspaceManager WorkspaceManager => _workspaceManager ?? (_workspaceManager = Services.Get<IWorkspaceManager>(true));

        private IActionManager ActionManager => _actionManager ?? (_actionManager = Services.Get<IActionManager>(true));

        private IActionSourceHost ActionSourceHost => _actionSourceHost ?? (_actionSourceHost = Services.Get<IActionSourceHost>(true));

        public ListMicropartConfiguration Configuration
        {
            get => _configuration ?? (_configuration = new ListMicropartConfiguration());
            private set => _configuration = value;
        }
        private ListMicropartConfiguration _configuration;

        public IList<ListMicropartDataEntry> DataEntries
        {
            get => _dataEntries ?? (_dataEntries = new List<ListMicropartDataEntry>());
            private set => _dataEntries = value;
        }

        public HashSet<object> SelectedEntries
        {
            get => _selectedEntries ?? (_selectedEntries = new HashSet<object>());
            private set => _selectedEntries = value;
        }

        protected override string SmartPartKey => "PeldeRel.Migration.Wizard.Export.Presentation.ListMicropartView";
        #endregion

        protected override void OnDisposed()
        {
            using var scope = DmsRecorder.RecordScope(Reasons.Informational, ListMicropartWorkItemModule.OnDisposed);
            base.OnDisposed();

            // These loops reach _actionContext only when the lists have items, and items are only
            // added after CreateActionContext has set it. An item that was never configured
            // therefore disposes without touching the null context.
            foreach (var actionTarget in _actionTargets)
            {
                _actionContext.RemoveActionTarget(actionTarget);
            }
            _actionTargets.Clear();

            foreach (var actionStatus in _actionStatus)
            {
                _actionContext.RemoveActionStatus(actionStatus);
            }
            _actionStatus.Clear();

            _actionContext?.Deactivate();
        }

        protected override void OnActivated()
        {
            using var scope = DmsRecorder.RecordScope(Reasons.Informational, ListMicropartWorkItemModule.OnActivated);
            base.OnActivated();
            // The context is null until SetConfiguration runs, and it follows this item's
            // activation so that its targets answer commands only while the item is active.
            _actionContext?.Activate();
        }

        protected override void OnDeactivated()
        {
            using var scope = DmsRecorder.RecordScope(Reasons.Informational, ListMicropartWorkItemModule.OnDeactivated);
            base.OnDeactivated();
            _actionContext?.Deactivate();
        }

        public void SetConfiguration(ListMicropartConfiguration listMicropartConfiguration)
        {
            using var scope = DmsRecorder.RecordScope(Reasons.Informational, ListMicropartWorkItemModule.SetConfiguration);
            Configuration = listMicropartConfiguration;
            // The context has to exist before AddAction, because AddAction adds targets and
            // statuses to it.
            CreateActionContext();
            foreach (var contextMenuEntry in listMicropartConfiguration.ContextMenuEntries)
            {
                AddAction(contextMenuEntry);
            }

            // Print is appended after the registration loop, so AddAction is not called for it
            // here. It is added to the caller's own list, which is then published to the view.
            if (!listMicropartConfiguration.ContextMenuEntries.ToList().Exists(c => c.Key == "Torderel.Framework.Windows.Controls.Print"))
            {
                listMicropartConfiguration.ContextMenuEntries.Add(new ContextMenuEntry { Key = "Torderel.Framework.Windows.Controls.Print" });
            }

            State["PeldeRel.Migration.Wizard.Export.Presentation.StateKeys.ListMicropartView.Configuration"] = listMicropartConfiguration;
        }

        public void SetDataEntries(IList<ListMicropartDataEntry> listMicropartDataEntries)
        {
            using var scope = DmsRecorder.RecordScope(Reasons.Informational, ListMicropartWorkItemModule.SetDataEntries);
            DataEntries = listMicropartDataEntries;
            State["PeldeRel.Migration.Wizard.Export.Presentation.StateKeys.ListMicropartView.DataEntries"] = listMicropartDataEntries;
        }

        public void ShowDialog()
        {
            using var scope = DmsRecorder.RecordScope(Reasons.Informational, ListMicropartWorkItemModule.ShowDialog);
            // The default key is used when the configured WorkspaceKey is null, empty or
            // whitespace.
            _listMicropartWorkspace = WorkspaceManager.AddNewWorkspace(string.IsNullOrWhiteSpace(Configuration.WorkspaceKey) ? "PeldeRel.Migration.WorkspaceKeys.ListMicropart" : Configuration.WorkspaceKey, "Torderel.Framework.PresentationModel.Workspaces.SdiWorkspace", this);
            _listMicropartWorkspace.SmartPartClosed += OnSmartPartClosed;
            _listMicropartWorkspace.Show(SmartPart);
        }

        public override void ExecuteAction(string actionKey, object parameter)
        {
            using var scope = DmsRecorder.RecordScope(Reasons.Informational, ListMicropartWorkItemModule.ExecuteAction);
            if (actionKey == "CloseDialog")
            {
                // Closing the smart part raises SmartPartClosed, and OnSmartPartClosed then
                // removes the workspace and disposes this item. Every other key goes to the base
                // handler.
                _listMicropartWorkspace.Close(SmartPart);
            }
            else
            {
                base.ExecuteAction(actionKey, parameter);
            }
        }

        public void UpdateSelectedEntries(HashSet<object> selectedEntries)
        {
            using var scope = DmsRecorder.RecordScope(Reasons.Informational, ListMicropartWorkItemModule.UpdateSelectedEntries);
            // The caller's set becomes the live selection that later calls read.
            SelectedEntries = selectedEntries;
            UpdateSelectedAction();
            ActionManager.QueryStatus();
        }

        public void PerformActionOnSelectedEntries(MigrationAction migrationAction)
        {
            using var scope = DmsRecorder.RecordScope(Reasons.Informational, ListMicropartWorkItemModule.PerformActionOnSelectedEntries);
            // Entries are matched by Key. For example, with A=Skip, B=Skip, C=Export, selection
            // {A, C} and action Export, A and C end up as Export and B stays Skip.
            foreach (var dataEntry in DataEntries)
            {
                if (SelectedEntries.Contains(dataEntry.Key))
                {
                    dataEntry.Action = migrationAction;
                }
            }

            // The same list is assigned again so that State is republished and the view sees the
            // changed actions.
            SetDataEntries(DataEntries);
            UpdateSelectedAction();
            // The callback runs after State already holds the recomputed selected action.
            CallOnSelectedActionChanged();
        }
        #region Methods
        private void OnSmartPartClosed(object sender, WorkspaceEventArgs e)
        {
            using var scope = DmsRecorder.RecordScope(Reasons.Informational, ListMicropartWorkItemModule.OnSmartPartClosed);
            // The handler is detached first, so a later close event cannot run this teardown a
            // second time.
            _listMicropartWorkspace.SmartPartClosed -= OnSmartPartClosed;
            WorkspaceManager.RemoveWorkspace(_listMicropartWorkspace, this);
            Dispose();
        }

        private void UpdateSelectedAction()
        {
            using var scope = DmsRecorder.RecordScope(Reasons.Informational, ListMicropartWorkItemModule.UpdateSelectedAction);
            // The result is null when nothing is selected, the common action when all selected
            // entries agree, and null when they differ.
            MigrationAction? selectedAction = default;
            foreach (var dataEntry in DataEntries)
            {
                if (dataEntry.Key != null && SelectedEntries.Contains(dataEntry.Key))
                {
                    // Example: selected A=Export and B=Skip gives null as soon as B is reached,
                    // and that early return also skips QueryStatus.
                    if (selectedAction.HasValue && selectedAction.Value != dataEntry.Action)
                    {
                        State["PeldeRel.Migration.Wizard.Export.Presentation.StateKeys.SelectedAction"] = null;
                        return;
                    }
                    selectedAction = dataEntry.Action;
                }
            }
            State["PeldeRel.Migration.Wizard.Export.Presentation.StateKeys.SelectedAction"] = selectedAction;
            ActionManager.QueryStatus();
        }

        private void CallOnSelectedActionChanged()
        {
            using var scope = DmsRecorder.RecordScope(Reasons.Informational, ListMicropartWorkItemModule.CallOnSelectedActionChanged);
            Configuration.OnSelectedActionChanged?.Invoke(this);
        }

        private void CreateActionContext()
        {
            using var scope = DmsRecorder.RecordScope(Reasons.Informational, ListMicropartWorkItemModule.CreateActionContext);
            // The level and the context are looked up by fixed names and created only when absent,
            // so every instance shares the same context.
            var actionContextLevel = ActionManager.GetActionContextLevel("ListMicropartActionContextLevel") ?? ActionManager.AddNewActionContextLevel("ListMicropartActionContextLevel");
            _actionContext = actionContextLevel.GetActionContext("ListMicropartActionContext") ?? actionContextLevel.AddNewActionContext("ListMicropartActionContext");
            _actionContext.Activate();
        }

        private void AddAction(ContextMenuEntry contextMenuEntry)
        {
            using var scope = DmsRecorder.RecordScope(Reasons.Informational, ListMicropartWorkItemModule.AddAction);

            // Actions and action sources are keyed globally and created only when missing. They
            // are not tracked, so disposal leaves them in place.
            if (ActionManager.GetAction(contextMenuEntry.Key) == null)
            {
                ActionManager.AddNewAction(contextMenuEntry.Key);
            }

            if (ActionSourceHost.GetActionSource(contextMenuEntry.Key) == null)
            {
                ActionSourceHost.AddNewActionSource(contextMenuEntry.Key);
            }

            if (_actionContext.GetActionTarget(contextMenuEntry.Key) == null)
            {
                var actionTarget = _actionContext.AddNewActionTarget(contextMenuEntry.Key, contextMenuEntry.Key, this);
                // The command captures contextMenuEntry and sends its key, with this item, through
                // ActionHandlerWorkItem.ExecuteAction.
                actionTarget.AddNewCommand(() =>
                {
                    ActionHandlerWorkItem.ExecuteAction(this, contextMenuEntry.Key, null);
                });
                _actionTargets.Add(actionTarget);
            }

            if (_actionContext.GetActionStatus(contextMenuEntry.Key) == null)
            {
                var actionStatus = _actionContext.AddNewActionStatus(contextMenuEntry.Key, contextMenuEntry.Key, this);
                // The status query result is passed to the entry's OnQueryStatus. When the entry
                // has no callback, this code leaves the result as it is.
                actionStatus.AddNewCommandStatus(result =>
                {
                    contextMenuEntry.OnQueryStatus?.Invoke(this, result);
                });
                _actionStatus.Add(actionStatus);
            }

            // Routes are refreshed after every entry so that the targets and statuses just added
            // become reachable for this item.
            ActionManager.UpdateActionTargetRoutes(this);
            ActionManager.UpdateActionStatusRoutes(this);
        }
        #endregion
    }
}
