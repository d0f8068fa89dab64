/*
 * Base class for the wizard's navigation: it builds five tab categories, keeps their enabled state
 * in line with the current reports, and moves between pages in response to tab and button events.
 * A derived class supplies the tab configuration through CreateTabMicropartConfiguration, usually
 * by calling CreateCategoryConfiguration, which fills the category fields that the enable and
 * disable methods later change. The tab work item is created lazily on first access, and its
 * ButtonClicked, SelectionChanging and SelectionChanged events are wired at that point. Selection
 * changes are routed through ShowSmartPart, and button clicks step through the enabled, visible
 * items of the active category. SelectedCategoryKey and SelectedEntryKey hold the current
 * position, and the last entry shown in each category is remembered.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using PeldeRel.Migration.Wizard.Base.Interface.BusinessObjects;
using PeldeRel.Migration.Wizard.Base.Interface.BusinessObjects.TabMicropart;
using PeldeRel.Migration.Wizard.Base.Workflow;
using PeldeRel.Migration.Wizard.Interface.BusinessObjects;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.EventModel;
using Torderel.Framework.PresentationModel.SmartParts;
using Torderel.Framework.ResourceDataModel;
using Torderel.Framework.WorkItems;
using Torderel.Framework.Windows.Forms;
using Torderel.Framework.Windows.Controls.ExtendedControls;

namespace PeldeRel.Migration.Wizard.Workflow
{
  /// <summary>
  /// Enthält die abstrakte Gemeinsamkeit der Wizard-Module für Torderel Dokumente und
  /// Torderel DMS.
  /// </summary>
  public abstract class TabWorkItemBase : WorkItemBase
  {
    #region Fields

    /// <summary>
    /// Null until the TabMicropartWorkItem property is first read. Dispose uses this null check to
    /// decide whether there are event handlers to remove.
    /// </summary>
    private TabMicropartWorkItem _tabMicropartWorkItem;
    private readonly object _tabMicropartWorkItemLock = new object();
    private IResourceDataManager _resourceDataManager;
    private MigrationButtonsStateWorkItem _migrationButtonsStateWorkItem;
    /// <summary>
    /// The five category fields stay null until CreateCategoryConfiguration runs.
    /// UpdateCategoriesEnabledState tolerates null here, but DisableCategories does not.
    /// </summary>
    private TabMicropartCategory _overviewCategory;
    private TabMicropartCategory _requirementsCategory;
    private TabMicropartCategory _migrationCategory;
    private TabMicropartCategory _postMigrationCategory;
    private TabMicropartCategory _activateDmsCategory;
    /// <summary>
    /// Created on the first call to ShowProgressView and reused after that, so every category shows
    /// the same progress smart part.
    /// </summary>
    private RequirementsProgressWorkItem _requirementsProgressWorkItem;
    /// <summary>
    /// Maps a category key to the entry key that was selected when the user last left that
    /// category. It is filled by SelectNavigationEntry and read by GetLastEnabledCategoryItem.
    /// </summary>
    private readonly Dictionary<string, string> _lastSelectedCategoryItems = new Dictionary<string, string>();

    #endregion

    #region private abstract members

    /// <summary>
    /// Returns the <see cref="TabMicropartConfiguration"/> for the TabMicropart.
    /// </summary>
    /// <returns>The <see cref="TabMicropartConfiguration"/> for the TabMicropart.</returns>
    protected abstract TabMicropartConfiguration CreateTabMicropartConfiguration();

    #endregion private abstract members

    #region Properties

    /// <summary>
    /// Gibt das gegenwärtig ausgewählte SmartPart zurück, welches sich im TabMicropart befindet.
    /// </summary>
    protected ISmartPart ActiveSmartPart => TabMicropartWorkItem.ActiveSmartPart;

    /// <summary>
    /// Gibt das <see cref="TabMicropartWorkItem"/> der Anwendung zurück.
    /// </summary>
    protected TabMicropartWorkItem TabMicropartWorkItem
    {
      // The report timer's tick (thread pool) and the UI thread may ask at once: the tab section is created once.
      get { lock (_tabMicropartWorkItemLock) { return _tabMicropartWorkItem ?? (_tabMicropartWorkItem = CreateTabMicropartWorkItem()); } }
    }

    /// <summary>
    /// Gibt den ResourceDataManager-Dienst der Anwendung zurück.
    /// </summary>
    protected IResourceDataManager ResourceDataManager => _resourceDataManager ?? (_resourceDataManager = Services.Get<IResourceDataManager>(true));

    /// <summary>
    /// Gibt die ausgewählte Kategorie des TabMicropart zurück.
    /// </summary>
    protected string SelectedCategoryKey { get; set; }

    /// <summary>
    /// Gibt das ausgewählte Element der ausgewählten Kategorie des TabMicropart zurück.
    /// </summary>
    protected string SelectedEntryKey { get; set; }

    /// <summary>
    /// Gibt das <see cref="MigrationButtonsStateWorkItem"/> der Anwendung zurück.
    /// </summary>
    protected MigrationButtonsStateWorkItem MigrationButtonsStateWorkItem => 
      _migrationButtonsStateWorkItem ?? (_migrationButtonsStateWorkItem = CreateMigrationButtonsStateWorkItem());

    /// <summary>
    /// Gibt des SmartPart des <see cref="TabMicropartWorkItem"/> zurück.
    /// </summary>
    public ISmartPart SmartPart => TabMicropartWorkItem.SmartPart;

    #endregion Properties

    #region Public methods
    #region ReportNotifications

    /// <summary>
    /// Behandelt die Benachrichtigung über die Änderung des <see cref="RequirementsReport"/>-Objektes.
    /// </summary>
    /// <param name="requirementsReport"></param>
    protected override void OnRequirementsReportChanged(RequirementsReport requirementsReport)
    {
      // The base handler runs first so the navigation state reflects the new report before the
      // categories are enabled or disabled from it.
      base.OnRequirementsReportChanged(requirementsReport);
      // Recomputes the enabled flag of every category, not only the one the report belongs to,
      // because a requirements result can unlock later steps.
      UpdateCategoriesEnabledState();
    }

    /// <summary>
    /// Behandelt die Benachrichtigung über die Änderung des <see cref="MigrationReport"/>-Objektes.
    /// </summary>
    /// <param name="migrationReport"></param>
    protected override void OnMigrationReportChanged(MigrationReport migrationReport)
    {
      base.OnMigrationReportChanged(migrationReport);
      UpdateCategoriesEnabledState();
    }

    /// <summary>
    /// Behandelt die Benachrichtigung über die Änderung des <see cref="PostMigrationReport"/>-Objektes.
    /// </summary>
    /// <param name="postMigrationReport"></param>
    protected override void OnPostMigrationReportChanged(PostMigrationReport postMigrationReport)
    {
      base.OnPostMigrationReportChanged(postMigrationReport);
      UpdateCategoriesEnabledState();
    }

    #endregion ReportNotifications

    #region Work item handling

    /// <summary>
    /// Wird ausgeführt, nachdem das MainWorkItem aufgebaut wurde.
    /// </summary>
    /// <param name="id">Eindeutige ID des MainWorkItem</param>
    public override void OnBuiltUp(string id)
    {
      base.OnBuiltUp(id);

      // Subscribes to all four report work items, so later report changes reach the
      // OnXxxReportChanged overrides in this class.
      SubscribeToReportChanges(RequirementsReportWorkItem);
      SubscribeToReportChanges(MigrationReportWorkItem);
      SubscribeToReportChanges(PostMigrationReportWorkItem);
      SubscribeToReportChanges(ActivationReportWorkItem);
    }

    /// <summary>
    /// Diese Methode wird aufgerufen, wenn das <see cref="WorkItemBase"/> aktiviert wird.
    /// </summary>
    protected override void OnActivated()
    {
      base.OnActivated();

      // Replays the current report of each work item through the change handlers, so the tabs are
      // correct on activation even if no change event has fired since subscribing. The activation
      // report handler is not overridden here, so it runs the base behaviour only.
      OnRequirementsReportChanged(RequirementsReportWorkItem.Report);
      OnMigrationReportChanged(MigrationReportWorkItem.Report);
      OnPostMigrationReportChanged(PostMigrationReportWorkItem.Report);
      OnActivationReportChanged(ActivationReportWorkItem.Report);
    }

    #endregion

    #region SmartPart and navigation handling

    /// <summary>
    /// Zeigt ein SmartPart im TabMicropart an.
    /// </summary>
    /// <param name="categoryKey">Die Kategorie, in welche gewechselt werden soll</param>
    /// <param name="smartPartKey">Der Name des TabMicropart-Eintrags für die neue Kategorie</param>
    public virtual void ShowSmartPart(string categoryKey, string smartPartKey)
    {
      // Only category-level selections, where the entry key is null, are handled here. Overview
      // opens directly, the three report categories open their first enabled page, and the
      // activation category opens its single fixed view.
      if (categoryKey == "OverviewCategory" && smartPartKey == null)
      {
        MainWorkItem.ShowOverviewSmartPartInMainSmartPart();
        return;
      }

      if (categoryKey == "RequirementsCategory" && smartPartKey == null)
      {
        MainWorkItem.ShowFirstEnabledRequirementsSmartPartInMainSmartPart();
        return;
      }
      
      if (categoryKey == "MigrationCategory" && smartPartKey == null)
      {
        MainWorkItem.ShowFirstEnabledMigrationSmartPartInMainSmartPart();
        return;
      }

      if (categoryKey == "PostMigrationCategory" && smartPartKey == null)
      {
        MainWorkItem.ShowFirstEnabledPostMigrationSmartPartInMainSmartPart();
        return;
      }

      if (categoryKey == "ActivateDmsCategory" && smartPartKey == null)
      {
        MainWorkItem.ShowActivateDmsSmartPartInMainSmartPart(
          "PeldeRel.Migration.Wizard.Presentation.ActivatePeldeRelView");
        return;
      }
      // Any non-null smartPartKey, or an unknown category, reaches this throw. Because
      // OnSelectionChanged passes the selected entry straight in, entry-level selections depend on
      // an override of this virtual method.
      throw new ArgumentException("SmartPartKey '" + smartPartKey + "' is not valid");
    }

    /// <summary>
    /// Zeigt die erste aktivierte Seite der Voraussetzungspkategorien im TabMicropart an.
    /// </summary>
    public virtual void ShowFirstEnabledRequirementsSmartPart()
    {
      // The page is shown first, and then the tab selection is moved to match it, so the
      // navigation highlights the page that is actually displayed.
      string firstEnabledRequirementsSmartPart = GetFirstEnabledCategoryItem("RequirementsCategory");
      MainWorkItem.ShowRequirementsSmartPartInMainSmartPart(firstEnabledRequirementsSmartPart);
      SelectNavigationEntry("RequirementsCategory", firstEnabledRequirementsSmartPart);
    }

    /// <summary>
    /// Zeigt die erste aktivierte Seite der Migrationskategorien im TabMicropart an.
    /// </summary>
    public void ShowFirstEnabledMigrationSmartPart()
    {
      string firstEnabledMigrationSmartPart = GetFirstEnabledCategoryItem("MigrationCategory");
      MainWorkItem.ShowMigrationSmartPartInMainSmartPart(firstEnabledMigrationSmartPart);
      SelectNavigationEntry("MigrationCategory", firstEnabledMigrationSmartPart);
    }

    /// <summary>
    /// Zeigt die erste aktivierte Seite der Nachbearbeitungskategorien im TabMicropart an.
    /// </summary>
    public void ShowFirstEnabledPostMigrationSmartPart()
    {
      string firstEnabledPostMigrationSmartPart = GetFirstEnabledCategoryItem("PostMigrationCategory");
      MainWorkItem.ShowPostMigrationWorkSmartPartInMainSmartPart(firstEnabledPostMigrationSmartPart);
      SelectNavigationEntry("PostMigrationCategory", firstEnabledPostMigrationSmartPart);
    }

    /// <summary>
    /// Zeigt die zuletzt aktivierte Seite der Migrationskategorien im TabMicropart an.
    /// </summary>
    public void ShowLastEnabledMigrationSmartPart()
    {
      // Returns to the entry the user last left in the migration category. If none was recorded,
      // it stays on the current SelectedEntryKey.
      string lastEnabledMigrationSmartPart = GetLastEnabledCategoryItem("MigrationCategory");
      MainWorkItem.ShowMigrationSmartPartInMainSmartPart(lastEnabledMigrationSmartPart);
      SelectNavigationEntry("MigrationCategory", lastEnabledMigrationSmartPart);
    }

    /// <summary>
    /// Looks up the category by key in the live configuration, not in the stored fields, so enabled
    /// and visible flags set on the configured items are taken into account.
    /// </summary>
    private string GetFirstEnabledCategoryItem(string categoryKey)
    {
      TabMicropartCategory category = TabMicropartWorkItem?.TabMicropartConfiguration?.Categories
        .FirstOrDefault(x => x.Key == categoryKey);

      // An item counts only if it is both enabled and visible. Hidden items are skipped even when
      // they are enabled.
      TabMicropartItem firstEnabledItem = category?.Items.FirstOrDefault(x => x.Enabled && x.Visible);

      // If the category has no qualifying item, the key of its own first item is returned. If the
      // category is missing or has no items, null is returned.
      return firstEnabledItem == null ? category?.Items.FirstOrDefault()?.Key : firstEnabledItem.Key;
    }

    /// <summary>
    /// Falls back to SelectedEntryKey when nothing is stored for the category. That value can
    /// belong to a different category, or be null.
    /// </summary>
    private string GetLastEnabledCategoryItem(string category)
    {
      if (_lastSelectedCategoryItems.TryGetValue(category, out string item))
        return item;

      return SelectedEntryKey;
    }

    /// <summary>
    /// Selektiert einen Eintrag im TabMicropart und zeigt diese Seite an.
    /// </summary>
    /// <param name="categoryKey">Kategorie des Eintrags</param>
    /// <param name="entryKey">Zu selektierender Eintrag</param>
    public void SelectNavigationEntry(string categoryKey, string entryKey)
    {
      // When both the current category and the current entry are set, the outgoing entry is
      // recorded under its category before the keys change. It is not recorded if the stored value
      // equals the category key. For example, leaving Migration on page X stores Migration→X for
      // ShowLastEnabledMigrationSmartPart.
      if (!string.IsNullOrWhiteSpace(SelectedCategoryKey) && !string.IsNullOrEmpty(SelectedEntryKey))
      {
        if (!_lastSelectedCategoryItems.TryGetValue(SelectedCategoryKey, out string lastSelected)
            || lastSelected != SelectedCategoryKey)
          _lastSelectedCategoryItems[SelectedCategoryKey] = SelectedEntryKey;
      }
      // The keys are updated before SelectTab, so any handler that runs during the tab change
      // already sees the new position.
      SelectedCategoryKey = categoryKey;
      SelectedEntryKey = entryKey;
      TabMicropartWorkItem.SelectTab(new NavigationSelection { Category = categoryKey, Entry = entryKey });
    }

    #endregion SmartPart and navigation handling

    #region Protected Methods

    /// <summary>
    /// Gibt ressourcen wieder frei.
    /// </summary>
    /// <param name="disposing">True wenn von Dispose aufgerufen wird, ansonsten false.</param>
    protected override void Dispose(bool disposing)
    {
      // Handlers are removed only if the tab work item was ever created. Checking the field rather
      // than the property avoids creating the work item just to dispose it.
      if (disposing && (_tabMicropartWorkItem != null))
      {
        _tabMicropartWorkItem.ButtonClicked -= OnButtonClicked;
        _tabMicropartWorkItem.SelectionChanging -= OnSelectionChanging;
        _tabMicropartWorkItem.SelectionChanged -= OnSelectionChanged;
      }

      base.Dispose(disposing);
    }

    /// <summary>
    /// Wird aufgerufen, nachdem ein Button im TabMicropart gedrückt wurde.
    /// </summary>
    /// <param name="sender">Der Sender des Events.</param>
    /// <param name="e">Gibt den Namen des gedrückten Buttons.</param>
    protected virtual void OnButtonClicked(object sender, DataEventArgs<string> e)
    {
      Guard.ArgumentNotNull(e, nameof(e));

      // The button name is matched exactly against three known keys. Any other key throws
      // NotSupportedException, so a new button needs a new case here.
      switch (e.Data)
      {
        case "PeldeRel.Migration.Wizard.Presentation.Buttons.BackToOverview":
          ShowOverview();
          break;
        case "PeldeRel.Migration.Wizard.Presentation.Buttons.NextPage":
          ShowNextPage();
          break;
        case "PeldeRel.Migration.Wizard.Presentation.Buttons.PreviousPage":
          ShowPreviousPage();
          break;
        default:
          throw new NotSupportedException("Button with key " + e.Data + " is not supported");
      }
    }

    /// <summary>
    /// Wird aufgerufen, bevor der Wechsel der Seite im TabMicropart durchgeführt wird.
    /// </summary>
    /// <param name="sender">Der Sender des Events.</param>
    /// <param name="cancelEventArgs">Gibt an, ob der Wechsel im TabMicropart abgebrochen wird.</param>
    private void OnSelectionChanging(object sender, CancelEventArgs cancelEventArgs)
    {
      Guard.ArgumentNotNull(cancelEventArgs, nameof(cancelEventArgs));

      // The |= operator keeps a cancel already set by another subscriber. This method can only add
      // a veto and never clears one.
      cancelEventArgs.Cancel |= !IsChangeSelectionAllowed();
    }

    /// <summary>
    /// Wird aufgerufen, wenn die Selektion im TabMicropart geändert wurde.
    /// </summary>
    /// <param name="sender">Der Sender des Events.</param>
    /// <param name="e">Gibt die neue ausgewählte Kategorie sowie den neu ausgewählten Eintrag an.</param>
    private void OnSelectionChanged(object sender, DataEventArgs<NavigationSelection> e)
    {
      Guard.ArgumentNotNull(e, nameof(e));

      // The keys are set directly rather than through SelectNavigationEntry. As a result, a change
      // made by clicking a tab does not record the last selected entry of the category being left.
      SelectedCategoryKey = e.Data.Category;
      SelectedEntryKey = e.Data.Entry;

      ShowSmartPart(SelectedCategoryKey, SelectedEntryKey);
    }

    /// <summary>
    /// Diese virtuelle Methode kann überschrieben werden, um den Selektionswechsel im TabMicropart zu unterbinden.
    /// </summary>
    /// <returns>True, wenn der Selektionswechsel erlaubt ist, ansonsten false.</returns>
    protected virtual bool IsChangeSelectionAllowed()
    {
      return true;
    }

    /// <summary>
    /// Erstell und konfiguriert das TabMicropart und abonniert die entsprechenden Ereignisse.
    /// </summary>
    /// <returns>Gibt das neu erstellte und konfigurierte TabMicropart zurück.</returns>
    private TabMicropartWorkItem CreateTabMicropartWorkItem()
    {
      // The work item is added as a child work item, and its events are subscribed before it is
      // configured. This way, any events raised while the configuration is applied already reach
      // the handlers.
      TabMicropartWorkItem tabMicropartWorkItem = WorkItems.AddNew<TabMicropartWorkItem>();
      tabMicropartWorkItem.ButtonClicked += OnButtonClicked;
      tabMicropartWorkItem.SelectionChanging += OnSelectionChanging;
      tabMicropartWorkItem.SelectionChanged += OnSelectionChanged;

      // The abstract factory is called here, during the first access to the TabMicropartWorkItem
      // property. A derived implementation therefore must not read that property itself, or it
      // would re-enter the lazy creation.
      TabMicropartConfiguration tabMicropartConfiguration = CreateTabMicropartConfiguration();
      tabMicropartWorkItem.Configure(tabMicropartConfiguration);

      return tabMicropartWorkItem;
    }

    /// <summary>
    /// Erstellt das <see cref="MigrationButtonsStateWorkItem"/> als untergeordnetes WorkItem.
    /// </summary>
    /// <returns>Gibt das neu erstelle <see cref="MigrationButtonsStateWorkItem"/> zurück.</returns>
    private MigrationButtonsStateWorkItem CreateMigrationButtonsStateWorkItem()
    {
      return WorkItems.AddNew<MigrationButtonsStateWorkItem>();
    }

    /// <summary>
    /// Zeigt das entsprechende Smartpartz innerhalb des TabMicopart an.
    /// </summary>
    /// <param name="categoryKey">Die Kategoriebezeichnung des Eintrags.</param>
    /// <param name="entryKey">Die Bezeichnung des Eintrags innerhalb des TabMicropart.</param>
    /// <param name="smartPart">Das anzuzeigende Smartpart.</param> 
    protected void ShowSmartPartInTab(string categoryKey, string entryKey, ISmartPart smartPart)
    {
      // The navigation entry is selected before the smart part is shown, so the tab highlight and
      // the remembered position are updated first.
      SelectNavigationEntry(categoryKey, entryKey);
      TabMicropartWorkItem.ShowSmartPart(smartPart);
    }

    /// <summary>
    /// Zeigt die Vorherige Seite im TabMicropart an.
    /// </summary>
    protected void ShowPreviousPage()
    {
      // The category to navigate in is the first one flagged IsActive in the configuration. It is
      // not derived from SelectedCategoryKey, although the new entry is stored under
      // SelectedCategoryKey.
      TabMicropartCategory tabMicropartCategory = TabMicropartWorkItem?.TabMicropartConfiguration?.Categories
                                                    .FirstOrDefault(x => x.IsActive);

      // The overview category has no Items, and a missing configuration leaves nothing to
      // navigate, so both cases are ignored quietly.
      if (tabMicropartCategory?.Items == null)
        return;

      IList<TabMicropartItem> entries = tabMicropartCategory.Items;

      // If the current entry is not in the list, the index is -1. The start index then becomes -2,
      // and GetPreviousEnabledPage returns empty, so nothing happens.
      int currentSelectedIndex = GetIndexOfPage(entries, SelectedEntryKey);
      // The search starts one before the current page. For example, with items [A enabled, B
      // disabled, C current], the index is 2, the search starts at 1, B is skipped, and A is
      // returned.
      string previousPage = GetPreviousEnabledPage(entries, currentSelectedIndex - 1);

      if (!string.IsNullOrWhiteSpace(previousPage))
        SelectNavigationEntry(SelectedCategoryKey, previousPage);
    }

    /// <summary>
    /// Zeigt die Nächste Seite im TabMicropart an.
    /// </summary>
    protected void ShowNextPage()
    {
      TabMicropartCategory tabMicropartCategory = TabMicropartWorkItem?.TabMicropartConfiguration?.Categories
                                                    .FirstOrDefault(x => x.IsActive);

      if (tabMicropartCategory?.Items == null)
        return;

      IList<TabMicropartItem> entries = tabMicropartCategory.Items;

      string entryKey = SelectedEntryKey;
      // The summary view is treated as if it were at the state view's position, so "next"
      // continues after the state view in the item list.
      if (SelectedEntryKey == "PeldeRel.Migration.Wizard.Presentation.MigrationSummaryView")
        entryKey = "PeldeRel.Migration.Wizard.Presentation.MigrationStateView";
      
      // An unknown entry yields -1, so the search below starts at index 0. In that case "next"
      // jumps to the first enabled, visible item of the category.
      int currentSelectedIndex = GetIndexOfPage(entries, entryKey);
      string nextPage = GetNextEnabledPage(entries, currentSelectedIndex + 1);

      if (!string.IsNullOrWhiteSpace(nextPage))
        SelectNavigationEntry(SelectedCategoryKey, nextPage);
    }

    /// <summary>
    /// Performs a linear search by key and returns the first match. It returns -1 when the key is
    /// not found or the list is empty.
    /// </summary>
    private static int GetIndexOfPage(IList<TabMicropartItem> entries, string pageKey)
    {
      for (int i = 0; i < entries.Count; i++)
      {
        if (entries[i].Key == pageKey)
          return i;
      }
      return -1;
    }

    private static string GetPreviousEnabledPage(IList<TabMicropartItem> entries, int startIndex)
    {
      // A start index outside the list returns empty. This covers a first page, where the start is
      // -1, and an unknown page, where the start is -2.
      if (startIndex < 0 || startIndex > entries.Count - 1)
        return string.Empty;

      // Walks backwards from the start and returns the nearest item that is both enabled and
      // visible. If every earlier item is disabled or hidden, the result is empty.
      for (int i = startIndex; i >= 0; i--)
      {
        TabMicropartItem entry = entries[i];
        if (entry.Enabled && entry.Visible)
          return entry.Key;
      }
      return string.Empty;
    }

    private static string GetNextEnabledPage(IList<TabMicropartItem> entries, int startIndex)
    {
      // No upper bound check is needed here. A start index at or past the end skips the loop and
      // returns empty, so the last page has no next page.
      if (startIndex < 0)
        return string.Empty;

      for (int i = startIndex; i < entries.Count; i++)
      {
        TabMicropartItem entry = entries[i];
        if (entry.Enabled && entry.Visible)
          return entry.Key;
      }
      return string.Empty;
    }

    /// <summary>
    /// Erstellt die Konfiguration für die Kategorien.
    /// </summary>
    /// <param name="requirementsActive">Gibt an, ob die Kategorie Voraussetzungen aktiviert werden soll.</param>
    /// <param name="migrationActive">Gibt an, ob die Kategorie Migration aktiviert werden soll.</param>
    /// <param name="postMigrationActive">Gibt an, ob die Kategorie Nachbearbeitung aktiviert werden soll.</param>
    /// <param name="activationActive">Gibt an, ob die Kategorie Aktivierung DMS aktiviert werden soll.</param>
    /// <returns>Gibt die Konfiguration für die Kategorien zurück.</returns>
    protected IList<TabMicropartCategory> CreateCategoryConfiguration(bool requirementsActive, bool migrationActive,
                                                                      bool postMigrationActive, bool activationActive)
    {
      // The order of the list built below follows the field order: overview, requirements,
      // migration, post-migration, activation. The overview category is never active and starts
      // enabled. It has no Items, which the page-stepping methods treat as nothing to navigate.
      _overviewCategory = new TabMicropartCategory
      {
        IsActive = false,
        Enabled = true,
        Key = "OverviewCategory",
        Text = ResourceDataManager.Get<string>("ButtonBackToOverviewText", "PeldeRel.Migration.Wizard.Resources"),
        Image = DpiDrawUtil.GetScaledImageFromIcon(ResourceDataManager.Get<Icon>("FI_Home_ImageIcon", "PeldeRel.Migration.Wizard.Resources")),
        Visible = true
      };

      // The enabled flags set here are only initial values. UpdateCategoriesEnabledState below
      // replaces them from the navigation state. Only IsActive comes from the caller.
      _requirementsCategory = new TabMicropartCategory
      {
        IsActive = requirementsActive,
        Enabled = false,
        Key = "RequirementsCategory",
        Items = CreateRequirementsTabConfiguration(),
        Text = ResourceDataManager.Get<string>("RequirementsCaptionText", "PeldeRel.Migration.Wizard.Resources"),
        Visible = true
      };

      // Items come from a virtual factory that returns an empty list by default. With an empty
      // list, GetFirstEnabledCategoryItem returns null.
      _migrationCategory = new TabMicropartCategory
      {
        IsActive = migrationActive,
        Enabled = false,
        Key = "MigrationCategory",
        Items = CreateMigrationTabConfiguration(),
        Text = ResourceDataManager.Get<string>("MigrationViewCaptionText", "PeldeRel.Migration.Wizard.Resources"),
        Visible = true
      };

      _postMigrationCategory = new TabMicropartCategory
      {
        IsActive = postMigrationActive,
        Enabled = false,
        Key = "PostMigrationCategory",
        Items = CreatePostMigrationTabConfiguration(),
        Text = ResourceDataManager.Get<string>("PostMigrationWorkViewCaptionText", "PeldeRel.Migration.Wizard.Resources"),
        Visible = true
      };

      _activateDmsCategory = new TabMicropartCategory
      {
        IsActive = activationActive,
        Enabled = false,
        Key = "ActivateDmsCategory",
        Items = CreateActivateDmsTabConfiguration(),
        Text = ResourceDataManager.Get<string>("ActivateDmsViewCaptionText", "PeldeRel.Migration.Wizard.Resources"),
        Visible = true
      };

      // This runs after all five fields are assigned, so none of them is skipped as null, and the
      // returned categories already have their real enabled state.
      UpdateCategoriesEnabledState();

      return new List<TabMicropartCategory> { _overviewCategory, _requirementsCategory, _migrationCategory, _postMigrationCategory, _activateDmsCategory };
    }

    /// <summary>
    /// Aktualisiert anhand der vorhandenen Auswertungen den Aktivierungs-Status der jeweiligen TabMicropart Kategorien.
    /// </summary>
    protected void UpdateCategoriesEnabledState()
    {
      // The overview and requirements categories share one rule: they stay enabled unless the
      // navigation state disables all tabs. The three later steps each have their own flag.
      SetCategoryEnabledState(_overviewCategory, !NavigationStateWorkItem.AllNavigationTabsAreDisabled);
      SetCategoryEnabledState(_requirementsCategory, !NavigationStateWorkItem.AllNavigationTabsAreDisabled);
      SetCategoryEnabledState(_migrationCategory, NavigationStateWorkItem.MigrationCategoryEnabled);
      SetCategoryEnabledState(_postMigrationCategory, NavigationStateWorkItem.PostMigrationCategoryEnabled);
      SetCategoryEnabledState(_activateDmsCategory, NavigationStateWorkItem.ActivateDmsCategoryEnabled);
    }

    /// <summary>
    /// The null check lets the report handlers run before CreateCategoryConfiguration has filled
    /// the fields. In that case, the unset categories are left unchanged.
    /// </summary>
    private static void SetCategoryEnabledState(TabMicropartItem category, bool enabled)
    {
      if (category == null)
        return;

      category.Enabled = enabled;
    }

    /// <summary>
    /// Aktiviert die einzelnen Kategorien des TabMicropart.
    /// </summary>
    protected void EnableCategories()
    {
      // Enabling means recomputing from the navigation state, not setting every category to true.
      // Categories whose step is not yet allowed stay disabled.
      UpdateCategoriesEnabledState();
    }

    /// <summary>
    /// Deaktiviert die einzelnen Kategorien des TabMicropart.
    /// </summary>
    protected void DisableCategories()
    {
      // Switches off all five categories unconditionally. The fields are dereferenced directly, so
      // this must only run after CreateCategoryConfiguration. The next report change or
      // EnableCategories restores the computed state.
      _overviewCategory.Enabled = false;
      _requirementsCategory.Enabled = false;
      _migrationCategory.Enabled = false;
      _postMigrationCategory.Enabled = false;
      _activateDmsCategory.Enabled = false;
    }

    /// <summary>
    /// Zeigt die ProgressView innerhalb der entsprechenden Kategorieebene an.
    /// </summary>
    /// <param name="categoryKey">Die KategorieBezeichnung, innerhalb derer die ProgressView angezeigt werden soll.</param>
    protected void ShowProgressView(string categoryKey)
    {
      // If the progress view is already the active smart part, it is not shown again and the
      // navigation selection is left unchanged.
      if (ActiveSmartPart.Key == "PeldeRel.Migration.Wizard.Base.Presentation.ProgressView")
        return;

      if (_requirementsProgressWorkItem == null)
        _requirementsProgressWorkItem = WorkItems.AddNew<RequirementsProgressWorkItem>();

      // The progress view is given an entry key of its own inside the requested category, so the
      // navigation selection and the remembered entry point to it while it is displayed.
      ShowSmartPartInTab(categoryKey, "PeldeRel.Migration.Wizard.Base.Presentation.ProgressView",
        _requirementsProgressWorkItem.SmartPart);
    }

    /// <summary>
    /// By default each category has no pages. An override returns the items in display order, which
    /// defines what the previous and next buttons step through.
    /// </summary>
    protected virtual IList<TabMicropartItem> CreateRequirementsTabConfiguration()
    {
      return new List<TabMicropartItem>();
    }

    protected virtual IList<TabMicropartItem> CreatePostMigrationTabConfiguration()
    {
      return new List<TabMicropartItem>();
    }

    protected virtual IList<TabMicropartItem> CreateMigrationTabConfiguration()
    {
      return new List<TabMicropartItem>();
    }

    protected virtual IList<TabMicropartItem> CreateActivateDmsTabConfiguration()
    {
      return new List<TabMicropartItem>();
    }

    #endregion Protected Methods

    #endregion Public and protected members
  }
}
