/*
 * Drives a list dialog for migration entries. A caller passes a configuration to SetConfiguration,
 * which creates and activates a named action context and registers each context-menu entry in it.
 * The caller then passes rows to SetDataEntries, and ShowDialog opens an SDI workspace that shows
 * the view. Both the configuration and the rows are published through State under fixed keys,
 * where the view reads them. The view reports selected row keys through UpdateSelectedEntries,
 * which works out the single action shared by those rows. PerformActionOnSelectedEntries writes an
 * action onto the selected rows and notifies the configuration's callback. Closing the view
 * removes the workspace and disposes the item, which unregisters only the targets and statuses
 * this item added.
 */
using PeldeRel.HelperLibrary.Interface.Recorder.Implementation;
using PeldeRel.Migration.Wizard.Base.Interface.Workflow;
using PeldeRel.Migration.Wizard.Interface.BusinessObjects;
using PeldeRel.Migration.Wizard.Interface.Workflow;
using Torderel.Framework.ActionModel;
using Torderel.Framework.PresentationModel;
using Torderel.Framework.PresentationModel.Workspaces;
using Torderel.Framework.SettingsModel;
using System;
using System.Collections.Generic;
using System.Linq;

namespace PeldeRel.Migration.Wizard.Workflow
{
    /// <summary>
    /// This class represents the <see cref="IListMicropartWorkItemHandler"/> interface and its implementation.
    /// </summary>
    public class ListMicropartWorkItem : SmartPartWorkItemBase, IListMicropartWorkItemHandler, IActionHandler
    {
        #region fields

        /// <summary>
        /// The four service fields stay null until their property getter first runs, and each
        /// getter then caches the result.
        /// </summary>
        private IWorkspaceManager _workspaceManager;

        private IActionManager _actionManager;

        private IActionSourceHost _actionSourceHost;

        private ISettingsManager _settingsManager;

        /// <summary>
        /// Set by ShowDialog. The close action and the closed handler use it.
        /// </summary>
        private IWorkspace _listMicropartWorkspace;

        /// <summary>
        /// Stays null until SetConfiguration runs, which is why the activation hooks use the
        /// null-conditional call.
        /// </summary>
        private IActionContext _actionContext;

        // Collections
        private HashSet<Object> _selectedEntries;

        private IList<ListMicropartDataEntry> _dataEntries;

        // DataObjects
        private ListMicropartConfiguration _configuration;

        /// <summary>
        /// Holds only the targets this item created. A target that already existed under the same
        /// key is not added here, so OnDisposed leaves it in the shared context.
        /// </summary>
        private readonly IList<IActionTarget> _actionTargets = new List<IActionTarget>();

        /// <summary>
        /// Follows the same ownership rule as the target list, applied to action statuses.
        /// </summary>
        private readonly IList<IActionStatus> _actionStatus = new List<IActionStatus>();

        #endregion

        #region members

        /// <summary>
        /// Gets the access to the <see cref="IWorkspaceManager"/> interface and its implementation.
        /// </summary>
        private IWorkspaceManager WorkspaceManager
        {
            get
            {
                // The service is resolved on first access and reused on every later call.
                return _workspaceManager ?? (_workspaceManager = Services.Get<IWorkspaceManager>(true));
            }
        }

        /// <summary>
        /// Gets the access to the <see cref="IActionManager"/> interface and its implementation.
        /// </summary>
        private IActionManager ActionManager
        {
            get
            {
                return _actionManager ?? (_actionManager = Services.Get<IActionManager>(true));
            }
        }

        /// <summary>
        /// Gets the access to the <see cref="IActionSourceHost"/> interface and its implementation.
        /// </summary>
        private IActionSourceHost ActionSourceHost
        {
            get
            {
                return _actionSourceHost ?? (_actionSourceHost = Services.Get<IActionSourceHost>(true));
            }
        }

        /// <summary>
        /// Gets the access to the <see cref="ISettingsManager"/> interface and its implementation.
        /// </summary>
        private ISettingsManager SettingsManager
        {
            get
            {
                return _settingsManager ?? (_settingsManager = Services.Get<ISettingsManager>(true));
            }
        }

        /// <summary>
        /// Gets the configuration for the <see cref="ListMicropartWorkItem"/>.
        /// </summary>
        public ListMicropartConfiguration Configuration
        {
            get
            {
                // The getter never returns null, so ShowDialog can read WorkspaceKey before
                // SetConfiguration has run.
                return _configuration ?? (_configuration = new ListMicropartConfiguration());
            }
            private set
            {
                _configuration = value;
            }
        }

