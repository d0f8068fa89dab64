/*
 * Opens a dialog that creates a filing-rule description or edits one or several existing ones, and
 * saves the result through the data manager. OnRunStarted builds a window and a view, puts every
 * lookup list and one edit object into the shared State dictionary, and then shows the view. When
 * several rows are selected, it merges them into one edit object: fields that differ get a marker
 * text and the id 99999, and a matching marker entry is added to the lookup list. SaveChanges
 * later reads that edit object back from State, checks the format rule, and writes only the
 * non-marker values back to each row. The activate, deactivate and terminate overrides publish the
 * action context so that the action manager can enable or remove its actions.
 */
using Framework = Torderel.Framework;

namespace PeldeRel.Configuration.Workflow
{
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Globalization;
    using System.Linq;
    using System.Windows.Forms;

    #region Using 

    using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;
    using PeldeRel.Configuration.Data.Business;
    using PeldeRel.Configuration.Interface.OpCodes;
    using Framework;
    using Framework.ActionModel;
    using Framework.EventModel;
    using Framework.Messages;
    using Framework.ObjectBuilder;
    using Framework.Windows.Controls;
    using Framework.WorkItemModel;
    using Framework.PresentationModel;
    using Framework.PresentationModel.SmartParts;
    using Framework.PresentationModel.Workspaces;
    using Interface.Business;
    using Interface.Services;

    #endregion

    /// <summary>
    /// Work item behind the new/edit dialog; the view and this class share data only through the
    /// State keys set in OnRunStarted and read in SaveChanges.
    /// </summary>
    [WorkItem("PeldeRel.Configuration.Workflow.VerschlagwortungskniggeNewEditWorkItem")]
    public sealed class VerschlagwortungskniggeNewEditWorkItem : UIWorkItem
    {
        #region fields

        /// <summary>
        /// Created once in OnInitialized and sent with every activate, deactivate and remove event,
        /// so all three events refer to the same instance.
        /// </summary>
        private VerschlagwortungskniggeNewEditActionContext actionContext;
        /// <summary>
        /// Resolved lazily through ArpManager and may stay null when no such service is registered,
        /// which is why every use checks it.
        /// </summary>
        private Interface.Business.ARP.IArpManager arpManager;
        private ISaperionAccessController saperionAccessController;
        /// <summary>
        /// Grid rows chosen by the caller; null means a new entry is being created, one row means
        /// editing in place, and more than one row means a merged edit.
        /// </summary>
        private readonly IList<GridRow> selectedRow;

        /// <summary>
        /// The view shown in the workspace; the closing handler compares against it so that only
        /// this dialog's own view ends the work item.
        /// </summary>
        private ISmartPart smartPart;

        #endregion

        #region ctor

        /// <summary>
        /// ReturnDefault lets the work item be built without a selection, leaving selectedRow null,
        /// which OnRunStarted and SaveChanges treat as the "new entry" case.
        /// </summary>
        public VerschlagwortungskniggeNewEditWorkItem([Dependency(Name = "DependencyResolutionLocatorKey.VerschlagwortungskniggeBeschreibungSelectedRows", NotPresentBehavior = NotPresentBehavior.ReturnDefault)] IList<GridRow> selectedRow)
        {
            this.selectedRow = selectedRow;
        }

        #endregion

        #region Publishers

        /// <summary>
        /// Raised in OnActivated so that the action manager enables this dialog's action context.
        /// </summary>
        [EventPublication("topic://IActionManager/ActivateActionContext")]
        public event System.EventHandler<ActionContextEventArgs> ActivateActionContext;

        /// <summary>
        /// Raised in OnDeactivated with the same context that the activation event sent.
        /// </summary>
        [EventPublication("topic://IActionManager/DeactivateActionContext")]
        public event System.EventHandler<ActionContextEventArgs> DeactivateActionContext;

        /// <summary>
        /// Raised in OnTerminating, so the context is removed whenever the dialog ends, whether by
        /// saving, by CloseForm or by closing the window.
        /// </summary>
        [EventPublication("topic://IActionManager/RemoveActionContext")]
        public event System.EventHandler<ActionContextEventArgs> RemoveActionContext;

        #endregion

        #region Properties

        /// <summary>
        /// Looks up the service on first use and caches it; if the lookup returns null, the next
        /// access simply tries again.
        /// </summary>
        private Interface.Business.ARP.IArpManager ArpManager
        {
            get
            {
                if(this.arpManager == null)
                {
                    this.arpManager = this.Services.Get<Interface.Business.ARP.IArpManager>();
                }

                return this.arpManager;
            }
        }

        /// <summary>
        /// Caching getter like ArpManager; CheckFormatregel uses it to test whether a name is a
        /// table field.
        /// </summary>
        private ISaperionAccessController SaperionAccessController
        {
            get
            {
                if (this.saperionAccessController == null)
                {
                    this.saperionAccessController = this.Services.Get<ISaperionAccessController>();
                }

                return saperionAccessController;
            }
        }

