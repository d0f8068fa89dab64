/*
 * Manages the filing-structure screen: on the first run it creates the structure view once, stores
 * the area collection in State under the Data key, and shows the view in the deck workspace.
 * Activation, deactivation and termination each publish an action-manager event that carries the
 * same action context. The public Open/Edit/Delete methods read the selected grid row from State
 * and branch on the runtime type name of its bound object. Each method registers the object the
 * child work item needs under a named dependency key, runs that work item, unregisters the key,
 * and then reloads the Data entry through RefreshList.
 */
using Torderel.PeldeRel.Shared.Interfaces;
using PeldeRel.Configuration.Data;
using PeldeRel.Configuration.Interface;
using PeldeRel.Configuration.Interface.Business;
using PeldeRel.Configuration.Interface.Business.ARP;
using Torderel.Framework.ActionModel;
using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.PresentationModel;
using Torderel.Framework.PresentationModel.Workspaces;
using Torderel.Framework.WorkItemModel;
using System;
using System.ComponentModel;
using Torderel.Framework.EventModel;

namespace PeldeRel.Configuration.Workflow
{
    using Framework = Torderel.Framework;
    using OpCodes = PeldeRel.Configuration.Interface.OpCodes;

    /// <summary>
    /// Work item behind the filing-structure screen; the child dialogs it starts receive their
    /// input only through dependencies registered in Items for the length of their Run call.
    /// </summary>
    [WorkItemAttribute("PeldeRel.Configuration.Workflow.AblagestrukturWorkItem")]
    public sealed class AblagestrukturWorkItem : UIWorkItem
    {
        /// <summary>
        /// Raised from OnActivated; the action context is passed in the event arguments, and with
        /// no subscribers nothing happens because of the null-conditional invoke.
        /// </summary>
        [EventPublication("topic://IActionManager/ActivateActionContext")]
        public event EventHandler<ActionContextEventArgs> ActivateActionContext;
        [EventPublication("topic://IActionManager/DeactivateActionContext")]
        public event EventHandler<ActionContextEventArgs> DeactivateActionContext;
        [EventPublication("topic://IActionManager/RemoveActionContext")]
        public event EventHandler<ActionContextEventArgs> RemoveActionContext;

        /// <summary>
        /// Injected through a named dependency and possibly null, which OnActivated checks before
        /// showing the view.
        /// </summary>
        private readonly IWorkspace deckWorkspace;
        /// <summary>
        /// Created in OnInitialized and reused unchanged for the activate, deactivate and remove
        /// events, so all three refer to one context instance.
        /// </summary>
        private AblagestrukturActionContext actionContext;
        /// <summary>
        /// Created once on the first run and cached, so later runs show the same view instead of
        /// adding a new one.
        /// </summary>
        private Framework.PresentationModel.SmartParts.ISmartPart smartPart;

        public AblagestrukturWorkItem([Dependency(Name = "DependencyResolutionLocatorKey.deckWorkspaceConfiguration")] IWorkspace deckWorkspace)
        {
            this.deckWorkspace = deckWorkspace;
        }

        protected override void OnInitialized()
        {
            // Every method runs inside a DmsRecorder scope for diagnostic recording, tagged with
            // the method name and this instance; the scope is disposed on every exit, including
            // the early returns below.
            using (Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.DmsRecorder.RecordScope(Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.Reasons.DiagnosticInfo, OpCodes.KonfigToolWorkflowModule.AblagestrukturWorkItem, (object)nameof(OnInitialized), "PeldeRel.Configuration", (object)this))
            {
                base.OnInitialized();

                // The context is added to this work item's Items, so it belongs to the work item
                // and is shared by all later events.
                this.actionContext = this.Items.AddNew<AblagestrukturActionContext>();
            }
        }

