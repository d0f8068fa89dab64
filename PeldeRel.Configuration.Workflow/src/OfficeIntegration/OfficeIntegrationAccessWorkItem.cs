/*
 * Lets an administrator choose which DMS users and groups may use one office integration profile,
 * using two item selectors placed in one dialog. The work item receives the profile and copies it
 * at once. On run it opens an SDI window with its view, fills a groups selector and a users
 * selector from the DMS data manager, and marks those already named in the profile's GroupList and
 * UserList as assigned. SaveAccess rebuilds both lists as semicolon-terminated strings from the
 * selectors' target items and ends the work item. CancelAccess ends it without writing, and
 * closing the window ends it too.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Windows.Forms;

using Torderel.Framework;
using Torderel.Framework.ActionModel;
using Torderel.Framework.Collections;
using Torderel.Framework.EventModel;
using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.PresentationModel;
using Torderel.Framework.PresentationModel.SmartParts;
using Torderel.Framework.PresentationModel.Workspaces;
using Torderel.Framework.ServiceModel;
using Torderel.Framework.WorkItemModel;
using Torderel.Framework.MicroParts.ItemSelector;
using GenericPresentation = Torderel.Framework.PresentationModel.Presentation;
using Torderel.Framework.Logging;

using Torderel.PeldeRel.AppComponents.Interfaces.OfficeIntegration.OiProfileTypes;
using Torderel.PeldeRel.Shared.Interfaces.Recorder.DataExchange;
using Torderel.PeldeRel.Shared.Interfaces.Recorder;
using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;

using PeldeRel.Configuration.Interface.Services;
using PeldeRel.Configuration.Data.Services;
using PeldeRel.Configuration.Interface;
using PeldeRel.Configuration.Interface.OpCodes;
using PeldeRel.Configuration.Business;
using PeldeRel.Configuration.Interface.Business;
using Torderel.Framework.ErrorModel.Implementation;


namespace PeldeRel.Configuration.Workflow.OfficeIntegration
{
    using OpCodes = PeldeRel.Configuration.Interface.OpCodes;

    public sealed class OfficeIntegrationAccessWorkItem : UIWorkItem
    {

        #region private fields

        /// <summary>
        /// The view smart part; the closing handler compares against its platform object to tell
        /// this dialog's view from any other smart part being closed.
        /// </summary>
        private ISmartPart smartPart;
        /// <summary>
        /// Holds whichever selector was created last: RunDeckWorkspaceAccessGroups sets it first
        /// and RunDeckWorkspaceAccessUsers then replaces it, so after OnRunStarted it refers to the
        /// users selector.
        /// </summary>
        private IItemSelectorWorkItem itemSelectorWorkItem;
        private OfficeIntegrationAccessActionContext actionContext;
        private OiProfileBase profile;
        /// <summary>
        /// Copy of the profile taken in the constructor, before the dialog can change anything;
        /// CancelAccess points profile back at it.
        /// </summary>
        private readonly OiProfileBase originalProfile;
        /// <summary>
        /// Data of the two selectors, kept apart from itemSelectorWorkItem so SaveAccess can still
        /// read both target lists after that shared field has been replaced; a field stays null if
        /// its selector was never created, and SaveAccess then leaves the matching profile list
        /// untouched.
        /// </summary>
        private IItemSelectorData itemSelectorDataUsers;
        private IItemSelectorData itemSelectorDataGroups;

        #endregion

        #region constructors
        /// <summary>
        /// The profile is resolved from the container by name and copied immediately, so
        /// originalProfile reflects the profile as it was when the dialog opened.
        /// </summary>
        public OfficeIntegrationAccessWorkItem([Dependency(Name = "DependencyResolutionLocatorKey.OfficeIntegrationAccessProfile", NotPresentBehavior = NotPresentBehavior.ReturnNull)] OiProfileBase profile)
        {
            this.profile = profile;
            originalProfile = (OiProfileBase)profile.CreateCopy();

        }

        #endregion

        #region events

        [EventPublication("topic://IActionManager/ActivateActionContext")]
        public event EventHandler<ActionContextEventArgs> ActivateActionContext;

        #endregion

        #region protected methods

        protected override void OnInitialized()
        {
            // Every method body runs inside a DmsRecorder scope that is disposed when the method
            // returns, so each step is recorded under this work item's op code.
            using (DmsRecorder.RecordScope(RecorderModule.KonfigToolWorkflowModule, OpCodes.KonfigToolWorkflowModule.OfficeIntegrationAccessWorkItem, "OnInitialized", "PeldeRel.Configuration", this))
            {
                base.OnInitialized();
                // The action context is created here, ahead of OnActivated, which publishes it.
                actionContext = this.Items.AddNew<OfficeIntegrationAccessActionContext>();
            }
        }

        protected override void OnRunStarted()
        {
            using (DmsRecorder.RecordScope(RecorderModule.KonfigToolWorkflowModule, OpCodes.KonfigToolWorkflowModule.OfficeIntegrationAccessWorkItem, "OnRunStarted", "PeldeRel.Configuration", this))
            {
                base.OnRunStarted();

                IWorkspaceManager manager = Services.Get<IWorkspaceManager>();
                // A fresh GUID name keeps each dialog's workspace distinct; if the result is not a
                // shell workspace, the form naming, the closing subscription and the Show call
                // below are all skipped.
                IShellWorkspace shellWorkspace = manager.AddNewWorkspace(Guid.NewGuid().ToString(),
                    "Torderel.Framework.PresentationModel.Workspaces.SdiWorkspace", this) as IShellWorkspace;

                if (shellWorkspace != null)
                {
                    Form form = (Form)shellWorkspace.MainWindow.PlatformObject;
                    form.Name = "OfficeIntegrationAccessView";
                    // Subscribing here lets the user closing the window end the work item without
                    // using save or cancel.
                    shellWorkspace.SmartPartClosing +=
                        new EventHandler<WorkspaceCancelEventArgs>(this.ShellWorkspaceSmartPartClosing);
                }

                smartPart = Services.Get<ISmartPartManager>().AddNewSmartPart(Guid.NewGuid().ToString(),
                    "PeldeRel.Configuration.Presentation.OfficeIntegrationAccessView", this);

                // The selectors are filled after the view is added and before it is shown; groups
                // run first, then users, which decides what itemSelectorWorkItem ends up holding.
                RunDeckWorkspaceAccessGroups();
                RunDeckWorkspaceAccessUsers();

                if (shellWorkspace != null && smartPart != null)
                {
                    shellWorkspace.Show(smartPart);
                }
            }
        }

        protected override void OnActivated()
        {
            using (DmsRecorder.RecordScope(RecorderModule.KonfigToolWorkflowModule, OpCodes.KonfigToolWorkflowModule.OfficeIntegrationAccessWorkItem, "OnActivated", "PeldeRel.Configuration", this))
            {
                base.OnActivated();

                // Publishes this work item's action context on the action manager topic each time
                // the work item becomes active; nothing is raised when no one subscribes.
                if (ActivateActionContext != null) ActivateActionContext(this, new ActionContextEventArgs(actionContext, true, true));
            }
        }

        void ShellWorkspaceSmartPartClosing(object sender, WorkspaceCancelEventArgs e)
        {
            using (DmsRecorder.RecordScope(RecorderModule.KonfigToolWorkflowModule, OpCodes.KonfigToolWorkflowModule.OfficeIntegrationAccessWorkItem, "ShellWorkspaceSmartPartClosing", "PeldeRel.Configuration", this))
            {
                // Closings of other smart parts are ignored, and so is a closing after the work
                // item has already ended, which keeps Terminate from being called a second time.
                if (e.SmartPart != smartPart.PlatformObject || Status == WorkItemStatus.Terminated)
                {
                    return;
                }
                Terminate();
            }
        }
        #endregion

        #region private methods

        /// <summary>
        /// Tells whether one entry of a semicolon-joined list equals the given name.
        /// </summary>
        private static bool ListContainsEntry(string list, string name)
        {
            foreach (string entry in list.Split(';'))
            {
                if (entry == name || entry.Trim() == name)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// creates deck workspace access users 
        /// </summary>
        private void RunDeckWorkspaceAccessUsers()
        {
            using (DmsRecorder.RecordScope(RecorderModule.KonfigToolWorkflowModule, OpCodes.KonfigToolWorkflowModule.OfficeIntegrationAccessWorkItem, "RunDeckWorkspaceAccessUsers", "PeldeRel.Configuration", this))
            {
                IWorkspace workspace = Workspaces.Get("deckWorkspaceAccessUsers");

                // The concrete selector type comes from the type catalog and is created as a child
                // item of this work item; if no type is registered, no new selector is created
                // here.
                Type type = Services.Get<ITypeCatalog>().GetRegisteredType(typeof(IItemSelectorWorkItem));
                if (type != null)
                {
                    itemSelectorWorkItem = Items.AddNew(type) as IItemSelectorWorkItem;
                }

                if (itemSelectorWorkItem != null)
                {
                    // Both selectors use the same option set, built up flag by flag with bitwise
                    // OR.
                    ItemSelectorOptions options = ItemSelectorOptions.None;
                    options |= ItemSelectorOptions.MoveItems;
                    options |= ItemSelectorOptions.ShowHeader;
                    options |= ItemSelectorOptions.ShowStatus;
                    options |= ItemSelectorOptions.ShowEmptyResultgrid;
                    options |= ItemSelectorOptions.NoOverwriteDoubleItems;
                    options |= ItemSelectorOptions.SaveEditedItems;
                    options |= ItemSelectorOptions.ShowSearch;

                    itemSelectorDataUsers = itemSelectorWorkItem.DataItem;
                    itemSelectorDataUsers.SourceHeader = "Verfügbare Benutzer:";
                    itemSelectorDataUsers.TargetHeader = "Zugeordnete Benutzer:";
                    itemSelectorDataUsers.SourceStatus = string.Empty;
                    itemSelectorDataUsers.TargetStatus = string.Empty;

                    // The column path Data.Langname reads through each item's Data, which holds
                    // the IDmsUser set below; the same column is defined on the source, target and
                    // search lists.
                    itemSelectorDataUsers.DataProvider.SourceItems.AddColumn(typeof(IDmsUser), "Data.Langname", "Name", false);
                    itemSelectorDataUsers.DataProvider.TargetItems.AddColumn(typeof(IDmsUser), "Data.Langname", "Name", false);
                    itemSelectorDataUsers.DataProvider.SearchItems.AddColumn(typeof(IDmsUser), "Data.Langname", "Name", false);

                    // Both lists are emptied before the users are loaded, so only users from this
                    // load appear.
                    itemSelectorDataUsers.DataProvider.TargetItems.Clear();
                    itemSelectorDataUsers.DataProvider.SourceItems.Clear();

                    IDmsDataManger dmsDataManager = this.Services.Get<IDmsDataManger>();
                    IList<IDmsUser> dmsUsers = dmsDataManager.GetDmsUsers(false);
                    foreach (IDmsUser user in dmsUsers)
                    {
                        // Users lacking either name are left out entirely, since Langname is shown
                        // and either name may be what the profile stores.
                        if (!string.IsNullOrWhiteSpace(user.Vollname) && !string.IsNullOrWhiteSpace(user.Langname))
                        {
                            HierarchicalCollectionItem newItem =
                                new HierarchicalCollectionItem(null) { Data = user, Presentation = new GenericPresentation() { Text = user.Langname } };
                            itemSelectorDataUsers.DataProvider.SourceItems.Add(newItem);

                            // UserList is one semicolon-joined string, so it is split into
                            // entries; a user counts as assigned if its Langname or its
                            // Vollname equals one of them. SaveAccess writes Vollname, so a list saved
                            // by this dialog is found again through the second test.
                            if (profile != null && profile.UserList != null)
                            {
                                if (ListContainsEntry(profile.UserList, user.Langname) || ListContainsEntry(profile.UserList, user.Vollname))
                                {
                                    // A clone goes to the target list while the original stays in
                                    // the source list but is hidden, so each assigned user is
                                    // shown on one side only.
                                    itemSelectorDataUsers.DataProvider.TargetItems.Add(newItem.Clone() as HierarchicalCollectionItem);
                                    newItem.Presentation.Visible = false;
                                }
                            }
                        }
                    }

                    // Starts the selector in its deck workspace with the horizontal grid smart
                    // part, after its data is complete.
                    itemSelectorWorkItem.Run(workspace, options, "Torderel.Framework.MicroParts.ItemSelector.ItemSelectorHorizontalGridSmartPart");
                }
            }
        }
        /// <summary>
        /// creates workspace access groups
        /// </summary>
        private void RunDeckWorkspaceAccessGroups()
        {
            
            using (DmsRecorder.RecordScope(RecorderModule.KonfigToolWorkflowModule, OpCodes.KonfigToolWorkflowModule.OfficeIntegrationAccessWorkItem, "RunDeckWorkspaceAccessGroups", "PeldeRel.Configuration", this))
            {
                // Same steps as RunDeckWorkspaceAccessUsers, but for IDmsGroup: DisplayName is
                // shown, every group is listed without filtering, and GroupList is searched for
                // the group's Fullname.
                IWorkspace workspace = Workspaces.Get("deckWorkspaceAccessGroups");

                Type type = Services.Get<ITypeCatalog>().GetRegisteredType(typeof(IItemSelectorWorkItem));
                if (type != null)
                {
                    itemSelectorWorkItem = Items.AddNew(type) as IItemSelectorWorkItem;
                }

                if (itemSelectorWorkItem != null)
                {
                    ItemSelectorOptions options = ItemSelectorOptions.None;
                    options |= ItemSelectorOptions.MoveItems;
                    options |= ItemSelectorOptions.ShowHeader;
                    options |= ItemSelectorOptions.ShowStatus;
                    options |= ItemSelectorOptions.ShowEmptyResultgrid;
                    options |= ItemSelectorOptions.NoOverwriteDoubleItems;
                    options |= ItemSelectorOptions.SaveEditedItems;
                    options |= ItemSelectorOptions.ShowSearch;

                    itemSelectorDataGroups = itemSelectorWorkItem.DataItem;
                    itemSelectorDataGroups.SourceHeader = "Verfügbare Gruppen:";
                    itemSelectorDataGroups.TargetHeader = "Zugeordnete Gruppen:";
                    itemSelectorDataGroups.SourceStatus = string.Empty;
                    itemSelectorDataGroups.TargetStatus = string.Empty;

                    itemSelectorDataGroups.DataProvider.SourceItems.AddColumn(typeof(IDmsGroup), "Data.DisplayName", "Name", false);
                    itemSelectorDataGroups.DataProvider.TargetItems.AddColumn(typeof(IDmsGroup), "Data.DisplayName", "Name", false);
                    itemSelectorDataGroups.DataProvider.SearchItems.AddColumn(typeof(IDmsGroup), "Data.DisplayName", "Name", false);

                    itemSelectorDataGroups.DataProvider.TargetItems.Clear();
                    itemSelectorDataGroups.DataProvider.SourceItems.Clear();

                    IDmsDataManger dmsDataManager = this.Services.Get<IDmsDataManger>();               
                    IList<IDmsGroup> dmsGroups = dmsDataManager.GetDmsGroupList();
                    foreach (IDmsGroup group in dmsGroups)
                    {
                        HierarchicalCollectionItem newItem =
                            new HierarchicalCollectionItem(null) { Data = group, Presentation = new GenericPresentation() { Text = group.DisplayName } };
                        itemSelectorDataGroups.DataProvider.SourceItems.Add(newItem);

                        // GroupList is a single string too, so Fullname is compared with each entry
                        // of the semicolon-joined list, the same value SaveAccess writes back.
                        if (profile != null && profile.GroupList != null && ListContainsEntry(profile.GroupList, group.Fullname))
                        {
                            itemSelectorDataGroups.DataProvider.TargetItems.Add(newItem.Clone() as HierarchicalCollectionItem);
                            newItem.Presentation.Visible = false;
                        }
                    }

                    itemSelectorWorkItem.Run(workspace, options, "Torderel.Framework.MicroParts.ItemSelector.ItemSelectorHorizontalGridSmartPart");
                }
            }
        }

        #endregion

        #region public methods

        public void SaveAccess()
        {
            using (DmsRecorder.RecordScope(RecorderModule.KonfigToolWorkflowModule, OpCodes.KonfigToolWorkflowModule.OfficeIntegrationAccessWorkItem, "SaveAccess", "PeldeRel.Configuration", this))
            {
                if (itemSelectorDataGroups != null && itemSelectorDataGroups.DataProvider != null && itemSelectorDataGroups.DataProvider.TargetItems != null)
                {
                    // GroupList is rebuilt from scratch: each target item appends its group's
                    // Fullname and a semicolon, so groups A and B give "A;B;", an empty target
                    // list gives an empty string, and an item without an IDmsGroup adds only the
                    // semicolon.
                    profile.GroupList = string.Empty;
                    foreach (HierarchicalCollectionItem item in itemSelectorDataGroups.DataProvider.TargetItems)
                    {
                        IDmsGroup group = item.Data as IDmsGroup;

                        OiProfileBase profileBase = profile;
                        profileBase.GroupList = profileBase.GroupList + group?.Fullname + ";";
                    }
                }
                if (itemSelectorDataUsers != null && itemSelectorDataUsers.DataProvider != null && itemSelectorDataUsers.DataProvider.TargetItems != null)
                {
                    // UserList is rebuilt the same way from the target users' Vollname, e.g. two
                    // users give "Name1;Name2;".
                    profile.UserList = string.Empty;
                    foreach (HierarchicalCollectionItem item in itemSelectorDataUsers.DataProvider.TargetItems)
                    {
                        IDmsUser user = item.Data as IDmsUser;

                        OiProfileBase profileBase = profile;
                        profileBase.UserList = profileBase.UserList + user?.Vollname + ";";
                    }
                }

                // Ends the work item whether or not either list could be rebuilt.
                this.Terminate();
            }
        }

        public void CancelAccess()
        {
            using (DmsRecorder.RecordScope(RecorderModule.KonfigToolWorkflowModule, OpCodes.KonfigToolWorkflowModule.OfficeIntegrationAccessWorkItem, "CancelAccess", "PeldeRel.Configuration", this))
            {
                // The selectors change only their own lists until SaveAccess copies them into
                // profile, so cancelling discards the choices; the field is pointed at the
                // constructor's copy before the work item ends.
                profile = originalProfile;
                Terminate();
            }
        }
        #endregion

    }
}