        #endregion


        //
        // Summary:
        //     Called by the Framework only once, after the work item objects are built, but
        //     before the Run method is invoked. Use this method to initialize the object's
        //     members and child work items.

        protected override void OnInitialized()
        {
            // Each method body runs inside a recorder scope that carries the module and method
            // name, so its work is logged as one unit.
            using(DmsRecorder.RecordScope(Reasons.Cr4T_KonfigToolConnected, KonfigToolWorkflowModule.VerschlagwortungskniggeNewEditWorkItem, "OnInitialized", "PeldeRel.Configuration", this))
            {
                base.OnInitialized();

                // Must run before OnActivated, which publishes this context; AddNew also registers
                // it in the work item's item collection.
                this.actionContext = this.Items.AddNew<VerschlagwortungskniggeNewEditActionContext>();
            }
        }

        //
        // Summary:
        //     This method is called when the work item is being activated and is about to bring
        //     its UI to the foreground. Use this client-overridable method to perform some action
        //     before the activation occurs. For example, you could publish an Event that the
        //     UIElements use to initiate their enablement. This method is scoped so that the
        //     Event is locally handled. For example, you could have multiple work items running
        //     the same code. Each work item has its own Event instance that it can use to publish
        //     a "Please enable yourself" notification. Don't forget to call the base class version
        //     of the method, if you override this method.

        protected override void OnActivated()
        {
            using(DmsRecorder.RecordScope(Reasons.Cr4T_KonfigToolConnected, KonfigToolWorkflowModule.VerschlagwortungskniggeNewEditWorkItem, "OnActivated", "PeldeRel.Configuration", this))
            {
                base.OnActivated();

                // Both flags are passed as true, the same as in the deactivate and remove events.
                ActivateActionContext?.Invoke(this, new ActionContextEventArgs(this.actionContext, true, true));
            }
        }
        //
        // Summary:
        //     Called after the smart part collection, state, and dependencies are initialized.
        //     Use this method to launch Views, initialize the work item, and so forth.

