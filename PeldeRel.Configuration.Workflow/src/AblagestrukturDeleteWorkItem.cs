/*
 * Deletes the element bound to the selected grid row, picking the code path from the bound
 * object's runtime class name. OnRunStarted opens a window and counts the documents filed under
 * the element. With no documents it asks once, deletes directly and terminates; otherwise, for
 * permitted users, it puts the element, the area collection and a label into State for the view.
 * SaveChanges then confirms, runs ChangeArpValues on a BackgroundWorker behind a progress dialog,
 * and recounts afterwards. WaitingProgressCanceled shares the canceled flag with SaveChanges, and
 * every path ends in Terminate.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using Torderel.PeldeRel.AppComponents.Interfaces;
using PeldeRel.Configuration.Interface.Business.ARP;
using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;
using PeldeRel.Configuration.Interface.OpCodes;
using PeldeRel.Configuration.Interface.Waiting;
using Torderel.Framework.ActionModel;
using Torderel.Framework.Diagnostics.RealTimeTracing;
using Torderel.Framework.Environment;
using Torderel.Framework.EventModel;
using Torderel.Framework.Interface.Runtime.Threading;
using Torderel.Framework.Messages;
using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.Security;
using Torderel.Framework.WorkItemModel;
using Torderel.Framework.Windows.Controls;
using Torderel.Framework.PresentationModel;
using Torderel.Framework.PresentationModel.SmartParts;
using Torderel.Framework.PresentationModel.Workspaces;

namespace PeldeRel.Configuration.Workflow
{
    /// <summary>
    /// Work item behind the delete dialog: it owns the view's workspace and smart part, and passes
    /// data to the view and back only through its State dictionary.
    /// </summary>
    public sealed class AblagestrukturDeleteWorkItem : UIWorkItem
    {
        /// <summary>
        /// Created in OnInitialized and handed to the action manager on activation, deactivation
        /// and termination, so it must exist before the first activation.
        /// </summary>
        private AblagestrukturDeleteActionContext actionContext;
        /// <summary>
        /// Backing field for the lazily resolved ArpManager property; it stays null until that
        /// property is first read.
        /// </summary>
        private IArpManager arpManager;
        /// <summary>
        /// The same worker instance serves every SaveChanges call; SaveChanges attaches its DoWork
        /// and RunWorkerCompleted handlers just before starting it.
        /// </summary>
        private readonly BackgroundWorker worker = new BackgroundWorker();
        /// <summary>
        /// Injected under the named locator key; NotPresentBehavior.ReturnDefault makes it null
        /// when nothing is registered under that key.
        /// </summary>
        private readonly GridRow selectedGridRow;
        private IMessageManager messageManager;
        /// <summary>
        /// Snapshot of the row's bound object, taken in OnRunStarted only when ArpManager resolved;
        /// while it is null, SaveChanges skips all work and only terminates.
        /// </summary>
        private Object selectedRowBindedObject;
        /// <summary>
        /// View created in OnRunStarted; used to recognise its own closing event and as the owner
        /// passed to the progress dialog.
        /// </summary>
        private ISmartPart smartPart;
        /// <summary>
        /// Documents still filed under the element: set in OnRunStarted, shown in the DMS90024
        /// confirmation, and replaced by the recount after the background run.
        /// </summary>
        private int count;
        /// <summary>
        /// Set to true when the user confirms the cancel question during the background run;
        /// SaveChanges skips the recount while it is true.
        /// </summary>
        private bool canceled;

        /// <summary>
        /// The dependency attribute lets the object builder supply the row selected in the grid
        /// when it creates this work item.
        /// </summary>
        public AblagestrukturDeleteWorkItem([Dependency(Name = "DependencyResolutionLocatorKey.AblagestrukturSelectedDeleteRow", NotPresentBehavior = NotPresentBehavior.ReturnDefault)] GridRow selectedGridRow)
        {
            this.selectedGridRow = selectedGridRow;
        }

        /// <summary>
        /// Published on the action manager's activate topic, with the same actionContext instance
        /// that the deactivate and remove events carry.
        /// </summary>
        [EventPublication("topic://IActionManager/ActivateActionContext")]
        public event EventHandler<ActionContextEventArgs> ActivateActionContext;

        [EventPublication("topic://IActionManager/DeactivateActionContext")]
        public event EventHandler<ActionContextEventArgs> DeactivateActionContext;

        [EventPublication("topic://IActionManager/RemoveActionContext")]
        public event EventHandler<ActionContextEventArgs> RemoveActionContext;

        /// <summary>
        /// Resolves the service on first use and caches it; a null result is not cached, so each
        /// later read asks Services again.
        /// </summary>
        private IArpManager ArpManager
        {
            get
            {
                return arpManager ?? (arpManager = Services.Get<IArpManager>());
            }
        }

        /// <summary>
        /// Same lazy resolve-and-cache pattern as ArpManager, used for every message box in this
        /// class.
        /// </summary>
        private IMessageManager MessageManager
        {
            get
            {
                return messageManager ?? (messageManager = Services.Get<IMessageManager>());
            }
        }

        #region Overrides

        /// <summary>
        /// Runs base initialisation first, then creates the action context in Items so it lives as
        /// long as this work item.
        /// </summary>
        protected override void OnInitialized()
        {
            using (DmsRecorder.RecordScope(Reasons.Myself, KonfigToolWorkflowModule.AblagestrukturDeleteWorkItem, "OnInitialized", "PeldeRel.Configuration", this))
            {
                base.OnInitialized();
                actionContext = Items.AddNew<AblagestrukturDeleteActionContext>();
            }
        }

        /// <summary>
        /// After base activation, registers this work item's action context with the action manager
        /// so its actions become available.
        /// </summary>
        protected override void OnActivated()
        {
            using (DmsRecorder.RecordScope(Reasons.Myself, KonfigToolWorkflowModule.AblagestrukturDeleteWorkItem, "OnActivated", "PeldeRel.Configuration", this))
            {
                base.OnActivated();
                ActivateActionContext?.Invoke(this, new ActionContextEventArgs(actionContext, true, true));
            }
        }

        /// <summary>
        /// Mirrors OnActivated: the context stays registered but is deactivated while the work item
        /// is inactive.
        /// </summary>
        protected override void OnDeactivated()
        {
            using (DmsRecorder.RecordScope(Reasons.Myself, KonfigToolWorkflowModule.AblagestrukturDeleteWorkItem, "OnDeactivated", "PeldeRel.Configuration", this))
            {
                base.OnDeactivated();
                DeactivateActionContext?.Invoke(this, new ActionContextEventArgs(actionContext, true, true));
            }
        }

        /// <summary>
        /// Publishes removal of the action context after base termination handling, so the action
        /// manager no longer holds it once the work item ends.
        /// </summary>
        protected override void OnTerminating(CancelEventArgs args)
        {
            using (DmsRecorder.RecordScope(Reasons.Myself, KonfigToolWorkflowModule.AblagestrukturDeleteWorkItem, "OnTerminating", "PeldeRel.Configuration", this))
            {
                base.OnTerminating(args);
                RemoveActionContext?.Invoke(this, new ActionContextEventArgs(actionContext, true, true));
            }
        }

        /// <summary>
        /// Decides at start whether the delete can finish without the view. The zero-document and
        /// refused paths return early and never show the window.
        /// </summary>
        protected override void OnRunStarted()
        {
            using (DmsRecorder.RecordScope(Reasons.Myself, KonfigToolWorkflowModule.AblagestrukturDeleteWorkItem, "OnRunStarted", "PeldeRel.Configuration", this))
            {
                base.OnRunStarted();

                // Each run gets its own SDI workspace under a fresh GUID name; the as cast yields
                // null if the manager returns another workspace type, and later steps check for
                // that.
                IShellWorkspace workSpaces = Services.Get<IWorkspaceManager>().AddNewWorkspace(Guid.NewGuid().ToString(), typeof(ISdiWorkspace).ToString(), this) as IShellWorkspace;
                if (workSpaces != null)
                {
                    ((Form)workSpaces.MainWindow.PlatformObject).Name = "AblagestrukturDeleteView";
                    // Closing the window by hand ends the work item through
                    // ShellWorkspaceSmartPartClosing.
                    workSpaces.SmartPartClosing += ShellWorkspaceSmartPartClosing;
                }

                // The view is created by its full type name and is only shown at the end of this
                // method.
                smartPart = Services.Get<ISmartPartManager>().AddNewSmartPart(Guid.NewGuid().ToString(), "PeldeRel.Configuration.Presentation.AblagestrukturDeleteView", this);

                // If the ARP manager cannot be resolved, no lookup happens,
                // selectedRowBindedObject stays null and the view is shown without State data.
                if (ArpManager != null)
                {
                    Type objectType = selectedGridRow.BindedObject.GetType();
                    selectedRowBindedObject = selectedGridRow.BindedObject;

                    // The switch matches the concrete class name, not the interface, so a bound
                    // object of any other class stores nothing and the empty view is shown.
                    switch (objectType.Name)
                    {
                        // Area level: if it still has folders, the DMS90002 answer decides; only
                        // Cancel stops here, and any other answer carries on to the document
                        // count.
                        case "ArpBereich":
                            if (selectedGridRow.BindedObject is IArpBereich arpBereich)
                            {
                                if (arpBereich.Ordner.Count > 0)
                                {
                                    MessageResult messageResult = MessageManager.Show<MessageResult>(this, "DMS90002");
                                    if (MessageResult.Cancel == messageResult)
                                    {
                                        Terminate();
                                        return;
                                    }
                                }
                                // Passing only the first argument asks for the documents under the
                                // whole area.
                                count = ArpManager.CheckDocsBeforeDelete(arpBereich, null, null);
                                // No documents: DeleteMessage asks for confirmation, and either
                                // way the work item terminates; the return keeps the view from
                                // being shown.
                                if (count == 0)
                                {
                                    if (DeleteMessage(arpBereich.NameDms))
                                    {
                                        ArpManager.DeleteBereich(arpBereich);
                                        Terminate();
                                    }
                                    else
                                    {
                                        Terminate();
                                    }
                                    return;
                                }
                                else
                                {
                                    // Moving or deleting filed documents is allowed when component
                                    // K0000128 is installed or the current principal has the
                                    // EnvironmentManager or Administrator role; any other
                                    // principal type passes only through the component check.
                                    NukoPrincipal principalBereich = Thread.CurrentPrincipal as NukoPrincipal;
                                    if (IsK0000128Installed() ||
                                        (principalBereich != null && principalBereich.Identity.UserRole == NukoBuiltInRole.EnvironmentManager) ||
                                        (principalBereich != null && principalBereich.Identity.UserRole == NukoBuiltInRole.Administrator))
                                    {
                                        // The view and SaveChanges read this key back as the
                                        // element being deleted.
                                        State["PeldeRel.Configuration.Ablagestruktur.AblagestrukturDeleteBereich"] = arpBereich;
                                        State["PeldeRel.Configuration.Ablagestruktur.AblagestrukturDeleteBereichColletion"] = ArpManager.GetBereichCollection();
                                        List<string> listEntries = new List<string>();
                                        string dbText;
                                        // Label wording follows the count: area "A" with 1 gives
                                        // "A (1 Dokument)", with 5 gives "A (5 Dokumente)".
                                        if (count == 1)
                                        {
                                            dbText = arpBereich.NameDms + " (" + count + " Dokument)";
                                        }
                                        else
                                        {
                                            dbText = arpBereich.NameDms + " (" + count + " Dokumente)";
                                        }

                                        listEntries.Add(dbText);
                                        // The list always holds exactly one entry, the label built
                                        // just above.
                                        State["PeldeRel.Configuration.Ablagestruktur.AblagestrukturDeleteListEntries"] = listEntries;
                                    }
                                    else
                                    {
                                        // Without the right the user only sees DMS90020 and
                                        // nothing is changed.
                                        MessageManager.Show(this, "DMS90020");
                                        Terminate();
                                        return;
                                    }
                                }
                            }
                            break;
                        // Folder level follows the area pattern, with DMS90003 asked when the
                        // folder still has registers.
                        case "ArpOrdner":
                            if (selectedGridRow.BindedObject is IArpOrdner arpOrdner)
                            {
                                if (arpOrdner.Register.Count > 0)
                                {
                                    MessageResult messageResult = MessageManager.Show<MessageResult>(this, "DMS90003");
                                    if (MessageResult.Cancel == messageResult)
                                    {
                                        Terminate();
                                        return;
                                    }
                                }
                                // Passing only the second argument counts the documents under this
                                // folder.
                                count = ArpManager.CheckDocsBeforeDelete(null, arpOrdner, null);
                                if (count == 0)
                                {
                                    if (DeleteMessage(arpOrdner.Name))
                                    {
                                        ArpManager.DeleteOrdner(arpOrdner);
                                        Terminate();
                                    }
                                    else
                                    {
                                        Terminate();
                                    }
                                    return;
                                }

                                else
                                {
                                    NukoPrincipal principalOrdner = Thread.CurrentPrincipal as NukoPrincipal;
                                    if (IsK0000128Installed() ||
                                        (principalOrdner != null && principalOrdner.Identity.UserRole == NukoBuiltInRole.Administrator) ||
                                        (principalOrdner != null && principalOrdner.Identity.UserRole == NukoBuiltInRole.EnvironmentManager))
                                    {
                                        // ChangeArpValues later reads this same key as newOrdner,
                                        // so the value it holds at that point is used as the
                                        // target folder.
                                        State["PeldeRel.Configuration.Ablagestruktur.AblagestrukturDeleteOrdner"] = arpOrdner;
                                        State["PeldeRel.Configuration.Ablagestruktur.AblagestrukturDeleteBereichColletion"] = ArpManager.GetBereichCollection();
                                        List<string> listEntries = new List<string>();
                                        string dbText;
                                        if (count == 1)
                                        {
                                            // Folder labels carry the parent area: area "B",
                                            // folder "O" and 3 documents give "B / O (3
                                            // Dokumente)".
                                            dbText = arpOrdner.Bereich.NameDms + " / " + arpOrdner.Name + " (" + count + " Dokument)";
                                        }
                                        else
                                        {
                                            dbText = arpOrdner.Bereich.NameDms + " / " + arpOrdner.Name + " (" + count + " Dokumente)";
                                        }
                                        listEntries.Add(dbText);
                                        State["PeldeRel.Configuration.Ablagestruktur.AblagestrukturDeleteListEntries"] = listEntries;
                                    }
                                    else
                                    {
                                        // Refused folder delete: DMS90021 is shown and the work
                                        // item ends without changes.
                                        MessageManager.Show(this, "DMS90021");
                                        Terminate();
                                        return;
                                    }
                                }
                            }
                            break;
                        // Register level has no child check because registers are the lowest level
                        // here.
                        case "ArpRegister":
                            if (selectedGridRow.BindedObject is IArpRegister arpRegister)
                            {
                                // Passing only the third argument counts the documents filed in
                                // this register.
                                count = ArpManager.CheckDocsBeforeDelete(null, null, arpRegister);
                                if (count == 0)
                                {
                                    if (DeleteMessage(arpRegister.Name))
                                    {
                                        ArpManager.DeleteRegister(arpRegister);
                                        Terminate();
                                    }
                                    else
                                    {
                                        Terminate();
                                    }
                                    return;
                                }

                                else
                                {
                                    NukoPrincipal principalRegister = Thread.CurrentPrincipal as NukoPrincipal;
                                    if (IsK0000128Installed() ||
                                        (principalRegister != null && principalRegister.Identity.UserRole == NukoBuiltInRole.Administrator) ||
                                        (principalRegister != null && principalRegister.Identity.UserRole == NukoBuiltInRole.EnvironmentManager))
                                    {
                                        // ChangeArpValues and SaveChanges both read this key back,
                                        // one as the new register and the other as the old one.
                                        State["PeldeRel.Configuration.Ablagestruktur.AblagestrukturDeleteRegister"] = arpRegister;
                                        State["PeldeRel.Configuration.Ablagestruktur.AblagestrukturDeleteBereichColletion"] = ArpManager.GetBereichCollection();
                                        List<string> listEntries = new List<string>();
                                        string dbText;
                                        if (count == 1)
                                        {
                                            // Full path label, for example "B / O / R (1
                                            // Dokument)".
                                            dbText = arpRegister.Ordner.Bereich.NameDms + " / " + arpRegister.Ordner.Name + " / " + arpRegister.Name + " (" + count + " Dokument)";
                                        }
                                        else
                                        {
                                            dbText = arpRegister.Ordner.Bereich.NameDms + " / " + arpRegister.Ordner.Name + " / " + arpRegister.Name + " (" + count + " Dokumente)";
                                        }
                                        listEntries.Add(dbText);
                                        State["PeldeRel.Configuration.Ablagestruktur.AblagestrukturDeleteListEntries"] = listEntries;
                                    }
                                    else
                                    {
                                        // Refused register delete: DMS90022 is shown and the work
                                        // item terminates.
                                        MessageManager.Show(this, "DMS90022");
                                        Terminate();
                                        return;
                                    }
                                }
                            }
                            break;
                    }
                }

                // Reached on the permitted path with documents, on an unmatched type, or without
                // an ARP manager; the view appears only if both workspace and smart part exist.
                if (workSpaces != null && smartPart != null)
                {
                    workSpaces.Show(smartPart);
                }
            }
        }

        /// <summary>
        /// Only the closing of this work item's own view counts, and the status check avoids
        /// calling Terminate again when Terminate itself is closing the window.
        /// </summary>
        private void ShellWorkspaceSmartPartClosing(object sender, WorkspaceCancelEventArgs e)
        {
            using (DmsRecorder.RecordScope(Reasons.Myself, KonfigToolWorkflowModule.AblagestrukturDeleteWorkItem, "ShellWorkspaceSmartPartClosing", "PeldeRel.Configuration", this))
            {
                if (e.SmartPart != smartPart.PlatformObject || Status == WorkItemStatus.Terminated)
                {
                    return;
                }
                Terminate();
            }
        }
        #endregion

        /// <summary>
        /// Runs when the view commits: confirm, process the documents in the background, recount,
        /// then always terminate.
        /// </summary>
        public void SaveChanges()
        {
            using (DmsRecorder.RecordScope(Reasons.Myself, KonfigToolWorkflowModule.AblagestrukturDeleteWorkItem, "SaveChanges", "PeldeRel.Configuration", this))
            {
                // Null means OnRunStarted never looked up the element, so nothing is processed.
                if (selectedRowBindedObject != null)
                {
                    Type objectType = selectedRowBindedObject.GetType();
                    // The as casts give null for keys that hold something else or nothing, which
                    // drives the message choice below.
                    IArpBereich oldBereich = State["PeldeRel.Configuration.Ablagestruktur.AblagestrukturDeleteBereich"] as IArpBereich;
                    IArpOrdner oldOrdner = State["PeldeRel.Configuration.Ablagestruktur.AblagestrukturDeleteOrdner"] as IArpOrdner;
                    IArpRegister oldRegister = State["PeldeRel.Configuration.Ablagestruktur.AblagestrukturDeleteRegister"] as IArpRegister;

                    // Only a register deletion sets selectedRegister; for areas and folders it
                    // stays null.
                    IArpRegister selectedRegister = null;
                    if (objectType.Name == "ArpRegister")
                    {
                        selectedRegister = selectedRowBindedObject as IArpRegister;
                    }

                    MessageResult result;
                    // The register path appears when the register key holds a register other than
                    // the one being deleted, or any register while an area or folder is deleted;
                    // otherwise the folder label is used.
                    if (oldRegister != null && selectedRegister != null && selectedRegister.Id != oldRegister.Id)
                    {
                        result = MessageManager.Show<MessageResult>(this, "DMS90024", count, oldRegister.Ordner.Bereich.NameDms + " - " + oldRegister.Ordner.Name + " - " + oldRegister.Name);
                    }
                    else if (oldRegister != null && selectedRegister == null)
                    {
                        result = MessageManager.Show<MessageResult>(this, "DMS90024", count, oldRegister.Ordner.Bereich.NameDms + " - " + oldRegister.Ordner.Name + " - " + oldRegister.Name);
                    }
                    else
                    {
                        // The null-conditionals make missing parts empty: with no folder in State
                        // the text is just " - ".
                        result = MessageManager.Show<MessageResult>(this, "DMS90024", count, oldOrdner?.Bereich.NameDms + " - " + oldOrdner?.Name);
                    }

                    // Cancel leaves every document and the structure untouched.
                    if (result == MessageResult.Cancel)
                    {
                        Terminate();
                        return;
                    }
                    // The progress dialog is disposed when this block ends, after the worker's
                    // completion has closed it.
                    using (IWaitingProgress progress = Services.Get<IWaitingManager>().AddNewWaitingProgress(this))
                    {
                        // Must be true before CancelAsync is called in WaitingProgressCanceled,
                        // otherwise BackgroundWorker throws InvalidOperationException.
                        worker.WorkerSupportsCancellation = true;
                        // Each level passes its own parents as the old values, so ChangeArpValues
                        // can tell the level from which arguments are null; an unmatched type adds
                        // no work.
                        switch (objectType.Name)
                        {
                            case "ArpBereich":
                                if (selectedRowBindedObject is IArpBereich arpBereich)
                                {
                                    // The lambda runs on a thread-pool thread and captures
                                    // progress, which ChangeArpValues passes on to the ARP
                                    // manager.
                                    worker.DoWork += (sender, e) => ChangeArpValues(arpBereich, null, null, progress);
                                }
                                break;
                            case "ArpOrdner":
                                if (selectedRowBindedObject is IArpOrdner arpOrdner)
                                {
                                    worker.DoWork += (sender, e) => ChangeArpValues(arpOrdner.Bereich, arpOrdner, null, progress);
                                }
                                break;
                            case "ArpRegister":
                                if (selectedRowBindedObject is IArpRegister arpRegister)
                                {
                                    worker.DoWork += (sender, e) => ChangeArpValues(arpRegister.Ordner.Bereich, arpRegister.Ordner, arpRegister, progress);
                                }
                                break;
                            default:
                                break;
                        }

                        // RunWorkerCompleted is raised back on the starting UI thread, where it
                        // closes the dialog.
                        Exception workerError = null;
                        worker.RunWorkerCompleted += (sender, e) =>
                        {
                            workerError = e.Error;
                            progress.Close();
                        };
                        // The cancel handler is attached before the worker starts so that a cancel
                        // click can never be missed.
                        if (progress != null)
                        {
                            progress.Canceled += WaitingProgressCanceled;
                            worker.RunWorkerAsync();
                            // The smart part is passed as the owning control; the as cast yields
                            // null when the smart part is not a Control.
                            progress.Show(smartPart as Control);
                        }
                        if (workerError != null)
                        {
                            Terminate();
                            ExceptionDispatchInfo.Capture(workerError).Throw();
                        }
                    }
                    // After a confirmed cancel there is no recount, so count keeps its earlier
                    // value.
                    if (!canceled)
                    {
                        switch (objectType.Name)
                        {
                            case "ArpBereich":
                                if (selectedRowBindedObject is IArpBereich arpBereich)
                                {
                                    // Count again after processing; any documents still left are
                                    // reported with DMS90027 and this new count.
                                    count = ArpManager.CheckDocsBeforeDelete(arpBereich, null, null);
                                    if (count > 0)
                                    {
                                        MessageManager.Show(this, "DMS90027", count);
                                    }
                                }
                                break;
                            case "ArpOrdner":
                                if (selectedRowBindedObject is IArpOrdner arpOrdner)
                                {
                                    // Same recount for a folder; a non-zero result means not every
                                    // document was processed.
                                    count = ArpManager.CheckDocsBeforeDelete(null, arpOrdner, null);
                                    if (count > 0)
                                    {
                                        MessageManager.Show(this, "DMS90027", count);
                                    }
                                }
                                break;
                            case "ArpRegister":
                                if (selectedRowBindedObject is IArpRegister arpRegister)
                                {
                                    // Same recount for a register.
                                    count = ArpManager.CheckDocsBeforeDelete(null, null, arpRegister);
                                    if (count > 0)
                                    {
                                        MessageManager.Show(this, "DMS90027", count);
                                    }
                                }
                                break;
                            default:
                                break;
                        }
                    }
                }
                // Reached on every path that did not return earlier, including when
                // selectedRowBindedObject is null.
                Terminate();
                return;
            }
        }

        /// <summary>
        /// Asks DMS90023 when the progress dialog reports a cancel click. Only No with a real
        /// progress sender resumes; any other answer sets the flag and cancels the worker.
        /// </summary>
        private void WaitingProgressCanceled(object sender, EventArgs e)
        {
            using (DmsRecorder.RecordScope(Reasons.Myself, KonfigToolWorkflowModule.AblagestrukturDeleteWorkItem, "WaitingProgressCanceled", "PeldeRel.Configuration", this))
            {
                IWaitingProgress progress = sender as IWaitingProgress;
                if (progress != null)
                {
                    progress.IsQuestionAnswered = false;
                }
                MessageResult result = MessageManager.Show<MessageResult>(this, "DMS90023");

                if (result == MessageResult.No && progress != null)
                {
                    // Resuming clears both the flag and the dialog's cancel state and marks the
                    // question as answered.
                    canceled = false;
                    progress.IsCanceled = false;
                    progress.IsQuestionAnswered = true;
                }
                else
                {
                    canceled = true;
                    if (progress != null)
                    {
                        // A sender that is not an IWaitingProgress skips this step but still leads
                        // to cancellation.
                        progress.IsQuestionAnswered = true;
                    }

                    // CancelAsync only raises CancellationPending on the worker; it does not abort
                    // the running thread.
                    worker.CancelAsync();
                }
            }
        }

        /// <summary>
        /// Runs on the worker thread and either moves the documents or deletes the element,
        /// depending on the view's choice stored in State.
        /// </summary>
        private void ChangeArpValues(IArpBereich oldBereich, IArpOrdner oldOrdner, IArpRegister oldRegister, IProgress progress)
        {
            using (DmsRecorder.RecordScope(Reasons.Myself, KonfigToolWorkflowModule.AblagestrukturDeleteWorkItem, "ChangeArpValues", "PeldeRel.Configuration", this))
            {
                // The move choice is a string in State; only the exact, case-sensitive value
                // "true" selects moving, and null or any other value deletes.
                string dbMoveDocumentToStruct = State["PeldeRel.Configuration.Ablagestruktur.AblagestrukturDeleteMoveDocsToOtherStruct"] as string;
                // Read from the same keys OnRunStarted filled with the element itself, so these
                // are the move targets only where the key now holds another object.
                IArpRegister newRegister = State["PeldeRel.Configuration.Ablagestruktur.AblagestrukturDeleteRegister"] as IArpRegister;
                IArpOrdner newOrdner = State["PeldeRel.Configuration.Ablagestruktur.AblagestrukturDeleteOrdner"] as IArpOrdner;

                if (dbMoveDocumentToStruct == "true")
                {
                    // Area level: only the area is passed as the source.
                    if (oldOrdner == null)
                    {
                        ArpManager.ChangeArpValuesForDocument(oldBereich, null, null, newRegister, newOrdner, progress);
                    }
                    else if (oldRegister == null)
                    {
                        // Folder level: the area and the folder are passed as the source.
                        ArpManager.ChangeArpValuesForDocument(oldBereich, oldOrdner, null, newRegister, newOrdner, progress);
                    }
                    else if (newRegister != null && newRegister.Id != oldRegister.Id)
                    {
                        // Register level with a different target register (Ids differ): the old
                        // and the new register are both passed.
                        ArpManager.ChangeArpValuesForDocument(oldBereich, oldOrdner, oldRegister, newRegister, newOrdner, progress);
                    }
                    else
                    {
                        // Register level where the target is missing or has the same Id: no new
                        // register is passed, only the target folder.
                        ArpManager.ChangeArpValuesForDocument(oldBereich, oldOrdner, oldRegister, null, newOrdner, progress);
                    }
                }
                else
                {
                    // The most specific non-null level wins, so a register deletion, which passes
                    // all three arguments, calls only DeleteRegister.
                    if (oldRegister != null)
                    {
                        ArpManager.DeleteRegister(oldRegister);
                    }
                    else if (oldOrdner != null)
                    {
                        ArpManager.DeleteOrdner(oldOrdner);
                    }
                    else if (oldBereich != null)
                    {
                        ArpManager.DeleteBereich(oldBereich);
                    }
                }
            }
        }

        /// <summary>
        /// Ends the work item, which runs OnTerminating and so removes the action context.
        /// </summary>
        public void CloseForm()
        {
            using (DmsRecorder.RecordScope(Reasons.Myself, KonfigToolWorkflowModule.AblagestrukturDeleteWorkItem, "CloseForm", "PeldeRel.Configuration", this))
            {
                Terminate();
            }
        }

        /// <summary>
        /// Returns true only when the user answers Yes to DMS90001 for the given name; a null name
        /// returns false without asking.
        /// </summary>
        private bool DeleteMessage(string bereich)
        {
            using (DmsRecorder.RecordScope(Reasons.Myself, KonfigToolWorkflowModule.AblagestrukturDeleteWorkItem, "DeleteMessage", "PeldeRel.Configuration", this))
            {
                if (!(bereich is null))
                {
                    MessageResult result = MessageManager.Show<MessageResult>(this, "DMS90001", bereich);
                    if (result == MessageResult.Yes)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Looks up component K0000128 through the environment manager and reports whether it is
        /// installed successfully; OnRunStarted uses this as an alternative to the role check.
        /// </summary>
        public bool IsK0000128Installed()
        {
            using (DmsRecorder.RecordScope(Reasons.Myself, KonfigToolWorkflowModule.AblagestrukturDeleteWorkItem, "IsK0000128Installed", "PeldeRel.Configuration", this))
            {
                IEnvironmentManager environment = Services.Get<IEnvironmentManager>();
                var comp = environment.GetComponent("K0000128");

                return comp.IsSuccessfullyInstalled();
            }
        }
    }
}
