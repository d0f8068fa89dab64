/*
 * Runs the dialog that creates one IBoBetreff rule, edits one, or edits several at once, and saves
 * the result through IDmsDataManger. OnRunStarted opens a shell workspace and the edit view, then
 * fills State with the lookup lists and the object to edit, because the view and this work item
 * share their data only through those State keys. It also fills an item selector with users. When
 * several rows are selected, a summary object is built in which every field that differs between
 * rows holds the "<mehrfache Werte>" placeholder, and matching placeholder entries with id 99999
 * are added to the lookup lists. SaveChanges reads the object back from State, joins the
 * selector's target users into KenntnisBez, checks and rewrites Formatregel, and then inserts,
 * updates one row, or copies the summary's non-placeholder fields into every selected row. The
 * lifecycle overrides raise the activate, deactivate and remove action context events in the order
 * the work item passes through those stages.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;

using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;
using PeldeRel.Configuration.Data.Business;
using PeldeRel.Configuration.Data.Business.ARP;
using PeldeRel.Configuration.Interface;
using PeldeRel.Configuration.Interface.Business;
using PeldeRel.Configuration.Interface.Business.ARP;
using PeldeRel.Configuration.Interface.OpCodes;
using PeldeRel.Configuration.Interface.Services;
using Torderel.Framework.ActionModel;
using Torderel.Framework.Collections;
using Torderel.Framework.EventModel;
using Torderel.Framework.MicroParts.ItemSelector;
using Torderel.Framework.Messages;
using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.PresentationModel;
using Torderel.Framework.PresentationModel.SmartParts;
using Torderel.Framework.PresentationModel.Workspaces;
using Torderel.Framework.WorkItemModel;
using Torderel.Framework.Windows.Controls;
using GenericPresentation = Torderel.Framework.PresentationModel.Presentation;

namespace PeldeRel.Configuration.Workflow
{
    /// <summary>
    /// Registered under this string id. The edit view named in OnRunStarted reads and writes the
    /// same State entries, so a key renamed here must also be renamed there.
    /// </summary>
    [WorkItem("PeldeRel.Configuration.Workflow.BOVerschlagwortungskniggeNewEditWorkItem")]
    public sealed class BoVerschlagwortungskniggeNewEditWorkItem : UIWorkItem
    {
        /// <summary>
        /// Created once in OnInitialized and passed in all three action context events, so it must
        /// exist before OnActivated raises the first of them.
        /// </summary>
        BoVerschlagwortungskniggeNewEditActionContext actionContext;

        /// <summary>
        /// Filled lazily by the ArpManager property, so code should read the property rather than
        /// this field.
        /// </summary>
        private IArpManager arpManager;

        /// <summary>
        /// Filled lazily by the SaperionAccessController property, which CheckFormatregel uses to
        /// look up field names.
        /// </summary>
        private ISaperionAccessController saperionAccessController;

        /// <summary>
        /// Scratch buffer for the semicolon-joined user names built in SaveChanges, and cleared
        /// before each build there.
        /// </summary>
        string userTargetList = string.Empty;

        /// <summary>
        /// Decides the mode. Null means a new rule, one row means editing that row, and more than
        /// one row means editing several rows at once.
        /// </summary>
        private readonly IList<GridRow> selectedRow;

        /// <summary>
        /// Kept so the closing handler can tell this dialog's view apart from other smart parts in
        /// the workspace.
        /// </summary>
        private ISmartPart smartPart;

        /// <summary>
        /// Stays null when the type catalog has no registered IItemSelectorWorkItem type, which is
        /// why most uses go through ?.
        /// </summary>
        private IItemSelectorWorkItem itemSelectorWorkItem;

        /// <summary>
        /// NotPresentBehavior.ReturnNull makes the argument null when nothing is registered under
        /// that name, and a null argument puts the dialog into new-rule mode.
        /// </summary>
        public BoVerschlagwortungskniggeNewEditWorkItem([Dependency(Name = "DependencyResolutionLocatorKey.VerschlagwortungskniggeBeschreibungSelectedRows", NotPresentBehavior = NotPresentBehavior.ReturnNull)] IList<GridRow> selectedRow)
        {
            // The list is kept as given and read again in SaveChanges, so the rows selected when
            // the dialog opened are the rows that get saved.
            this.selectedRow = selectedRow;
        }

        /// <summary>
        /// Published to the action manager topic with actionContext as payload, and raised from
        /// OnActivated.
        /// </summary>
        [EventPublication("topic://IActionManager/ActivateActionContext")]
        public event EventHandler<ActionContextEventArgs> ActivateActionContext;

        /// <summary>
        /// Raised from OnDeactivated so that subscribers can unregister the same actionContext.
        /// </summary>
        [EventPublication("topic://IActionManager/DeactivateActionContext")]
        public event EventHandler<ActionContextEventArgs> DeactivateActionContext;

        /// <summary>
        /// Raised from OnTerminating as the last of the three action context events.
        /// </summary>
        [EventPublication("topic://IActionManager/RemoveActionContext")]
        public event EventHandler<ActionContextEventArgs> RemoveActionContext;

        /// <see cref="UIWorkItem.OnInitialized"/>
        protected override void OnInitialized()
        {
            // Each method here runs inside a DmsRecorder scope that names the module and the
            // method, so the scope ends even when the body throws.
            using (DmsRecorder.RecordScope(Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.Reasons.Function, KonfigToolWorkflowModule.VerschlagwortungskniggeNewEditWorkItem, "OnInitialized", "PeldeRel.Configuration", this))
            {
                // The base initialisation runs before the context is added to Items.
                base.OnInitialized();

                //Wenn action embedded, 
                //dann wird Action mit manueller Registierung hinzugefügt, damit das EDP auf Änderungen der Actions reagieren kann
                actionContext = Items.AddNew<BoVerschlagwortungskniggeNewEditActionContext>();
            }
        }

        /// <see cref="UIWorkItem.OnActivated"/>
        protected override void OnActivated()
        {
            // Runs the base activation first, then raises the event. With no subscriber, the ?.
            // makes the event call do nothing.
            using (DmsRecorder.RecordScope(Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.Reasons.Function, KonfigToolWorkflowModule.VerschlagwortungskniggeNewEditWorkItem, "OnActivated", "PeldeRel.Configuration", this))
            {
                base.OnActivated();

                //Wenn action embedded, wird Action hier aktiviert/registriert, damit das EDP auf Änderungen der Actions reagieren kann
                ActivateActionContext?.Invoke(this, new ActionContextEventArgs(actionContext, true, true));
            }
        }

        /// <see cref="UIWorkItem.OnRunStarted"/>
        protected override void OnRunStarted()
        {
            using (DmsRecorder.RecordScope(Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.Reasons.Function, KonfigToolWorkflowModule.VerschlagwortungskniggeNewEditWorkItem, "OnRunStarted", "PeldeRel.Configuration", this))
            {
                base.OnRunStarted();

                //Workspace erzeugen
                var workspaceManager = Services.Get<IWorkspaceManager>();
                // A fresh GUID gives every opened dialog its own workspace id. The as cast leaves
                // shellWorkspace null when the manager returns another workspace kind, and then no
                // window name, closing handler or Show call happens.
                var shellWorkspace = workspaceManager.AddNewWorkspace(Guid.NewGuid().ToString(), typeof(ISdiWorkspace).ToString(), this) as IShellWorkspace;
                if (shellWorkspace != null)
                {
                    ((Form)shellWorkspace.MainWindow.PlatformObject).Name = "VerschlagwortungskniggeNewEditView";
                    // Closing the window is routed to ShellWorkspaceSmartPartClosing, which
                    // terminates this work item.
                    shellWorkspace.SmartPartClosing += ShellWorkspaceSmartPartClosing;
                }

                // Neues Smartpart erzeugen und anzeigen lassen
                var smartPartManager = Services.Get<ISmartPartManager>();
                // The view is created here but shown only at the end of this method, after every
                // State entry it reads has been set.
                smartPart = smartPartManager.AddNewSmartPart(Guid.NewGuid().ToString(), "PeldeRel.Configuration.Presentation.BOVerschlagwortungskniggeNewEditView", this);

                // Without an IArpManager service the area collection is never put into State.
                if (ArpManager != null)
                {
                    // In multi-edit mode this entry may later be replaced by a collection that
                    // also contains the placeholder area, folder or register.
                    State["PeldeRel.Configuration.Verschlagwortungsknigge.BeschreibungBereichColletion"] = ArpManager.GetBoBereichCollection();
                }

                // When this service is missing, none of the lookup lists below are set, and with
                // no selected rows the new-rule branch is skipped as well.
                var dmsDataService = Services.Get<IDmsDataManger>();

                if (dmsDataService != null)
                {
                    // Lookup lists the view binds to. In multi-edit mode the user, priority,
                    // client and document status entries may be replaced by copies with a
                    // placeholder entry added.
                    State["PeldeRel.Configuration.Verschlagwortungsknigge.BeschreibungFelder"] = dmsDataService.GetFieldsList();
                    State["PeldeRel.Configuration.Verschlagwortungsknigge.Beschreibungen"] = dmsDataService.GetFormatregeln();
                    State["PeldeRel.Configuration.Verschlagwortungsknigge.BoBeschreibungDmsUsersData"] = dmsDataService.GetDmsUsers(false);
                    State["PeldeRel.Configuration.Verschlagwortungsknigge.BoBeschreibungPrioritaetData"] = dmsDataService.GetBoPrioritaet();
                    State["PeldeRel.Configuration.Verschlagwortungsknigge.BoBeschreibungMandantData"] = dmsDataService.GetBoMandant();
                    State["PeldeRel.Configuration.Verschlagwortungsknigge.BoBeschreibungDokuStatusData"] = dmsDataService.GetBoDokumentstatus();
                }



                // Itemselector Workitem erzeugen
                var itemSelectorWorkItemType = Services.Get<ITypeCatalog>().GetRegisteredType(typeof (IItemSelectorWorkItem));

                // Without a registered selector type, itemSelectorWorkItem stays null, item stays
                // null, and every ?. call on them below does nothing.
                if (itemSelectorWorkItemType != null)
                {
                    itemSelectorWorkItem = Items.AddNew(itemSelectorWorkItemType) as IItemSelectorWorkItem;
                }

                // The selector is run inside this named workspace of the dialog.
                var deckWorkspace = this.Workspaces.Get("deckWorkspaceUsers");

                var options = ItemSelectorOptions.None;
                IItemSelectorData item = null;

                if (itemSelectorWorkItem != null)
                {
                    // Flags combined with |=, so the selector allows moving, copying, reordering
                    // and a target list, and shows the source and target headers and the target
                    // toolbar.
                    options = ItemSelectorOptions.None;
                    options |= ItemSelectorOptions.ItemSelectorEnableMove;
                    options |= ItemSelectorOptions.ItemSelectorEnableCopy;
                    options |= ItemSelectorOptions.ItemSelectorEnableTarget;
                    options |= ItemSelectorOptions.ItemSelectorShowToolBarTarget;
                    options |= ItemSelectorOptions.ItemSelectorShowHeaderSource;
                    options |= ItemSelectorOptions.ItemSelectorEnableReorder;
                    options |= ItemSelectorOptions.ItemSelectorShowHeaderTarget;

                    // Item erzeugen und danach im Table hinzufügen, bzw. updaten
                    item = itemSelectorWorkItem.DataItem;

                    // Lets TargetItems_ItemRemove ask before the multi-edit placeholder user is
                    // removed, and lets it cancel that removal.
                    item.DataProvider.TargetItems.ItemRemove += new System.EventHandler<CollectionItemChangeCancelEventArgs>(TargetItems_ItemRemove);

                    item.SourceHeader = "Verfügbare Kenntnisnehmer:";

                    item.TargetHeader = "Zugeordnete Kenntnisnehmer:";

                    item.SourceStatus = string.Empty;
                    item.TargetStatus = string.Empty;

                    // Source, target and search lists all show the user's Langname in one column
                    // called Name.
                    item.DataProvider.SourceItems.AddColumn(typeof(IDmsUser), "Data.Langname", "Name");
                    item.DataProvider.TargetItems.AddColumn(typeof(IDmsUser), "Data.Langname", "Name");
                    item.DataProvider.SearchItems.AddColumn(typeof(IDmsUser), "Data.Langname", "Name");

                    // Both lists start empty, so the branches below fully decide their contents.
                    item.DataProvider.TargetItems.Clear();
                    item.DataProvider.SourceItems.Clear();
                }

                // The same service as dmsDataService. Its user list is the source for every
                // selector item built below.
                var dmsDataManager = Services.Get<IDmsDataManger>();

                var dmsUserList = dmsDataManager.GetDmsUsers(false);

                // Null means a new rule. One row means single edit. Any other count uses the first
                // row as the seed of a summary object.
                if (selectedRow != null)
                {
                    if (selectedRow.Count == 1)
                    {
                        // The cast keeps the grid row's own object, so changes the view makes
                        // through State land directly in that row.
                        var editbox = selectedRow[0].BindedObject as IBoBetreff;

                        //Anhand von State["Verschlagwortungsknigge.BeschreibungNewEditData"] werden die Felder in BOVerschlagwortungskniggeNewEditView angezeigt
                        State["PeldeRel.Configuration.Verschlagwortungsknigge.BeschreibungNewEditData"] = editbox;

                        // Every user is added to the source list. A user whose Langname appears in
                        // KenntnisBez is also cloned into the target list, and the source entry is
                        // hidden so that each user shows only once.
                        foreach (var type in dmsUserList)
                        {
                            var hCollectionItem = new HierarchicalCollectionItem(null)
                            {
                                Data = type,
                                Presentation = new GenericPresentation { Text = type.Langname }
                            };

                            item?.DataProvider.SourceItems.Add(hCollectionItem);

                            if (editbox != null && !string.IsNullOrEmpty(editbox.KenntnisBez))
                            {
                                // This edits the row object itself. For example, "A;B;" becomes
                                // "A;B", so the split below gives exactly "A" and "B" with no
                                // empty trailing entry.
                                if (editbox.KenntnisBez.EndsWith(";"))
                                {
                                    editbox.KenntnisBez = editbox.KenntnisBez.Remove(editbox.KenntnisBez.Length - 1);
                                }

                                var userList = editbox.KenntnisBez.Split(';').ToList();

                                if (userList.Count > 0 && userList.Contains(type.Langname))
                                {
                                    item?.DataProvider.TargetItems.Add(hCollectionItem.Clone() as HierarchicalCollectionItem);

                                    hCollectionItem.Presentation.Visible = false;
                                }
                            }
                        }

                        // The selector is started only after both lists are filled.
                        itemSelectorWorkItem?.Run(deckWorkspace, options, "Torderel.Framework.MicroParts.ItemSelector.ItemSelectorHorizontalGridSmartPart");
                    }
                    //Mehrfachselektierung
                    else
                    {
                        // A fresh object serves as the summary shown for all selected rows. It is
                        // seeded from the first row, and BetreffExt is not copied into it.
                        var editbox = new BoBetreff();

                        var editData = selectedRow[0].BindedObject as IBoBetreff;

                        if (editData != null)
                        {
                            editbox.ArpBereichBez = editData.ArpBereichBez;
                            editbox.ArpBereichId = editData.ArpBereichId;
                            editbox.ArpOrdnerBez = editData.ArpOrdnerBez;
                            editbox.ArpOrdnerId = editData.ArpOrdnerId;
                            editbox.ArpRegisterBez = editData.ArpRegisterBez;
                            editbox.ArpRegisterId = editData.ArpRegisterId;
                            editbox.DokuStatusBez = editData.DokuStatusBez;
                            editbox.ErledigungBez = editData.ErledigungBez;
                            editbox.PrioBez = editData.PrioBez;
                            editbox.Formatregel = editData.Formatregel;
                            editbox.WiBez = editData.WiBez;
                            editbox.MandantBez = editData.MandantBez;
                            editbox.KenntnisBez = editData.KenntnisBez;
                        }

                        //Erst all selektierten Feldwerte vergleichen
                        foreach (GridRow row in selectedRow)
                        {
                            var edit = row.BindedObject as IBoBetreff;
                            if (edit != null)
                            {
                                // Marks that area, and then folder, are already the placeholder.
                                // Folder and register are only compared while the levels above
                                // them still agree.
                                var valueChanged = false;

                                // Example: the first row has area X and a later row has area Y.
                                // The summary area becomes the placeholder with id 99999, and a
                                // fresh area collection with a placeholder entry appended replaces
                                // the State entry so the view can display it.
                                if (edit.ArpBereichBez != editbox.ArpBereichBez && editbox.ArpBereichBez != "<mehrfache Werte>" && ArpManager != null)
                                {
                                    var bereichCollection = ArpManager.GetBereichCollection();

                                    bereichCollection.Add(new ArpBereich { Name = "<mehrfache Werte>", NameDms = "<mehrfache Werte>", Id = 99999});
                                    State["PeldeRel.Configuration.Verschlagwortungsknigge.BeschreibungBereichColletion"] = bereichCollection;
                                    editbox.ArpBereichBez = "<mehrfache Werte>";
                                    editbox.ArpBereichId = 99999;
                                    valueChanged = true;
                                }

                                // Keeps the flag set on later rows, once an earlier row has
                                // already turned the area into the placeholder.
                                if (editbox.ArpBereichBez == "<mehrfache Werte>")
                                {
                                    valueChanged = true;
                                }

                                // The placeholder folder is added only under the area whose Id
                                // matches this row's ArpBereichId, so it appears in that area's
                                // folder list.
                                if (editbox.ArpOrdnerBez != edit.ArpOrdnerBez && edit.ArpOrdnerBez != "<mehrfache Werte>" && ! valueChanged && ArpManager != null)
                                {
                                    var bereichCollection = ArpManager.GetBereichCollection();

                                    foreach (var bereich in bereichCollection)
                                    {
                                        if (bereich.Id == edit.ArpBereichId)
                                        {
                                            // The new folder gets its parent area passed to its
                                            // constructor and uses the same id 99999 as the other
                                            // placeholders.
                                            bereich.Ordner.Add(new ArpOrdner(bereich) {Name = "<mehrfache Werte>", Id = 99999});
                                            State["PeldeRel.Configuration.Verschlagwortungsknigge.BeschreibungBereichColletion"] = bereichCollection;
                                            editbox.ArpOrdnerBez = "<mehrfache Werte>";
                                            editbox.ArpOrdnerId = 99999;
                                            valueChanged = true;
                                        }
                                    }
                                }

                                if (editbox.ArpOrdnerBez == "<mehrfache Werte>")
                                {
                                    valueChanged = true;
                                }

                                // The register placeholder is added only under the folder whose Id
                                // matches this row's ArpOrdnerId. This block does not set
                                // valueChanged.
                                if (editbox.ArpRegisterBez != edit.ArpRegisterBez && edit.ArpRegisterBez != "<mehrfache Werte>" && ! valueChanged && ArpManager != null)
                                {
                                    var bereichCollection = ArpManager.GetBereichCollection();

                                    foreach (var bereich in bereichCollection)
                                    {
                                        foreach (var ordner in bereich.Ordner)
                                        {
                                            if (ordner.Id == edit.ArpOrdnerId)
                                            {
                                                ordner.Register.Add(new ArpRegister(ordner) { Name = "<mehrfache Werte>", Id = 99999 });
                                                State["PeldeRel.Configuration.Verschlagwortungsknigge.BeschreibungBereichColletion"] = bereichCollection;
                                                editbox.ArpRegisterBez = "<mehrfache Werte>";
                                                editbox.ArpRegisterId = 99999;
                                            }
                                        }
                                    }
                                }

                                // WiBez has no lookup list, so only the summary text is switched
                                // to the placeholder.
                                if (editbox.WiBez != edit.WiBez && edit.WiBez != "<mehrfache Werte>")
                                {
                                    editbox.WiBez = "<mehrfache Werte>";
                                }

                                // A row with a null Formatregel does not turn the summary into the
                                // placeholder.
                                if (editbox.Formatregel != edit.Formatregel && edit.Formatregel != null)
                                {
                                    editbox.Formatregel = "<mehrfache Werte>";
                                }

                                // A fresh document status list with a placeholder entry replaces
                                // the State entry. The summary's status id is not set here.
                                if (edit.DokuStatusBez != editbox.DokuStatusBez && editbox.DokuStatusBez != "<mehrfache Werte>" && dmsDataService != null)
                                {
                                    var dokustatusList = dmsDataService.GetBoDokumentstatus();
                                    dokustatusList.Add(new BoDokumentstatus { DokuStatusBez = "<mehrfache Werte>", DokuStatusId = 99999 });
                                    State["PeldeRel.Configuration.Verschlagwortungsknigge.BoBeschreibungDokuStatusData"] = dokustatusList;
                                    editbox.DokuStatusBez = "<mehrfache Werte>";
                                }

                                if (edit.ErledigungBez != editbox.ErledigungBez && editbox.ErledigungBez != "<mehrfache Werte>" && dmsDataService != null)
                                {
                                    //ErledigungBez ist ein Benutzer
                                    var userList = dmsDataService.GetDmsUsers(false);
                                    // Adds the placeholder to the user list that the view uses for
                                    // ErledigungBez, and replaces the State entry.
                                    userList.Add(new DmsUser { Langname = "<mehrfache Werte>", Id = 99999 });
                                    State["PeldeRel.Configuration.Verschlagwortungsknigge.BoBeschreibungDmsUsersData"] = userList;
                                    editbox.ErledigungBez = "<mehrfache Werte>";
                                }

                                if (edit.PrioBez != editbox.PrioBez && editbox.PrioBez != "<mehrfache Werte>" && dmsDataService != null)
                                {
                                    // Same pattern for priority: a fresh list with a placeholder
                                    // entry with id 99999 replaces the State entry.
                                    var prioList = dmsDataService.GetBoPrioritaet();
                                    prioList.Add(new BoPrioritaet {PrioBez = "<mehrfache Werte>", PrioId = 99999});
                                    State["PeldeRel.Configuration.Verschlagwortungsknigge.BoBeschreibungPrioritaetData"] = prioList;
                                    editbox.PrioBez = "<mehrfache Werte>";
                                }

                                if (edit.MandantBez != editbox.MandantBez && editbox.MandantBez != "<mehrfache Werte>" && dmsDataService != null)
                                {
                                    var mandantList = dmsDataService.GetBoMandant();
                                    // MandantId is a string, so the placeholder id is written as
                                    // "99999".
                                    mandantList.Add(new BoMandant { MandantBez = "<mehrfache Werte>", MandantId = "99999" });
                                    State["PeldeRel.Configuration.Verschlagwortungsknigge.BoBeschreibungMandantData"] = mandantList;
                                    editbox.MandantBez = "<mehrfache Werte>";
                                }

                            }

                            // The selector lists are rebuilt for each row until a row's
                            // KenntnisBez differs from the summary's; from then on the target
                            // list shows only the placeholder user.
                            if (edit.KenntnisBez != editbox.KenntnisBez && editbox.KenntnisBez != "<mehrfache Werte>")
                            {
                                editbox.KenntnisBez = "<mehrfache Werte>";
                                item?.DataProvider.SourceItems.Clear();
                                item?.DataProvider.TargetItems.Clear();

                                foreach (var type in dmsUserList)
                                {
                                    var hCollectionItem = new HierarchicalCollectionItem(null)
                                    {
                                        Data = type,
                                        Presentation = new GenericPresentation { Text = type.Langname }
                                    };

                                    item?.DataProvider.SourceItems.Add(hCollectionItem);
                                }

                                // A placeholder user with id 99999. TargetItems_ItemRemove and
                                // SaveChanges recognise it by its Langname.
                                var dmsUser = new DmsUser {Id = 99999, Langname = "<mehrfache Werte>"};

                                var hItem = new HierarchicalCollectionItem(null)
                                {
                                    Data = dmsUser,
                                    Presentation = new GenericPresentation { Text = dmsUser.Langname }
                                };

                                item?.DataProvider.SourceItems.Add(hItem);
                                // The clone goes to the target list and the source entry is
                                // hidden, just as real users are handled in single edit.
                                item?.DataProvider.TargetItems.Add(hItem.Clone() as HierarchicalCollectionItem);

                                hItem.Presentation.Visible = false;
                            }
                            else if (editbox.KenntnisBez != "<mehrfache Werte>")
                            {
                                item?.DataProvider.SourceItems.Clear();
                                item?.DataProvider.TargetItems.Clear();

                                foreach (var type in dmsUserList)
                                {
                                    var hCollectionItem = new HierarchicalCollectionItem(null)
                                    {
                                        Data = type,
                                        Presentation = new GenericPresentation { Text = type.Langname }
                                    };

                                    item?.DataProvider.SourceItems.Add(hCollectionItem);

                                    // No trailing ";" is trimmed on this path. For "A;B;" the
                                    // split gives "A", "B" and "", and the empty entry never
                                    // matches because users with an empty Langname are skipped.
                                    if (editbox != null && !string.IsNullOrEmpty(editbox.KenntnisBez))
                                    {
                                        var userList = editbox.KenntnisBez.Split(';').ToList();

                                        if (userList.Count > 0 && !string.IsNullOrEmpty(type.Langname) && userList.Contains(type.Langname))
                                        {
                                            item?.DataProvider.TargetItems.Add(hCollectionItem.Clone() as HierarchicalCollectionItem);

                                            hCollectionItem.Presentation.Visible = false;
                                        }
                                    }
                                }
                            }

                            // Runs the selector inside the row loop, so it is called once for
                            // every selected row.
                            itemSelectorWorkItem?.Run(deckWorkspace, options, "Torderel.Framework.MicroParts.ItemSelector.ItemSelectorHorizontalGridSmartPart");

                            // The summary becomes the edit object, and SaveChanges copies its
                            // non-placeholder fields into each row.
                            State["PeldeRel.Configuration.Verschlagwortungsknigge.BeschreibungNewEditData"] = editbox;
                        }
                    }
                }
                // Es handelt sich um die Neuanlage einer Beschreibung
                else if (dmsDataService != null)
                {
                    // IsNew sends SaveChanges down the insert path, with its duplicate check on
                    // BetreffExt.
                    var newBoBetreff = dmsDataService.CreateNewBoBetreff();
                    newBoBetreff.IsNew = true;

                    State["PeldeRel.Configuration.Verschlagwortungsknigge.BeschreibungNewEditData"] = newBoBetreff;

                    foreach (var type in dmsUserList)
                    {
                        var hItem = new HierarchicalCollectionItem(null)
                        {
                            Data = type,
                            Presentation = new GenericPresentation { Text = type.Langname }
                        };

                        // A new rule starts with every user available and no user assigned.
                        item?.DataProvider.SourceItems.Add(hItem);
                    }

                    itemSelectorWorkItem?.Run(deckWorkspace, options, "Torderel.Framework.MicroParts.ItemSelector.ItemSelectorHorizontalGridSmartPart");
                }

                //Smartpart im Workspace einfügen, um es zu aktivieren
                if (shellWorkspace != null)
                {
                    if (smartPart != null)
                    {
                        // The view is shown only when both the shell workspace and the smart part
                        // were created.
                        shellWorkspace.Show(smartPart);
                    }
                }
            }
        }

        /// <summary>
        /// Reacts only to removing the multi-edit placeholder user from the target list; removing
        /// any other item is never touched.
        /// </summary>
        private void TargetItems_ItemRemove(object sender, CollectionItemChangeCancelEventArgs e)
        {
            if (e.Item != null)
            {
                var dmsUser = e.Item.Data as IDmsUser;

                // The placeholder is recognised by its Langname alone, the same text used when it
                // was created.
                if (dmsUser != null && dmsUser.Langname == "<mehrfache Werte>")
                {
                    // Shows message DMS90049. Either answer removes the same item from the source
                    // list. Yes lets the removal from the target list go ahead, and any other
                    // answer cancels it.
                    if (Services.Get<IMessageManager>().Show<MessageResult>(this, "DMS90049") == MessageResult.Yes)
                    {
                        itemSelectorWorkItem.DataItem.DataProvider.SourceItems.Remove(e.Item);
                        e.Cancel = false;
                    }
                    else
                    {
                        itemSelectorWorkItem.DataItem.DataProvider.SourceItems.Remove(e.Item);
                        e.Cancel = true;
                    }
                }
            }
        }

        //Behandelt das schließen des Fensters als Abbruch
        private void ShellWorkspaceSmartPartClosing(object sender, WorkspaceCancelEventArgs e)
        {
            // Handles the close of the dialog's window by terminating the work item.
            using (DmsRecorder.RecordScope(Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.Reasons.Function, KonfigToolWorkflowModule.VerschlagwortungskniggeNewEditWorkItem, "ShellWorkspaceSmartPartClosing", "PeldeRel.Configuration", this))
            {
                // Other smart parts closing in the same workspace are ignored.
                if (e.SmartPart != smartPart.PlatformObject)
                {
                    return;
                }

                // Stops Terminate from being called again when the close happens after the work
                // item has already terminated.
                if (Status == WorkItemStatus.Terminated)
                {
                    return;
                }

                Terminate();
            }
        }


        /// <see cref="UIWorkItem.OnDeactivated"/>
        protected override void OnDeactivated()
        {
            using (DmsRecorder.RecordScope(Reasons.Function, KonfigToolWorkflowModule.VerschlagwortungskniggeNewEditWorkItem, "OnDeactivated", "PeldeRel.Configuration", this))
            {
                // Runs the base deactivation first, then raises the event with the same
                // actionContext that OnActivated published.
                base.OnDeactivated();

                //Wenn action embedded, wird Action hier deaktiviert/entregistriert
                DeactivateActionContext?.Invoke(this, new ActionContextEventArgs(actionContext, true, true));
            }
        }

        /// <see cref="UIWorkItem.OnTerminating"/>
        protected override void OnTerminating(CancelEventArgs args)
        {
            using (DmsRecorder.RecordScope(Reasons.Function, KonfigToolWorkflowModule.VerschlagwortungskniggeNewEditWorkItem, "OnTerminating", "PeldeRel.Configuration", this))
            {
                // Runs the base termination first, then raises the remove event, so subscribers
                // drop the context last.
                base.OnTerminating(args);

                //Wenn action removable context, wird Action hier abgemeldet, damit EDP auf Änderungen der Actions reagieren kann
                RemoveActionContext?.Invoke(this, new ActionContextEventArgs(actionContext, true, true));
            }
        }

        /// <summary>
        /// Saves whatever the view left in State. Each early return leaves the dialog open, and
        /// Terminate runs only after a successful insert or update.
        /// </summary>
        public void SaveChanges()
        {
            using (DmsRecorder.RecordScope(Reasons.Function, KonfigToolWorkflowModule.VerschlagwortungskniggeNewEditWorkItem, "SaveChanges", "PeldeRel.Configuration", this))
            {
                // Without the data manager service nothing is saved and the dialog stays open.
                var dmsData = Services.Get<IDmsDataManger>();

                if (dmsData != null)
                {
                    //Select BOBetreffs
                    var saveData = State["PeldeRel.Configuration.Verschlagwortungsknigge.BeschreibungNewEditData"] as IBoBetreff;

                    // The object is the new rule, the single grid row object, or the multi-edit
                    // summary, depending on the mode chosen in OnRunStarted.
                    if (saveData != null)
                    {
                        // Kennenisnehmer aus dem ItemSelector enthält die Usernamen -> diese müssen in die Datenbank in den KenntnisBez eingetragen werden

                        if (itemSelectorWorkItem?.DataItem?.DataProvider != null)
                        {
                            // Example: target users A and B give "A;B;". This trailing-semicolon
                            // form is what single edit trims before splitting.
                            userTargetList = string.Empty;

                            foreach (var item in itemSelectorWorkItem.DataItem.DataProvider.TargetItems)
                            {
                                if (item.Data is IDmsUser targetItem)
                                {
                                    userTargetList = userTargetList + targetItem.Langname + ";";
                                }
                            }

                            // In single edit this writes straight into the grid row object.
                            saveData.KenntnisBez = userTargetList;
                        }

                        // An empty BetreffExt blocks saving for a new rule and for single edit,
                        // and shows message DMS90010. The multi-edit summary never receives
                        // BetreffExt, so this check does not apply to it.
                        if (string.IsNullOrEmpty(saveData.BetreffExt))
                        {
                            if (saveData.IsNew || (selectedRow != null && selectedRow.Count == 1))
                            {
                                Services.Get<IMessageManager>().Show(this, "DMS90010");
                                return;
                            }
                        }

                        //Ersetze Formatregel
                        if (!string.IsNullOrEmpty(saveData.Formatregel) && saveData.Formatregel != "<mehrfache Werte>")
                        {
                            var formattedValue = string.Empty;
                            // CheckFormatregel has already shown its own message box when it
                            // returns false.
                            if (! CheckFormatregel(saveData.Formatregel, ref formattedValue))
                            {
                                return;
                            }

                            var finalValue = formattedValue;

                            saveData.Formatregel = finalValue;
                        }

                        //Test if inserted Verschlagwortungsanzeigetext already exist
                        if (saveData.IsNew)
                        {
                            // Uniqueness is checked on BetreffExt. A duplicate shows DMS90011 with
                            // the text and keeps the dialog open without terminating.
                            if (! dmsData.ExistBeschreibung(saveData.BetreffExt))
                            {
                                // "<Keine Angabe>" areas, folders and registers are stored as null
                                // names with id 0.
                                saveData = ChangeKeineAngabeToNullValues(saveData);

                                dmsData.AddBoBeschreibung(saveData);

                                Terminate();
                            }
                            else
                            {
                                Services.Get<IMessageManager>().Show(this, "DMS90011", saveData.BetreffExt);
                            }
                        }
                        else
                        {
                            // Each row gets only the summary fields that are not the placeholder.
                            // Folder values are applied only when the area is set, and ids equal
                            // to 99999 are never written.
                            if (selectedRow != null && selectedRow.Count > 1)
                            {
                                saveData = ChangeKeineAngabeToNullValues(saveData);

                                foreach (var row in selectedRow)
                                {
                                    var editRow = row.BindedObject as IBoBetreff;
                                    if (editRow != null)
                                    {
                                        if (saveData.ArpBereichBez != "<mehrfache Werte>")
                                        {
                                            editRow.ArpBereichBez = saveData.ArpBereichBez;

                                            if (saveData.ArpBereichId != 99999)
                                            {
                                                editRow.ArpBereichId = saveData.ArpBereichId;
                                            }
                                            if (saveData.ArpOrdnerBez != "<mehrfache Werte>")
                                            {
                                                editRow.ArpOrdnerBez = saveData.ArpOrdnerBez;

                                                if (saveData.ArpOrdnerId != 99999)
                                                {
                                                    editRow.ArpOrdnerId = saveData.ArpOrdnerId;
                                                }
                                                // Register name is copied only when it is not the
                                                // placeholder; the id check below runs on its own.
                                                if (saveData.ArpRegisterBez != "<mehrfache Werte>")
                                                {
                                                    editRow.ArpRegisterBez = saveData.ArpRegisterBez;
                                                }

                                                if (saveData.ArpRegisterId != 99999)
                                                {
                                                    editRow.ArpRegisterId = saveData.ArpRegisterId;
                                                }

                                                // Converts the summary's "<Keine Angabe>" fields in
                                                // place. This row's area and folder values were
                                                // already copied before the call.
                                                saveData = ChangeKeineAngabeToNullValues(saveData);
                                            }
                                        }

                                        if (saveData.DokuStatusBez != "<mehrfache Werte>")
                                        {
                                            editRow.DokuStatusBez = saveData.DokuStatusBez;
                                        }
                                        if (saveData.ErledigungBez != "<mehrfache Werte>")
                                        {
                                            editRow.ErledigungBez = saveData.ErledigungBez;
                                        }
                                        if (saveData.PrioBez != "<mehrfache Werte>")
                                        {
                                            editRow.PrioBez = saveData.PrioBez;
                                        }
                                        if (saveData.MandantBez != "<mehrfache Werte>")
                                        {
                                            editRow.MandantBez = saveData.MandantBez;
                                        }
                                        if (saveData.WiBez != "<mehrfache Werte>")
                                        {
                                            editRow.WiBez = saveData.WiBez;
                                        }


                                        // Kennenisnehmer aus dem ItemSelector enthält die Usernamen -> diese müssen in die Datenbank in den KenntnisBez eingetragen werden
                                        userTargetList = string.Empty;

                                        // The target list is read again for every row. This
                                        // dereference has no null guard, unlike the one earlier in
                                        // the method.
                                        foreach (var item in itemSelectorWorkItem.DataItem.DataProvider.TargetItems)
                                        {
                                            if (item.Data is IDmsUser targetItem)
                                            {
                                                userTargetList = userTargetList + targetItem.Langname + ";";
                                            }
                                        }

                                        var innerUData = userTargetList;
                                        // Without the placeholder, the selector's list replaces
                                        // the row's KenntnisBez outright.
                                        if (!innerUData.Contains("<mehrfache Werte>"))
                                        {
                                            editRow.KenntnisBez = innerUData;
                                        }
                                        else
                                        {
                                            // Example: targets "<mehrfache Werte>;C;" and row
                                            // "A;B;". The split gives "<mehrfache Werte>", "C" and
                                            // "". C is appended to give "A;B;C;", and the empty
                                            // entry is skipped because Contains("") is true.
                                            var userArray = innerUData.Split(';');
                                            // "<mehrfache Werte>;" on its own splits into two
                                            // entries, so the loop runs but adds nothing.
                                            if (userArray.Length > 1)
                                            {
                                                foreach (var user in userArray)
                                                {
                                                    if (user != "<mehrfache Werte>")
                                                    {
                                                        if (!string.IsNullOrEmpty(user) && !(editRow.KenntnisBez ?? string.Empty).Split(';').Contains(user))
                                                        {
                                                            // When the row's list is not empty and does not end with ";", one is
                                                            // inserted before the new name, so names stay
                                                            // separated.
                                                            if (string.IsNullOrEmpty(editRow.KenntnisBez) || editRow.KenntnisBez.EndsWith(";"))
                                                            {
                                                                editRow.KenntnisBez = editRow.KenntnisBez + user + ";";
                                                            }
                                                            else
                                                            {
                                                                editRow.KenntnisBez = editRow.KenntnisBez + ";" + user + ";";
                                                            }
                                                        }
                                                    }
                                                }

                                            }
                                        }

                                        if (saveData.Formatregel != "<mehrfache Werte>")
                                        {
                                            editRow.Formatregel = saveData.Formatregel;
                                        }

                                        // Each row is updated on its own, one call for every bound
                                        // IBoBetreff.
                                        dmsData.UpdateBoBeschreibung(editRow);
                                    }
                                }
                            }
                            else
                            {
                                // Single edit converts "<Keine Angabe>" values before the update,
                                // just as the insert path does.
                                saveData = ChangeKeineAngabeToNullValues(saveData);

                                dmsData.UpdateBoBeschreibung(saveData);
                            }

                            // Runs after either the single-row or the multi-row update.
                            Terminate();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Changes the given object in place and returns that same object. Each "&lt;Keine
        /// Angabe&gt;" level gets a null name and id 0, and the three levels are checked
        /// independently.
        /// </summary>
        private IBoBetreff ChangeKeineAngabeToNullValues(IBoBetreff betreff)
        {
            using (DmsRecorder.RecordScope(Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.Reasons.Function, KonfigToolWorkflowModule.VerschlagwortungskniggeNewEditWorkItem, "ChangeKeineAngabeToNullValues", "PeldeRel.Configuration", this))
            {
                if (betreff.ArpBereichBez == "<Keine Angabe>")
                {
                    betreff.ArpBereichBez = null;
                    betreff.ArpBereichId = 0;
                }
                if (betreff.ArpOrdnerBez == "<Keine Angabe>")
                {
                    betreff.ArpOrdnerBez = null;
                    betreff.ArpOrdnerId = 0;
                }
                if (betreff.ArpRegisterBez == "<Keine Angabe>")
                {
                    betreff.ArpRegisterBez = null;
                    betreff.ArpRegisterId = 0;
                }

                return betreff;
            }
        }

        public void CloseForm()
        {
            using (DmsRecorder.RecordScope(Reasons.Function, KonfigToolWorkflowModule.VerschlagwortungskniggeNewEditWorkItem, "CloseForm", "PeldeRel.Configuration", this))
            {
                Terminate();
            }
        }

        /// <summary>
        /// Fetches the service on first use and keeps it. While the service lookup returns null,
        /// every access tries again.
        /// </summary>
        private IArpManager ArpManager
        {
            get
            {
                if (arpManager == null)
                {
                    arpManager = Services.Get<IArpManager>();
                }

                return arpManager;
            }
        }

        /// <summary>
        /// Same lazy lookup, used by CheckFormatregel to test unquoted parts as field names.
        /// </summary>
        private ISaperionAccessController SaperionAccessController
        {
            get
            {
                if (saperionAccessController == null)
                {
                    saperionAccessController = Services.Get<ISaperionAccessController>();
                }

                return saperionAccessController;
            }
        }

        /// <summary>
        /// Checks a rule made of '+'-joined parts, where each part is either a quoted literal or a
        /// field name, and writes the rewritten rule into formattedValue. Example: "A"+name becomes
        /// "A" + name, which splits into "A" and name. The second part is a field, so it becomes
        /// NAME, giving "A" +NAME+ and then "A"+NAME+. Any failure shows a message box and returns
        /// false.
        /// </summary>
        private bool CheckFormatregel(string value, ref string formattedValue)
        {
            using (DmsRecorder.RecordScope(Reasons.Function, KonfigToolWorkflowModule.VerschlagwortungskniggeNewEditWorkItem, "CheckFormatregel", "PeldeRel.Configuration", this))
            {
                //Hochkomma prüfen
                if (value.Count(c => c == '"') % 2 > 0)
                {
                    MessageBox.Show("Fehler in der Formatregel: \nBitte überprüfen Sie die enthaltenen Anführungszeichen!",
                        "Validierung Formatregel", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return false;
                }

                // Collapses a doubled plus, for example a++b into a+b, so that no empty part
                // appears between two pluses.
                value = value.Replace("++", "+").Replace("+ +", "+");

                // Padding with spaces before splitting means a leading '+' yields a part that is
                // exactly one space. The build step below drops that part.
                var parts = value.Replace("+", " + ").Split('+');

                //Testen ob values korrekt sind
                for (var loop = 0; loop < parts.Length; loop++)
                {
                    var part = parts[loop].Trim();


                    // Parts that are empty after trimming are skipped. For example, a+ gives a
                    // trailing part of one space.
                    if (part.Length > 0)
                    {
                        // A part with a quote at both ends is a literal and is kept without
                        // changes.
                        if (part[0].ToString(CultureInfo.InvariantCulture) == "\"")
                        {
                            if (part[part.Length - 1].ToString(CultureInfo.InvariantCulture) == "\"")
                            {
                                continue;
                            }
                        }

                        if (part[0].ToString(CultureInfo.InvariantCulture) == "\"")
                        {
                            if (part[part.Length - 1].ToString(CultureInfo.InvariantCulture) != "\"")
                            {

                                MessageBox.Show(
                                    "Fehler in der Formatregel: \nDer Wert <" + part +
                                    "> konnte nicht validiert werden. Bitte prüfen Sie den Wert.",
                                    "Validierung Formatregel", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                return false;
                            }
                        }

                        // Only a quote at both ends is accepted. A quote at just one end of the
                        // part fails.
                        if (part[0].ToString(CultureInfo.InvariantCulture) != "\"")
                        {
                            if (part[part.Length - 1].ToString(CultureInfo.InvariantCulture) == "\"")
                            {
                                MessageBox.Show(
                                    "Fehler in der Formatregel: \nDer Wert <" + part +
                                    "> konnte nicht validiert werden. Bitte prüfen Sie den Wert.",
                                    "Validierung Formatregel", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                return false;
                            }

                        }

                        if (part[0].ToString() != "\"")
                        {
                            // Unquoted parts are looked up as fields of I_ARCHIV, or of I_KAMMER
                            // when IsBo returns true.
                            var table = "I_ARCHIV";

                            if (Services.Get<IDmsDataManger>().IsBo())
                            {
                                table = "I_KAMMER";
                            }

                            // The lookup uses the uppercased part with its inner spaces kept. The
                            // stored part is uppercased with every space removed, so doc nr is
                            // checked as DOC NR and stored as DOCNR.
                            if (SaperionAccessController.IsDdcField(part.ToUpper(), table))
                            {
                                parts[loop] = part.ToUpper().Replace(" ", "");
                            }
                            else
                            {
                                MessageBox.Show(
                                    "Fehler in der Formatregel: \n<" + part + "> konnte nicht als Tabellenfeld in " + table + " identifiziert werden. Bitte überprüfen Sie den Wert. Wenn der Wert kein Tabellenfeld, sondern eine Zeichenkette darstellen soll, muss er in Anführungszeichen geschrieben werden.",
                                    "Formatregel Validierung", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                return false;
                            }

                        }
                    }
                }

                //SQL String bauen 
                foreach (var item in parts)
                {
                    // Drops the single-space parts produced by a leading plus. Every kept part is
                    // followed by '+'.
                    if (item != " ")
                    {
                        formattedValue = formattedValue + item + "+";
                    }
                }

                // Removes the padding spaces next to each '+'. Each Replace makes one pass, so one
                // space is removed on each side of a plus.
                formattedValue = formattedValue.Replace("+ ", "+");
                formattedValue = formattedValue.Replace(" +", "+");

                return true;
            }
        }
    }
}