        protected override void OnRunStarted()
        {
            using(DmsRecorder.RecordScope(Reasons.Cr4T_KonfigToolConnected, KonfigToolWorkflowModule.VerschlagwortungskniggeNewEditWorkItem, "OnRunStarted", "PeldeRel.Configuration", this))
            {
                base.OnRunStarted();

                // A new GUID-named SDI workspace gives every dialog instance its own window; the
                // cast yields null if the workspace is not a shell workspace.
                var workspace
                    = this.Services.Get<IWorkspaceManager>()
                        .AddNewWorkspace(System.Guid.NewGuid().ToString(), typeof(ISdiWorkspace).ToString(), this) as
                        IShellWorkspace;

                if(workspace != null)
                {
                    ((Form) workspace.MainWindow.PlatformObject).Name = "VerschlagwortungskniggeNewEditView";
                    // Lets the user closing the window terminate the work item; see
                    // ShellWorkspaceSmartPartClosing.
                    workspace.SmartPartClosing += this.ShellWorkspaceSmartPartClosing;
                }

                // The view is created from its type name and is only shown at the end of this
                // method, after all State entries it binds to have been filled.
                this.smartPart = this.Services.Get<ISmartPartManager>().AddNewSmartPart(System.Guid.NewGuid().ToString(), "PeldeRel.Configuration.Presentation.VerschlagwortungskniggeNewEditView", this);

                if(this.ArpManager != null)
                {
                    // Area collection for the area/folder/register choosers; in a merged edit,
                    // this entry may be replaced below by a copy that has marker entries added.
                    this.State["PeldeRel.Configuration.Verschlagwortungsknigge.BeschreibungBereichColletion"] = this.ArpManager.GetBereichCollection();
                }

                // Stays null if the service is missing; then no lists are loaded, and a new entry
                // gets no edit object at all.
                var dataManager = this.Services.Get<IDmsDataManger>();
                if(dataManager != null)
                {
                    this.State["PeldeRel.Configuration.Verschlagwortungsknigge.BeschreibungFelder"] = dataManager.GetFieldsList();
                    this.State["PeldeRel.Configuration.Verschlagwortungsknigge.BeschreibungPeDokuArtData"] = dataManager.GetPeDokuArt();
                    this.State["PeldeRel.Configuration.Verschlagwortungsknigge.BeschreibungPaDokuArtData"] = dataManager.GetPaDokuArt();
                    // Senders and recipients come from the same GetAbsEmpf call but go into
                    // separate State keys, so that a marker entry can be added to one list without
                    // the other.
                    this.State["PeldeRel.Configuration.Verschlagwortungsknigge.BeschreibungAbsenderData"] = dataManager.GetAbsEmpf();
                    this.State["PeldeRel.Configuration.Verschlagwortungsknigge.BeschreibungEmpfaengerData"] = dataManager.GetAbsEmpf();
                    this.State["PeldeRel.Configuration.Verschlagwortungsknigge.Beschreibungen"] = dataManager.GetFormatregeln();
                }

                if (this.selectedRow != null)
                {
                    if(this.selectedRow.Count == 1)
                    {
                        // The bound object itself is edited, so changes made in the view reach the
                        // grid row directly, and SaveChanges only needs to persist it.
                        var betreff = this.selectedRow[0].BindedObject as IBetreff;
                        this.State["PeldeRel.Configuration.Verschlagwortungsknigge.BeschreibungNewEditData"] = betreff;
                    }
                    else
                    {
                        // A Count of zero also takes this branch and yields an empty Betreff with
                        // nothing copied into it.
                        var betreff = new Betreff();
                        if(this.selectedRow.Count > 0)
                        {
                            // Seeds the merge with the first row's values; the loop below compares
                            // every row, including the first, against these and downgrades each
                            // field that differs.
                            var firstRowBeschreibung = this.selectedRow[0].BindedObject as IBetreff;
                            if(firstRowBeschreibung != null)
                            {
                                betreff.ArpBereichBez = firstRowBeschreibung.ArpBereichBez;
                                betreff.ArpBereichId = firstRowBeschreibung.ArpBereichId;
                                betreff.ArpOrdnerBez = firstRowBeschreibung.ArpOrdnerBez;
                                betreff.ArpOrdnerId = firstRowBeschreibung.ArpOrdnerId;
                                betreff.ArpRegisterBez = firstRowBeschreibung.ArpRegisterBez;
                                betreff.ArpRegisterId = firstRowBeschreibung.ArpRegisterId;
                                betreff.Formatregel = firstRowBeschreibung.Formatregel;
                                betreff.HandakteCheck = firstRowBeschreibung.HandakteCheck;
                                betreff.PaDokuartBez = firstRowBeschreibung.PaDokuartBez;
                                betreff.PaDokuartNr = firstRowBeschreibung.PaDokuartNr;
                                betreff.PaEmpfaengerBez = firstRowBeschreibung.PaEmpfaengerBez;
                                betreff.PaStatus = firstRowBeschreibung.PaStatus;
                                betreff.PeAbsenderBez = firstRowBeschreibung.PeAbsenderBez;
                                betreff.PeDokuartBez = firstRowBeschreibung.PeDokuartBez;
                                betreff.PeDokuartNr = firstRowBeschreibung.PeDokuartNr;
                                betreff.PeStatus = firstRowBeschreibung.PeStatus;
                                betreff.WiBez = firstRowBeschreibung.WiBez;
                            }
                        }
                        // Rows whose bound object is not an IBetreff are skipped, both here and
                        // when saving.
                        foreach(var row in this.selectedRow)
                        {
                            if(row.BindedObject is IBetreff betreffRowValue)
                            {
                                // Set when the area is already mixed or once this row has marked
                                // the area (or folder) as mixed, so the narrower folder and register
                                // checks for the same row are skipped, since their lists depend on
                                // the area.
                                var mehrZlsWert = betreff.ArpBereichBez == "<mehrfache Werte>";
                                // The test is on the accumulated value, so the marker area is
                                // added once; for example, with areas "A" then "B", the second row
                                // sets the area to the marker and its id to 99999.
                                if(betreffRowValue.ArpBereichBez != betreff.ArpBereichBez && betreff.ArpBereichBez != "<mehrfache Werte>"
                                    && this.ArpManager != null)
                                {
                                    // A fresh collection gets the marker area, so the chooser can
                                    // show the mixed value; it replaces the State entry that was
                                    // set above.
                                    var bereichDataSource = this.ArpManager.GetBereichCollection();
                                    bereichDataSource.Add(new Data.Business.ARP.ArpBereich { Name = "<mehrfache Werte>",
                                        NameDms = "<mehrfache Werte>", Id = 99999});
                                    this.State["PeldeRel.Configuration.Verschlagwortungsknigge.BeschreibungBereichColletion"] = bereichDataSource;

                                    betreff.ArpBereichBez = "<mehrfache Werte>";
                                    betreff.ArpBereichId = 99999;
                                    mehrZlsWert = true;
                                }

                                // Unlike the area check, this tests the row's value against the
                                // marker, and the marker folder is attached to the area whose id
                                // matches this row's area.
                                if(betreff.ArpOrdnerBez != betreffRowValue.ArpOrdnerBez
                                    && betreffRowValue.ArpOrdnerBez != "<mehrfache Werte>"
                                    && !mehrZlsWert && this.ArpManager != null)
                                {
                                    var bereiche = this.ArpManager.GetBereichCollection();

                                    foreach(var bereichData in bereiche)
                                    {
                                        if(bereichData.Id == betreffRowValue.ArpBereichId)
                                        {
                                            // Every area in the list whose id equals this row's
                                            // area id gets its own marker folder.
                                            bereichData.Ordner.Add(
                                                new Data.Business.ARP.ArpOrdner(bereichData) { Name = "<mehrfache Werte>",  Id = 99999});
                                            this.State["PeldeRel.Configuration.Verschlagwortungsknigge.BeschreibungBereichColletion"] = bereiche;
                                            betreff.ArpOrdnerBez = "<mehrfache Werte>";
                                            betreff.ArpOrdnerId = 99999;
                                            mehrZlsWert = true;
                                        }
                                    }
                                }

                                // Searches all areas for the folder that has this row's folder id
                                // and adds the marker register under it; this branch does not set
                                // mehrZlsWert.
                                if (betreff.ArpRegisterBez != betreffRowValue.ArpRegisterBez
                                    && betreffRowValue.ArpRegisterBez != "<mehrfache Werte>"
                                    && !mehrZlsWert && this.ArpManager != null)
                                {
                                    var bereiche = this.ArpManager.GetBereichCollection();

                                    foreach (var bereichData in bereiche)
                                    {
                                        foreach (var ordner in bereichData.Ordner)
                                        {
                                            if (ordner.Id == betreffRowValue.ArpOrdnerId)
                                            {
                                                ordner.Register.Add(
                                                    new Data.Business.ARP.ArpRegister(ordner) { Name = "<mehrfache Werte>", Id = 99999});
                                                this.State["PeldeRel.Configuration.Verschlagwortungsknigge.BeschreibungBereichColletion"] = bereiche;
                                                betreff.ArpRegisterBez = "<mehrfache Werte>";
                                                betreff.ArpRegisterId = 99999;
                                            }
                                        }
                                    }
                                }

                                // The marker document type uses number 99999 and an empty GUID, so
                                // SaveChanges can recognise it by name and by number.
                                if (betreff.PaDokuartBez != betreffRowValue.PaDokuartBez
                                    && betreffRowValue.PaDokuartBez != "<mehrfache Werte>")
                                {
                                    var pADokumente = dataManager.GetPaDokuArt();
                                    pADokumente.Add(new PaDokuArt
                                        {
                                            PaDokuartBez = "<mehrfache Werte>",
                                            PaDokuartGuid = "",
                                            PaDokuartNr = 99999
                                        });
                                    this.State["PeldeRel.Configuration.Verschlagwortungsknigge.BeschreibungPaDokuArtData"] = pADokumente;
                                    betreff.PaDokuartBez = "<mehrfache Werte>";
                                    betreff.PaDokuartNr = 99999;
                                }

                                // Recipients get a marker entry whose number is the text "99999",
                                // because AbsEmpfNr is a string.
                                if(betreff.PaEmpfaengerBez != betreffRowValue.PaEmpfaengerBez
                                    && betreffRowValue.PaEmpfaengerBez != "<mehrfache Werte>")
                                {
                                    var absenderEmpfaenger = dataManager.GetAbsEmpf();
                                    absenderEmpfaenger.Add(new AbsenderEmpfaenger
                                        {
                                            AbsEmpfBez = "<mehrfache Werte>",
                                            AbsEmpfNr = "99999"
                                        });
                                    this.State["PeldeRel.Configuration.Verschlagwortungsknigge.BeschreibungEmpfaengerData"] = absenderEmpfaenger;
                                    betreff.PaEmpfaengerBez = "<mehrfache Werte>";
                                }

                                if (betreff.PeDokuartBez != betreffRowValue.PeDokuartBez
                                    && betreffRowValue.PeDokuartBez != "<mehrfache Werte>")
                                {
                                    var peDokumente = dataManager.GetPeDokuArt();
                                    peDokumente.Add(new PeDokuArt
                                    {
                                        PeDokuartBez = "<mehrfache Werte>",
                                        PeDokuartGuid = "",
                                        PeDokuartNr = 99999
                                    });
                                    this.State["PeldeRel.Configuration.Verschlagwortungsknigge.BeschreibungPeDokuArtData"] = peDokumente;
                                    betreff.PeDokuartBez = "<mehrfache Werte>";
                                    betreff.PeDokuartNr = 99999;
                                }

                                // Same marker handling as for recipients, but stored in the sender
                                // list's State key.
                                if (betreff.PeAbsenderBez != betreffRowValue.PeAbsenderBez
                                    && betreffRowValue.PeAbsenderBez != "<mehrfache Werte>")
                                {
                                    var absenderEmpfaenger = dataManager.GetAbsEmpf();
                                    absenderEmpfaenger.Add(new AbsenderEmpfaenger
                                    {
                                        AbsEmpfBez = "<mehrfache Werte>",
                                        AbsEmpfNr = "99999"
                                    });
                                    this.State["PeldeRel.Configuration.Verschlagwortungsknigge.BeschreibungAbsenderData"] = absenderEmpfaenger;
                                    betreff.PeAbsenderBez = "<mehrfache Werte>";
                                }

                                // WiBez has no lookup list here, so only the text is marked.
                                if (betreff.WiBez != betreffRowValue.WiBez
                                    && betreffRowValue.WiBez != "<mehrfache Werte>")
                                {
                                    betreff.WiBez = "<mehrfache Werte>";
                                }

                                // Null stands for "mixed" on the nullable flags; for example, rows
                                // with true, true, false end with null, and SaveChanges then keeps
                                // each row's own value.
                                if (betreff.PaStatus != betreffRowValue.PaStatus)
                                    if(betreffRowValue.PaStatus != null)
                                        betreff.PaStatus = null;

                                if (betreff.PeStatus != betreffRowValue.PeStatus)
                                    if (betreffRowValue.PeStatus != null)
                                        betreff.PeStatus = null;

                                if (betreff.HandakteCheck != betreffRowValue.HandakteCheck)
                                    if (betreffRowValue.HandakteCheck != null)
                                        betreff.HandakteCheck = null;

                                // A row with no format rule does not count as differing; only a
                                // different non-null rule turns the merged value into the marker.
                                if (betreff.Formatregel != betreffRowValue.Formatregel
                                    && betreffRowValue.Formatregel != null)
                                {
                                    betreff.Formatregel = "<mehrfache Werte>";
                                }
                            }
                        }

                        // Published only after all rows are merged, so the view sees the final
                        // merged values and marker entries.
                        this.State["PeldeRel.Configuration.Verschlagwortungsknigge.BeschreibungNewEditData"] = betreff;
                    }
                }
                else if(dataManager != null)
                {
                    // New entries are flagged IsNew, which SaveChanges uses to choose between add
                    // and update and to require a name.
                    var beschreibung = dataManager.CreateNewBetreff();
                    beschreibung.IsNew = true;
                    this.State["PeldeRel.Configuration.Verschlagwortungsknigge.BeschreibungNewEditData"] = beschreibung;
                }

                // The view is shown only when both the window and the view exist; otherwise
                // nothing is displayed.
                if(workspace != null && this.smartPart != null)
                {
                    workspace.Show(this.smartPart);
                }
            }
        }

