/*
 * Deletes a document status after moving every document that still carries it to a replacement
 * status chosen in the dialog. OnRunStarted opens the dialog in its own SDI workspace and stores a
 * copy of the selected status in State. SaveEntry reads the replacement status back from State and
 * runs ChangeStatusInDocuments on a BackgroundWorker behind a cancellable waiting progress. The
 * completion handler then re-queries the documents: if none remain, the status is deleted;
 * otherwise it is deactivated and a failure dialog is started. In both cases a filter update
 * dialog follows when filter rules use the status name. Child work items get their inputs as named
 * dependencies registered only around their Run call, and the action context created in
 * OnInitialized is activated, deactivated and removed through the published events.
 */
#region Using Directives    

using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using PeldeRel.Configuration.Interface;
using PeldeRel.Configuration.Interface.Business;
using PeldeRel.Configuration.Interface.Services;
using PeldeRel.Configuration.Interface.Waiting;
using Torderel.Framework.ActionModel;
using Torderel.Framework.EventModel;
using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.PresentationModel;
using Torderel.Framework.PresentationModel.SmartParts;
using Torderel.Framework.PresentationModel.Workspaces;
using Torderel.Framework.ServiceModel;
using Torderel.Framework.WorkItemModel;

#endregion

namespace PeldeRel.Configuration.Workflow.Allgemein.Status
{
    using OpCodes = PeldeRel.Configuration.Interface.OpCodes;
    using Framework = Torderel.Framework;

    /// <summary>Die Klasse implementiert die Löschung des Belegstatus.</summary>
    [WorkItem("PeldeRel.Configuration.Workflow.BelegstatusDeleteWorkItem")]
    public sealed class BelegstatusDeleteWorkItem : UIWorkItem
    {
        /// <summary>
        /// The view created in OnRunStarted. ShellWorkspaceSmartPartClosing compares its
        /// PlatformObject against the closing smart part, and SaveEntry passes it as the owner of
        /// the progress display.
        /// </summary>
        private ISmartPart smartPart;
        /// <summary>
        /// Created in OnInitialized and sent with every action context event, so the activation
        /// events rely on initialisation having run first.
        /// </summary>
        private BelegstatusDeleteActionContext actionContext;

        /// <summary>
        /// The status to delete, resolved from the named dependency; with ReturnNull it is null
        /// when nothing is registered under that name. The view only gets a clone, while this
        /// instance is the one passed to DeleteBelegstatus or DeactivateBelegstatus.
        /// </summary>
        private readonly IStatus selectedStatus;
        /// <summary>
        /// Null when the workspace manager returns something that is not an IShellWorkspace; every
        /// use below checks for that case.
        /// </summary>
        private IShellWorkspace shellWorkspace;

        /// <summary>
        /// One worker per work item: SaveEntry attaches its handlers and starts it, and
        /// WaitingProgressCanceled requests its cancellation.
        /// </summary>
        private readonly BackgroundWorker worker = new BackgroundWorker();

        /// <summary>
        ///Erzeugt eine Instanz von BelegstatusDeleteWorkItem
        /// </summary>
        public BelegstatusDeleteWorkItem([DependencyAttribute(Name = "DependencyResolutionLocatorKey.BelegstatusSelectedRow", NotPresentBehavior = NotPresentBehavior.ReturnNull)] IStatus selectedStatus, [ServiceDependency] ISaperionAccessController saperionAccessController, [ServiceDependency] IDmsDataManger dmsDataManger)
        {
            this.selectedStatus = selectedStatus;
            SaperionAccessController = saperionAccessController;
            DmsDataManger = dmsDataManger;
        }

        /// <summary>Ereignis zum Starten des Aktionskontexts beim Fenster.</summary>
        [EventPublication("topic://IActionManager/ActivateActionContext")]
        public event EventHandler<ActionContextEventArgs> ActivateActionContext;

        /// <summary>Ereignis zum Deaktivieren des Aktionskontexts beim Fenster.</summary>
        [EventPublication("topic://IActionManager/DeactivateActionContext")]
        public event EventHandler<ActionContextEventArgs> DeactivateActionContext;

        /// <summary>Ereignis zur Deregistrierung des Aktionskontexts beim Fenster.</summary>
        [EventPublication("topic://IActionManager/RemoveActionContext")]
        public event EventHandler<ActionContextEventArgs> RemoveActionContext;

        #region Dependency properties

