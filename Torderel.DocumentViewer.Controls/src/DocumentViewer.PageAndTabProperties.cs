/*
 * Exposes the viewer's state as dependency properties and reacts when they change. Setting the
 * active page picks the document part that contains it. Setting the part in turn picks a page
 * inside it, refreshes the e-invoice tab, the attachment selection and the read-only state, then
 * updates part navigation. For each side tab, a value callback copies the requested placement into
 * ViewerSettings, and a change callback passes the effective placement to _tabPlacementHelper and
 * raises TabPlacementChanged. The OCR tab also remembers its last visible placement, so hiding and
 * unhiding it restores where it was.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using Torderel.DocumentViewer.Contracts.Controls;
using Torderel.DocumentViewer.Contracts.Controls.Enums;
using Torderel.DocumentViewer.Contracts.Interfaces;
using Torderel.DocumentViewer.Contracts.RealTimeTracing;
using Torderel.DocumentViewer.Interface;
using Torderel.DocumentViewer.Model;
using Torderel.DocumentViewer.OpCodes;

namespace Torderel.DocumentViewer.Controls
{
  public partial class DocumentViewer : Control, IDocumentViewerUC, IDisposable
  {
    /// <summary>
    /// Gets or sets the active page.
    /// </summary>
    /// <value>
    /// The active page.
    /// </value>
    public IPage ActivePage
    {
      get { return (IPage)GetValue(ActivePageProperty); }
      set { SetValue(ActivePageProperty, value); }
    }

    /// <summary>
    /// Called wenn die aktive Seite geändert wird.
    /// </summary>
    /// <param name="oldValue">The old value.</param>
    /// <param name="newValue">The new value.</param>
    protected virtual void OnActivePageChanged(IPage oldValue, IPage newValue)
    {
      // Resolves ActiveDocumentPart from the page. Without a document the part is cleared, a null
      // page falls back to the first part, and otherwise the first part whose Pages contains the
      // page wins. Setting the part runs OnActiveDocumentPartChanged, whose own Contains check
      // finds the page already in that part and so leaves the page alone.
      if (ActiveDocument == null)
      {
        ActiveDocumentPart = null;
      }
      else if (newValue == null)
      {
        ActiveDocumentPart = ActiveDocument.DocumentParts.FirstOrDefault();
      }
      else
      {
        // ActivePage already holds newValue here. If no part lists the page the result is null,
        // and when that changes the part, OnActiveDocumentPartChanged clears ActivePage.
        ActiveDocumentPart = ActiveDocument.DocumentParts
          .Where(dp => dp.Pages.Contains(ActivePage))
          .FirstOrDefault();
      }
      // The navigation checks run only after the part has been updated, so the page and part they
      // can read are both current.
      CanMoveToPreviousPage();
      CanMoveToNextPage();
      EndNoteEdit();
      // Raised after the part has been resolved, so handlers reading ActiveDocumentPart get the
      // part of the new page.
      RaiseChangedEvent(ActivePageChanged, ActivePageProperty, oldValue, newValue);
      RemoveAdorner();
    }

    private static void OnActivePageChanged(
      DependencyObject dependencyObject,
      DependencyPropertyChangedEventArgs eventArgs)
    {
      // Static callbacks like this one only cast the sender and forward the old and new values to
      // the overridable instance method, so subclasses extend the reaction by overriding that
      // method.
      DocumentViewer documentViewer = (DocumentViewer)dependencyObject;
      documentViewer.OnActivePageChanged((IPage)eventArgs.OldValue, (IPage)eventArgs.NewValue);
    }

    /// <summary>
    /// Gets or sets the index of the active page.
    /// </summary>
    /// <value>
    /// The index of the active page.
    /// </value>
    public int ActivePageIndex
    {
      get { return (int)GetValue(ActivePageIndexProperty); }
      set { SetValue(ActivePageIndexProperty, value); }
    }

    public int TotalPageCount
    {
      get
      {
        // With no document the getter reports 0 whatever value is stored; WPF bindings read the
        // stored dependency value and do not pass through this getter.
        if (ActiveDocument == null)
          return 0;
        else
          return (int)GetValue(TotalPageCountProperty);
      }
      set { SetValue(TotalPageCountProperty, value); }
    }

    private static void OnActivePageIndexChanged(
      DependencyObject dependencyObject,
      DependencyPropertyChangedEventArgs eventArgs)
    {
      DocumentViewer documentViewer = (DocumentViewer)dependencyObject;
      // OnActivePageIndexChanged only clamps the index; it does not change ActivePage.
      documentViewer.OnActivePageIndexChanged((int)eventArgs.OldValue, (int)eventArgs.NewValue);
    }

    /// <summary>
    /// Called wenn sich der Index der aktiven Seite verändert; ein Index hinter der letzten Seite wird auf die letzte Seite begrenzt.
    /// </summary>
    /// <param name="oldValue">The old value.</param>
    /// <param name="newValue">The new value.</param>
    protected virtual void OnActivePageIndexChanged(int oldValue, int newValue)
    {
      // Without the page viewer there is no item count to clamp against, so any index is kept as
      // set.
      if (_pageViewer == null)
      {
        return;
      }

      // Clamps an index past the end to the last item, and setting ActivePageIndex re-enters this
      // callback with a value now in range, which ends the loop. Example: with 5 items, index 7
      // becomes 4; with 0 items the result is -1, and since -1 > -1 is false it stops there.
      // Values below zero are not raised.
      if (newValue > _pageViewer.Items.Count - 1)
      {
        ActivePageIndex = _pageViewer.Items.Count - 1;
      }
    }

    /// <summary>
    /// Gets or sets the active documentPart.
    /// </summary>
    /// <value>
    /// The active documentPart.
    /// </value>
    public IDocumentPart ActiveDocumentPart
    {
      get
      {
        return (IDocumentPart)GetValue(ActiveDocumentPartProperty);
      }
      set
      {
        SetValue(ActiveDocumentPartProperty, value);
      }
    }

    /// <summary>
    /// Called wenn die aktive DocumentPart geändert wird.
    /// </summary>
    /// <param name="oldValue">The old value.</param>
    /// <param name="newValue">The new value.</param>
    protected virtual void OnActiveDocumentPartChanged(
      IDocumentPart oldValue,
      IDocumentPart newValue)
    {
      // The trace scope spans the whole reaction, including the change event raised at the end.
      using (new DispatchedTraceScope(DocumentViewerModule.ActiveDocumentPartChanged, "DocumentViewer ActiveDocumentPartChanged"))
      {
        _selectionModeManager.EndSelectionMode.Invoke();
        if (newValue == null)
        {
          // If a page was set, OnActivePageChanged then runs with a null page and, while a
          // document is loaded, sets the part back to the document's first part.
          ActivePage = null;
        }
        else
        {
          if (newValue.Pages != null)
          {
            if (_pageViewer != null)
            {
              // The page is kept when it already belongs to the new part; otherwise the part's
              // first page is chosen. Nothing is chosen while Pages is null or the page viewer is
              // absent.
              if (ActivePage == null || !newValue.Pages.Contains(ActivePage))
              {
                // Queued on the dispatcher instead of set at once, so the change event below is
                // raised while ActivePage still holds the previous page; the page changes once the
                // dispatcher reaches this item. An empty Pages list yields a null page.
                Dispatcher.BeginInvoke(DispatcherPriority.Normal, new System.Action(() => { ActivePage = newValue.Pages.FirstOrDefault(); }));
              }
            }
          }

          // A part with no DocumentInfo, or one that is not an e-invoice, hides the tab through
          // the helper only, so RechnungTabPlacement keeps the requested value for the next
          // e-invoice part.
          if (newValue.DocumentInfo == null || !newValue.DocumentInfo.IsEInvoice)
          {
            _tabPlacementHelper.SetTabItemPlacement("RechnungTab", TabPlacement.Hidden);
          }
          else
          {
            // For an e-invoice the stored RechnungTabPlacement is applied again as if it had just
            // left Hidden, which also raises TabPlacementChanged with Hidden as the old value.
            OnRechnungTabPlacementChanged(TabPlacement.Hidden, RechnungTabPlacement);
          }

          if (newValue is DocumentPartBase basedDocumentPart)
          {
            // ActiveDocument must be a DocumentBase here, or the cast throws. Only attachments
            // that are not collapsed are considered, and the first one that IsEqualTo matches
            // becomes the selection; with no match the grid selection is set to null.
            AttachmentBase currentAttachment = ((DocumentBase)ActiveDocument).Attachments.Attachments
              .Where(referata => referata.Visibility != Visibility.Collapsed)
              .FirstOrDefault(basedDocumentPart.IsEqualTo);
            _anlagenGrid.SelectedItem = currentAttachment;
          }

          // Attachments follow AnnotationsEnabled. With annotations on they become read-only and
          // show AttachmentReadOnlyMessage; with annotations off they become writable, while the
          // message flags set earlier stay as they are. Parts that are not attachments keep their
          // ReadOnly value.
          if (AnnotationsEnabled && newValue.IsAttachment)
          {
            newValue.ReadOnly = true;
            newValue.ReadOnlyMessageVisible = true;
            newValue.ReadOnlyMessage = AttachmentReadOnlyMessage;
          }
          else if (AnnotationsEnabled == false && newValue.IsAttachment)
          {
            newValue.ReadOnly = false;
          }

          // Any read-only part, whether made so just above or read-only already, switches off
          // annotation add mode.
          if (newValue.ReadOnly)
          {
            IsAnnotationAddModeEnabled = false;
          }
        }

        // These run for every change, a change to null included, so part navigation always
        // reflects the new part.
        CanMoveToPreviousDocumentPart();
        CanMoveToNextDocumentPart();
        RaiseChangedEvent(ActiveDocumentPartChanged, ActiveDocumentPartProperty, oldValue, newValue);
      }
    }

    private static void OnActiveDocumentPartChanged(DependencyObject dependencyObject,
      DependencyPropertyChangedEventArgs eventArgs)
    {
      DocumentViewer documentViewer = (DocumentViewer)dependencyObject;
      documentViewer.OnActiveDocumentPartChanged((IDocumentPart)eventArgs.OldValue, (IDocumentPart)eventArgs.NewValue);
    }

    /// <summary>
    /// Gets or sets a value indicating whether the Hot Spot Navigation is enabled.
    /// </summary>
    /// <value>
    ///   <c>true</c> if Hot Spot Navigation is enabled; otherwise, <c>false</c>.
    /// </value>
    public bool IsHotSpotNavigationEnabled
    {
      get { return (bool)GetValue(IsHotSpotNavigationEnabledProperty); }
      set { SetValue(IsHotSpotNavigationEnabledProperty, value); }
    }

    private static object OnIsHotSpotNavigationEnabledSet(DependencyObject dependencyObject, object value)
    {
      var documentViewer = (DocumentViewer)dependencyObject;
      // Shared pattern of the settings value callbacks: when _canOverrideRegistry is false, the
      // matching ViewerSettings entry is marked as not overridable, and in every case the incoming
      // value is written to it. The value is returned unchanged, so the property itself keeps what
      // the caller set.
      if (!documentViewer._canOverrideRegistry)
      {
        documentViewer.ViewerSettings.IsHotSpotNavigationEnabled.CanOverrideRegistry = false;
      }

      documentViewer.ViewerSettings.IsHotSpotNavigationEnabled.Value = (bool)value;

      return value;
    }

    /// <summary>
    /// Gets or sets a value indicating whether the OCR Hot Spot Navigation configuration is enabled.
    /// </summary>
    /// <value>
    ///   <c>true</c> if OCR Hot Spot Navigation is enabled; otherwise, <c>false</c>.
    /// </value>
    public bool IsOcrHotSpotNavigationConfigurationEnabled
    {
      get { return (bool)GetValue(IsOcrHotSpotNavigationConfigurationEnabledProperty); }
      set { SetValue(IsOcrHotSpotNavigationConfigurationEnabledProperty, value); }
    }

    /// <summary>
    /// Gets or sets a value indicating whether the notes are enabled.
    /// </summary>
    /// <value>
    ///   <c>true</c> if notes are enabled; otherwise, <c>false</c>.
    /// </value>
    public bool IsNoteEnabled
    {
      get { return (bool)GetValue(IsNoteEnabledProperty); }
      set { SetValue(IsNoteEnabledProperty, value); }
    }

    private static object OnIsNoteEnabledSet(DependencyObject dependencyObject, object value)
    {
      var documentViewer = (DocumentViewer)dependencyObject;
      // Same pattern as the hot spot callback, applied to the notes setting.
      if (!documentViewer._canOverrideRegistry)
      {
        documentViewer.ViewerSettings.IsNoteEnabled.CanOverrideRegistry = false;
      }

      documentViewer.ViewerSettings.IsNoteEnabled.Value = (bool)value;

      return value;
    }

    /// <summary>
    /// Gets or sets a value indicating whether the notes configuration is enabled.
    /// </summary>
    /// <value>
    ///   <c>true</c> if notes configuration is enabled; otherwise, <c>false</c>.
    /// </value>
    public bool IsNoteConfigurationEnabled
    {
      get { return (bool)GetValue(IsNoteConfigurationEnabledProperty); }
      set { SetValue(IsNoteConfigurationEnabledProperty, value); }
    }

    private static object OnIsFitToPageEnabledSet(DependencyObject dependencyObject, object value)
    {
      var documentViewer = (DocumentViewer)dependencyObject;
      // Same pattern as the hot spot callback, applied to the fit-to-page setting.
      if (!documentViewer._canOverrideRegistry)
      {
        documentViewer.ViewerSettings.IsFitToPageEnabled.CanOverrideRegistry = false;
      }

      documentViewer.ViewerSettings.IsFitToPageEnabled.Value = (bool)value;

      return value;
    }

    /// <summary>
    /// Gets or sets a value indicating whether the fit to page is enabled.
    /// </summary>
    /// <value>
    ///   <c>true</c> if fit to page is enabled; otherwise, <c>false</c>.
    /// </value>
    public bool IsFitToPageEnabled
    {
      get { return (bool)GetValue(IsFitToPageEnabledProperty); }
      set { SetValue(IsFitToPageEnabledProperty, value); }
    }

    private static object OnIsFitToWidthEnabledSet(DependencyObject dependencyObject, object value)
    {
      var documentViewer = (DocumentViewer)dependencyObject;
      // Same pattern as the hot spot callback, applied to the fit-to-width setting.
      if (!documentViewer._canOverrideRegistry)
      {
        documentViewer.ViewerSettings.IsFitToWidthEnabled.CanOverrideRegistry = false;
      }

      documentViewer.ViewerSettings.IsFitToWidthEnabled.Value = (bool)value;

      return value;
    }

    /// <summary>
    /// Gets or sets a value indicating whether the fit to width is enabled.
    /// </summary>
    /// <value>
    ///   <c>true</c> if fit to width is enabled; otherwise, <c>false</c>.
    /// </value>
    public bool IsFitToWidthEnabled
    {
      get { return (bool)GetValue(IsFitToWidthEnabledProperty); }
      set { SetValue(IsFitToWidthEnabledProperty, value); }
    }

    /// <summary>
    /// Gets or sets the visibility of toolbars.
    /// </summary>
    /// <value>
    /// The visibility of toolbar.
    /// </value>
    public Visibility ToolbarVisibility
    {
      get { return (Visibility)GetValue(ToolbarVisibilityProperty); }
      set { SetValue(ToolbarVisibilityProperty, value); }
    }

    /// <summary>
    /// Gets or sets the OcrTabHeader.
    /// </summary>
    /// <value>
    /// The OcrTabHeader.
    /// </value>
    public string OcrTabHeader
    {
      get { return (string) GetValue(OcrTabHeaderProperty); }
      set { SetValue(OcrTabHeaderProperty, value); }
    }

    [SuppressMessage("Maintainability", "CA1508:Vermeiden Sie nicht verwendeten Code", Justification = "SonarCloud-Bug")]
    private static object OnOcrTabPlacementSet(DependencyObject dependencyObject, object value)
    {
      var documentViewer = (DocumentViewer)dependencyObject;
      var newValue = (TabPlacement)value;
      // In this branch a visible placement also clears OcrTabHidden before the requested value is
      // stored, and that setter restores LastOcrTabPlacement. A requested Hidden leaves the flag
      // as it is.
      if (!documentViewer._canOverrideRegistry)
      {
        documentViewer.ViewerSettings.OcrTabPlacement.CanOverrideRegistry = false;
        if (newValue != TabPlacement.Hidden)
        {
          // show the tab when newValue is not hidden and ignorExternalRuleset:true otherwise ignore partly set TabPlacement:"Hidden"
          documentViewer.OcrTabHidden = false;
        }
      }

      // The settings entry receives the placement in both branches, Hidden included.
      documentViewer.ViewerSettings.OcrTabPlacement.Value = newValue;
      return value;
    }

    /// <summary>
    /// Called when [ocr tab placement changed].
    /// </summary>
    /// <param name="oldValue">The old value.</param>
    /// <param name="newValue">The new value.</param>
    protected virtual void OnOcrTabPlacementChanged(TabPlacement oldValue, TabPlacement newValue)
    {
      // The OCR tab takes the placement as given, Hidden included, with no further condition,
      // unlike the search, invoice and attachment tabs.
      _tabPlacementHelper.SetTabItemPlacement("OcrTab", newValue);

      if (newValue != TabPlacement.Hidden)
      {
        // The markers view is handed this viewer again only when the tab moves out of Hidden, so
        // it is reconnected when the tab reappears; moves between two visible placements skip this
        // step.
        if (oldValue == TabPlacement.Hidden && _markersView != null)
        {
          _markersView.DocumentViewer = this;
        }
      }

      // Raised on every change, a change to Hidden included.
      TabPlacementChanged?.Invoke(this, new TabPlacementChangedEventArgs("OcrTab", oldValue, newValue));
    }

    private static void OnOcrTabPlacementChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs eventArgs)
    {
      DocumentViewer documentViewer = (DocumentViewer)dependencyObject;
      documentViewer.OnOcrTabPlacementChanged((TabPlacement)eventArgs.OldValue, (TabPlacement)eventArgs.NewValue);
    }

    /// <summary>
    /// Gets or sets the default placement of the OCR tab.
    /// </summary>
    public TabPlacement OcrTabPlacement
    {
      get { return (TabPlacement)GetValue(OcrTabPlacementProperty); }
      set { SetValue(OcrTabPlacementProperty, value); }
    }

    /// <summary>
    /// Holds the OCR tab placement that is restored when OcrTabHidden is cleared.
    /// </summary>
    private TabPlacement LastOcrTabPlacement
    {
      get
      {
        return (_lastOcrTabPlacement);
      }
      set
      {
        // Hidden is ignored, so the field keeps the last visible placement written here, even when
        // the setter is called while the tab is already hidden.
        if (value != TabPlacement.Hidden)
        {
          _lastOcrTabPlacement = value;
        }
      }
    }

    [SuppressMessage("Maintainability", "CA1508:Vermeiden Sie nicht verwendeten Code", Justification = "SonarCloud-Bug")]
    private static object OnOcrTabMinimizedSet(DependencyObject dependencyObject, object value)
    {
      // Returns the value unchanged; the minimizing itself happens in OnOcrTabMinimizedChanged.
      return value;
    }

    /// <summary>
    /// Called when [ocr tab minimized changed].
    /// </summary>
    /// <param name="oldValue">The old value.</param>
    /// <param name="newValue">The new value.</param>
    protected virtual void OnOcrTabMinimizedChanged(bool oldValue, bool newValue)
    {
      // A change made before the OCR tab item exists is not applied, and this callback does not
      // try it again later.
      if (_ocrTabItem == null)
      {
        return;
      }

      SetTabMinimized(_ocrTabItem, newValue);
    }

    private static void OnOcrTabMinimizedChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs eventArgs)
    {
      DocumentViewer documentViewer = (DocumentViewer)dependencyObject;
      documentViewer.OnOcrTabMinimizedChanged((bool)eventArgs.OldValue, (bool)eventArgs.NewValue);
    }

    /// <summary>
    /// Gets or sets a value indicating whether the OCR tab is minimized.
    /// </summary>
    public bool OcrTabMinimized
    {
      get { return (bool)GetValue(OcrTabMinimizedProperty); }
      set { SetValue(OcrTabMinimizedProperty, value); }
    }

    /// <summary>
    /// Gets or sets a value indicating whether [OCR tab hidden].
    /// </summary>
    public bool OcrTabHidden
    {
      get
      {
        return (bool)GetValue(OcrTabHiddenProperty);
      }
      set
      {
        // Equal values return early, so repeating a hide or an unhide leaves the placement
        // untouched.
        if (value == OcrTabHidden)
        {
          return;
        }
        SetValue(OcrTabHiddenProperty, value);
        // Hiding stores the current placement and switches to Hidden, and unhiding restores the
        // stored one. Example: with placement Left, hiding makes the placement Hidden and
        // remembers Left, and unhiding sets Left again. This swap runs only through this CLR
        // setter, not when the value is set by SetValue directly, as bindings do.
        if (value == true)
        {
          LastOcrTabPlacement = OcrTabPlacement;
          OcrTabPlacement = TabPlacement.Hidden;
        }
        else
        {
          OcrTabPlacement = LastOcrTabPlacement;
        }
      }
    }

    /// <summary>
    /// Gets or sets the maximum width of the OCR tab.
    /// </summary>
    [Obsolete("Use SideExpanderMaxWidth instead")]
    public double OcrTabMaxResizeWidth
    {
      // The getter reads SideExpanderMaxWidth and the setter discards its value; widths are set
      // through SideExpanderMaxWidth.
      get { return SideExpanderMaxWidth; }
      set { }
    }

    /// <summary>
    /// Gets or sets the minimum width of the OCR tab.
    /// </summary>
    [Obsolete("Use SideExpanderMinWidth instead")]
    public double OcrTabMinResizeWidth
    {
      // The getter reads SideExpanderMinWidth and the setter discards its value; widths are set
      // through SideExpanderMinWidth.
      get { return SideExpanderMinWidth; }
      set { }
    }

    /// <summary>
    /// Gets or sets the SearchTabHeader.
    /// </summary>
    /// <value>
    /// The SearchTabHeader.
    /// </value>
    public string SearchTabHeader
    {
      get { return (string)GetValue(SearchTabHeaderProperty); }
      set { SetValue(SearchTabHeaderProperty, value); }
    }

    [SuppressMessage("Maintainability", "CA1508:Vermeiden Sie nicht verwendeten Code", Justification = "SonarCloud-Bug")]
    private static object OnSearchTabPlacementSet(DependencyObject dependencyObject, object value)
    {
      var documentViewer = (DocumentViewer) dependencyObject;
      var newValue = (TabPlacement) value;
      // Unlike the other tab placements, the search placement has no hidden flag to clear; its
      // visibility comes from IsSearchTabVisible instead.
      if (!documentViewer._canOverrideRegistry)
      {
        documentViewer.ViewerSettings.SearchTabPlacement.CanOverrideRegistry = false;
      }
      documentViewer.ViewerSettings.SearchTabPlacement.Value = newValue;
      return value;
    }

    /// <summary>
    /// Called when [search tab positions changed].
    /// </summary>
    /// <param name="oldValue">The old value.</param>
    /// <param name="newValue">The new value.</param>
    protected virtual void OnSearchTabPlacementChanged(TabPlacement oldValue, TabPlacement newValue)
    {
      // The effective placement is Hidden while IsSearchTabVisible is false, but the property
      // keeps the requested value so IsSearchTabVisiblePropertyCallback can restore it. Example:
      // placement Right with the tab invisible shows nothing, and making the tab visible then
      // applies Right.
      _tabPlacementHelper.SetTabItemPlacement("SearchTab", IsSearchTabVisible ? newValue : TabPlacement.Hidden);
      // The warning message position follows the requested placement even while the tab is hidden.
      SwitchPositionSearchTabMessageOnTabPlacementChanged(newValue);
      if (TabPlacementChanged != null)
      {
        TabPlacementChanged(this, new TabPlacementChangedEventArgs("SearchTab", oldValue, newValue));
      }
      // The text and buttons are repositioned on every change; the call is passed a null sender
      // and null arguments.
      SwitchPositionSearchTextAndButtonsOnSizeChanged(null, null);
    }

    private static void OnSearchTabPlacementChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs eventArgs)
    {
      DocumentViewer documentViewer = (DocumentViewer) dependencyObject;
      documentViewer.OnSearchTabPlacementChanged((TabPlacement) eventArgs.OldValue, (TabPlacement) eventArgs.NewValue);
    }

    /// <summary>
    /// Gets or sets the position of the search tab.
    /// </summary>
    public TabPlacement SearchTabPlacement
    {
      get { return (TabPlacement) GetValue(SearchTabPlacementProperty); }
      set { SetValue(SearchTabPlacementProperty, value); }
    }

    /// <summary>
    /// Gets or sets a value indicating whether the search is enabled.
    /// </summary>
    /// <value>
    ///   <c>true</c> if search is enabled; otherwise, <c>false</c>.
    /// </value>
    public bool IsSearchEnabled
    {
      get { return (bool)GetValue(IsSearchEnabledProperty); }
      set { SetValue(IsSearchEnabledProperty, value); }
    }

    /// <summary>
    /// Gets or sets the searchTab warning message.
    /// </summary>
    /// <value>
    /// The searchTab warning message.
    /// </value>
    public string SearchTabWarningMessage
    {
      get { return (string)GetValue(SearchTabWarningMessageProperty); }
      set { SetValue(SearchTabWarningMessageProperty, value); }
    }

    private static void IsSearchTabVisiblePropertyCallback(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs dependencyPropertyChangedEventArgs)
    {
      DocumentViewer documentViewer = (DocumentViewer)dependencyObject;
      documentViewer.IsSearchTabVisiblePropertyCallback((bool)dependencyPropertyChangedEventArgs.NewValue);
    }

    private void IsSearchTabVisiblePropertyCallback(bool newValue)
    {
      // Uses the same rule as OnSearchTabPlacementChanged: a visible tab takes SearchTabPlacement
      // and an invisible one is Hidden. No TabPlacementChanged event is raised from here.
      _tabPlacementHelper.SetTabItemPlacement("SearchTab", newValue ? SearchTabPlacement : TabPlacement.Hidden);
    }

    /// <summary>
    /// Gets or sets whether the search tab should be visible.
    /// </summary>
    public bool IsSearchTabVisible
    {
      get { return (bool)GetValue(IsSearchTabVisibleProperty); }
      set { SetValue(IsSearchTabVisibleProperty, value); }
    }

    /// <summary>
    /// Called when the maximum width of the side expanders changes.
    /// </summary>
    private static void SideExpanderMaxWidthPropertyChangedCallback(DependencyObject dependencyObject,
      DependencyPropertyChangedEventArgs dependencyPropertyChangedEventArgs)
    {
      var documentViewer = (DocumentViewer)dependencyObject;
      documentViewer.SideExpanderMaxWidthPropertyChangedCallback((double)dependencyPropertyChangedEventArgs.NewValue);
    }

    private void SideExpanderMaxWidthPropertyChangedCallback(double newValue)
    {
      // Both expanders share the same maximum width. They are used without a null check, so both
      // must exist when the width changes.
      _ocrRightExpander.MaxWidth = newValue;
      _ocrViewExpander.MaxWidth = newValue;
    }

    /// <summary>
    /// Gets or sets the SideExpanderMaxWidth.
    /// </summary>
    public double SideExpanderMaxWidth
    {
      get { return (double)GetValue(SideExpanderMaxWidthProperty); }
      set { SetValue(SideExpanderMaxWidthProperty, value); }
    }

    /// <summary>
    /// Called when the minimum width of the side expanders changes.
    /// </summary>
    private static void SideExpanderMinWidthPropertyChangedCallback(DependencyObject dependencyObject,
      DependencyPropertyChangedEventArgs dependencyPropertyChangedEventArgs)
    {
      var documentViewer = (DocumentViewer)dependencyObject;
      documentViewer.SideExpanderMinWidthPropertyChangedCallback((double)dependencyPropertyChangedEventArgs.NewValue);
    }

    private void SideExpanderMinWidthPropertyChangedCallback(double newValue)
    {
      // Same rule as the maximum width: both expanders get the value, and both must exist when it
      // changes.
      _ocrRightExpander.MinWidth = newValue;
      _ocrViewExpander.MinWidth = newValue;
    }

    /// <summary>
    /// Gets or sets the minimum width of the SideExpander.
    /// </summary>
    public double SideExpanderMinWidth
    {
      get { return (double)GetValue(SideExpanderMinWidthProperty); }
      set { SetValue(SideExpanderMinWidthProperty, value); }
    }

    /// <summary>
    /// Gets or sets the ThumbnailTabHeader.
    /// </summary>
    /// <value>
    /// The ThumbnailTabHeader.
    /// </value>
    public string ThumbnailTabHeader
    {
      get { return (string)GetValue(ThumbnailTabHeaderProperty); }
      set { SetValue(ThumbnailTabHeaderProperty, value); }
    }

    [SuppressMessage("Maintainability", "CA1508:Vermeiden Sie nicht verwendeten Code", Justification = "SonarCloud-Bug")]
    private static object OnThumbnailTabPlacementSet(DependencyObject dependencyObject, object value)
    {
      var documentViewer = (DocumentViewer)dependencyObject;
      var newValue = (TabPlacement)value;
      // Same as the OCR placement callback: when not overridable, a visible placement clears
      // ThumbnailTabHidden before the value is stored in the settings.
      if (!documentViewer._canOverrideRegistry)
      {
        documentViewer.ViewerSettings.ThumbnailTabPlacement.CanOverrideRegistry = false;
        if (newValue != TabPlacement.Hidden)
        {
          // show the tab when newValue is not hidden and ignorExternalRuleset:true otherwise ignore partly set TabPlacement:"Hidden"
          documentViewer.ThumbnailTabHidden = false;
        }
      }

      documentViewer.ViewerSettings.ThumbnailTabPlacement.Value = newValue;
      return value;
    }

    /// <summary>
    /// Called when [Thumbnail tab placement changed].
    /// </summary>
    /// <param name="oldValue">The old value.</param>
    /// <param name="newValue">The new value.</param>
    protected virtual void OnThumbnailTabPlacementChanged(TabPlacement oldValue, TabPlacement newValue)
    {
      // Applied as given, Hidden included, and reported on every change.
      _tabPlacementHelper.SetTabItemPlacement("ThumbnailTab", newValue);

      TabPlacementChanged?.Invoke(this, new TabPlacementChangedEventArgs("ThumbnailTab", oldValue, newValue));
    }

    private static void OnThumbnailTabPlacementChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs eventArgs)
    {
      DocumentViewer documentViewer = (DocumentViewer)dependencyObject;
      documentViewer.OnThumbnailTabPlacementChanged((TabPlacement)eventArgs.OldValue, (TabPlacement)eventArgs.NewValue);
    }

    /// <summary>
    /// Gets or sets the default placement of the Thumbnail tab.
    /// </summary>
    public TabPlacement ThumbnailTabPlacement
    {
      get { return (TabPlacement)GetValue(ThumbnailTabPlacementProperty); }
      set { SetValue(ThumbnailTabPlacementProperty, value); }
    }

    [SuppressMessage("Maintainability", "CA1508:Vermeiden Sie nicht verwendeten Code", Justification = "SonarCloud-Bug")]
    private static object OnThumbnailTabMinimizedSet(DependencyObject dependencyObject, object value)
    {
      return value;
    }

    /// <summary>
    /// Called when [Thumbnail tab minimized changed].
    /// </summary>
    /// <param name="oldValue">The old value.</param>
    /// <param name="newValue">The new value.</param>
    protected virtual void OnThumbnailTabMinimizedChanged(bool oldValue, bool newValue)
    {
      // Skipped until the thumbnail tab item exists; a change made before that is not applied.
      if (_thumbnailTabItem == null)
      {
        return;
      }

      SetTabMinimized(_thumbnailTabItem, newValue);
    }

    private static void OnThumbnailTabMinimizedChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs eventArgs)
    {
      DocumentViewer documentViewer = (DocumentViewer)dependencyObject;
      documentViewer.OnThumbnailTabMinimizedChanged((bool)eventArgs.OldValue, (bool)eventArgs.NewValue);
    }

    /// <summary>
    /// Gets or sets a value indicating whether the Thumbnail tab is minimized.
    /// </summary>
    public bool ThumbnailTabMinimized
    {
      get { return (bool)GetValue(ThumbnailTabMinimizedProperty); }
      set { SetValue(ThumbnailTabMinimizedProperty, value); }
    }

    /// <summary>
    /// Gets or sets a value indicating whether [Thumbnail tab hidden].
    /// </summary>
    public bool ThumbnailTabHidden
    {
      // Unlike OcrTabHidden, this only stores the flag; setting it does not change
      // ThumbnailTabPlacement.
      get { return (bool)GetValue(ThumbnailTabHiddenProperty); }
      set { SetValue(ThumbnailTabHiddenProperty, value); }
    }

    [SuppressMessage("Maintainability", "CA1508:Vermeiden Sie nicht verwendeten Code", Justification = "SonarCloud-Bug")]
    private static object OnRechnungTabPlacementSet(DependencyObject dependencyObject, object value)
    {
      var documentViewer = (DocumentViewer)dependencyObject;
      var newValue = (TabPlacement)value;
      // Same as the OCR placement callback, for the invoice tab: when not overridable, a visible
      // placement clears RechnungTabHidden, and the value goes to the InvoiceTabPlacement setting.
      if (!documentViewer._canOverrideRegistry)
      {
        documentViewer.ViewerSettings.InvoiceTabPlacement.CanOverrideRegistry = false;
        if (newValue != TabPlacement.Hidden)
        {
          // show the tab when newValue is not hidden and ignorExternalRuleset:true otherwise ignore partly set TabPlacement:"Hidden"
          documentViewer.RechnungTabHidden = false;
        }
      }

      documentViewer.ViewerSettings.InvoiceTabPlacement.Value = newValue;
      return value;
    }

    /// <summary>
    /// Called when [Rechnung tab placement changed].
    /// </summary>
    /// <param name="oldValue">The old value.</param>
    /// <param name="newValue">The new value.</param>
    protected virtual void OnRechnungTabPlacementChanged(TabPlacement oldValue, TabPlacement newValue)
    {
      // While the active part has no DocumentInfo or is not an e-invoice, a change is neither
      // applied nor reported, so the tab stays hidden; with no active part at all, the placement
      // is applied. OnActiveDocumentPartChanged applies the stored value again when an e-invoice
      // part becomes active.
      if (ActiveDocumentPart != null && (ActiveDocumentPart.DocumentInfo == null || !ActiveDocumentPart.DocumentInfo.IsEInvoice))
      {
        return;
      }
      _tabPlacementHelper.SetTabItemPlacement("RechnungTab", newValue);
      TabPlacementChanged?.Invoke(this, new TabPlacementChangedEventArgs("RechnungTab", oldValue, newValue));
    }

    private static void OnRechnungTabPlacementChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs eventArgs)
    {
      DocumentViewer documentViewer = (DocumentViewer)dependencyObject;
      documentViewer.OnRechnungTabPlacementChanged((TabPlacement)eventArgs.OldValue, (TabPlacement)eventArgs.NewValue);
    }

    /// <summary>
    /// Gets or sets the RechnungTabHeader.
    /// </summary>
    /// <value>
    /// The RechnungTabHeader.
    /// </value>
    public string RechnungTabHeader
    {
      get { return (string)GetValue(RechnungTabHeaderProperty); }
      set { SetValue(RechnungTabHeaderProperty, value); }
    }

    /// <summary>
    /// Gets or sets the default placement of the Rechnung tab.
    /// </summary>
    public TabPlacement RechnungTabPlacement
    {
      get { return (TabPlacement)GetValue(RechnungTabPlacementProperty); }
      set { SetValue(RechnungTabPlacementProperty, value); }
    }

    /// <summary>
    /// Gets or sets a value indicating whether [Rechnung tab hidden].
    /// </summary>
    public bool RechnungTabHidden
    {
      // Only stores the flag; setting it does not change RechnungTabPlacement.
      get { return (bool)GetValue(RechnungTabHiddenProperty); }
      set { SetValue(RechnungTabHiddenProperty, value); }
    }

    [SuppressMessage("Maintainability", "CA1508:Vermeiden Sie nicht verwendeten Code", Justification = "SonarCloud-Bug")]
    private static object OnRechnungTabMinimizedSet(DependencyObject dependencyObject, object value)
    {
      return value;
    }

    /// <summary>
    /// Called when [Rechnung tab minimized changed].
    /// </summary>
    /// <param name="oldValue">The old value.</param>
    /// <param name="newValue">The new value.</param>
    protected virtual void OnRechnungTabMinimizedChanged(bool oldValue, bool newValue)
    {
      // Skipped until the invoice tab item exists; a change made before that is not applied.
      if (_rechnungTabItem == null)
      {
        return;
      }

      SetTabMinimized(_rechnungTabItem, newValue);
    }

    private static void OnRechnungTabMinimizedChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs eventArgs)
    {
      DocumentViewer documentViewer = (DocumentViewer)dependencyObject;
      documentViewer.OnRechnungTabMinimizedChanged((bool)eventArgs.OldValue, (bool)eventArgs.NewValue);
    }

    /// <summary>
    /// Gets or sets a value indicating whether the Rechnung tab is minimized.
    /// </summary>
    public bool RechnungTabMinimized
    {
      get { return (bool)GetValue(RechnungTabMinimizedProperty); }
      set { SetValue(RechnungTabMinimizedProperty, value); }
    }

    [SuppressMessage("Maintainability", "CA1508:Vermeiden Sie nicht verwendeten Code", Justification = "SonarCloud-Bug")]
    private static object OnAttachmentTabPlacementSet(DependencyObject dependencyObject, object value)
    {
      var documentViewer = (DocumentViewer)dependencyObject;
      var newValue = (TabPlacement)value;
      // Same as the OCR placement callback, for the attachment tab and its AttachmentTabHidden
      // flag.
      if (!documentViewer._canOverrideRegistry)
      {
        documentViewer.ViewerSettings.AttachmentTabPlacement.CanOverrideRegistry = false;
        if (newValue != TabPlacement.Hidden)
        {
          // show the tab when newValue is not hidden and ignorExternalRuleset:true otherwise ignore partly set TabPlacement:"Hidden"
          documentViewer.AttachmentTabHidden = false;
        }
      }

      documentViewer.ViewerSettings.AttachmentTabPlacement.Value = newValue;
      return value;
    }

    /// <summary>
    /// Called when [Attachment tab placement changed].
    /// </summary>
    /// <param name="oldValue">The old value.</param>
    /// <param name="newValue">The new value.</param>
    protected virtual void OnAttachmentTabPlacementChanged(TabPlacement oldValue, TabPlacement newValue)
    {
      // Without a document the tab is placed Hidden, while the event still reports the requested
      // placement. Example: setting Left with no document gives a hidden tab and an event from the
      // old value to Left.
      _tabPlacementHelper.SetTabItemPlacement("AttachmentTab", ActiveDocument == null ? TabPlacement.Hidden : newValue);
      TabPlacementChanged?.Invoke(this, new TabPlacementChangedEventArgs("AttachmentTab", oldValue, newValue));
    }

    private static void OnAttachmentTabPlacementChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs eventArgs)
    {
      DocumentViewer documentViewer = (DocumentViewer)dependencyObject;
      documentViewer.OnAttachmentTabPlacementChanged((TabPlacement)eventArgs.OldValue, (TabPlacement)eventArgs.NewValue);
    }

    /// <summary>
    /// Gets or sets the AttachmentTabHeader.
    /// </summary>
    /// <value>
    /// The AttachmentTabHeader.
    /// </value>
    public string AttachmentTabHeader
    {
      get { return (string)GetValue(AttachmentTabHeaderProperty); }
      set { SetValue(AttachmentTabHeaderProperty, value); }
    }

    /// <summary>
    /// Gets or sets the default placement of the Attachment tab.
    /// </summary>
    public TabPlacement AttachmentTabPlacement
    {
      get { return (TabPlacement)GetValue(AttachmentTabPlacementProperty); }
      set { SetValue(AttachmentTabPlacementProperty, value); }
    }

    [SuppressMessage("Maintainability", "CA1508:Vermeiden Sie nicht verwendeten Code", Justification = "SonarCloud-Bug")]
    private static object OnAttachmentTabMinimizedSet(DependencyObject dependencyObject, object value)
    {
      return value;
    }

    /// <summary>
    /// Called when [Attachment tab minimized changed].
    /// </summary>
    /// <param name="oldValue">The old value.</param>
    /// <param name="newValue">The new value.</param>
    protected virtual void OnAttachmentTabMinimizedChanged(bool oldValue, bool newValue)
    {
      // Skipped until the attachment tab item exists; a change made before that is not applied.
      if (_attachmentTabItem == null)
      {
        return;
      }

      SetTabMinimized(_attachmentTabItem, newValue);
    }

    private static void OnAttachmentTabMinimizedChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs eventArgs)
    {
      DocumentViewer documentViewer = (DocumentViewer)dependencyObject;
      documentViewer.OnAttachmentTabMinimizedChanged((bool)eventArgs.OldValue, (bool)eventArgs.NewValue);
    }

    /// <summary>
    /// Gets or sets a value indicating whether the Attachment tab is minimized.
    /// </summary>
    public bool AttachmentTabMinimized
    {
      get { return (bool)GetValue(AttachmentTabMinimizedProperty); }
      set { SetValue(AttachmentTabMinimizedProperty, value); }
    }

    /// <summary>
    /// Gets or sets a value indicating whether [Attachment tab hidden].
    /// </summary>
    public bool AttachmentTabHidden
    {
      // Only stores the flag; setting it does not change AttachmentTabPlacement.
      get { return (bool)GetValue(AttachmentTabHiddenProperty); }
      set { SetValue(AttachmentTabHiddenProperty, value); }
    }

    /// <summary>
    /// Gets or sets the visibility of the status bar.
    /// </summary>
    public Visibility StatusBarVisibility
    {
      get { return (Visibility)GetValue(StatusBarVisibilityProperty); }
      set { SetValue(StatusBarVisibilityProperty, value); }
    }
  }
}