        /// <summary>
        /// Handles any view closing in this workspace and terminates the work item only for its own
        /// view.
        /// </summary>
        private void ShellWorkspaceSmartPartClosing(object sender, WorkspaceCancelEventArgs e)
        {
            using(DmsRecorder.RecordScope(Reasons.Cr4T_KonfigToolConnected, KonfigToolWorkflowModule.VerschlagwortungskniggeNewEditWorkItem, "ShellWorkspaceSmartPartClosing", "PeldeRel.Configuration", this))
            {
                // The status check keeps a closing that arrives after termination from calling
                // Terminate a second time.
                if(e.SmartPart != this.smartPart.PlatformObject || this.Status == WorkItemStatus.Terminated)
                    return;

                this.Terminate();
            }
        }

        protected override void OnDeactivated()
        {
            using(DmsRecorder.RecordScope(Reasons.Cr4T_KonfigToolConnected, KonfigToolWorkflowModule.VerschlagwortungskniggeNewEditWorkItem, "OnDeactivated", "PeldeRel.Configuration", this))
            {
                base.OnDeactivated();

                // Mirrors OnActivated with the same context, so the action manager can disable
                // what it had enabled.
                this.DeactivateActionContext?.Invoke(this, new ActionContextEventArgs(this.actionContext, true, true));
            }
        }
        //
        // Summary:
        //     Called just before the work item is transitioned to the Terminating state. Terminating
        //     performs an orderly shutdown of the controller: Work items, UI, data, and all other
        //     state are cleaned up. Client code can override this method to undo work before
        //     actual termination. Don't forget to call the base class version of the method, if
        //     you override this method.
        //
        // Parameters:
        //   args:
        //     Right now, the CancelEventArgs.Cancel property does nothing. Client code can set
        //     them, and they flow correctly through the WorkItem.Terminate methods. But, nothing
        //     happens because of that event (there's no way to cancel a Terminate method invocation).
        //     You must override a virtual method to set a new status for the work item, and
        //     clean up the work item if necessary.