        /// <summary>
        /// Gets the list of <see cref="ListMicropartDataEntry"/> which are displayed in the plugin.
        /// </summary>
        public IList<ListMicropartDataEntry> DataEntries
        {
            get
            {
                // If null is assigned, the next read creates a fresh empty list. State still holds
                // whatever value was last published.
                return _dataEntries ?? (_dataEntries = new List<ListMicropartDataEntry>());
            }
            private set
            {
                _dataEntries = value;
            }
        }

        /// <summary>
        /// Gets the list of selected entries.
        /// </summary>
        public HashSet<Object> SelectedEntries
        {
            get
            {
                // Holds row keys, not row objects, because PerformActionOnSelectedEntries and
                // UpdateSelectedAction match it against ListMicropartDataEntry.Key.
                return _selectedEntries ?? (_selectedEntries = new HashSet<Object>());
            }
            private set
            {
                _selectedEntries = value;
            }
        }

        protected override string SmartPartKey => "PeldeRel.Migration.Wizard.Presentation.ListMicropartView";

        #endregion members

        #region overridden methods

        /// <summary>
        /// Cleans up resources of the <see cref="ListMicropartWorkItem"/>.
        /// </summary>
        protected override void OnDisposed()
        {
            using (DmsRecorder.RecordScope(Reasons.CriticReason, OpCodes.ListMicropartWorkItemModule.OnDisposed))
            {
                // The base cleanup runs first, before the action registrations are removed.
                base.OnDisposed();

                // Remove ActionTargets.
                foreach (IActionTarget target in _actionTargets)
                {
                    // This list is non-empty only after CreateActionContext has set
                    // _actionContext, so the loop never runs while the context is null.
                    _actionContext.RemoveActionTarget(target);
                }

                // Clearing the list means a second dispose finds nothing to remove.
                _actionTargets.Clear();

                // Remove ActionStatus.
                foreach (IActionStatus actionStatus in _actionStatus)
                {
                    _actionContext.RemoveActionStatus(actionStatus);
                }

                _actionStatus.Clear();

                // Deactivate ActionContext.
                _actionContext?.Deactivate();
            }
        }

        /// <summary>
        /// This method is called when the <see cref="ListMicropartWorkItem"/> is activated.
        /// </summary>
        protected override void OnActivated()
        {
            using (DmsRecorder.RecordScope(Reasons.CriticReason, OpCodes.ListMicropartWorkItemModule.OnActivated))
            {
                // Activating the item reactivates the action context, once SetConfiguration has
                // created it.
                base.OnActivated();

                // Activate ActionContext
                _actionContext?.Activate();
            }
        }

        /// <summary>
        /// This method is called when the <see cref="ListMicropartWorkItem"/> is deactivated.
        /// </summary>
        protected override void OnDeactivated()
        {
            using (DmsRecorder.RecordScope(Reasons.CriticReason, OpCodes.ListMicropartWorkItemModule.OnDeactivated))
            {
                // Deactivating the item deactivates the context, so its targets stop taking part
                // while the dialog is inactive.
                base.OnDeactivated();

                // DeactivateActionContext
                _actionContext?.Deactivate();
            }
        }

        #endregion overridden methods

        #region IListMicropartWorkItemHandler members

        public void SetConfiguration(ListMicropartConfiguration listMicropartConfiguration)
        {
            using (DmsRecorder.RecordScope(Reasons.CriticReason, OpCodes.ListMicropartWorkItemModule.SetConfiguration))
            {
                Configuration = listMicropartConfiguration;

                // The context must exist before AddAction runs, because AddAction registers
                // targets and statuses on _actionContext.
                CreateActionContext();

                // Add Actions
                // Add user defined Actions
                foreach (ContextMenuEntry entry in listMicropartConfiguration.ContextMenuEntries)
                {
                    // AddAction uses get-or-create for every registration, so calling
                    // SetConfiguration again does not register an entry twice.
                    AddAction(entry);
                }

                // Add default 'Print' Action
                if (!listMicropartConfiguration.ContextMenuEntries.ToList().Exists(c => c.Key == "Torderel.Framework.Windows.Controls.Print"))
                {
                    // The Print entry is added after the registration loop, so on this call it
                    // gets no target or status and only appears in the published configuration.
                    // This also changes the caller's list. For example, with entries [Export], the
                    // list becomes [Export, Print] but only Export is registered. A second call
                    // with the same object finds Print in the list and registers it too.
                    listMicropartConfiguration.ContextMenuEntries.Add(new ContextMenuEntry { Key = "Torderel.Framework.Windows.Controls.Print" });
                }

                // Add to State
                State["PeldeRel.Migration.Wizard.Presentation.StateKeys.ListMicropartView.Configuration"] = listMicropartConfiguration;
            }
        }