        protected override void OnRunStarted()
        {
            using (Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.DmsRecorder.RecordScope(Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.Reasons.DiagnosticInfo, OpCodes.KonfigToolWorkflowModule.AblagestrukturWorkItem, (object)nameof(OnRunStarted), "PeldeRel.Configuration", (object)this))
            {
                base.OnRunStarted();

                // The null check keeps a repeated run from creating a second smart part.
                if (this.smartPart == null)
                {
                    this.smartPart = this.Services.Get<Framework.PresentationModel.SmartParts.ISmartPartManager>().AddNewSmartPart("PeldeRel.Configuration.Presentation.AblagestrukturView", "PeldeRel.Configuration.Presentation.AblagestrukturView", this);
                }

                // Counters are updated before the collection is fetched; RefreshList only
                // refetches the collection and does not update the counters.
                this.Services.Get<IArpManager>().UpdateArpCounters();
                // The Data key is the one RefreshList overwrites, so the stored area collection is
                // replaced after every dialog.
                State["PeldeRel.Configuration.Ablagestruktur.Data"] = Services.Get<IArpManager>().GetBereichCollection();

                // Activate leads to OnActivated, which shows the cached smart part and publishes
                // the activate event.
                this.Activate();
            }
        }

        protected override void OnActivated()
        {
            using (Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.DmsRecorder.RecordScope(Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.Reasons.DiagnosticInfo, OpCodes.KonfigToolWorkflowModule.AblagestrukturWorkItem, (object)nameof(OnActivated), "PeldeRel.Configuration", (object)this))
            {
                base.OnActivated();

                // If no workspace was injected, the view is not shown, but the activate event is
                // still raised.
                if (this.deckWorkspace != null)
                {
                    this.deckWorkspace.Show(this.smartPart);
                }

                this.ActivateActionContext?.Invoke(this, new ActionContextEventArgs(this.actionContext, true, true));
            }
        }

        protected override void OnDeactivated()
        {
            using (Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.DmsRecorder.RecordScope(Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.Reasons.DiagnosticInfo, OpCodes.KonfigToolWorkflowModule.AblagestrukturWorkItem, (object)nameof(OnDeactivated), "PeldeRel.Configuration", (object)this))
            {
                base.OnDeactivated();
                this.DeactivateActionContext?.Invoke(this, new ActionContextEventArgs(this.actionContext, true, true));
            }
        }

        protected override void OnTerminating(CancelEventArgs args)
        {
            using (Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.DmsRecorder.RecordScope(Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.Reasons.DiagnosticInfo, OpCodes.KonfigToolWorkflowModule.AblagestrukturWorkItem, (object)nameof(OnTerminating), "PeldeRel.Configuration", (object)this))
            {
                base.OnTerminating(args);
                this.RemoveActionContext?.Invoke(this, new ActionContextEventArgs(this.actionContext, true, true));
            }
        }

        /// <summary>
        /// No selection is needed to create an area, so the dialog runs with no registered
        /// dependency, and the list is refreshed afterwards.
        /// </summary>
        public void OpenNewBereichView()
        {
            using (Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.DmsRecorder.RecordScope(Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.Reasons.DiagnosticInfo, OpCodes.KonfigToolWorkflowModule.AblagestrukturWorkItem, (object)nameof(OpenNewBereichView), "PeldeRel.Configuration", (object)this))
            {
                this.WorkItems.AddNew<AblagestrukturNewEditBereichWorkItem>("PeldeRel.Configuration.Workflow.AblagestrukturNewEditBereichWorkItem").Run();
                this.RefreshList();
            }
        }