        protected override void OnTerminating(CancelEventArgs args)
        {
            using(DmsRecorder.RecordScope(Reasons.Cr4T_KonfigToolConnected, KonfigToolWorkflowModule.VerschlagwortungskniggeNewEditWorkItem, "OnTerminating", "PeldeRel.Configuration", this))
            {
                base.OnTerminating(args);

                // Runs after the base shutdown and removes the context for every way the dialog
                // can end.
                this.RemoveActionContext?.Invoke(this, new ActionContextEventArgs(this.actionContext, true, true));
            }
        }


        /// <summary>
        /// Validates and persists the edit object held in State; each failed check shows a message
        /// and returns, leaving the dialog open, and only a successful add or update terminates it.
        /// </summary>
        public void SaveChanges()
        {
            using(DmsRecorder.RecordScope(Reasons.Cr4T_KonfigToolConnected, KonfigToolWorkflowModule.VerschlagwortungskniggeNewEditWorkItem, "SaveChanges", "PeldeRel.Configuration", this))
            {
                var dataManager = this.Services.Get<IDmsDataManger>();
                if(dataManager != null)
                {
                    // If the data manager or the edit object is missing, nothing is saved and the
                    // dialog stays open without a message.
                    var addBeschreibung = this.State["PeldeRel.Configuration.Verschlagwortungsknigge.BeschreibungNewEditData"] as IBetreff;
                    if(addBeschreibung != null)
                    {
                        // Pflichtfeld oder Mehrfachauswahl
                        if(string.IsNullOrEmpty(addBeschreibung.BetreffExt))
                        {
                            // A name is required only for a new entry or a single-row edit; a
                            // merged edit may leave it empty because the name is never copied to
                            // the rows. IsNew is tested first so that selectedRow, which is null
                            // for new entries, is not dereferenced.
                            if(addBeschreibung.IsNew || this.selectedRow.Count == 1)
                            {
                                this.Services.Get<IMessageManager>().Show(this, "DMS90010");
                                return;
                            }
                        }

                        // An empty rule is saved as it is, and the marker means "keep each row's
                        // rule", so neither case is validated.
                        if (!string.IsNullOrEmpty(addBeschreibung.Formatregel) && addBeschreibung.Formatregel != "<mehrfache Werte>")
                        {
                            var formattedValue = string.Empty;

                            // formattedValue must start empty, because CheckFormatregel appends to
                            // it.
                            if (!this.CheckFormatregel(addBeschreibung.Formatregel, ref formattedValue))
                            {
                                //Keine Meldung ausgeben, weil die Meldung in der Checkmethode bereits erzeugt wird.
                                return;
                            }

                            // The normalised rule replaces the user's input, so the upper-cased
                            // field names and trimmed separators are what get stored.
                            addBeschreibung.Formatregel = formattedValue;
                        }

                        if(addBeschreibung.IsNew)
                        {
                            // New names must be unique; on a duplicate, the message includes the
                            // name and the dialog stays open for correction.
                            if(!dataManager.ExistBeschreibung(addBeschreibung.BetreffExt))
                            {
                                // Placeholder choices are turned into null names and zero ids
                                // before the record is stored.
                                addBeschreibung = this.ChangeKeineAngabeToNullValues(addBeschreibung);

                                dataManager.AddBeschreibung(addBeschreibung);
                                this.Terminate();
                            }
                            else
                            {
                                this.Services.Get<IMessageManager>().Show(this, "DMS90011", addBeschreibung.BetreffExt);
                            }
                        }
                        else
                        {
                            // In a merged edit, every selected row is updated separately with only
                            // those values that the user did not leave as the marker.
                            if(this.selectedRow.Count > 1)
                            {
                                addBeschreibung = this.ChangeKeineAngabeToNullValues(addBeschreibung);

                                foreach(var row in this.selectedRow)
                                {
                                    var betreff = row.BindedObject as IBetreff;
                                    if(betreff != null)
                                    {
                                        // Area, folder and register are applied as a chain: the
                                        // folder is copied only when the area is not mixed, and
                                        // the register only when the folder is not mixed.
                                        if(addBeschreibung.ArpBereichBez != "<mehrfache Werte>")
                                        {
                                            betreff.ArpBereichBez = addBeschreibung.ArpBereichBez;

                                            // The id 99999 belongs to a marker entry, so it is
                                            // never copied; the row keeps its own id.
                                            if(addBeschreibung.ArpBereichId != 99999)
                                            {
                                                betreff.ArpBereichId = addBeschreibung.ArpBereichId;
                                            }

                                            if (addBeschreibung.ArpOrdnerBez != "<mehrfache Werte>")
                                            {
                                                betreff.ArpOrdnerBez = addBeschreibung.ArpOrdnerBez;

                                                if(addBeschreibung.ArpOrdnerId != 99999)
                                                {
                                                    betreff.ArpOrdnerId = addBeschreibung.ArpOrdnerId;
                                                }

                                                // The register name and the register id are checked
                                                // separately, each against its own marker.
                                                if (addBeschreibung.ArpRegisterBez != "<mehrfache Werte>")
                                                {
                                                    betreff.ArpRegisterBez = addBeschreibung.ArpRegisterBez;
                                                }

                                                if(addBeschreibung.ArpRegisterId != 99999)
                                                {
                                                    betreff.ArpRegisterId = addBeschreibung.ArpRegisterId;
                                                }

                                                // Normalises placeholder choices on the shared edit
                                                // object in place; the same instance is returned.
                                                addBeschreibung = this.ChangeKeineAngabeToNullValues(addBeschreibung);
                                            }
                                        }
                                        
                                        // Name and number are checked separately: the name against
                                        // the marker text, and the number against 99999.
                                        if(addBeschreibung.PaDokuartBez != "<mehrfache Werte>")
                                        {
                                            betreff.PaDokuartBez = addBeschreibung.PaDokuartBez;
                                        }

                                        if(addBeschreibung.PaDokuartNr != 99999)
                                        {
                                            betreff.PaDokuartNr = addBeschreibung.PaDokuartNr;
                                        }

                                        if(addBeschreibung.PaEmpfaengerBez != "<mehrfache Werte>")
                                        {
                                            betreff.PaEmpfaengerBez = addBeschreibung.PaEmpfaengerBez;
                                        }

                                        // A null flag means the rows differed and the user chose
                                        // nothing, so each row keeps its value.
                                        if(addBeschreibung.PaStatus.HasValue)
                                        {
                                            betreff.PaStatus = addBeschreibung.PaStatus;
                                        }

                                        if(addBeschreibung.PeDokuartBez != "<mehrfache Werte>")
                                        {
                                            betreff.PeDokuartBez = addBeschreibung.PeDokuartBez;
                                        }

                                        if(addBeschreibung.PeDokuartNr != 99999)
                                        {
                                            betreff.PeDokuartNr = addBeschreibung.PeDokuartNr;
                                        }

                                        if(addBeschreibung.PeAbsenderBez != "<mehrfache Werte>")
                                        {
                                            betreff.PeAbsenderBez = addBeschreibung.PeAbsenderBez;
                                        }

                                        if(addBeschreibung.PeStatus.HasValue)
                                        {
                                            betreff.PeStatus = addBeschreibung.PeStatus;
                                        }

                                        if(addBeschreibung.HandakteCheck.HasValue)
                                        {
                                            betreff.HandakteCheck = addBeschreibung.HandakteCheck;
                                        }

                                        if (addBeschreibung.WiBez != "<mehrfache Werte>")
                                        {
                                            betreff.WiBez = addBeschreibung.WiBez;
                                        }

                                        // Here the format rule has already been validated and
                                        // normalised above, unless it is empty or the marker.
                                        if (addBeschreibung.Formatregel != "<mehrfache Werte>")
                                        {
                                            betreff.Formatregel = addBeschreibung.Formatregel;
                                        }

                                        // Each row is persisted on its own; the loop does not stop
                                        // if a row is skipped.
                                        dataManager.UpdateBeschreibung(betreff);
                                    }
                                }
                            }
                            else
                            {
                                // A single-row edit saves the grid row's bound object, which the
                                // view changed directly.
                                addBeschreibung = this.ChangeKeineAngabeToNullValues(addBeschreibung);

                                dataManager.UpdateBeschreibung(addBeschreibung);
                            }

                            // Reached after any update, merged or single, and closes the dialog.
                            this.Terminate();
                        }
                    }

                }
            }
        }