        /// <summary>
        /// Gets or Sets SaperionAccessController
        /// </summary>
        private ISaperionAccessController SaperionAccessController { get; set; }

        /// <summary>
        /// Gets or Sets DmsDataManger
        /// </summary>
        private IDmsDataManger DmsDataManger { get; set; }

        #endregion

        /// <summary>Startmethode</summary>
        protected override void OnInitialized()
        {
            // Each method body runs inside a recorder scope, which the using block closes on every
            // exit path, including exceptions.
            using (DmsRecorder.RecordScope(Reasons.Technical, OpCodes.KonfigToolWorkflowModule.BelegstatusDeleteWorkItem, "OnInitialized", "PeldeRel.Configuration", this))
            {
                // The base initialisation runs first; the action context added to Items right
                // after is the object that OnActivated, OnDeactivated and OnTerminated publish.
                base.OnInitialized();
                // Initialisieren der Kontext-Informationen(ActionContext)
                actionContext = Items.AddNew<BelegstatusDeleteActionContext>();

            }
        }

        /// <summary>Startmethode</summary>
        protected override void OnRunStarted()
        {
            using (DmsRecorder.RecordScope(Reasons.Technical, OpCodes.KonfigToolWorkflowModule.BelegstatusDeleteWorkItem, "OnRunStarted", "PeldeRel.Configuration", this))
            {
                base.OnRunStarted();
                var manager = Services.Get<IWorkspaceManager>();

                // A fresh GUID as workspace name gives each opened delete dialog its own SDI
                // workspace, so several dialogs do not collide on a name.
                shellWorkspace = manager.AddNewWorkspace(Guid.NewGuid().ToString(), typeof(ISdiWorkspace).ToString(), this) as IShellWorkspace;

                if (shellWorkspace != null)
                {
                    // The main window gets a fixed control name, independent of the GUID workspace
                    // name.
                    ((System.Windows.Forms.Form)shellWorkspace.MainWindow.PlatformObject).Name = "BelegstatusDeleteView";
                    // Subscribed so that closing the dialog window terminates this work item; see
                    // ShellWorkspaceSmartPartClosing.
                    shellWorkspace.SmartPartClosing += ShellWorkspaceSmartPartClosing;
                }

                // The view is created by its registered name with this work item as owner; a GUID
                // again keeps the smart part id unique.
                smartPart = Services.Get<ISmartPartManager>().AddNewSmartPart(Guid.NewGuid().ToString(), "PeldeRel.Configuration.Presentation.BelegstatusDeleteView", this);

                // The view gets a clone under this State key, so edits made through the view leave
                // selectedStatus unchanged. This is set before Show is called.
                State["PeldeRel.Configuration.BelegstatusDeleteSelectedData"] = ((ICloneable)selectedStatus).Clone();
                // Shown only when both the workspace and the view exist; otherwise the work item
                // runs without a visible dialog.
                if (shellWorkspace != null && smartPart != null)
                {
                    shellWorkspace.Show(smartPart);
                }
            }
        }

        /// <summary>Bei Aktivierung des Fensters wird der Action-Kontext aktiviert.</summary>
        protected override void OnActivated()
        {
            using (DmsRecorder.RecordScope(Reasons.Technical, OpCodes.KonfigToolWorkflowModule.BelegstatusDeleteWorkItem, "OnActivated", "PeldeRel.Configuration", this))
            {
                base.OnActivated();

                // Action-Kontext des Workitems wird aktiviert.
                var eventHandler = ActivateActionContext;
                // Copying the delegate to a local before the null check avoids failing when the
                // last subscriber leaves between the check and the call.
                if (eventHandler != null)
                {
                    eventHandler(this, new ActionContextEventArgs(actionContext, true, true));
                }
            }
        }

        /// <summary>Bei Deaktivierung des Fensters wird der Action-Kontext deaktiviert.</summary>
        protected override void OnDeactivated()
        {
            using (DmsRecorder.RecordScope(Reasons.Technical, OpCodes.KonfigToolWorkflowModule.BelegstatusDeleteWorkItem, "OnDeactivated", "PeldeRel.Configuration", this))
            {
                base.OnDeactivated();

                // Action-Kontext des Workitems wird deaktiviert.
                var eventHandler = DeactivateActionContext;
                if (eventHandler != null)
                {
                    eventHandler(this, new ActionContextEventArgs(actionContext, true, true));
                }
            }
        }