        public void OpenNewOrdnerView()
        {
            using (Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.DmsRecorder.RecordScope(Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.Reasons.DiagnosticInfo, OpCodes.KonfigToolWorkflowModule.AblagestrukturWorkItem, (object)nameof(OpenNewOrdnerView), "PeldeRel.Configuration", (object)this))
            {
                // The selected row is read from State; if the entry is missing or is not a
                // GridRow, no dialog opens, but the list is still refreshed.
                object selectedEntry = this.State["PeldeRel.Configuration.Ablagestruktur.AblagestrukturSelectedRow"];
                if (selectedEntry is Framework.Windows.Controls.GridRow selectedRow)
                {
                    // Branching uses the simple runtime type name, so a bound type with any other
                    // name, even one that implements the same interface, takes the final else
                    // branch.
                    var boundType = selectedRow.BindedObject.GetType();
                    if (boundType.Name == "ArpBereich")
                    {
                        var bereich = selectedRow.BindedObject as IArpBereich;
                        if (bereich != null)
                        {
                            // The new folder's parent is registered under the shared
                            // SelectedBereichOrdner key; for example, a selected register r
                            // registers r.Ordner.Bereich, so the folder goes into the area that
                            // holds r.
                            var registerIndependecyKey = this.Items.RegisterDependency(typeof(IArpBereich), "DependencyResolutionLocatorKey.AblagestrukturSelectedBereichOrdner", bereich);

                            this.WorkItems.AddNew<AblagestrukturNewEditOrdnerWorkItem>("PeldeRel.Configuration.Workflow.AblagestrukturNewEditOrdnerWorkItem").Run();

                            // Unregistering right after Run keeps a stale selection from reaching
                            // a later dialog that resolves the same key.
                            this.Items.UnregisterDependency(registerIndependecyKey);
                        }
                    }
                    else if (boundType.Name == "ArpOrdner")
                    {
                        var ordner = selectedRow.BindedObject as IArpOrdner;
                        if (ordner != null)
                        {
                            // A selected folder supplies its own area as the parent, so creating
                            // from a folder row adds a sibling folder.
                            var registerIndependecyKey = this.Items.RegisterDependency(typeof(IArpBereich), "DependencyResolutionLocatorKey.AblagestrukturSelectedBereichOrdner", ordner.Bereich);

                            this.WorkItems.AddNew<AblagestrukturNewEditOrdnerWorkItem>("PeldeRel.Configuration.Workflow.AblagestrukturNewEditOrdnerWorkItem").Run();

                            this.Items.UnregisterDependency(registerIndependecyKey);
                        }
                    }
                    else if (boundType.Name == "ArpRegister")
                    {
                        var register = selectedRow.BindedObject as IArpRegister;
                        if (register != null)
                        {
                            // For a register, the code walks two levels up to reach the area; this
                            // needs both Ordner and Bereich to be set.
                            var registerIndependecyKey = this.Items.RegisterDependency(typeof(IArpBereich), "DependencyResolutionLocatorKey.AblagestrukturSelectedBereichOrdner", register.Ordner.Bereich);

                            this.WorkItems.AddNew<AblagestrukturNewEditOrdnerWorkItem>("PeldeRel.Configuration.Workflow.AblagestrukturNewEditOrdnerWorkItem").Run();

                            this.Items.UnregisterDependency(registerIndependecyKey);
                        }
                    }
                    else
                    {
                        // For an unrecognised bound type, the folder dialog opens with no area
                        // registered. If the as-cast above yields null, no dialog opens at all.
                        this.WorkItems.AddNew<AblagestrukturNewEditOrdnerWorkItem>("PeldeRel.Configuration.Workflow.AblagestrukturNewEditOrdnerWorkItem").Run();
                    }
                }

                this.RefreshList();
            }
        }

        public void OpenNewRegisterView()
        {
            using (Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.DmsRecorder.RecordScope(Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.Reasons.DiagnosticInfo, OpCodes.KonfigToolWorkflowModule.AblagestrukturWorkItem, (object)nameof(OpenNewRegisterView), "PeldeRel.Configuration", (object)this))
            {
                object selectedEntry = this.State["PeldeRel.Configuration.Ablagestruktur.AblagestrukturSelectedRow"];
                if (selectedEntry is Framework.Windows.Controls.GridRow selectedRow)
                {
                    var boundType = selectedRow.BindedObject.GetType();
                    // There is no separate branch for an area row here, so selecting an area opens
                    // the register dialog through the else branch with no folder registered.
                    if (boundType.Name == "ArpOrdner")
                    {
                        var ordner = selectedRow.BindedObject as IArpOrdner;
                        if (ordner != null)
                        {
                            // The parent folder is registered under the SelectedOrdnerRegister
                            // key; for a selected register, the next branch registers its Ordner,
                            // which makes the new register a sibling.
                            var registerIndependecyKey = this.Items.RegisterDependency(typeof(IArpOrdner), "DependencyResolutionLocatorKey.AblagestrukturSelectedOrdnerRegister", ordner);

                            this.WorkItems.AddNew<AblagestrukturNewEditRegisterWorkItem>("PeldeRel.Configuration.Workflow.AblagestrukturNewEditRegisterWorkItem").Run();

                            this.Items.UnregisterDependency(registerIndependecyKey);
                        }
                    }
                    else if (boundType.Name == "ArpRegister")
                    {
                        var register = selectedRow.BindedObject as IArpRegister;
                        if (register != null)
                        {
                            var registerIndependecyKey = this.Items.RegisterDependency(typeof(IArpOrdner), "DependencyResolutionLocatorKey.AblagestrukturSelectedOrdnerRegister", register.Ordner);

                            this.WorkItems.AddNew<AblagestrukturNewEditRegisterWorkItem>("PeldeRel.Configuration.Workflow.AblagestrukturNewEditRegisterWorkItem").Run();

                            this.Items.UnregisterDependency(registerIndependecyKey);
                        }
                    }
                    else
                    {
                        this.WorkItems.AddNew<AblagestrukturNewEditRegisterWorkItem>("PeldeRel.Configuration.Workflow.AblagestrukturNewEditRegisterWorkItem").Run();
                    }
                }

                // The list is refreshed on every path, including when nothing was selected.
                this.RefreshList();
            }
        }