        /// <summary>
        /// Replaces the "&lt;Keine Angabe&gt;" placeholder of area, folder and register each on its
        /// own with a null name and id 0; it changes the given object and returns that same object.
        /// </summary>
        private IBetreff ChangeKeineAngabeToNullValues(IBetreff betreff)
        {
            using(DmsRecorder.RecordScope(Reasons.Cr4T_KonfigToolConnected, KonfigToolWorkflowModule.VerschlagwortungskniggeNewEditWorkItem, "ChangeKeineAngabeToNullValues", "PeldeRel.Configuration", this))
            {
                if(betreff.ArpBereichBez == "<Keine Angabe>")
                {
                    betreff.ArpBereichBez = null;
                    betreff.ArpBereichId = 0;
                }

                if(betreff.ArpOrdnerBez == "<Keine Angabe>")
                {
                    betreff.ArpOrdnerBez = null;
                    betreff.ArpOrdnerId = 0;
                }

                if(betreff.ArpRegisterBez == "<Keine Angabe>")
                {
                    betreff.ArpRegisterBez = null;
                    betreff.ArpRegisterId = 0;
                }

                return betreff;
            }
        }

        #region Close Form

        /// <summary>
        /// Ends the dialog without saving; OnTerminating still removes the action context.
        /// </summary>
        public void CloseForm()
        {
            using(DmsRecorder.RecordScope(Reasons.Cr4T_KonfigToolConnected, KonfigToolWorkflowModule.VerschlagwortungskniggeNewEditWorkItem, "CloseForm", "PeldeRel.Configuration", this))
            {
                this.Terminate();
            }
        }