        /// <summary>Bei Beendigung des Workitems die Registrierung des Action-Kontexts entfernen.</summary>
        protected override void OnTerminated()
        {
            using (DmsRecorder.RecordScope(Reasons.Technical, OpCodes.KonfigToolWorkflowModule.BelegstatusDeleteWorkItem, "OnTerminated", "PeldeRel.Configuration", this))
            {
                base.OnTerminated();

                // Action-Kontext des Workitems entfernen.
                var eventHandler = RemoveActionContext;
                // Published after the base termination; the same actionContext instance is sent as
                // in the activation and deactivation events.
                if (eventHandler != null)
                {
                    eventHandler(this, new ActionContextEventArgs(actionContext, true, true));
                }
            }
        }

        /// <summary>Ereignismethode zur Behandlung des Schlieben der View</summary>
        /// <param name="sender">Quelle des Ereignisses</param>
        /// <param name="e">Ereignisdaten</param>
        private void ShellWorkspaceSmartPartClosing(object sender, WorkspaceCancelEventArgs e)
        {
            using (DmsRecorder.RecordScope(Reasons.Technical, OpCodes.KonfigToolWorkflowModule.BelegstatusDeleteWorkItem, "ShellWorkspaceSmartPartClosing", "PeldeRel.Configuration", this))
            {
                // Closing events for other smart parts of the workspace are ignored. Once the work
                // item is terminated, a further close does not call Terminate again.
                if (e.SmartPart != smartPart.PlatformObject || Status == WorkItemStatus.Terminated)
                {
                    return;
                }

                // Wenn das Smart-Part des Fensters geschlossen wird, dann wird auch das Workitem beendet(Terminate).
                Terminate();
            }
        }