        public void DeleteEntry()
        {
            using (Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.DmsRecorder.RecordScope(Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.Reasons.DiagnosticInfo, OpCodes.KonfigToolWorkflowModule.AblagestrukturWorkItem, (object)nameof(DeleteEntry), "PeldeRel.Configuration", (object)this))
            {
                object selectedEntry = this.State["PeldeRel.Configuration.Ablagestruktur.AblagestrukturSelectedRow"];
                if (selectedEntry is Framework.Windows.Controls.GridRow selectedRow)
                {
                    var boundType = selectedRow.BindedObject.GetType();
                    // The duplicate-id check comes before the delete dialog: any area, folder or
                    // register whose id is used more than once shows message DMS90031 and returns
                    // without deleting or refreshing.
                    switch (boundType.Name)
                    {
                        case "ArpBereich":
                            var bereich = selectedRow.BindedObject as IArpBereich;
                            if (bereich != null && this.Services.Get<IArpManager>().ExistBereichIdMultiple(bereich.Id))
                            {
                                // The result of Show is discarded; the early return alone stops
                                // the delete.
                                _ = this.Services.Get<Framework.Messages.IMessageManager>().Show(this, "DMS90031");
                                return;
                            }
                            // A non-duplicated entry, or one whose as-cast failed, falls through
                            // to the delete dialog below.
                            break;
                        case "ArpOrdner":
                            var ordner = selectedRow.BindedObject as IArpOrdner;
                            if (ordner != null && this.Services.Get<IArpManager>().ExistOrdnerIdMultiple(ordner.Id))
                            {
                                _ = this.Services.Get<Framework.Messages.IMessageManager>().Show(this, "DMS90031");
                                return;
                            }
                            break;
                        case "ArpRegister":
                            var register = selectedRow.BindedObject as IArpRegister;
                            if (register != null && this.Services.Get<IArpManager>().ExistRegisterIdMultiple(register.Id))
                            {
                                _ = this.Services.Get<Framework.Messages.IMessageManager>().Show(this, "DMS90031");
                                return;
                            }
                            break;
                    }

                    // Unlike the create paths, the whole GridRow is registered rather than the
                    // bound object, so the delete work item receives the row itself. Bound types
                    // not listed in the switch also reach this point.
                    var registerIndependecyKey = this.Items.RegisterDependency(typeof(Framework.Windows.Controls.GridRow), "DependencyResolutionLocatorKey.AblagestrukturSelectedDeleteRow", selectedRow);

                    this.WorkItems.AddNew<AblagestrukturDeleteWorkItem>("PeldeRel.Configuration.Workflow.AblagestrukturDeleteWorkItem").Run();

                    this.Items.UnregisterDependency(registerIndependecyKey);

                    // The refresh happens only when a row was selected; with no selection this
                    // method does nothing.
                    this.RefreshList();
                }
            }
        }