        public void SetDataEntries(IList<ListMicropartDataEntry> listMicropartDataEntries)
        {
            using (DmsRecorder.RecordScope(Reasons.CriticReason, OpCodes.ListMicropartWorkItemModule.SetDataEntries))
            {
                // The same list reference is stored in State. PerformActionOnSelectedEntries calls
                // this method again with that list to republish it after changing rows.
                DataEntries = listMicropartDataEntries;

                // Add to State
                State["PeldeRel.Migration.Wizard.Presentation.StateKeys.ListMicropartView.DataEntries"] = listMicropartDataEntries;
            }
        }

        public void ShowDialog()
        {
            using (DmsRecorder.RecordScope(Reasons.CriticReason, OpCodes.ListMicropartWorkItemModule.ShowDialog))
            {
                // A blank or whitespace WorkspaceKey falls back to the default key.
                string workspaceKeyToUse = string.IsNullOrWhiteSpace(Configuration.WorkspaceKey)
                    ? "PeldeRel.Migration.WorkspaceKeys.ListMicropart"
                    : Configuration.WorkspaceKey;

                // The workspace is created with this item as its owner. OnSmartPartClosed later
                // removes it with the same owner.
                _listMicropartWorkspace = WorkspaceManager.AddNewWorkspace(workspaceKeyToUse, "Torderel.Framework.PresentationModel.Workspaces.SdiWorkspace", this);
                // The handler is subscribed before Show, so a close that happens while the view is
                // shown still reaches OnSmartPartClosed.
                _listMicropartWorkspace.SmartPartClosed += OnSmartPartClosed;
                _listMicropartWorkspace.Show(SmartPart);
            }
        }

        /// <inheritdoc />
        public override void ExecuteAction(string actionKey, object parameter)
        {
            using (DmsRecorder.RecordScope(Reasons.CriticReason, OpCodes.ListMicropartWorkItemModule.ExecuteAction))
            {
                if (actionKey == "CloseDialog")
                {
                    // Settings are written before the close, so they are saved before the
                    // workspace's closed event can lead to disposal.
                    SettingsManager.WriteAllSettings();
                    _listMicropartWorkspace.Close(SmartPart);
                }
                else
                {
                    // Every other key goes to the base handler, including the context-menu keys
                    // routed from the targets that AddAction creates.
                    base.ExecuteAction(actionKey, parameter);
                }
            }
        }

        public void UpdateSelectedEntries(HashSet<Object> selectedEntries)
        {
            using (DmsRecorder.RecordScope(Reasons.CriticReason, OpCodes.ListMicropartWorkItemModule.UpdateSelectedEntries))
            {
                // The caller's set is stored by reference, so later changes the caller makes to
                // that set affect what the next update sees.
                SelectedEntries = selectedEntries;

                // Determine new SelectedAction, Update State and Update QueryStatus
                UpdateSelectedAction();
                // UpdateSelectedAction returns early without querying status when the selected
                // rows disagree. This call makes sure status is refreshed in every case.
                ActionManager.QueryStatus();
            }
        }

        public void PerformActionOnSelectedEntries(MigrationAction migrationAction)
        {
            using (DmsRecorder.RecordScope(Reasons.CriticReason, OpCodes.ListMicropartWorkItemModule.PerformActionOnSelectedEntries))
            {
                // Rows are changed in place. For example, with rows keyed a, b and c, selection
                // {a, c} and a given action, only rows a and c get that action, and row b keeps
                // its own.
                foreach (var dataEntry in DataEntries)
                {
                    if (SelectedEntries.Contains(dataEntry.Key))
                    {
                        dataEntry.Action = migrationAction;
                    }
                }
                // The same list is republished to State so the view picks up the changed actions.
                SetDataEntries(DataEntries);

                // Determine new SelectedAction, Update State and Update QueryStatus
                UpdateSelectedAction();
                // The callback runs after State already holds the new shared action, so it sees
                // the updated value.
                CallOnSelectedActionChanged();
            }
        }

        #endregion

        #region private methods

        private void OnSmartPartClosed(object sender, WorkspaceEventArgs e)
        {
            using (DmsRecorder.RecordScope(Reasons.CriticReason, OpCodes.ListMicropartWorkItemModule.OnSmartPartClosed))
            {
                // The handler is unsubscribed before the workspace is removed, so the workspace no
                // longer holds a reference to this item.
                _listMicropartWorkspace.SmartPartClosed -= OnSmartPartClosed;
                WorkspaceManager.RemoveWorkspace(_listMicropartWorkspace, this);
                // Dispose leads to OnDisposed, which unregisters the action targets and statuses
                // and deactivates the context.
                Dispose();
            }
        }