        /// <summary>
        /// Methode die nach dem Besttigung des Speichern-Funktion aufgerufen wird.
        /// </summary>
        public void SaveEntry()
        {
            // Called when saving is confirmed. The dialog window is hidden first, so only the
            // progress display is visible while documents are changed.
            using (DmsRecorder.RecordScope(Reasons.Technical, OpCodes.KonfigToolWorkflowModule.BelegstatusDeleteWorkItem, "SaveNewEntry", "PeldeRel.Configuration", this))
            {
                if (shellWorkspace != null)
                {
                    ((System.Windows.Forms.Form)shellWorkspace.MainWindow.PlatformObject).Visible = false;
                }

                // The replacement status is read from State under the key the view fills. If it is
                // missing or not an IStatus, nothing is moved, deleted or deactivated, and the
                // method goes straight to Terminate.
                var belegstatus = State["PeldeRel.Configuration.BelegstatusDeleteDocsMoveTo"] as IStatus;
                // Captured by both worker handlers. The out parameter of ChangeStatusInDocuments
                // replaces this empty list with the one it fills, and the completion handler reads
                // that replacement.
                var errorList = new List<IReturnFailChanges>();
                if (belegstatus != null)
                {
                    // Document numbers still carrying the status, queried once before the move.
                    // Its Count is reported to the failure and filter dialogs as the number of
                    // documents to move.
                    var dokuNrList = DmsDataManger.ExistDocumentsWithBelegStatus(selectedStatus);
                    // The waiting progress is also the IProgress that the worker loop reports to
                    // and polls for cancellation; it is disposed when this using block ends.
                    using (var waitingProgress = Services.Get<IWaitingManager>().AddNewWaitingProgress(this))
                    {
                        // Required for CancelAsync, which throws InvalidOperationException on a
                        // worker without cancellation support.
                        worker.WorkerSupportsCancellation = true;

                        // DoWork runs on a thread-pool thread, so the status changes run off the
                        // calling thread.
                        worker.DoWork += (sender, e) =>
                                             {
                                                 ChangeStatusInDocuments(dokuNrList, belegstatus, waitingProgress, out errorList);
                                             };
                        // Runs once the loop has finished, whether all documents were processed or
                        // the user cancelled.
                        worker.RunWorkerCompleted += (sender, e) =>
                                                         {
                                                             // The progress display is closed before any
                                                             // follow-up dialog opens.
                                                             waitingProgress.Close();

                                                             // When the status change itself threw, its message is shown; the
                                                             // status is neither deleted nor deactivated and no failure report is shown.
                                                             if (e.Error != null)
                                                             {
                                                                 System.Windows.Forms.MessageBox.Show(e.Error.Message);
                                                                 return;
                                                             }

                                                             // The outcome is judged by a fresh query, not by
                                                             // errorList. Documents skipped after a cancel or
                                                             // whose change failed still carry the old status and
                                                             // land here. Example: with 10 documents and a cancel
                                                             // after 4, failList holds the 6 untouched ones, plus
                                                             // any that failed, so the status is kept.
                                                             var failList = DmsDataManger.ExistDocumentsWithBelegStatus(selectedStatus);
                                                             // The status is only deleted when no document
                                                             // carries it any more.
                                                             if (failList.Count == 0)
                                                             {
                                                                 DmsDataManger.DeleteBelegstatus(selectedStatus);
                                                                 //Es wird überprüft, ob die Status-Änderung in einer Filterregel verwendet wird.
                                                                 if (Services.Get<IDmsDataManger>().GetFilterWhereStatusChange("Beleg.BelegStatus", selectedStatus.StatusBez).Count > 0)
                                                                 {
                                                                     // Inputs for the filter update dialog (old status,
                                                                     // new status and the delete-process flag "1") are
                                                                     // registered as named dependencies just for the
                                                                     // duration of Run and removed afterwards, so the
                                                                     // same names can be registered again later.
                                                                     var depKeySelectedStatus = Items.RegisterDependency(typeof(IStatus), "DependencyResolutionLocatorKey.BelegstatusFilterUpdateOldStatus", selectedStatus);
                                                                     var depKeyBelegstatus = Items.RegisterDependency(typeof(IStatus), "DependencyResolutionLocatorKey.BelegstatusFilterUpdateNewStatus", belegstatus);
                                                                     var depKeyProcess = Items.RegisterDependency(typeof(string), "DependencyResolutionLocatorKey.BelegstatusIsDeleteProcessStatus", "1");
                                                                     WorkItems.AddNew<BelegstatusFilterUpdateWorkItem>("PeldeRel.Configuration.Workflow.BelegstatusFilterUpdateWorkItem").Run();
                                                                     Items.UnregisterDependency(depKeySelectedStatus);
                                                                     Items.UnregisterDependency(depKeyProcess);
                                                                     Items.UnregisterDependency(depKeyBelegstatus);
                                                                 }
                                                             }
                                                             else
                                                             {
                                                                 // Keeps the dialog window hidden while the failure
                                                                 // report is shown.
                                                                 if (shellWorkspace != null)
                                                                 {
                                                                     ((System.Windows.Forms.Form)shellWorkspace.MainWindow.PlatformObject).Visible = false;
                                                                 }
                                                                 // A cancelled run is added as an extra error entry
                                                                 // with document number "0" and AbortByUser, so the
                                                                 // report shows the abort next to the documents that
                                                                 // failed.
                                                                 if (waitingProgress.IsCanceled)
                                                                 {
                                                                     errorList.Add(new ReturnFailChanges { DokuNr = "0", Error = ErrorType.AbortByUser });
                                                                 }

                                                                 // Documents still carry the status, so it is
                                                                 // deactivated instead of deleted.
                                                                 Services.Get<IDmsDataManger>().DeactivateBelegstatus(selectedStatus);
                                                                 var depKeySelectedStatus = Items.RegisterDependency(typeof(IStatus), "DependencyResolutionLocatorKey.BelegstatusChangesFailOldStatus", selectedStatus);
                                                                 var depKeyBelegstatus = Items.RegisterDependency(typeof(IStatus), "DependencyResolutionLocatorKey.BelegstatusChangesFailNewStatus", belegstatus);
                                                                 // Counts are passed as strings. failList.Count is
                                                                 // the number of documents still carrying the status
                                                                 // and dokuNrList.Count is the number that were to be
                                                                 // moved, for example "3" of "20".
                                                                 var depCountFailedKey = Items.RegisterDependency(typeof(string), "DependencyResolutionLocatorKey.BelegstatusChangesFailCountOfFailedBelege", failList.Count.ToString());
                                                                 var depErrorListKey = Items.RegisterDependency(typeof(List<IReturnFailChanges>), "DependencyResolutionLocatorKey.BelegstatusChangesFailErrorList", errorList);
                                                                 var depCountBelegeKey = Items.RegisterDependency(typeof(string), "DependencyResolutionLocatorKey.BelegstatusChangesFailCountOfBelegeKey", dokuNrList.Count.ToString());
                                                                 var depFailedIsDeleteProcess = Items.RegisterDependency(typeof(string), "DependencyResolutionLocatorKey.BelegstatusFailedIsDeleteProcessStatus", "1");

                                                                 // The failure dialog runs before the filter check,
                                                                 // and all six registrations are removed afterwards
                                                                 // so their names are free again.
                                                                 WorkItems.AddNew<BelegstatusChangesFailWorkItem>("PeldeRel.Configuration.Workflow.BelegstatusChangesFailWorkItem").Run();
                                                                 Items.UnregisterDependency(depKeySelectedStatus);
                                                                 Items.UnregisterDependency(depKeyBelegstatus);
                                                                 Items.UnregisterDependency(depCountFailedKey);
                                                                 Items.UnregisterDependency(depErrorListKey);
                                                                 Items.UnregisterDependency(depCountBelegeKey);
                                                                 Items.UnregisterDependency(depFailedIsDeleteProcess);



                                                                 //Es wird überprüft, ob die Status-Änderung in einer Filterregel verwendet wird.
                                                                 if (Services.Get<IDmsDataManger>().GetFilterWhereStatusChange("Beleg.BelegStatus", selectedStatus.StatusBez).Count > 0)
                                                                 {
                                                                     // The same locals are reused for a second set of
                                                                     // registrations. Compared with the successful
                                                                     // delete, which registers only three values, this
                                                                     // set adds a failed-process flag and both document
                                                                     // counts under filter-specific names.
                                                                     depKeySelectedStatus = Items.RegisterDependency(typeof(IStatus), "DependencyResolutionLocatorKey.BelegstatusFilterUpdateOldStatus", selectedStatus);
                                                                     depKeyBelegstatus = Items.RegisterDependency(typeof(IStatus), "DependencyResolutionLocatorKey.BelegstatusFilterUpdateNewStatus", belegstatus);
                                                                     depFailedIsDeleteProcess = Items.RegisterDependency(typeof(string), "DependencyResolutionLocatorKey.BelegstatusIsDeleteProcessStatus", "1");
                                                                     var depIsFailedProcess = Items.RegisterDependency(typeof(string), "DependencyResolutionLocatorKey.BelegstatusFailedIsFailedProcess", "1");
                                                                     depCountFailedKey = Items.RegisterDependency(typeof(string), "DependencyResolutionLocatorKey.BelegstatusFilterFailCountOfFailedDocuments", failList.Count.ToString());
                                                                     depCountBelegeKey = Items.RegisterDependency(typeof(string), "DependencyResolutionLocatorKey.BelegstatusFilterFailCountOfDocumentsKey", dokuNrList.Count.ToString());

                                                                     WorkItems.AddNew<BelegstatusFilterUpdateWorkItem>("PeldeRel.Configuration.Workflow.BelegstatusFilterUpdateWorkItem").Run();
                                                                     Items.UnregisterDependency(depKeySelectedStatus);
                                                                     Items.UnregisterDependency(depFailedIsDeleteProcess);
                                                                     Items.UnregisterDependency(depKeyBelegstatus);
                                                                     Items.UnregisterDependency(depIsFailedProcess);
                                                                     Items.UnregisterDependency(depCountFailedKey);
                                                                     Items.UnregisterDependency(depCountBelegeKey);

                                                                 }
                                                             }
                                                         };
                        // Handlers are attached before RunWorkerAsync so that a cancel click
                        // during processing reaches WaitingProgressCanceled. The worker starts
                        // before the progress is shown, with the view as owner; smartPart as
                        // Control is null when the view is not a Windows Forms control.
                        if (waitingProgress != null)
                        {
                            waitingProgress.Canceled += WaitingProgressCanceled;

                            worker.RunWorkerAsync();
                            waitingProgress.Show(smartPart as System.Windows.Forms.Control);
                        }
                    }
                }

                // Reached on both paths, including when no replacement status was chosen. The work
                // item ends once the progress display's Show call has returned.
                Terminate();
            }
        }