        public void EditEntry()
        {
            using(Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.DmsRecorder.RecordScope(Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.Reasons.DiagnosticInfo, OpCodes.KonfigToolWorkflowModule.AblagestrukturWorkItem, (object)nameof(EditEntry), "PeldeRel.Configuration", (object)this))
            {
                object selectedEntry = this.State["PeldeRel.Configuration.Ablagestruktur.AblagestrukturSelectedRow"];
                if (selectedEntry is Framework.Windows.Controls.GridRow selectedRow)
                {
                    var boundType = selectedRow.BindedObject.GetType();
                    // Edit uses its own dependency keys, SelectedBereichId, SelectedOrdnerId and
                    // SelectedRegisterId, which are separate from the parent keys used when
                    // creating. The same dialog type can then resolve either the entry to edit or
                    // the parent of a new entry.
                    switch (boundType.Name)
                    {
                        case "ArpBereich":
                            var bereich = selectedRow.BindedObject as IArpBereich;
                            // A duplicated id blocks editing with the same message and skips the
                            // refresh because of the return.
                            if (bereich != null && this.Services.Get<IArpManager>().ExistBereichIdMultiple(bereich.Id))
                            {
                                _ = this.Services.Get<Framework.Messages.IMessageManager>().Show(this, "DMS90031");
                                return;
                            }
                            else if (bereich != null)
                            {
                                // The area itself is registered, not a parent, and only for the
                                // length of the dialog's Run call.
                                var registerIndependecyKey = this.Items.RegisterDependency(typeof(IArpBereich), "DependencyResolutionLocatorKey.AblagestrukturSelectedBereichId", bereich);

                                this.WorkItems.AddNew<AblagestrukturNewEditBereichWorkItem>("PeldeRel.Configuration.Workflow.AblagestrukturNewEditBereichWorkItem").Run();

                                this.Items.UnregisterDependency(registerIndependecyKey);
                            }
                            break;
                        case "ArpOrdner":
                            var ordner = selectedRow.BindedObject as IArpOrdner;
                            if (ordner != null && this.Services.Get<IArpManager>().ExistOrdnerIdMultiple(ordner.Id))
                            {
                                _ = this.Services.Get<Framework.Messages.IMessageManager>().Show(this, "DMS90031");
                                return;
                            }
                            else if (ordner != null)
                            {
                                // The folder is registered under the edit key for folders; its
                                // area is not registered here.
                                var registerIndependecyKey = this.Items.RegisterDependency(typeof(IArpOrdner), "DependencyResolutionLocatorKey.AblagestrukturSelectedOrdnerId", ordner);

                                this.WorkItems.AddNew<AblagestrukturNewEditOrdnerWorkItem>("PeldeRel.Configuration.Workflow.AblagestrukturNewEditOrdnerWorkItem").Run();

                                this.Items.UnregisterDependency(registerIndependecyKey);
                            }
                            break;
                        case "ArpRegister":
                            var register = selectedRow.BindedObject as IArpRegister;
                            if (register != null && this.Services.Get<IArpManager>().ExistRegisterIdMultiple(register.Id))
                            {
                                _ = this.Services.Get<Framework.Messages.IMessageManager>().Show(this, "DMS90031");
                                return;
                            }
                            else if (register != null)
                            {
                                // Registers are edited through the register dialog under the edit
                                // key for registers.
                                var registerIndependecyKey = this.Items.RegisterDependency(typeof(IArpRegister), "DependencyResolutionLocatorKey.AblagestrukturSelectedRegisterId", register);

                                this.WorkItems.AddNew<AblagestrukturNewEditRegisterWorkItem>("PeldeRel.Configuration.Workflow.AblagestrukturNewEditRegisterWorkItem").Run();

                                this.Items.UnregisterDependency(registerIndependecyKey);
                            }
                            break;
                    }

                    // Reached after a successful edit and also for unknown bound types, where no
                    // dialog opened; either way the collection is reloaded.
                    this.RefreshList();
                }
            }
        }

        /// <summary>
        /// Called after every dialog so the Data entry in State holds a freshly fetched area
        /// collection.
        /// </summary>
        private void RefreshList()
        {
            using(Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.DmsRecorder.RecordScope(Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.Reasons.DiagnosticInfo, OpCodes.KonfigToolWorkflowModule.AblagestrukturWorkItem, (object)nameof(RefreshList), "PeldeRel.Configuration", (object)this))
            {
                // The State entry is replaced rather than modified, so anything that reads the
                // Data key afterwards gets the newly fetched collection.
                State["PeldeRel.Configuration.Ablagestruktur.Data"] = Services.Get<IArpManager>().GetBereichCollection();
            }
        }
    }
}