        /// <summary>
        /// Updates the SelectedAction.
        /// </summary>
        private void UpdateSelectedAction()
        {
            using (DmsRecorder.RecordScope(Reasons.CriticReason, OpCodes.ListMicropartWorkItemModule.UpdateSelectedAction))
            {
                // The result is published as null both when no row is selected and when the
                // selected rows differ. For example, selected actions A and A give A, A and B give
                // null, and an empty selection gives null.
                MigrationAction? selectedAction = null;
                foreach (var dataEntry in DataEntries)
                {
                    // Rows without a key are never counted as selected, even if the selection set
                    // contains null.
                    if (dataEntry.Key == null) continue;

                    if (SelectedEntries.Contains(dataEntry.Key))
                    {
                        // Set selected action to null since a different action is selected in different rows
                        if (selectedAction != null && selectedAction != dataEntry.Action)
                        {
                            State["PeldeRel.Migration.Wizard.Presentation.StateKeys.SelectedAction"] = null;
                            // This returns as soon as the actions differ, so the rest of the rows
                            // are not checked and the QueryStatus call below is skipped.
                            return;
                        }
                        else
                        {
                            selectedAction = dataEntry.Action;
                        }
                    }
                }

                State["PeldeRel.Migration.Wizard.Presentation.StateKeys.SelectedAction"] = selectedAction;
                ActionManager.QueryStatus();
            }
        }

        /// <summary>
        /// Calls the <see cref="ListMicropartConfiguration.OnSelectedActionChanged"/> if not null.
        /// </summary>
        private void CallOnSelectedActionChanged()
        {
            using (DmsRecorder.RecordScope(Reasons.CriticReason, OpCodes.ListMicropartWorkItemModule.CallOnSelectedActionChanged))
            {
                // The callback receives this item, so it can read SelectedEntries and DataEntries.
                // The Configuration getter never returns null, so only a missing delegate skips
                // the call.
                Configuration?.OnSelectedActionChanged?.Invoke(this);
            }
        }

        /// <summary>
        /// Creates and activates an <see cref="IActionContext"/>.
        /// </summary>
        private void CreateActionContext()
        {
            using (DmsRecorder.RecordScope(Reasons.CriticReason, OpCodes.ListMicropartWorkItemModule.CreateActionContext))
            {
                // The level and context are looked up or created under fixed names, so every
                // instance of this class shares one action context.
                IActionContextLevel actionContextLevel = ActionManager.GetActionContextLevel("ListMicropartActionContextLevel") ?? ActionManager.AddNewActionContextLevel("ListMicropartActionContextLevel");
                _actionContext = actionContextLevel.GetActionContext("ListMicropartActionContext") ?? actionContextLevel.AddNewActionContext("ListMicropartActionContext");
                // The context is activated straight away, without waiting for OnActivated.
                _actionContext.Activate();
            }
        }

        /// <summary>
        /// Adds a action to the <see cref="IActionContext"/>.
        /// </summary>
        /// <param name="contextMenuEntry">The <see cref="ContextMenuEntry"/> which contains the informations about the action.</param>
        private void AddAction(ContextMenuEntry contextMenuEntry)
        {
            using (DmsRecorder.RecordScope(Reasons.CriticReason, OpCodes.ListMicropartWorkItemModule.AddAction))
            {
                // Add IAction
                if (ActionManager.GetAction(contextMenuEntry.Key) == null)
                {
                    ActionManager.AddNewAction(contextMenuEntry.Key);
                }

                // Add IActionSource
                if (ActionSourceHost.GetActionSource(contextMenuEntry.Key) == null)
                {
                    ActionSourceHost.AddNewActionSource(contextMenuEntry.Key);
                }

                // Add IActionTarget
                if (_actionContext.GetActionTarget(contextMenuEntry.Key) == null)
                {
                    var target = _actionContext.AddNewActionTarget(contextMenuEntry.Key, contextMenuEntry.Key, this);
                    // The command captures the entry and forwards its key, with no parameter, to
                    // ActionHandlerWorkItem.ExecuteAction together with this item.
                    target.AddNewCommand(delegate { ActionHandlerWorkItem.ExecuteAction(this, contextMenuEntry.Key, null); });
                    // The target is recorded so that OnDisposed can remove it later.
                    _actionTargets.Add(target);
                }

                // Add IActionStatus
                if (_actionContext.GetActionStatus(contextMenuEntry.Key) == null)
                {
                    var status = _actionContext.AddNewActionStatus(contextMenuEntry.Key, contextMenuEntry.Key, this);
                    status.AddNewCommandStatus(delegate (CommandStatusQueryResult result)
                    {
                        // The status query is handed to the entry's OnQueryStatus. If the entry
                        // has none, the result is left unchanged.
                        contextMenuEntry.OnQueryStatus?.Invoke(this, result);
                    });
                    _actionStatus.Add(status);
                }

                // Update Routings
                ActionManager.UpdateActionTargetRoutes(this);
                // The routes are refreshed after each entry is registered, so this item's new
                // targets and statuses take effect.
                ActionManager.UpdateActionStatusRoutes(this);
            }
        }

        #endregion private methods

    }
}