        /// <summary>
        /// Die Methode ändert den Belegstatus in Saperion.
        /// </summary>
        /// <param name="dokuNrList">Liste der Dokumenten</param>
        /// <param name="status">Aktuelle Belegstatus</param>
        /// <param name="progress">Fortschrittbalken</param>
        /// <param name="errorList">Liste der fehlgeschlagene Belege</param>
        private void ChangeStatusInDocuments(IList<string> dokuNrList, IStatus status, IProgress progress, out List<IReturnFailChanges> errorList)
        {
            using (DmsRecorder.RecordScope(Reasons.Technical, OpCodes.KonfigToolWorkflowModule.BelegstatusDeleteWorkItem, "ChangeStatusInDocuments", "PeldeRel.Configuration", this))
            {
                // As an out parameter, errorList must be assigned before the loop. It starts
                // empty, so an empty dokuNrList yields an empty list and no progress steps.
                errorList = new List<IReturnFailChanges>();
                // Counts processed entries, including empty document numbers, for the progress
                // text.
                var doneDocs = 0;
                foreach (var dokuNr in dokuNrList)
                {
                    // While a cancel is pending, this worker thread polls once per second until
                    // WaitingProgressCanceled marks the question answered; the progress text is
                    // not updated meanwhile.
                    if (progress.IsCanceled)
                    {
                        //Wenn der Abbrechen-Button wird gedrückt,
                        //warten hier, bis der Benutzer klickt entweder die Senden- oder die Fehlerprotokoll-Button.
                        do
                        {
                            DmsRecorder.Record(Reasons.Information, OpCodes.KonfigToolWorkflowModule.BelegstatusDeleteWorkItem, "Warten ...");
                            System.Threading.Thread.Sleep(1000);
                        } while (!progress.IsQuestionAnswered);
                    }

                    // After a Retry answer IsCanceled is false again and processing resumes with
                    // this document. Otherwise it stays true, and every remaining document is
                    // skipped without any call to the access controller.
                    if (!progress.IsCanceled)
                    {
                        // Set on every pass, always to the same list count.
                        progress.Maximum = dokuNrList.Count;

                        // Null or empty numbers are not sent but still count as done.
                        if (!string.IsNullOrEmpty(dokuNr))
                        {
                            IReturnFailChanges failChanged;
                            // Sets the document to the replacement status by its StatusBez; a
                            // failure is reported through failChanged.
                            SaperionAccessController.ChangeDokuStatusForBeleg(status.StatusBez, dokuNr, out failChanged);
                            // Only a result that carries a document number is recorded; a null
                            // result or one without DokuNr is not added.
                            if (failChanged != null && !string.IsNullOrEmpty(failChanged.DokuNr))
                            {
                                errorList.Add(failChanged);
                            }
                        }
                        // Example: with 20 documents, after the third the text reads "3 von 20
                        // Belege sind bearbeitet".
                        progress.Text = (++doneDocs) + " von " + progress.Maximum + " Belege sind bearbeitet";
                        progress.PerformStep();
                    }
                }
            }
        }

