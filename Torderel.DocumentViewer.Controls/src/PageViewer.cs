/*
 * Shows document pages inside a templated ScrollViewer and keeps the active page, the selected
 * item and the zoom ratio in step. Vertical offsets are treated as page units, so a scroll
 * position maps straight to a page index. User scrolling reaches ScrollBarScroll, which derives
 * the active page from the offset. The _forcedScroll and _forcedZoom flags stop scrolls and zooms
 * made by code from feeding back there or switching off the fit modes. FitPage sets the zoom for
 * fit-to-width or fit-to-page and reruns on size changes. Completed region selections are cropped
 * from the page image and raised as ImageSelectionCompleted.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media.Imaging;
using System.Windows.Threading;
using Torderel.DocumentViewer.Controls.EventArgsClass;
using Torderel.DocumentViewer.Controls.Utils;
using Torderel.DocumentViewer.Contracts;
using Torderel.DocumentViewer.Contracts.Controls;
using Torderel.DocumentViewer.Contracts.RealTimeTracing;
using Torderel.DocumentViewer.Model;
using Torderel.DocumentViewer.Utils;
using Torderel.DocumentViewer.Utils.Extensions;

namespace Torderel.DocumentViewer.Controls
{
  using Contracts.Enums;

  using Torderel.DocumentViewer.Contracts.Interfaces;

  using BitmapSourceExtensions = Torderel.DocumentViewer.Utils.Extensions.BitmapSourceExtensions;
  using DataTemplateSelector = Torderel.DocumentViewer.Controls.Utils.DataTemplateSelector;
  using OpCodes = Torderel.DocumentViewer.OpCodes;

  /// <summary>
  ///   Represents a PageViewer Control.
  /// </summary>
  public class PageViewer : ItemsControl
  {
    /// <summary>
    ///   Used to detect is ImageSelection mode is on or off.
    /// </summary>
    public static readonly DependencyProperty IsInImageSelectionModeProperty =
        DependencyProperty.Register(
        "IsInImageSelectionMode",
        typeof(bool),
        typeof(PageViewer),
        new PropertyMetadata(false));

    /// <summary>
    ///   Used to detect if a selection is active.
    /// </summary>
    public static readonly DependencyProperty IsSelectingProperty =
        DependencyProperty.Register(
        "IsSelecting",
        typeof(bool),
        typeof(PageViewer),
        new PropertyMetadata(false));

    /// <summary>
    ///   Used to detect is FullTextSelection mode is on or off.
    /// </summary>
    public static readonly DependencyProperty IsInFullTextSelectionModeProperty =
        DependencyProperty.Register(
        "IsInFullTextSelectionMode",
        typeof(bool),
        typeof(PageViewer),
        new PropertyMetadata(false));

    /// <summary>
    ///   Allows to select the data template for the generation accordingly of PageViewerItem
    /// </summary>
    public static readonly DependencyProperty PageViewerItemTemplateSelectorProperty =
        DependencyProperty.Register(
        "PageViewerItemTemplateSelector",
        typeof(DataTemplateSelector),
        typeof(PageViewer),
        new PropertyMetadata(
            null, OnPageViewerItemTemplateSelectorChanged));

    /// <summary>
    ///   The property for SelectedItem
    /// </summary>
    public static readonly DependencyProperty SelectedItemProperty =
        DependencyProperty.Register(
        "SelectedItem",
        typeof(object),
        typeof(PageViewer),
        new PropertyMetadata(
            null, OnSelectedItemChanged));

    /// <summary>
    ///   The property for the RotationAnglePropertyPath
    /// </summary>
    public static readonly DependencyProperty RotationAnglePropertyPathProperty =
        DependencyProperty.Register(
        "RotationAnglePropertyPath",
        typeof(string),
        typeof(PageViewer),
        new PropertyMetadata(
            null, OnRotationAnglePropertyPathChanged));

    /// <summary>
    ///   The property for the IsHotSpotNavigationEnabled
    /// </summary>
    public static readonly DependencyProperty IsHotSpotNavigationEnabledProperty =
        DependencyProperty.Register(
        "IsHotSpotNavigationEnabled",
        typeof(bool),
        typeof(PageViewer),
        new PropertyMetadata(true));

    /// <summary>
    ///   The property for the ZoomRatio
    /// </summary>
    public static readonly DependencyProperty ZoomRatioProperty =
        DependencyProperty.Register(
        "ZoomRatio",
        typeof(double),
        typeof(PageViewer),
        new PropertyMetadata(
            0.5, OnZoomRatioChanged));

    /// <summary>
    ///   The property for the IsFitToPageEnabled
    /// </summary>
    public static readonly DependencyProperty IsFitToPageEnabledProperty =
        DependencyProperty.Register(
        "IsFitToPageEnabled",
        typeof(bool),
        typeof(PageViewer),
        new PropertyMetadata(
            false, OnIsFitToPageEnabledChanged));

    /// <summary>
    ///   The property for the IsFitToWidthEnabled
    /// </summary>
    public static readonly DependencyProperty IsFitToWidthEnabledProperty =
        DependencyProperty.Register(
        "IsFitToWidthEnabled",
        typeof(bool),
        typeof(PageViewer),
        new PropertyMetadata(
            false, OnIsFitToWidthEnabledChanged));

    /// <summary>
    ///   The active page binding property
    /// </summary>
    public static readonly DependencyProperty ActivePageProperty =
        DependencyProperty.Register(
        "ActivePage",
        typeof(object),
        typeof(PageViewer),
        new PropertyMetadata(
            null, OnActivePageChanged));

    /// <summary>
    ///   The active page index binding property
    /// </summary>
    public static readonly DependencyProperty ActivePageIndexProperty =
        DependencyProperty.Register(
        "ActivePageIndex",
        typeof(int),
        typeof(PageViewer),
        new PropertyMetadata(
            0, OnActivePageIndexChanged));

    /// <summary>
    ///   The selected marker binding property
    /// </summary>
    public static readonly DependencyProperty SelectedMarkerProperty =
        DependencyProperty.Register(
        "SelectedMarker",
        typeof(object),
        typeof(PageViewer),
        new PropertyMetadata(
            null, OnSelectedMarkerChanged));

    /// <summary>
    /// Maps each item to its realized PageViewerItem. Entries are added in
    /// PrepareContainerForItemOverride and removed in ClearContainerForItemOverride, so only
    /// realized items can be found here. FitPage and OnSelectedItemChanged therefore skip, without
    /// error, any item whose container does not exist at the moment.
    /// </summary>
    private readonly Dictionary<object, PageViewerItem> _containerItems = new Dictionary<object, PageViewerItem>();
    /// <summary>
    /// Containers whose SizeChanged is hooked so that a change in page size triggers a new fit.
    /// FitPage clears this list before adding the selected container, so in practice it holds at
    /// most that one container.
    /// </summary>
    private readonly List<PageViewerItem> _sizeMonitoredContainers = new List<PageViewerItem>();
    /// <summary>
    /// Remembers the changeOffset argument of the last fit-to-page pass. FitToPageCompleted runs
    /// later, after the animation, and reads it to decide whether it may scroll back to the active
    /// page.
    /// </summary>
    private bool _fitToPageChangesOffset;

    /// <summary>
    /// True while FitToPageCompleted is subscribed to the ScrollCanvas AnimationCompleted event. It
    /// prevents a double subscription. While it is set, ScrollBarScroll ignores offset changes, so
    /// an animated fit does not move the active page halfway through.
    /// </summary>
    private bool _fitToPageCompletedAdded;
    /// <summary>
    /// Set while the offset is changed by code, in OnActivePageIndexChanged and in
    /// ScrollBarScroll's own updates. ScrollBarScroll then does not derive the active page from a
    /// position the user did not choose. OnActivePageIndexChanged clears it through the dispatcher
    /// at Input priority.
    /// </summary>
    private bool _forcedScroll;
    /// <summary>
    /// Set around zoom changes made by code, in ApplyZoomLevel and FitPage. OnZoomRatioChanged then
    /// leaves the fit modes on, and ScrollBarScroll returns early. Every exit path of FitPage
    /// resets it to false.
    /// </summary>
    private bool _forcedZoom;
    /// <summary>
    /// The template part named "ScrollViewer". It is null until OnApplyTemplate finds it, and many
    /// methods return early while it is null.
    /// </summary>
    private ScrollViewer _scrollViewer;

    /// <summary>
    ///   Initializes a new instance of the PageViewer class .
    /// </summary>
    public PageViewer()
    {
      this.DefaultStyleKey = typeof(PageViewer);
      // Keyboard shortcuts are handled on KeyUp rather than KeyDown, so each release of a key
      // gives exactly one zoom step or one jump.
      this.KeyUp += PageViewerKeyUp;
    }

    /// <summary>
    ///   Occurs when the active page changed.
    /// </summary>
    public event EventHandler<ActivePageChangedEventArgs> ActivePageChanged;

    /// <summary>
    ///   Occurs when an image selection on a page has been completed.
    /// </summary>
    public event EventHandler<ImageSelectionCompletedEventArgs> ImageSelectionCompleted;

    /// <summary>
    ///   Gets a value if the PageViewer is in image selection mode
    /// </summary>
    public bool IsInImageSelectionMode
    {
      get { return (bool)this.GetValue(IsInImageSelectionModeProperty); }
      set { this.SetValue(IsInImageSelectionModeProperty, value); }
    }

    /// <summary>
    ///   Gets a value if the PageViewer is in selecting
    /// </summary>
    public bool IsSelecting
    {
      get { return (bool)this.GetValue(IsSelectingProperty); }
      set { this.SetValue(IsSelectingProperty, value); }
    }

    /// <summary>
    ///   Gets a value if the PageViewer is in full text selection mode.
    /// </summary>
    public bool IsInFullTextSelectionMode
    {
      get { return (bool)this.GetValue(IsInFullTextSelectionModeProperty); }
      set { this.SetValue(IsInFullTextSelectionModeProperty, value); }
    }

    /// <summary>
    ///   Allows to select the data template for the generation accordingly of PageViewerItem
    /// </summary>
    public DataTemplateSelector PageViewerItemTemplateSelector
    {
      get { return (DataTemplateSelector)this.GetValue(PageViewerItemTemplateSelectorProperty); }
      set { this.SetValue(PageViewerItemTemplateSelectorProperty, value); }
    }

    /// <summary>
    ///   Gets called when [select item template changed].
    /// </summary>
    /// <param name="oldValue">The old value.</param>
    /// <param name="newValue">The new value.</param>
    protected virtual void OnPageViewerItemTemplateSelectorChanged(
        DataTemplateSelector oldValue, DataTemplateSelector newValue)
    {
      // Clearing the selector keeps the templates already applied to realized containers; only a
      // non-null selector triggers a new template choice.
      if (newValue == null)
      {
        return;
      }

      // Only containers that exist now are updated. Containers created later get their template
      // from the selector in PrepareContainerForItemOverride.
      foreach (var pageViewerItem in _containerItems.Values)
      {
        pageViewerItem.ContentTemplate = newValue.SelectTemplate(pageViewerItem.Content, pageViewerItem);
      }
    }

    /// <summary>
    ///   Called when item template selector changed.
    /// </summary>
    /// <param name="dependencyObject">The dependency object.</param>
    /// <param name="eventArgs">The <see cref="DependencyPropertyChangedEventArgs" /> instance containing the event data.</param>
    private static void OnPageViewerItemTemplateSelectorChanged(
        DependencyObject dependencyObject,
        DependencyPropertyChangedEventArgs eventArgs)
    {
      var pageViewer = (PageViewer)dependencyObject;
      pageViewer.OnPageViewerItemTemplateSelectorChanged(
            (DataTemplateSelector)eventArgs.OldValue, (DataTemplateSelector)eventArgs.NewValue);
    }

    /// <summary>
    ///   Gets or sets the selected item.
    /// </summary>
    public object SelectedItem
    {
      get { return GetValue(SelectedItemProperty); }
      set { SetValue(SelectedItemProperty, value); }
    }

    /// <summary>
    ///   Called when the selected item changed.
    /// </summary>
    /// <param name="oldValue">The old value.</param>
    /// <param name="newValue">The new value.</param>
    protected virtual void OnSelectedItemChanged(object oldValue, object newValue)
    {
      // The container is found with a linear scan that compares keys by reference (== on object),
      // not with a dictionary lookup. An item that is equal but not identical is not matched.
      if (oldValue != null)
      {
        var itemContainer =
         _containerItems.Where(
            itemContainerPair =>
            itemContainerPair.Key
            == oldValue).Select(itemContainerPair => itemContainerPair.Value).FirstOrDefault();

        // The old item may already have been virtualized away; then there is no container left to
        // deselect.
        if (itemContainer != null)
        {
          itemContainer.IsSelected = false;
        }
      }

      if (newValue != null)
      {
        var itemContainer =
         _containerItems.Where(
            itemContainerPair =>
            itemContainerPair.Key
            == newValue).Select(itemContainerPair => itemContainerPair.Value).FirstOrDefault();

        if (itemContainer != null)
        {
          itemContainer.IsSelected = true;
        }

        // Every non-null selection runs an animated fit. The offset only moves to the selected
        // page while the scroll canvas does not report IsPressed, so a selection made while
        // pressing does not scroll the page from under the pointer.
        if (_scrollViewer == null)
        {
          return;
        }

        this.FitPage(true, !_scrollViewer.GetScrollCanvas().IsPressed);
        if (this.IsFitToPageEnabled && !_scrollViewer.GetScrollCanvas().IsPressed)
        {
          // In fit-to-page mode the canvas ignores mouse events until the dispatcher runs the
          // queued Normal-priority callback that turns them back on. Mouse input that arrives
          // while the fit is being applied is therefore dropped.
          _scrollViewer.GetScrollCanvas().IgnoreMouseEvents = true;
          this.Dispatcher.BeginInvoke(DispatcherPriority.Normal, new Action(() => { _scrollViewer.GetScrollCanvas().IgnoreMouseEvents = false; }));
        }
      }
    }

    /// <summary>
    ///   called when the SelectedItem changed.
    /// </summary>
    /// <param name="dependencyObject">The dependency object.</param>
    /// <param name="eventArgs">The <see cref="DependencyPropertyChangedEventArgs" /> instance containing the event data.</param>
    private static void OnSelectedItemChanged(
        DependencyObject dependencyObject,
        DependencyPropertyChangedEventArgs eventArgs)
    {
      var pageViewer = (PageViewer)dependencyObject;
      pageViewer.OnSelectedItemChanged(eventArgs.OldValue, eventArgs.NewValue);
    }

    /// <summary>
    ///   Gets or sets the rotation angle path. The value is bound to all child items inside the items collection.
    /// </summary>
    public string RotationAnglePropertyPath
    {
      get { return (string)this.GetValue(RotationAnglePropertyPathProperty); }
      set { this.SetValue(RotationAnglePropertyPathProperty, value); }
    }

    /// <summary>
    ///   Called when RotationAnglePropertyPath changed.
    /// </summary>
    /// <param name="oldValue">The old value.</param>
    /// <param name="newValue">The new value.</param>
    protected virtual void OnRotationAnglePropertyPathChanged(string oldValue, string newValue)
    {
      // Updates all realized containers. A non-empty new path rebinds RotationAngle against each
      // container's DataContext. An empty new path clears the value only if a path was set before,
      // so a null-to-empty change leaves values that were set directly untouched.
      foreach (var pageViewerItem in _containerItems.Values)
      {
        if (!string.IsNullOrEmpty(newValue))
        {
          // RotationAnglePropertyPath already holds newValue at this point, so the binding uses
          // the new path.
          pageViewerItem.SetBinding(
              PageViewerItem.RotationAngleProperty,
              new Binding(this.RotationAnglePropertyPath));
        }
        else if (!string.IsNullOrEmpty(oldValue))
        {
          pageViewerItem.ClearValue(PageViewerItem.RotationAngleProperty);
        }
      }
    }

    /// <summary>
    ///   Called when RotationAnglePropertyPath changed.
    /// </summary>
    /// <param name="dependencyObject">The dependency object.</param>
    /// <param name="eventArgs">The <see cref="DependencyPropertyChangedEventArgs" /> instance containing the event data.</param>
    private static void OnRotationAnglePropertyPathChanged(
        DependencyObject dependencyObject,
        DependencyPropertyChangedEventArgs eventArgs)
    {
      var pageViewer = (PageViewer)dependencyObject;
      pageViewer.OnRotationAnglePropertyPathChanged((string)eventArgs.OldValue, (string)eventArgs.NewValue);
    }

    /// <summary>
    ///   Gets or sets a value indicating if hotspots navigaion is enables.
    /// </summary>
    public bool IsHotSpotNavigationEnabled
    {
      get { return (bool)this.GetValue(IsHotSpotNavigationEnabledProperty); }
      set { this.SetValue(IsHotSpotNavigationEnabledProperty, value); }
    }

    /// <summary>
    ///   Gets or sets the current zoom ratio.
    /// </summary>

    public double ZoomRatio
    {
      get { return (double)this.GetValue(ZoomRatioProperty); }
      set { this.SetValue(ZoomRatioProperty, value); }
    }

    /// <summary>
    ///   Forces a zoom even with IsFitToPage or IsFitToWidth enabled
    /// </summary>
    /// <param name="zoomLevel">The zoom level.</param>
    public void ApplyZoomLevel(double zoomLevel)
    {
      // The change callback runs inside the SetValue call, so OnZoomRatioChanged sees the flag and
      // keeps the fit modes on. Example: ApplyZoomLevel(2) with fit-to-width on leaves
      // IsFitToWidthEnabled true while the zoom is 2. The next FitPage, for example on a resize,
      // replaces the zoom with the fitted value.
      _forcedZoom = true;
      this.ZoomRatio = zoomLevel;
      _forcedZoom = false;
    }

    /// <summary>
    ///   Called when zoom ratio changed.
    /// </summary>
    /// <param name="oldValue">The old value.</param>
    /// <param name="newValue">The new value.</param>
    protected virtual void OnZoomRatioChanged(double oldValue, double newValue)
    {
      // Without _forcedZoom, any zoom change from the user or a binding turns both fit modes off,
      // so a manual zoom takes priority over fitting.
      if (!_forcedZoom)
      {
        this.IsFitToWidthEnabled = false;
        this.IsFitToPageEnabled = false;
      }

      // Every change is mirrored and saved, whether or not it was forced.
      this.SaveZoomRatio();

      // Recomputes the active page, because a new zoom changes how many pages fit the viewport.
      // ScrollBarScroll never reads its arguments, so null is passed for both. While _forcedZoom
      // is set it returns at once.
      ScrollBarScroll(null, null);
    }

    /// <summary>
    ///   Called when zoom ratio changed.
    /// </summary>
    /// <param name="dependencyObject">The dependency object.</param>
    /// <param name="eventArgs">The <see cref="DependencyPropertyChangedEventArgs" /> instance containing the event data.</param>
    private static void OnZoomRatioChanged(
        DependencyObject dependencyObject,
        DependencyPropertyChangedEventArgs eventArgs)
    {
      var pageViewer = (PageViewer)dependencyObject;
      pageViewer.OnZoomRatioChanged((double)eventArgs.OldValue, (double)eventArgs.NewValue);
    }

    /// <summary>
    ///   Saves the current zoom level.
    /// </summary>
    private void SaveZoomRatio()
    {
      // Without a DocumentViewer ancestor in the visual tree, the zoom is neither mirrored to it
      // nor saved.
      var documentViewer = this.GetVisualAncestor<DocumentViewer>();
      if (documentViewer != null)
      {
        var canOverrideMainZoomLevel = documentViewer.ViewerSettings.MainZoomLevel.CanOverrideRegistry;

        documentViewer.MainZoomLevel = this.ZoomRatio;

        // Changes in the zoom level shall be written into the registry only if the viewer supports it.
        if (canOverrideMainZoomLevel)
        {
          // Written with the invariant culture, so a ratio of 1.5 is stored as "1.5" whatever the
          // UI culture is.
          SettingsManager.SaveSetting("MainZoomLevel", this.ZoomRatio.ToString(CultureInfo.InvariantCulture));
        }
      }
    }

    /// <summary>
    ///   Gets or sets a value indicating whether Fit page is enabled.
    /// </summary>
    public bool IsFitToPageEnabled
    {
      get { return (bool)this.GetValue(IsFitToPageEnabledProperty); }
      set { this.SetValue(IsFitToPageEnabledProperty, value); }
    }

    /// <summary>
    ///   Called when [is fit to page enabled changed].
    /// </summary>
    /// <param name="oldValue">if set to <c>true</c> [old value].</param>
    /// <param name="newValue">if set to <c>true</c> [new value].</param>
    protected virtual void OnIsFitToPageEnabledChanged(bool oldValue, bool newValue)
    {
      // Switching fit-to-page off does nothing else: the current zoom stays as it is.
      if (!newValue)
      {
        return;
      }

      // The two fit modes exclude each other. Setting the other one to false re-enters its change
      // handler, which returns at once for false.
      if (this.IsFitToWidthEnabled)
      {
        this.IsFitToWidthEnabled = false;
      }

      // Fits with animation and scrolls to the selected page.
      this.FitPage(true, true);
    }

    /// <summary>
    ///   Called when [is fit to page enabled changed].
    /// </summary>
    /// <param name="dependencyObject">The dependency object.</param>
    /// <param name="eventArgs">The <see cref="DependencyPropertyChangedEventArgs" /> instance containing the event data.</param>
    private static void OnIsFitToPageEnabledChanged(
        DependencyObject dependencyObject,
        DependencyPropertyChangedEventArgs eventArgs)
    {
      var pageViewer = (PageViewer)dependencyObject;
      pageViewer.OnIsFitToPageEnabledChanged((bool)eventArgs.OldValue, (bool)eventArgs.NewValue);
    }

    /// <summary>
    ///   Gets or sets a value indicating whether FitToWidth is enabled.
    /// </summary>
    public bool IsFitToWidthEnabled
    {
      get { return (bool)this.GetValue(IsFitToWidthEnabledProperty); }
      set { this.SetValue(IsFitToWidthEnabledProperty, value); }
    }

    /// <summary>
    ///   Called when if fit to width enabled changed.
    /// </summary>
    /// <param name="oldValue">if set to <c>true</c> [old value].</param>
    /// <param name="newValue">if set to <c>true</c> [new value].</param>
    protected virtual void OnIsFitToWidthEnabledChanged(bool oldValue, bool newValue)
    {
      // Switching fit-to-width off keeps the current zoom.
      if (!newValue)
      {
        return;
      }

      if (this.IsFitToPageEnabled)
      {
        this.IsFitToPageEnabled = false;
      }

      // Fit-to-width animates the zoom but leaves the vertical offset where it is.
      this.FitPage(true, false);
    }

    /// <summary>
    ///   Called when is fit to width changed.
    /// </summary>
    /// <param name="dependencyObject">The dependency object.</param>
    /// <param name="eventArgs">The <see cref="DependencyPropertyChangedEventArgs" /> instance containing the event data.</param>
    private static void OnIsFitToWidthEnabledChanged(
        DependencyObject dependencyObject,
        DependencyPropertyChangedEventArgs eventArgs)
    {
      var pageViewer = (PageViewer)dependencyObject;
      pageViewer.OnIsFitToWidthEnabledChanged((bool)eventArgs.OldValue, (bool)eventArgs.NewValue);
    }

    /// <summary>
    ///   Gets or sets the active page.
    /// </summary>
    public object ActivePage
    {
      get { return GetValue(ActivePageProperty); }
      set { SetValue(ActivePageProperty, value); }
    }

    /// <summary>
    ///   Called when [active page changed].
    /// </summary>
    /// <param name="oldValue">The old value.</param>
    /// <param name="newValue">The new value.</param>
    protected virtual void OnActivePageChanged(object oldValue, object newValue)
    {
      // A null active page leaves ActivePageIndex unchanged. An item that is not in Items gives an
      // index of -1, which OnActivePageIndexChanged ignores.
      if (newValue != null)
      {
        this.ActivePageIndex = this.Items.IndexOf(newValue);
      }

      // Raised with the current value on every change, null included.
      this.RaiseActivePageChangedEvent(this.ActivePage);

      // The selection follows the active page. This runs OnSelectedItemChanged, which marks the
      // container as selected and fits the page.
      this.SelectedItem = newValue;
    }

    /// <summary>
    ///   Called when [active page changed].
    /// </summary>
    /// <param name="dependencyObject">The dependency object.</param>
    /// <param name="eventArgs">The <see cref="DependencyPropertyChangedEventArgs" /> instance containing the event data.</param>
    private static void OnActivePageChanged(
        DependencyObject dependencyObject,
        DependencyPropertyChangedEventArgs eventArgs)
    {
      var pageViewer = (PageViewer)dependencyObject;
      pageViewer.OnActivePageChanged(eventArgs.OldValue, eventArgs.NewValue);
    }

    /// <summary>
    ///   Gets or sets the index of the active page.
    /// </summary>
    public int ActivePageIndex
    {
      get { return (int)GetValue(ActivePageIndexProperty); }
      set { SetValue(ActivePageIndexProperty, value); }
    }

    /// <summary>
    ///   Called when [active page index changed].
    /// </summary>
    /// <param name="oldValue">The old value.</param>
    /// <param name="newValue">The new value.</param>
    protected virtual void OnActivePageIndexChanged(int oldValue, int newValue)
    {
      // A negative index or a missing ScrollViewer leaves the view alone. Offsets are compared
      // directly with page indices: an offset of 3.5 means the viewport top is halfway down the
      // page with index 3.
      if (newValue < 0 || _scrollViewer == null)
      {
        return;
      }

      this._forcedScroll = true;
      // When the page starts above the viewport, it is scrolled so that its top meets the viewport
      // top.
      if (newValue < _scrollViewer.VerticalOffset)
      {
        _scrollViewer.ScrollToVerticalOffset(newValue, true, false);
      }
      else if (newValue + 1 > _scrollViewer.VerticalOffset + _scrollViewer.ViewportHeight)
      {
        // In this case the viewport is less than a page in height, so we try to combine the page index with the viewport:
        // This will avoid a blank area above + below the selected page!
        if (_scrollViewer.ViewportHeight <= 1 || (_scrollViewer.ViewportHeight + newValue) < _scrollViewer.ExtentHeight)
        {
          // Example with extent 10 and viewport 2.5: index 5 gives 7.5 < 10, so offset 5 puts the
          // page at the top. A viewport of at most one page always aligns the page top.
          _scrollViewer.ScrollToVerticalOffset(newValue, true, false);
        }
        else
        {
          // Aligns the page bottom with the viewport bottom. Example with extent 10, viewport 2.5
          // and index 8: offset 8 - 2.5 + 1 = 6.5 shows the range 6.5 to 9, and page 8 ends at 9.
          // A page that is already fully visible causes no scroll at all.
          _scrollViewer.ScrollToVerticalOffset((newValue - _scrollViewer.ViewportHeight) + 1, true, false);
        }
      }

      // Re-raise the setter, hence force SelectedItem scrolling to visible area
      if (this.Items.Count > this.ActivePageIndex)
      {
        // The guard prevents an out-of-range index. The assignment has an effect only when the
        // index was set without going through ActivePage, because WPF raises no change callback
        // for an equal value.
        this.ActivePage = this.Items[this.ActivePageIndex];
      }

      // Reset scroll flag once input has been processed, so the ScrollBarScroll event doesn't recalculate the active page
      // since this concerns to the calculated page corresponding of the current scroll position and not necessarily to the selected one by the user.
      this.Dispatcher.BeginInvoke(DispatcherPriority.Input, new Action(() => { this._forcedScroll = false; }));
    }

    /// <summary>
    ///   Called when [active page index changed].
    /// </summary>
    /// <param name="dependencyObject">The dependency object.</param>
    /// <param name="eventArgs">The <see cref="DependencyPropertyChangedEventArgs" /> instance containing the event data.</param>
    private static void OnActivePageIndexChanged(
        DependencyObject dependencyObject,
        DependencyPropertyChangedEventArgs eventArgs)
    {
      var pageViewer = (PageViewer)dependencyObject;
      pageViewer.OnActivePageIndexChanged((int)eventArgs.OldValue, (int)eventArgs.NewValue);
    }

    /// <summary>
    ///   Called when [selected marker changed].
    /// </summary>
    /// <param name="d">The dependency object.</param>
    /// <param name="e">The event arguments.</param>
    private static void OnSelectedMarkerChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
      var viewer = (PageViewer)d;
      // Values that are not an IMarker arrive as null and are ignored.
      viewer.OnSelectedMarkerChanged(e.NewValue as IMarker);
    }

    /// <summary>
    ///   Called when [selected marker changed].
    /// </summary>
    /// <param name="newMarker">The new marker.</param>
    private void OnSelectedMarkerChanged(IMarker newMarker)
    {
      if (newMarker == null)
      {
        return;
      }

      // A linear search over the IPage items finds the first page whose Markers or SearchMarkers
      // contains the marker. Items that are not IPage are skipped. A marker found on no page
      // changes nothing.
      var page =
          this.Items.OfType<IPage>().Where(
              item => item.Markers.Contains(newMarker) || item.SearchMarkers.Contains(newMarker))
              .FirstOrDefault();

      if (page != null)
      {
        this.ActivePage = page;
        // The scroll happens after a 250 ms timer, in ScrollToPointWithDelay, once the page has
        // become active.
        this.ScrollMarkerIntoView(page, newMarker);
        if (this.IsHotSpotNavigationEnabled)
        {
          this.IsFitToPageEnabled = false;
          this.IsFitToWidthEnabled = false;
          // Setting the attached ScrollCanvas zoom ratio on this control reaches ZoomRatio through
          // the two-way binding created in OnApplyTemplate. Hotspot navigation therefore always
          // ends at zoom 1.5 with both fit modes off.
          ScrollCanvas.SetZoomRatio(this, 1.5);
        }
      }
    }

    /// <summary>
    ///   Gets or sets the selected marker.
    /// </summary>
    /// <value>The selected marker.</value>
    public object SelectedMarker
    {
      get { return GetValue(SelectedMarkerProperty); }
      set { SetValue(SelectedMarkerProperty, value); }
    }

    /// <summary>
    ///   Called when items changed.
    /// </summary>
    /// <param name="e">The <see cref="NotifyCollectionChangedEventArgs" /> instance containing the event data.</param>
    protected override void OnItemsChanged(NotifyCollectionChangedEventArgs e)
    {
      base.OnItemsChanged(e);

      // Only when an ItemsSource is used and the active page itself was removed, the index is
      // clamped to the last remaining item. Example: 5 pages, active index 4 removed, 4 left, so
      // the index becomes min(4, 3) = 3. Removing the only page gives -1, which
      // OnActivePageIndexChanged ignores.
      if (this.ItemsSource != null && e.OldItems != null && this.ActivePage != null && e.OldItems.Contains(this.ActivePage))
      {
        this.ActivePageIndex = Math.Min(this.ActivePageIndex, this.ItemsSource.Count() - 1);
      }
    }

    /// <summary>
    ///   Called when the template is applied.
    /// </summary>
    public override void OnApplyTemplate()
    {
      base.OnApplyTemplate();
      // Handlers on a previous template's scroll viewer are removed first, so applying the
      // template again does not leave the old viewer calling into this control. The scroll bar
      // handlers were attached in ScrollViewerLoaded.
      if (_scrollViewer != null)
      {
        foreach (var scrollBar in _scrollViewer.GetVisualDescendents<ScrollBar>())
        {
          scrollBar.ValueChanged -= ScrollBarScroll;
        }

        _scrollViewer.SizeChanged -= ScrollViewerSizeChanged;
        _scrollViewer.Loaded -= ScrollViewerLoaded;
      }

      this._scrollViewer = this.GetTemplateChild("ScrollViewer") as ScrollViewer;

      if (_scrollViewer != null)
      {
        // Loaded is needed because the scroll bars are visual descendants that exist only after
        // the viewer's own template is applied.
        _scrollViewer.Loaded += ScrollViewerLoaded;
        _scrollViewer.SizeChanged += ScrollViewerSizeChanged;

        // Links the ScrollCanvas.ZoomRatio attached property on this control with ZoomRatio in
        // both directions, so ScrollCanvas.SetZoomRatio(this, ...) and ZoomRatio stay equal. The
        // binding exists only when the template part was found.
        this.SetBinding(
             ScrollCanvas.ZoomRatioProperty,
             new Binding { Mode = BindingMode.TwoWay, Source = this, Path = new PropertyPath("ZoomRatio") });
      }
    }

    /// <summary>
    ///   Returns the PageViewerItem element.
    /// </summary>
    /// <returns>The created container.</returns>
    protected override DependencyObject GetContainerForItemOverride()
    {
      using (new DispatchedTraceScope(OpCodes.DocumentViewerModule.PageViewerItemCreated, "PageViewer PageViewerItemCreated"))
      {
        var pageViewerItem = new PageViewerItem();

        // Image selection mode is bound two-way, so the viewer and any container can switch it.
        // IsSelecting is bound OneWayToSource: each container pushes its state up, and when
        // several containers write to it, the last write wins.
        pageViewerItem.SetBinding(PageViewerItem.IsInImageSelectionModeProperty, new Binding("IsInImageSelectionMode") { Source = this, Mode = BindingMode.TwoWay });
        pageViewerItem.SetBinding(
          PageViewerItem.IsSelectingProperty,
          new Binding("IsSelecting") { Source = this, Mode = BindingMode.OneWayToSource });
        // Selections finished on any page reach ItemContainerOnSelectionCompleted, which crops the
        // image and raises ImageSelectionCompleted.
        pageViewerItem.SelectionCompleted += this.ItemContainerOnSelectionCompleted;

        return pageViewerItem;
      }
    }

    /// <summary>
    /// Converts a selection rectangle from container coordinates to pixels of the page image. The
    /// page height is the container height minus 20. Rect.Scale multiplies both position and size.
    /// Example at angle 0: image 2000x3000, container 500x770, page height 750, factors 4 and 4, so
    /// (50,75,100,150) becomes (200,300,400,600). Angles 90, 180 and 270 pair the pixel and display
    /// sizes as written below; any other angle uses the unrotated pairing.
    /// </summary>
    private static Rect ScaleAndRotate(Rect selectionRect, int angle, BitmapSource renderedImage, FrameworkElement pageViewerItem)
    {
      var pageHeight = pageViewerItem.ActualHeight - 20d;
      switch (angle)
          {
            case 90:
              selectionRect.Scale(renderedImage.PixelWidth / pageHeight, renderedImage.PixelHeight / pageViewerItem.ActualWidth);
              break;
            case 180:
              selectionRect.Scale(renderedImage.PixelHeight / pageHeight, renderedImage.PixelWidth / pageViewerItem.ActualWidth);
              break;
            case 270:
              selectionRect.Scale(renderedImage.PixelHeight / pageViewerItem.ActualWidth, renderedImage.PixelWidth / pageHeight);
              break;
            default:
              selectionRect.Scale(renderedImage.PixelWidth / pageViewerItem.ActualWidth, renderedImage.PixelHeight / pageHeight);
              break;
          }

      return selectionRect;
    }

    private void ItemContainerOnSelectionCompleted(object sender, SelectionCompletedEventArgs selectionCompletedEventArgs)
    {
      // The rectangle arrives in container coordinates and is replaced by its pixel-space version
      // below.
      var unrotatedSelectionRectangle = selectionCompletedEventArgs.SelectionRect;
      var selectionFrameworkElement = (PageViewerItem)sender;
      // These casts throw if the container's content is not a PageBase or the crop source is not a
      // BitmapSource.
      var page = (PageBase)selectionFrameworkElement.Content;
      var sourceImage = (BitmapSource)page.ImageSourceForImagePartCreationAkaImageCropping;
      // Without a source image nothing can be cut out, so the selection frame is hidden and no
      // event is raised.
      if (sourceImage == null)
      {
        selectionCompletedEventArgs.HideSelectionRect();
        return;
      }

      unrotatedSelectionRectangle = ScaleAndRotate(unrotatedSelectionRectangle, page.RotationAngle, sourceImage, selectionFrameworkElement);
      // The crop uses the unrotated pixel rectangle. The result is rotated to the display angle
      // only when the event arguments are built.
      var croppedImage = BitmapSourceExtensions.CropImage(sourceImage, unrotatedSelectionRectangle);

      if (croppedImage == null)
      {
        // A failed crop also hides the selection frame and raises no event.
        selectionCompletedEventArgs.HideSelectionRect();
        return;
      }

      // OriginalPageSize swaps width and height when the angle is not a multiple of 180: a
      // 2000x3000 image at 90 degrees is reported as 3000x2000. PageNumber is one-based.
      // SelectionRect is the pixel rectangle rotated within the image bounds. The
      // HideSelectionRect callback is passed on, so subscribers can remove the frame later.
      var imageSize = new Size(sourceImage.PixelWidth, sourceImage.PixelHeight);
      var args = new ImageSelectionCompletedEventArgs
      {
        OriginalPageSize = page.RotationAngle % 180 == 0 ? imageSize : imageSize.SwitchWidthAndHeight(),
        PageNumber = page.PageIndex + 1,
        UnrotatedSelectionRect = unrotatedSelectionRectangle,
        Dpi = page.RequestedDpi,
        SelectionRect = unrotatedSelectionRectangle.RotateWithBackground(imageSize, page.RotationAngle.ToRotation()),
        Bitmap = BitmapWrapper.FromBitmap(croppedImage.Rotate(page.RotationAngle).ToBitmap()),
        RotationAngleOfPage = page.RotationAngle,
        HideSelectionRect = selectionCompletedEventArgs.HideSelectionRect
      };

      // Without subscribers the cropped image is simply discarded.
      if (ImageSelectionCompleted != null)
      {
        ImageSelectionCompleted(this, args);
      }
    }

    /// <summary>
    ///   Prepare container for visualization.
    /// </summary>
    /// <param name="element">The element.</param>
    /// <param name="item">The item.</param>
    protected override void PrepareContainerForItemOverride(DependencyObject element, object item)
    {
      // The page image is requested when a container is prepared and released again in
      // ClearContainerForItemOverride, so only pages with a container hold their image.
      if (item is IVirtualizedItem)
      {
        ((IVirtualizedItem)item).Realize(RequestedFields.Image);
      }

      base.PrepareContainerForItemOverride(element, item);

      // Any property change on an item re-measures the canvas and recomputes the active page. The
      // handler is removed when the container is cleared.
      if (item is INotifyPropertyChanged)
      {
        ((INotifyPropertyChanged)item).PropertyChanged += ItemPropertyChanged;
      }

      // Containers of any other type get no bindings, template selection or tracking.
      if (!(element is PageViewerItem))
      {
        return;
      }

      var pageViewerItem = element as PageViewerItem;
      // A rotation path set before the container existed is applied here.
      if (!string.IsNullOrEmpty(this.RotationAnglePropertyPath))
      {
        pageViewerItem.SetBinding(PageViewerItem.RotationAngleProperty, new Binding(this.RotationAnglePropertyPath));
      }

      // Selected and Unselected keep SelectedItem in step with the container's own selection
      // state.
      pageViewerItem.Selected += PageViewerItemSelected;
      pageViewerItem.Unselected += PageViewerItemUnselected;

      if (PageViewerItemTemplateSelector != null)
      {
        pageViewerItem.ContentTemplate = PageViewerItemTemplateSelector.SelectTemplate(item, element);
      }

      // The dictionary uses the items' own equality. For a duplicate item, the first container
      // stays mapped and the second one is not tracked.
      if (!_containerItems.ContainsKey(item))
      {
        _containerItems.Add(item, pageViewerItem);
      }

      // A fit for the selected page cannot work until its container exists, because FitPage
      // returns early without it. When that container appears, fit-to-page is applied without
      // animation and with a scroll to the page.
      if (item == this.SelectedItem && this.IsFitToPageEnabled)
      {
        this.FitPage(false, true);
      }
    }

    /// <summary>
    ///   Called when prepared element clears.
    /// </summary>
    /// <param name="element">The element.</param>
    /// <param name="item">The item.</param>
    protected override void ClearContainerForItemOverride(DependencyObject element, object item)
    {
      base.ClearContainerForItemOverride(element, item);

      var pageViewerItem = element as PageViewerItem;

      if (pageViewerItem != null)
      {
        // Size monitoring is removed here only for the active page. Other monitored containers are
        // released on the next FitPage, which clears the list.
        if (item == this.ActivePage)
        {
          this.SetMonitorContainerStatus(pageViewerItem, false);
        }

        pageViewerItem.Selected -= PageViewerItemSelected;
        pageViewerItem.Unselected -= PageViewerItemUnselected;
        // Clearing the rotation value leaves the container without a binding to the item it no
        // longer shows.
        pageViewerItem.ClearValue(PageViewerItem.RotationAngleProperty);
      }

      if (item is INotifyPropertyChanged)
      {
        ((INotifyPropertyChanged)item).PropertyChanged -= ItemPropertyChanged;
      }

      // Removing a missing key does nothing, so this is harmless for containers that were never
      // tracked.
      _containerItems.Remove(item);

      if (item is IVirtualizedItem)
      {
        ((IVirtualizedItem)item).Virtualize(RequestedFields.Image);
      }
    }

    /// <summary>
    ///   Called when ItemsSource changed.
    /// </summary>
    /// <param name="oldValue">The old value.</param>
    /// <param name="newValue">The new value.</param>
    protected override void OnItemsSourceChanged(IEnumerable oldValue, IEnumerable newValue)
    {
      base.OnItemsSourceChanged(oldValue, newValue);
      // Without the template part nothing happens here. ResetView in ScrollViewerLoaded picks the
      // first page later.
      if (_scrollViewer == null)
      {
        return;
      }

      if (newValue != null
        && this.Items.Count > 0)
      {
        var scrollCanvas = _scrollViewer.GetScrollCanvas();
        if (scrollCanvas != null)
        {
          // The offset is reset explicitly. If ActivePageIndex is already 0, setting ActivePage to
          // the first item does not change the index, and OnActivePageIndexChanged would not
          // scroll.
          scrollCanvas.SetVerticalOffset(0);
        }

        this.ActivePage = this.Items[0];
      }
      else
      {
        // A null or empty source clears the active page and, through it, the selection.
        this.ActivePage = null;
      }
    }

    /// <summary>
    ///   Called when [size changed].
    /// </summary>
    /// <param name="sender">The sender.</param>
    /// <param name="eventArgs">The instance containing the event data.</param>
    private void ScrollViewerSizeChanged(object sender, SizeChangedEventArgs eventArgs)
    {
      // Refits for the new size without animation and without moving the offset. While a zoom
      // animation runs, the refit waits for AnimationCompleted through a handler that removes
      // itself. It uses the size captured at the time of this change.
      if (!_scrollViewer.GetScrollCanvas().IsZoomAnimationRunning)
      {
        this.FitPage(eventArgs.NewSize, false, false);
      }
      else
      {
        EventHandler scrollZoomAnimationCompletedDelegate = null;

        scrollZoomAnimationCompletedDelegate =
            (s, args) =>
            {
              this._scrollViewer.GetScrollCanvas().AnimationCompleted -= scrollZoomAnimationCompletedDelegate;
              this.FitPage(eventArgs.NewSize, false, false);
            };

        this._scrollViewer.GetScrollCanvas().AnimationCompleted += scrollZoomAnimationCompletedDelegate;
      }
    }

    /// <summary>
    ///   Called when page viewer item gets unselected.
    /// </summary>
    /// <param name="sender">The sender.</param>
    /// <param name="eventArgs">The instance containing the event data.</param>
    private void PageViewerItemUnselected(object sender, EventArgs eventArgs)
    {
      // The selection is cleared only when the deselected container holds the current selection.
      // OnSelectedItemChanged deselects the old container after SelectedItem already holds the new
      // item, and that must not erase the new selection.
      if (this.SelectedItem == ((Control)sender).DataContext)
      {
        this.SelectedItem = null;
      }
    }

    /// <summary>
    ///   Called when page viewer item gets selected.
    /// </summary>
    /// <param name="sender">The sender.</param>
    /// <param name="eventArgs">The instance containing the event data.</param>
    private void PageViewerItemSelected(object sender, EventArgs eventArgs)
    {
      // The container's DataContext is taken as the item, the same key used for the container map.
      this.SelectedItem = ((Control)sender).DataContext;
    }

    /// <summary>
    ///   Zoom in or zoom out the PageViewer by the given zoom amount.
    /// </summary>
    /// <param name="amount">The zoom amount.</param>
    public void ZoomBy(double amount)
    {
      var scrollCanvas = _scrollViewer.GetScrollCanvas();

      if (scrollCanvas == null)
      {
        return;
      }

      // Animated zoom step. The keyboard passes +1 or -1.
      scrollCanvas.ZoomBy(amount, true, null);
    }

    /// <summary>
    ///   Sets the first page as active page if none is set.
    /// </summary>
    private void ResetView()
    {
      // Chooses the first page only when nothing is active yet; an existing active page is kept.
      if (_scrollViewer != null && this.ActivePage == null)
      {
        this.ActivePage = this.Items.Count > 0 ? this.Items[0] : null;
      }
    }

    /// <summary>
    ///   Starts or stops the size monitoring of viewer items.
    /// </summary>
    /// <param name="container">The container.</param>
    /// <param name="enableMonitoring">if set to <c>true</c> [enable monitoring].</param>
    private void SetMonitorContainerStatus(PageViewerItem container, bool enableMonitoring)
    {
      // A call with null and false detaches every monitored container. It loops over a copy,
      // because each recursive call removes its entry from the list.
      if (container == null && !enableMonitoring)
      {
        foreach (var monitoredContainer in _sizeMonitoredContainers.ToArray())
        {
          this.SetMonitorContainerStatus(monitoredContainer, false);
        }

        return;
      }

      // Each container is hooked at most once. Enabling with a null container does nothing.
      if (enableMonitoring && !_sizeMonitoredContainers.Contains(container) && container != null)
      {
        container.SizeChanged += PageViewerItemSizeChanged;
        _sizeMonitoredContainers.Add(container);
        return;
      }

      // Disabling a container that is not tracked does nothing.
      if (!enableMonitoring && _sizeMonitoredContainers.Contains(container))
      {
        container.SizeChanged -= PageViewerItemSizeChanged;
        _sizeMonitoredContainers.Remove(container);
      }
    }

    /// <summary>
    ///   Called when[size changed].
    /// </summary>
    /// <param name="sender">The sender.</param>
    /// <param name="eventArgs">The instance containing the event data.</param>
    private void PageViewerItemSizeChanged(object sender, SizeChangedEventArgs eventArgs)
    {
      // Refits with animation, keeping the offset, when the monitored page changes size. Size
      // changes that occur while a zoom animation runs are ignored.
      if (!_scrollViewer.GetScrollCanvas().IsZoomAnimationRunning)
      {
        this.FitPage(true, false);
      }
    }

    /// <summary>
    ///   Fits the page.
    /// </summary>

    private void FitPage(bool isAnimated, bool changeOffset)
    {
      if (_scrollViewer == null)
      {
        return;
      }

      // Uses the scroll viewer's current rendered size as the space to fit into.
      this.FitPage(new Size(_scrollViewer.ActualWidth, _scrollViewer.ActualHeight), isAnimated, changeOffset);
    }

    /// <summary>
    ///   Fits the page.
    /// </summary>
    /// <param name="size">The size.</param>
    /// <param name="isAnimated">Fitpage with animation.</param>
    /// <param name="changeOffset">Scroll to current page if necessary.</param>
    private void FitPage(Size size, bool isAnimated, bool changeOffset)
    {
      if (_scrollViewer == null)
      {
        return;
      }

      var sc = _scrollViewer.GetScrollCanvas();
      if (sc == null)
      {
        return;
      }

      // While set, OnZoomRatioChanged keeps the fit modes on and ScrollBarScroll ignores the zoom
      // steps. Every return below clears it again.
      this._forcedZoom = true;
      if (this.IsFitToWidthEnabled)
      {
        // With BaseWidth fixed at 1000, fit-to-width zoom is (width - 24) / 1000: a viewer 1224
        // wide gives 1.2. If both fit modes were on, the fit-to-page zoom applied afterwards would
        // win.
        sc.BaseWidth = 1000d;

        // Margin to the borders of 12
        sc.SetZoomRatio((size.Width - 24) / _scrollViewer.GetScrollCanvas().BaseWidth, isAnimated);
      }

      if (this.IsFitToPageEnabled)
      {
        // Stored for FitToPageCompleted, which runs after the animation.
        _fitToPageChangesOffset = changeOffset;
        // Without a selection or a realized container no fit is done now.
        // PrepareContainerForItemOverride repeats it when the container appears.
        if (this.SelectedItem == null || !_containerItems.ContainsKey(this.SelectedItem))
        {
          _forcedZoom = false;
          return;
        }

        var selectedPageViewerItem = _containerItems[this.SelectedItem];

        // Only the selected page is monitored, so a change in its size refits the zoom.
        SetMonitorContainerStatus(null, false);
        SetMonitorContainerStatus(selectedPageViewerItem, true);

        // A container with no height yet cannot be fitted. Its SizeChanged, now monitored,
        // triggers the fit once it has been measured.
        if (selectedPageViewerItem.ActualHeight == 0)
        {
          _forcedZoom = false;
          return;
        }

        // Subscribes once per fit. The flag also makes ScrollBarScroll wait until the animation
        // has ended.
        if (!this._fitToPageCompletedAdded)
        {
          this._fitToPageCompletedAdded = true;
          ScrollCanvas.GetScrollCanvas(this).AnimationCompleted += this.FitToPageCompleted;
        }

        var index = this.Items.IndexOf(this.SelectedItem);

        if (this._scrollViewer.ActualWidth > 0)
        {
          _scrollViewer.GetScrollCanvas().BaseWidth = 1000d;
        }

        // Page width relative to the base width: an 800-wide container gives 0.8.
        var baseWidthWithAspectRatio = selectedPageViewerItem.ActualWidth / _scrollViewer.GetScrollCanvas().BaseWidth;

        // Margin to the borders of 12
        var zoomRatio = Math.Min(
            (size.Width - 24) / _scrollViewer.GetScrollCanvas().BaseWidth,

            // Add 20px to the page height of single page documents:
            baseWidthWithAspectRatio * (size.Height / (selectedPageViewerItem.ActualHeight - (this.Items.Count == 1 ? -20 : 0))));
        // The zoom is the smaller of the width fit and the height fit. Example with viewer
        // 1224x900 and page 800x1100: width 1.2, height 0.8 * 900 / 1100 ≈ 0.655, so the zoom is
        // 0.655. A single-page document adds 20 to the height, giving 0.8 * 900 / 1120 ≈ 0.643.
        sc.SetZoomRatio(zoomRatio, isAnimated);

        // BaseWidth stays 1000 in order to make all calculation rely upon the same base value.
        if (changeOffset)
        {
          // The page index as offset puts the top of the selected page at the viewport top.
          _scrollViewer.ScrollToVerticalOffset(index, true, true);
        }

        // Keeps the active page equal to the fitted selection.
        this.ActivePage = this.SelectedItem;

        // When neither a zoom nor a vertical animation is running, FitToPageCompleted has nothing
        // to wait for. The handler is removed at once and the flag cleared, which lets
        // ScrollBarScroll work again.
        if (this._fitToPageCompletedAdded
          && !this._scrollViewer.GetScrollCanvas().IsZoomAnimationRunning
          && !this._scrollViewer.GetScrollCanvas().IsVerticalAnimationRunning)
        {
          this._fitToPageCompletedAdded = false;
          ScrollCanvas.GetScrollCanvas(this).AnimationCompleted -= this.FitToPageCompleted;
        }
      }

      _forcedZoom = false;
    }

    /// <summary>
    ///   Fit to page actions after animation were completed.
    /// </summary>
    /// <param name="sender">The sender.</param>
    /// <param name="eventArgs">The instance containing the event data.</param>
    private void FitToPageCompleted(object sender, EventArgs eventArgs)
    {
      // Removes itself so it runs once per fit. The flag is cleared before ScrollBarScroll, which
      // would otherwise return early.
      ScrollCanvas.GetScrollCanvas(this).AnimationCompleted -= this.FitToPageCompleted;
      this._fitToPageCompletedAdded = false;

      this.ScrollBarScroll(null, null);
      // If fit-to-page was switched off during the animation, no scroll back to the page is made.
      if (!this.IsFitToPageEnabled || this.Items == null)
      {
        return;
      }

      if (this._scrollViewer.VerticalOffset - Math.Truncate(this._scrollViewer.VerticalOffset) < 0.2 || this._scrollViewer.VerticalOffset - Math.Truncate(this._scrollViewer.VerticalOffset) > 0.8)
      {
        // Scrolls back to the active page only if the fit that started the animation asked for an
        // offset change.
        if (_fitToPageChangesOffset)
        {
          this._scrollViewer.ScrollToVerticalOffset(this.Items.IndexOf(this.ActivePage), true, true);
        }
      }
    }

    /// <summary>
    ///   Called when an item of the collection changed.
    /// </summary>
    /// <param name="sender">The sender.</param>
    /// <param name="eventArgs">The <see cref="PropertyChangedEventArgs" /> instance containing the event data.</param>
    private void ItemPropertyChanged(object sender, PropertyChangedEventArgs eventArgs)
    {
      if (eventArgs.PropertyName.Equals("PageIndex"))
      {
        // Changing page index has no influence on this kind of calculation, so early leave:
        return;
      }

      // Any other property change re-measures the canvas, so its layout reflects the changed page.
      if (_scrollViewer != null)
      {
        var scrollCanvas = _scrollViewer.GetScrollCanvas();
        if (scrollCanvas != null)
        {
          scrollCanvas.InvalidateMeasure();
        }
      }

      // The active page is recomputed after the layout change.
      ScrollBarScroll(null, null);
    }

    /// <summary>
    ///   Called when a key gets pressed.
    /// </summary>
    /// <param name="sender">The sender.</param>
    /// <param name="eventArgs">The <see cref="KeyEventArgs" /> instance containing the event data.</param>
    private void PageViewerKeyUp(object sender, KeyEventArgs eventArgs)
    {
      switch (eventArgs.Key)
      {
        // Key.Add and Key.Subtract are the numeric keypad keys. The plus and minus keys of the
        // main keyboard do not zoom here.
        case Key.Add:
          // Shortcuts are skipped while a BindableRichTextBox has keyboard focus, so keys typed
          // into it do not zoom or scroll the pages.
          if (!CheckIfTypeHasKeyBoardFocus(typeof(BindableRichTextBox)))
          {
            this.ZoomBy(1);
          }

          break;
        case Key.Subtract:
          if (!CheckIfTypeHasKeyBoardFocus(typeof(BindableRichTextBox)))
          {
            this.ZoomBy(-1);
          }

          break;
        case Key.Home:
          if (!CheckIfTypeHasKeyBoardFocus(typeof(BindableRichTextBox)))
          {
            this._scrollViewer.ScrollToHome();
          }

          break;
        case Key.End:
          if (!CheckIfTypeHasKeyBoardFocus(typeof(BindableRichTextBox)))
          {
            this._scrollViewer.ScrollToEnd();
          }

          break;
      }
    }

    /// <summary>
    ///   Gets if the type has keyboard focus.
    /// </summary>
    /// <param name="type">The type.</param>
    /// <returns>True if has true otherwise false.</returns>
    private static bool CheckIfTypeHasKeyBoardFocus(Type type)
    {
      // The type must match exactly; subclasses of the given type do not count.
      return Keyboard.FocusedElement.GetType() == type;
    }

    /// <summary>
    ///   Raises the event ActivePageChanges
    /// </summary>
    /// <param name="newValue">Gets the new active page.</param>
    private void RaiseActivePageChangedEvent(object newValue)
    {
      // Without subscribers nothing is raised.
      if (this.ActivePageChanged != null)
      {
        this.ActivePageChanged(this, new ActivePageChangedEventArgs(newValue));
      }
    }

    /// <summary>
    ///   Called when the scrollviewer gets loaded.
    /// </summary>
    /// <param name="sender">The sender.</param>
    /// <param name="eventArgs">The <see cref="RoutedEventArgs" /> instance containing the event data.</param>
    private void ScrollViewerLoaded(object sender, RoutedEventArgs eventArgs)
    {
      if (_scrollViewer == null)
      {
        return;
      }

      // Makes the first page active if none is active yet, before offset changes are tracked.
      ResetView();

      // Every ScrollBar inside the viewer, horizontal ones too, feeds ScrollBarScroll.
      foreach (var scrollBar in _scrollViewer.GetVisualDescendents<ScrollBar>())
      {
        scrollBar.ValueChanged += ScrollBarScroll;
      }

      // The offset is rounded to the nearest page: 2.6 gives index 3. Math.Round rounds half to
      // even, so 2.5 gives index 2.
      var index = (int)Math.Round(_scrollViewer.VerticalOffset);
      if (this.Items.Count > index)
      {
        this.ActivePage = this.Items[index];
      }
    }

    /// <summary>
    ///   Gets if the viewport is near the specified index and returns a page if the index is 0 or greater.
    /// </summary>
    /// <param name="index">The index.</param>
    /// <returns>A page or a PageViewerItem.</returns>
    private object GetNearestVisiblePage(int index)
    {
      // Keeps the page at index while it is still reasonably in view. Otherwise it returns the
      // page near the viewport's top or bottom edge. With no items, or an index out of range and
      // no edge match, it returns null.
      var itemCount = this.Items.Count;
      if (itemCount > 0)
      {
        // Stays -1 when the page at index is still in view, so the fallback returns that page.
        var afterWindow = -1;
        var top = this._scrollViewer.VerticalOffset;
        var bottom = top + this._scrollViewer.ViewportHeight;

        // If the index is on the top page
        // than the viewer is not completely shifted to the postion of the page
        // since it takes all available place.
        // As offset - index is less than 1 ...
        //  => If viewport is between 1 (single page) and 2 pages, the view must be near the lower half of the first page
        //  => If the viewport is greater than 2 pages the view must be near the lower third of page #1
        if (top > index + (this._scrollViewer.ViewportHeight > 1 ? 0.77 : 1d - _scrollViewer.ViewportHeight / 3))
        {
          // The viewport top has passed the page by more than the margin. Example with viewport 2,
          // index 3 and top 4.0: 4.0 > 3.77, so floor(4.4) = 4. With viewport 0.6 the margin is 1
          // - 0.2 = 0.8, so the page changes only once top > 3.8.
          afterWindow = (int)Math.Floor(top + 0.4);
        }
        else if (bottom - (this._scrollViewer.ViewportHeight > 1 ? 0.33 : _scrollViewer.ViewportHeight / 3) < index)
        {
          // The page lies below the viewport minus the margin. Example with viewport 2, index 5,
          // top 2 and bottom 4: 4 - 0.33 = 3.67 < 5, so floor(3.6) = 3 becomes the page.
          afterWindow = (int)Math.Floor(bottom - 0.4);
        }

        if (afterWindow >= 0)
        {
          // Caps the edge page at the item count. A value past the last item fails the next check
          // and falls through to the index fallback.
          afterWindow = Math.Min(itemCount, afterWindow);
          if (afterWindow <= itemCount - 1)
          {
            return this.Items[afterWindow];
          }
        }
      }

      // Falls back to the page at index, or null when the index is negative or too large.
      return index < 0 || index >= itemCount ? null : this.Items[index];
    }

    /// <summary>
    ///   Called when [sc roll bar scroll].
    /// </summary>
    /// <param name="sender">The sender.</param>
    /// <param name="eventArgs">The <see cref="RoutedPropertyChangedEventArgs{TValue}" /> instance containing the event data.</param>
    private void ScrollBarScroll(object sender, RoutedPropertyChangedEventArgs<double> eventArgs)
    {
      // Ignored during a forced zoom and while a fit-to-page animation is pending.
      if (this._forcedZoom || this._fitToPageCompletedAdded)
      {
        return;
      }

      if (!_forcedScroll)
      {
        // The flag makes scroll-bar changes caused by the assignments below take the else branch
        // instead of recursing.
        this._forcedScroll = true;

        if (this.ItemsSource == null || _scrollViewer == null)
        {
          this._forcedScroll = false;
          return;
        }

        // At offset 0 the first page is always active, even if a later page fills more of the
        // viewport.
        if (_scrollViewer.VerticalOffset == 0)
        {
          this.ActivePage = this.ItemsSource.OfType<object>().FirstOrDefault();
        }
        else if (_scrollViewer.ViewportHeight + _scrollViewer.VerticalOffset >= _scrollViewer.ExtentHeight)
        {
          // At the bottom the last page is active. Example with extent 10, viewport 2.5 and offset
          // 7.5: the sum reaches 10, so the page with index 9 becomes active.
          this.ActivePage = this.ItemsSource.OfType<object>().LastOrDefault();
        }
        else
        {
          this.ActivePage = this.GetNearestVisiblePage(this.ActivePageIndex);
          // The selection is moved separately. With no selection IndexOf gives -1, so the top test
          // always passes and the page near the top becomes selected.
          this.SelectedItem = this.GetNearestVisiblePage(this.Items.IndexOf(this.SelectedItem));
        }

        // Cleared at once; the ActivePage change above may have queued its own reset through the
        // dispatcher.
        this._forcedScroll = false;
      }
      else
      {
        // During a forced scroll, a scroll-bar change reruns OnActivePageIndexChanged with the
        // current index on the dispatcher. The view is then pulled back around the active page
        // instead of the active page following the offset. The handler ignores its old value, so
        // passing the same index twice is fine.
        this.Dispatcher.BeginInvoke(
            DispatcherPriority.Normal, new Action(() => { this.OnActivePageIndexChanged(this.ActivePageIndex, this.ActivePageIndex); }));
      }
    }

    /// <summary>
    ///   Scrolls to the selected marker.
    /// </summary>
    /// <param name="targetPage">The target page.</param>
    /// <param name="selectedMarker">The selected marker.</param>
    public void ScrollMarkerIntoView(IPage targetPage, IMarker selectedMarker)
    {
      // Without a target page nothing is scrolled.
      if (targetPage == null)
      {
        return;
      }

      // The marker's center is taken as relative to its page, 0 to 1 on each axis, which the 1 -
      // value mappings below rely on.
      var center = selectedMarker.RelativeRectangle.GetCenter();

      // Let selected marker be centered by setting viewport offset without changing current zoom
      var x = center.X;
      var y = center.Y;

      // As we rotated the rectangle take this into account:
      if (targetPage.RotationAngle / 90 == 1)
      {
        // At 90 degrees the point maps as (1 - y, x): a center of (0.2, 0.3) becomes (0.7, 0.2).
        x = 1 - center.Y;
        y = center.X;
      }

      if (targetPage.RotationAngle / 90 == 2)
      {
        // At 180 degrees both axes are mirrored: (0.2, 0.3) becomes (0.8, 0.7).
        x = 1 - center.X;
        y = 1 - center.Y;
      }

      if (targetPage.RotationAngle / 90 == 3)
      {
        // At 270 degrees the point maps as (y, 1 - x): (0.2, 0.3) becomes (0.3, 0.8).
        x = center.Y;
        y = 1 - center.X;
      }

      // Add the page index to get the vertical position within the document.
      y = y + Items.IndexOf(targetPage);

      // Vertical offsets are in pages, so a point 0.2 down the page with index 3 lies at 3.2.
      this.ScrollToPointWithDelay(new Point(x, y));
    }

    /// <summary>
    /// Each call creates its own 250 ms timer. It fires once, scrolls, stops and unsubscribes, so
    /// calls made close together each scroll in turn.
    /// </summary>
    private void ScrollToPointWithDelay(Point point)
    {
      // Enough time for the document to be verticalized
      var delayedScrollToCenterTimer = new DispatcherTimer { Interval = TimeSpan.FromMilliseconds(250d) };
      EventHandler timerCallback = null;
      timerCallback =
          (sender,
               args) =>
          {
            // Centers the viewport on the point, which is given in the same page-unit coordinates
            // as the offsets.
            this._scrollViewer.GetScrollCanvas().ScrollToCenter(point);
            delayedScrollToCenterTimer.Stop();
            delayedScrollToCenterTimer.Tick -= timerCallback;
          };

      delayedScrollToCenterTimer.Tick += timerCallback;

      delayedScrollToCenterTimer.Start();
    }
  }
}