        #endregion

        #region Check

        /// <summary>
        /// Die Methode prüft die Formatregel auf invalide Eingaben. Dabei wird die Groß-, bzw. Kleinschreibung von Feldern normalisiert und speziell
        /// Leerzeichen um den Operator werden eliminiert.
        /// </summary>
        /// <param name="value"></param>
        /// <param name="formattedValue"></param>
        /// <returns>True, wenn die Formatregeln valide sind.</returns>
        private bool CheckFormatregel(string value, ref string formattedValue)
        {
            // Splits the rule at plus signs, accepts quoted text parts as they are, checks every
            // unquoted part as a table field and upper-cases it, then joins the parts again; each
            // error shows its own message box and returns false.
            using(DmsRecorder.RecordScope(Reasons.Cr4T_KonfigToolConnected, KonfigToolWorkflowModule.VerschlagwortungskniggeNewEditWorkItem, "CheckFormatregel", "PeldeRel.Configuration", this))
            {
                // An odd number of quote characters cannot pair up, so the rule is rejected before
                // it is split.
                if(value.Count(c => c == '"') % 2 > 0)
                {
                    MessageBox.Show("Fehler in der Formatregel: \nBitte überprüfen Sie die enthaltenen Anführungszeichen!", 
                        "Validierung Formatregel", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return false;
                }

                // Collapses doubled plus signs so that they do not produce empty parts; this is a
                // single pass, so "+++" becomes "++".
                value = value.Replace("++", "+").Replace("+ +", "+");

                // Padding each plus with spaces before splitting leaves that padding on the parts,
                // which the final Replace calls partly remove again.
                var teilStrings = value.Replace("+", " + ").Split('+');

                var index = 0;
                // index must go up on every path, including the continue below, so that
                // teilStrings[index] stays the same part as item.
                foreach(var item in teilStrings)
                {
                    var teilstring = item.Trim();

                    if(teilstring.Length > 0)
                    {
                        // A part that starts and ends with a quote is a text literal; it stays
                        // unchanged, padding included, in teilStrings.
                        if(teilstring[0].ToString(CultureInfo.InvariantCulture) == @"""")
                        {
                            if(teilstring[teilstring.Length - 1].ToString(CultureInfo.InvariantCulture) == @"""")
                            {
                                index++;
                                continue;
                            }
                        }

                        // A quote only at the start, such as "abc, is rejected.
                        if(teilstring[0].ToString(CultureInfo.InvariantCulture) == @"""")
                        {
                            if(teilstring[teilstring.Length - 1].ToString(CultureInfo.InvariantCulture) != @"""")
                            {
                                MessageBox.Show("Fehler in der Formatregel: \nDer Wert <" + teilstring + "> konnte nicht validiert werden. Bitte prüfen Sie den Wert.",
                                    "Validierung Formatregel", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                return false;
                            }
                        }

                        // A quote only at the end, such as abc", is rejected.
                        if(teilstring[0].ToString(CultureInfo.InvariantCulture) != @"""")
                        {
                            if(teilstring[teilstring.Length - 1].ToString(CultureInfo.InvariantCulture) == @"""")
                            {
                                MessageBox.Show("Fehler in der Formatregel: \nDer Wert <" + teilstring + "> konnte nicht validiert werden. Bitte prüfen Sie den Wert.",
                                    "Validierung Formatregel", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                return false;
                            }
                        }

                        // Only unquoted parts reach this point, and each must name a table field.
                        if(teilstring[0].ToString() != @"""")
                        {
                            var saperionSchrank = string.Empty;
                            // The table to check against depends on IsBo: "I_KAMMER" when it is
                            // true, otherwise "I_ARCHIV".
                            if(this.Services.Get<IDmsDataManger>().IsBo())
                            {
                                saperionSchrank = "I_KAMMER";
                            }
                            else
                            {
                                saperionSchrank = "I_ARCHIV";
                            }
                            if(SaperionAccessController.IsDdcField(teilstring.ToUpper(), saperionSchrank))
                            {
                                // The accepted field is stored upper-cased with inner spaces
                                // removed; for example, a valid " feld1 " becomes "FELD1".
                                teilStrings[index] = teilstring.ToUpper().Replace(" ", "");
                            }
                            else
                            {
                                MessageBox.Show("Fehler in der Formatregel: \n<" + teilstring + "> konnte nicht als Tabellenfeld in I_ARCHIV identifiziert werden. Bitte überprüfen Sie den Wert. Wenn der Wert kein Tabellenfeld, sondern eine Zeichenkette darstellen soll, muss er in Anführungszeichen geschrieben werden.",
                                     "Formatregel Validierung", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                return false;
                            }
                        }
                    }
                    // Empty parts also count up the index here.
                    index++;
                }

                // Every kept part is followed by a plus, and parts that are exactly one space are
                // dropped.
                foreach(var teilstring in teilStrings)
                {
                    if(teilstring != " ")
                        formattedValue += teilstring + "+";
                }
                // Each Replace removes one space next to a plus per occurrence, so "+  x" becomes
                // "+ x", not "+x".
                formattedValue = formattedValue.Replace("+ ", "+");
                formattedValue = formattedValue.Replace(" +", "+");

                // Reached only when every part passed; formattedValue then holds the joined,
                // normalised rule.
                return true;
            }
        }
        #endregion

    }
}