        /// <summary>
        /// If the cancel button "Abbrechen" is pressed then execute this method.
        /// </summary>
        /// <param name="sender">Sender-Object from the Button</param>
        /// <param name="e">Arguments from the event</param>
        private void WaitingProgressCanceled(object sender, EventArgs e)
        {
            using (DmsRecorder.RecordScope(Reasons.Technical, OpCodes.KonfigToolWorkflowModule.BelegstatusDeleteWorkItem, "WaitingProgressCanceled", "PeldeRel.Configuration", this))
            {
                // Asks the user with the message keyed DMS90038; the answer decides whether the
                // worker loop resumes.
                var progress = sender as IWaitingProgress;
                if (progress != null)
                {
                    progress.IsQuestionAnswered = false;
                }
                var result = Services.Get<Framework.Messages.IMessageManager>().Show<Framework.Messages.MessageResult>(this, "DMS90038");
                // Retry withdraws the cancel. IsCanceled is reset before IsQuestionAnswered is
                // set, so the polling loop sees a run that is not cancelled when it leaves its
                // wait.
                if (result == Framework.Messages.MessageResult.Retry && progress != null)
                {
                    progress.IsCanceled = false;
                    progress.IsQuestionAnswered = true;
                    return;
                }
                if (progress != null)
                {
                    // Any other answer leaves IsCanceled set and releases the waiting worker,
                    // which then skips the remaining documents.
                    progress.IsQuestionAnswered = true;
                }
                // CancelAsync only sets the worker's CancellationPending flag; the loop itself is
                // stopped through IsCanceled.
                worker.CancelAsync();
            }
        }

        /// <summary>
        /// Die Methode schließt das Smart-Part und Beendet das Workitem.
        /// </summary>
        public void Close()
        {
            using (DmsRecorder.RecordScope(Reasons.Technical, OpCodes.KonfigToolWorkflowModule.BelegstatusDeleteWorkItem, "Close", "PeldeRel.Configuration", this))
            {
                // Terminate runs OnTerminated, which publishes the removal of the action context.
                Terminate();
            }
        }
    }
}
