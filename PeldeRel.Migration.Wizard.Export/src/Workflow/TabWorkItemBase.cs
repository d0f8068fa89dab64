/*
 * Drives the tab navigation of the export wizard: a lazily created TabMicropartWorkItem holds the
 * five categories built by CreateCategoryConfiguration, and its button and selection events are
 * routed back into this class. A selection event stores the chosen category and entry and calls
 * ShowSmartPart, which hands page display to MainWorkItem. The Show methods work the other way
 * round: they show a page and then select its navigation entry. Report changes and activation all
 * end in UpdateCategoriesEnabledState, which reads NavigationStateWorkItem to enable or disable
 * the tabs. SelectedCategoryKey, SelectedEntryKey and the per-category memory of last entries are
 * the shared state that next, previous and last-entry navigation work from.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using PeldeRel.Migration.Wizard.Base.Interface.BusinessObjects;
using PeldeRel.Migration.Wizard.Base.Interface.BusinessObjects.TabMicropart;
using PeldeRel.Migration.Wizard.Base.Interface.Presentation;
using PeldeRel.Migration.Wizard.Base.Presentation;
using PeldeRel.Migration.Wizard.Base.Workflow;
using PeldeRel.Migration.Wizard.Export.Interface.BusinessObjects;
using PeldeRel.Migration.Wizard.Export.Presentation;
using Torderel.Framework.Collections;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.EventModel;
using Torderel.Framework.PresentationModel.SmartParts;
using Torderel.Framework.ResourceDataModel;
using Torderel.Framework.Windows.Forms;

namespace PeldeRel.Migration.Wizard.Export.Workflow
{
    /// <summary>
    /// Base implementation for all TabWorkItems.
    /// </summary>
    public abstract class TabWorkItemBase : WorkItemBase
    {
        /// <summary>
        /// Created on first access through the TabMicropartWorkItem property; Dispose unhooks its
        /// events only when it has been created.
        /// </summary>
        private TabMicropartWorkItem _tabMicropartWorkItem;
        private readonly object _tabMicropartWorkItemLock = new object();
        private IResourceDataManager _resourceDataManager;
        private MigrationButtonsStateWorkItem _migrationButtonsStateWorkItem;

        /// <summary>
        /// Maps a category key to the entry key last selected in it. SelectNavigationEntry fills it
        /// when the selection moves on, and GetLastEnabledCategoryItem reads it. Values are
        /// overwritten, never removed.
        /// </summary>
        private readonly Dictionary<string, string> _lastSelectedCategoryItems = new Dictionary<string, string>();
        /// <summary>
        /// The five category objects are assigned only by CreateCategoryConfiguration and are null
        /// until it runs. UpdateCategoriesEnabledState tolerates that, but DisableCategories does
        /// not.
        /// </summary>
        private TabMicropartCategory _overviewCategory;
        private TabMicropartCategory _requirementsCategory;
        private TabMicropartCategory _migrationCategory;
        private TabMicropartCategory _postMigrationCategory;
        private TabMicropartCategory _activateDmsCategory;
        /// <summary>
        /// Created on the first ShowProgressView call and reused after that.
        /// </summary>
        private RequirementsProgressWorkItem _requirementsProgressWorkItem;

        /// <summary>
        /// Called once, while the tab work item is being created, after its event handlers are
        /// attached; the result is passed straight to Configure.
        /// </summary>
        protected abstract TabMicropartConfiguration CreateTabMicropartConfiguration();

        /// <summary>
        /// The current tab and page. Both SelectNavigationEntry and the SelectionChanged handler
        /// update them, and next/previous page navigation starts from them.
        /// </summary>
        protected string SelectedCategoryKey { get; set; }
        protected string SelectedEntryKey { get; set; }

        protected ISmartPart ActiveSmartPart
        {
            get
            {
                // Reading this creates the tab work item if it does not exist yet.
                return TabMicropartWorkItem.ActiveSmartPart;
            }
        }

        protected TabMicropartWorkItem TabMicropartWorkItem
        {
            get
            {
                // The first read adds the child work item, subscribes its three events and
                // configures it, so any member that touches this property can trigger
                // CreateTabMicropartConfiguration. The report timer's tick (thread pool) and the UI
                // thread may ask at once: the tab section is created once.
                lock (_tabMicropartWorkItemLock)
                {
                    return _tabMicropartWorkItem ?? (_tabMicropartWorkItem = CreateTabMicropartWorkItem());
                }
            }
        }

        protected IResourceDataManager ResourceDataManager
        {
            get
            {
                // Looked up from Services once and then cached in the field.
                return _resourceDataManager ?? (_resourceDataManager = Services.Get<IResourceDataManager>(true));
            }
        }

        protected MigrationButtonsStateWorkItem MigrationButtonsStateWorkItem
        {
            get
            {
                // Added as a child work item on first access and cached.
                return _migrationButtonsStateWorkItem ?? (_migrationButtonsStateWorkItem = CreateMigrationButtonsStateWorkItem());
            }
        }

        /// <summary>
        /// Gets the smart part.
        /// </summary>
        public ISmartPart SmartPart
        {
            get
            {
                return TabMicropartWorkItem.SmartPart;
            }
        }

        #region Report changed event handler

        protected override void OnRequirementsReportChanged(RequirementsReport requirementsReport)
        {
            base.OnRequirementsReportChanged(requirementsReport);
            // Each report change re-evaluates which tabs are enabled, after the base class has
            // handled the report.
            UpdateCategoriesEnabledState();
        }

        protected override void OnMigrationReportChanged(MigrationReport migrationReport)
        {
            base.OnMigrationReportChanged(migrationReport);
            UpdateCategoriesEnabledState();
        }

        protected override void OnPostMigrationReportChanged(PostMigrationReport postMigrationReport)
        {
            base.OnPostMigrationReportChanged(postMigrationReport);
            UpdateCategoriesEnabledState();
        }

        #endregion

        /// <summary>
        /// Builds up this work item.
        /// </summary>
        /// <param name="id">Id of this work item.</param>
        /// <remarks>
        /// This method is called automatically when the work item is added to its parent's <see cref="P:Torderel.Framework.PresentationModel.IWorkItem.WorkItems" /> object.
        /// </remarks>
        public override void OnBuiltUp(string id)
        {
            base.OnBuiltUp(id);

            // Subscribing here lets later report changes reach the overrides above.
            // OnActivationReportChanged is not overridden in this class, so activation changes go
            // only through the base handler.
            SubscribeToReportChanges(RequirementsReportWorkItem);
            SubscribeToReportChanges(MigrationReportWorkItem);
            SubscribeToReportChanges(PostMigrationReportWorkItem);
            SubscribeToReportChanges(ActivationReportWorkItem);
        }

        #region Overridden Members

        protected override void OnActivated()
        {
            base.OnActivated();

            // Replays the current reports through the change handlers on every activation, so the
            // tab states match the present data even if no change event arrived in between.
            OnRequirementsReportChanged(RequirementsReportWorkItem.Report);
            OnMigrationReportChanged(MigrationReportWorkItem.Report);
            OnPostMigrationReportChanged(PostMigrationReportWorkItem.Report);
            OnActivationReportChanged(ActivationReportWorkItem.Report);
        }

        #endregion

        #region ISmartPartManager Members

        /// <summary>
        /// Shows the smart part.
        /// </summary>
        /// <param name="categoryKey">The category key.</param>
        /// <param name="smartPartKey">The smart part key.</param>
        public virtual void ShowSmartPart(string categoryKey, string smartPartKey)
        {
            //welcome
            if (categoryKey == "OverviewCategory" && smartPartKey == null)
            {
                // Only a category selection without an entry key is accepted; each category then
                // lets MainWorkItem pick its own page. Any non-null entry key, or an unknown
                // category, falls through to the ArgumentException.
                MainWorkItem.ShowOverviewSmartPartInMainSmartPart();
            }
            //requirements
            else if (categoryKey == "RequirementsCategory" && smartPartKey == null)
            {
                MainWorkItem.ShowFirstEnabledRequirementsSmartPartInMainSmartPart();
            }
            //migration
            else if (categoryKey == "MigrationCategory" && smartPartKey == null)
            {
                MainWorkItem.ShowFirstEnabledMigrationSmartPartInMainSmartPart();
            }
            //post migration
            else if (categoryKey == "PostMigrationCategory" && smartPartKey == null)
            {
                MainWorkItem.ShowFirstEnabledPostMigrationSmartPartInMainSmartPart();
            }
            //activate dms
            else if (categoryKey == "ActivateDmsCategory" && smartPartKey == null)
            {
                // The activation tab always opens this one view, named by its full key.
                MainWorkItem.ShowActivateDmsSmartPartInMainSmartPart("PeldeRel.Migration.Wizard.Export.Presentation.ActivatePeldeRelView");
            }
            else
            {
                throw new ArgumentException("SmartPartKey '" + smartPartKey + "' is not valid");
            }
        }

        /// <summary>
        /// Shows the first enabled smartpart of the requirements tab.
        /// </summary>
        public virtual void ShowFirstEnabledRequirementsSmartPart()
        {
            // The same key drives both the shown page and the highlighted entry, so the two stay
            // in step.
            string key = GetFirstEnabledCategoryItem("RequirementsCategory");
            MainWorkItem.ShowRequirementsSmartPartInMainSmartPart(key);
            SelectNavigationEntry("RequirementsCategory", key);
        }

        /// <summary>
        /// Shows the first enabled smartpart of the migration tab.
        /// </summary>
        public void ShowFirstEnabledMigrationSmartPart()
        {
            string key = GetFirstEnabledCategoryItem("MigrationCategory");
            MainWorkItem.ShowMigrationSmartPartInMainSmartPart(key);
            SelectNavigationEntry("MigrationCategory", key);
        }

        /// <summary>
        /// Shows the first enabled smartpart of the post migration tab.
        /// </summary>
        public void ShowFirstEnabledPostMigrationSmartPart()
        {
            string key = GetFirstEnabledCategoryItem("PostMigrationCategory");
            MainWorkItem.ShowPostMigrationWorkSmartPartInMainSmartPart(key);
            SelectNavigationEntry("PostMigrationCategory", key);
        }

        /// <summary>
        /// Shows the last enabled smartpart of the migration tab.
        /// </summary>
        public void ShowLastEnabledMigrationSmartPart()
        {
            // Goes back to the entry remembered for the migration tab, or to the current entry if
            // none has been remembered yet.
            string key = GetLastEnabledCategoryItem("MigrationCategory");
            MainWorkItem.ShowMigrationSmartPartInMainSmartPart(key);
            SelectNavigationEntry("MigrationCategory", key);
        }

        #endregion

        public void SelectNavigationEntry(string categoryKey, string entryKey)
        {
            // Bei Aktivierung in anderem Tab, Eintrag des vorherigen Tab merken
            if (!string.IsNullOrWhiteSpace(SelectedCategoryKey) && !string.IsNullOrEmpty(SelectedEntryKey))
            {
                // Example: moving from RequirementsCategory/A to MigrationCategory/B first stores
                // A under RequirementsCategory, and only then are the keys overwritten below.
                string currentValue;
                if (!_lastSelectedCategoryItems.TryGetValue(SelectedCategoryKey, out currentValue) || currentValue != SelectedCategoryKey)
                {
                    _lastSelectedCategoryItems[SelectedCategoryKey] = SelectedEntryKey;
                }
            }

            // These must be set after the old pair has been stored above, because that block reads
            // the previous values.
            SelectedCategoryKey = categoryKey;
            SelectedEntryKey = entryKey;

            var selection = new NavigationSelection
            {
                Category = categoryKey,
                Entry = entryKey
            };

            // Passes the new selection to the tab control so that its highlighting matches.
            TabMicropartWorkItem.SelectTab(selection);
        }

        /// <summary>
        /// Releases the unmanaged resources used by this object and optionally release the managed resources, as overridden in <see cref="T:Torderel.Framework.PresentationModel.WorkItem"/>.
        /// </summary>
        /// <param name="disposing">true to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Checks the field and not the property, so disposing never creates the tab work
                // item just to unhook it.
                if (_tabMicropartWorkItem != null)
                {
                    _tabMicropartWorkItem.ButtonClicked -= OnButtonClicked;
                    _tabMicropartWorkItem.SelectionChanging -= OnSelectionChanging;
                    _tabMicropartWorkItem.SelectionChanged -= OnSelectionChanged;
                }
            }

            base.Dispose(disposing);
        }

        private string GetFirstEnabledCategoryItem(string categoryKey)
        {
            // Finds the category by key among the configured categories, then takes its first item
            // that is both enabled and visible.
            TabMicropartCategory category = TabMicropartWorkItem?.TabMicropartConfiguration?.Categories
                    .FirstOrDefault(x => x.Key == categoryKey);

            TabMicropartItem item = category?.Items.FirstOrDefault(x => x.Enabled && x.Visible);

            // If no such item is found, the key of the category's own first item is returned; if
            // the category is missing or has no items, null is returned.
            return item?.Key ?? category?.Items.FirstOrDefault()?.Key;
        }

        private string GetLastEnabledCategoryItem(string category)
        {
            // Prefers the entry stored for this category when the selection last left it.
            // Otherwise the current SelectedEntryKey is returned, which can be null before any
            // selection.
            if (_lastSelectedCategoryItems.TryGetValue(category, out string lastSelectedItem))
            {
                return lastSelectedItem;
            }

            return SelectedEntryKey;
        }

        /// <summary>Event handler for <see cref="TabMicropartWorkItem.ButtonClicked" /></summary>
        /// <param name="sender">Sender of the event.</param>
        /// <param name="e">Event arguments.</param>
        protected virtual void OnButtonClicked(object sender, DataEventArgs<string> e)
        {
            // Buttons are matched by their full key. Any other key throws NotSupportedException,
            // so an override that adds buttons has to handle them before falling back to this
            // method.
            Guard.ArgumentNotNull(e, "e");

            if (e.Data == "PeldeRel.Migration.Wizard.Export.Presentation.Buttons.BackToOverview")
            {
                ShowOverview();
            }
            else if (e.Data == "PeldeRel.Migration.Wizard.Export.Presentation.Buttons.NextPage")
            {
                ShowNextPage();
            }
            else if (e.Data == "PeldeRel.Migration.Wizard.Export.Presentation.Buttons.PreviousPage")
            {
                ShowPreviousPage();
            }
            else
            {
                throw new NotSupportedException($"Button with key {e.Data} is not supported");
            }
        }

        /// <summary>Event handler for <see cref="TabMicropartWorkItem.SelectionChanging" /></summary>
        /// <param name="sender">Sender of the event.</param>
        /// <param name="cancelEventArgs">Event arguments.</param>
        private void OnSelectionChanging(object sender, CancelEventArgs cancelEventArgs)
        {
            Guard.ArgumentNotNull(cancelEventArgs, "cancelEventArgs");

            // The |= keeps a Cancel already set by another subscriber, so this handler can only
            // add a cancellation and never lift one.
            cancelEventArgs.Cancel |= !IsChangeSelectionAllowed();
        }

        /// <summary>Event handler for <see cref="TabMicropartWorkItem.SelectionChanged" /></summary>
        /// <param name="sender">Sender of the event.</param>
        /// <param name="e">Event arguments.</param>
        private void OnSelectionChanged(object sender, DataEventArgs<NavigationSelection> e)
        {
            Guard.ArgumentNotNull(e, "e");

            // The selection is stored before the page is shown, so ShowSmartPart and later
            // next/previous moves work from the new keys.
            SelectedCategoryKey = e.Data.Category;
            SelectedEntryKey = e.Data.Entry;

            ShowSmartPart(SelectedCategoryKey, SelectedEntryKey);
        }

        /// <summary>
        /// The default allows every selection change; derived classes can override it to veto tab
        /// switches through OnSelectionChanging.
        /// </summary>
        protected virtual bool IsChangeSelectionAllowed()
        {
            return true;
        }

        private TabMicropartWorkItem CreateTabMicropartWorkItem()
        {
            var workItem = WorkItems.AddNew<TabMicropartWorkItem>();

            // Handlers are attached before Configure, so any event that Configure raises is
            // already handled here.
            workItem.ButtonClicked += OnButtonClicked;
            workItem.SelectionChanging += OnSelectionChanging;
            workItem.SelectionChanged += OnSelectionChanged;
            // This runs before the field is assigned, so the derived configuration code must not
            // read the TabMicropartWorkItem property.
            TabMicropartConfiguration configuration = CreateTabMicropartConfiguration();
            workItem.Configure(configuration);

            return workItem;
        }

        private MigrationButtonsStateWorkItem CreateMigrationButtonsStateWorkItem()
        {
            return WorkItems.AddNew<MigrationButtonsStateWorkItem>();
        }

        protected void ShowSmartPartInTab(string categoryKey, string entryKey, ISmartPart smartPart)
        {
            // Selects the navigation entry first, then places the given view in the tab's content
            // area.
            SelectNavigationEntry(categoryKey, entryKey);
            TabMicropartWorkItem.ShowSmartPart(smartPart);
        }

        protected void ShowPreviousPage()
        {
            // Searches only the category flagged IsActive, not the one named by
            // SelectedCategoryKey. If no category is active, nothing happens.
            IList<TabMicropartItem> entries = TabMicropartWorkItem?.TabMicropartConfiguration?.Categories
                    .FirstOrDefault(x => x.IsActive)?.Items;
            if (entries == null)
            {
                return;
            }

            // Example: with entries [A, B, C], B disabled and C selected, the index is 2, the
            // search starts at 1, skips B and selects A. A key that is not found gives -1, the
            // search then starts at -2, and the selection does not move.
            int entryIndex = GetIndexOfPage(entries, SelectedEntryKey);

            string previousPage = GetPreviousEnabledPage(entries, entryIndex - 1);
            if (!string.IsNullOrWhiteSpace(previousPage))
            {
                SelectNavigationEntry(SelectedCategoryKey, previousPage);
            }
        }

        protected void ShowNextPage()
        {
            IList<TabMicropartItem> entries = TabMicropartWorkItem?.TabMicropartConfiguration?.Categories
                    .FirstOrDefault(x => x.IsActive)?.Items;
            if (entries == null)
            {
                return;
            }

            string selectedEntryKey = SelectedEntryKey;
            // On the summary page, the position of the state page is used instead, so Next
            // continues after the state page. If the state page is not in the list, the index is
            // -1 and Next goes to the first enabled entry.
            if (SelectedEntryKey == "PeldeRel.Migration.Wizard.Export.Presentation.MigrationSummaryView")
            {
                selectedEntryKey = "PeldeRel.Migration.Wizard.Export.Presentation.MigrationStateView";
            }

            int entryIndex = GetIndexOfPage(entries, selectedEntryKey);

            // Example: with [A, B, C], A selected and B hidden, the search starts at 1 and returns
            // C. From the last entry the result is empty and the selection stays where it is.
            string nextPage = GetNextEnabledPage(entries, entryIndex + 1);
            if (!string.IsNullOrWhiteSpace(nextPage))
            {
                SelectNavigationEntry(SelectedCategoryKey, nextPage);
            }
        }

        /// <summary>
        /// Returns all possible category configurations
        /// </summary>
        /// <param name="requirementsActive"></param>
        /// <param name="migrationActive"></param>
        /// <param name="postMigrationActive"></param>
        ///  <param name="activationActive"></param>
        /// <returns></returns>
        protected IList<TabMicropartCategory> CreateCategoryConfiguration(bool requirementsActive, bool migrationActive, bool postMigrationActive, bool activationActive)
        {
            // Builds all five category objects anew on every call and overwrites the fields, so
            // UpdateCategoriesEnabledState and DisableCategories always act on the latest set. The
            // overview category has no items and starts enabled.
            _overviewCategory = new TabMicropartCategory
            {
                IsActive = false,
                Enabled = true,
                Key = "OverviewCategory",
                Text = ResourceDataManager.Get<string>("ButtonBackToOverviewText", "PeldeRel.Migration.Wizard.Export.Resources"),
#pragma warning disable CA1416
                Image = DpiDrawUtil.GetScaledImageFromIcon(ResourceDataManager.Get<Icon>("FI_Home_ImageIcon", "PeldeRel.Migration.Wizard.Export.Resources")),
#pragma warning restore CA1416
                Visible = true
            };

            _requirementsCategory = new TabMicropartCategory
            {
                IsActive = requirementsActive,
                Enabled = false, // wird durch UpdateCategoriesEnabledState für den Erst-Status gesetzt
                Key = "RequirementsCategory",
                Items = CreateRequirementsTabConfiguration(),
                Text = ResourceDataManager.Get<string>("RequirementsCaptionText", "PeldeRel.Migration.Wizard.Export.Resources"),                
                Visible = true
            };

            _migrationCategory = new TabMicropartCategory
            {
                IsActive = migrationActive,
                Enabled = false, // wird durch UpdateCategoriesEnabledState für den Erst-Status gesetzt
                Key = "MigrationCategory",
                Items = CreateMigrationTabConfiguration(),
                Text = ResourceDataManager.Get<string>("ExportViewCaptionText", "PeldeRel.Migration.Wizard.Export.Resources"),                
                Visible = true
            };

            _postMigrationCategory = new TabMicropartCategory
            {
                IsActive = postMigrationActive,
                Enabled = false, // wird durch UpdateCategoriesEnabledState für den Erst-Status gesetzt
                Key = "PostMigrationCategory",
                Items = CreatePostMigrationTabConfiguration(),
                Text = ResourceDataManager.Get<string>("PostMigrationWorkViewCaptionText", "PeldeRel.Migration.Wizard.Export.Resources"),                
                Visible = true
            };

            _activateDmsCategory = new TabMicropartCategory
            {
                IsActive = activationActive,
                Enabled = false, // wird durch UpdateCategoriesEnabledState für den Erst-Status gesetzt
                Key = "ActivateDmsCategory",
                Items = CreateActivateDmsTabConfiguration(),
                Text = ResourceDataManager.Get<string>("ActivateDmsViewCaptionText", "PeldeRel.Migration.Wizard.Export.Resources"),                
                Visible = true
            };

            // Runs only after all five fields are assigned, so every category gets its real state.
            // Before that, SetCategoryEnabledState would skip the missing ones.
            UpdateCategoriesEnabledState();

            // Returned in a fixed order: overview, requirements, migration, post-migration,
            // activation.
            var result = new List<TabMicropartCategory>
            {
                _overviewCategory,
                _requirementsCategory,
                _migrationCategory,
                _postMigrationCategory,
                _activateDmsCategory
            };

            return result;
        }

        protected void UpdateCategoriesEnabledState()
        {
            // Overview and requirements follow one rule, enabled unless all tabs are disabled; the
            // other three each follow their own flag.
            SetCategoryEnabledState(_overviewCategory, !NavigationStateWorkItem.AllNavigationTabsAreDisabled);
            SetCategoryEnabledState(_requirementsCategory, !NavigationStateWorkItem.AllNavigationTabsAreDisabled);
            SetCategoryEnabledState(_migrationCategory, NavigationStateWorkItem.MigrationCategoryEnabled);
            SetCategoryEnabledState(_postMigrationCategory, NavigationStateWorkItem.PostMigrationCategoryEnabled);
            SetCategoryEnabledState(_activateDmsCategory, NavigationStateWorkItem.ActivateDmsCategoryEnabled);
        }

        private static void SetCategoryEnabledState(TabMicropartItem category, bool enabled)
        {
            // A null category is skipped, so the update can run before CreateCategoryConfiguration
            // has built the categories.
            if (category == null)
                return;

            category.Enabled = enabled;
        }

        protected void EnableCategories()
        {
            // Nothing is forced on: the states are recomputed from NavigationStateWorkItem, so a
            // tab whose flag is false stays disabled.
            UpdateCategoriesEnabledState();
        }

        protected void DisableCategories()
        {
            // There are no null checks here, so CreateCategoryConfiguration must have run first or
            // this throws.
            _overviewCategory.Enabled = false;
            _requirementsCategory.Enabled = false;
            _migrationCategory.Enabled = false;
            _postMigrationCategory.Enabled = false;
            _activateDmsCategory.Enabled = false;
        }

        protected void ShowProgressView(string categoryKey)
        {
            // Returns early when the progress view is already showing, so repeated calls do not
            // select it again.
            if (ActiveSmartPart.Key == "PeldeRel.Migration.Wizard.Base.Presentation.ProgressView")
                return;

            if (_requirementsProgressWorkItem == null)
                _requirementsProgressWorkItem = WorkItems.AddNew<RequirementsProgressWorkItem>();

            // The progress view's key becomes the entry key, so it turns into SelectedEntryKey and
            // next/previous page searches start from it.
            ShowSmartPartInTab(categoryKey, "PeldeRel.Migration.Wizard.Base.Presentation.ProgressView", _requirementsProgressWorkItem.SmartPart);
        }

        protected virtual IList<TabMicropartItem> CreateRequirementsTabConfiguration()
        {
            // Defaults to an empty list; derived classes override it to supply the tab's pages.
            // With an empty list, next/previous have nothing to select.
            return new List<TabMicropartItem>();
        }

        protected virtual IList<TabMicropartItem> CreatePostMigrationTabConfiguration()
        {
            // Empty by default, like the requirements list.
            return new List<TabMicropartItem>();
        }

        protected virtual IList<TabMicropartItem> CreateMigrationTabConfiguration()
        {
            // Empty by default.
            return new List<TabMicropartItem>();
        }

        protected virtual IList<TabMicropartItem> CreateActivateDmsTabConfiguration()
        {
            // Empty by default, like the other tab lists.
            return new List<TabMicropartItem>();
        }

        private static int GetIndexOfPage(IList<TabMicropartItem> entries, string pageKey)
        {
            // Linear search comparing Key with string equality; returns the first matching index,
            // or -1 when nothing matches.
            for (int i = 0; i < entries.Count; i++)
            {
                if (entries[i].Key == pageKey)
                {
                    return i;
                }
            }

            return -1;
        }

        /// <summary>
        /// Searching backwards to the first enabled item. Returns String.Empty, if no item was found.
        /// </summary>
        /// <param name="entries"></param>
        /// <param name="startIndex"></param>
        /// <returns></returns>
        private static string GetPreviousEnabledPage(IList<TabMicropartItem> entries, int startIndex)
        {
            // An out-of-range start returns empty. That includes -1 when moving back from the
            // first entry and -2 when the current key was not found.
            if (startIndex < 0 || startIndex > entries.Count - 1)
            {
                return string.Empty;
            }

            // Walks backwards and returns the nearest earlier entry that is both enabled and
            // visible.
            for (int i = startIndex; i >= 0; i--)
            {
                TabMicropartItem item = entries[i];
                if (item.Enabled && item.Visible)
                {
                    return item.Key;
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// Searching forwards to the first enabled item. Returns String.Empty, if no item was found.
        /// </summary>
        /// <param name="entries"></param>
        /// <param name="startIndex"></param>
        /// <returns></returns>
        private static string GetNextEnabledPage(IList<TabMicropartItem> entries, int startIndex)
        {
            // Only a negative start needs this guard, because a start at or past Count skips the
            // loop and returns empty.
            if (startIndex < 0)
            {
                return string.Empty;
            }

            // Walks forwards and returns the nearest later entry that is both enabled and visible.
            for (int i = startIndex; i < entries.Count; i++)
            {
                TabMicropartItem item = entries[i];
                if (item.Enabled && item.Visible)
                {
                    return item.Key;
                }
            }

            return string.Empty;
        }
    }
}
