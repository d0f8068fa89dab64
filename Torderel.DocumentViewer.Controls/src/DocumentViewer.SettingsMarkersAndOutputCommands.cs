/*
 * Exposes the viewer's settings as dependency properties (navigator visibility, magnifier,
 * resolution, scrolling, attachment pages, editing) and keeps many of them in step with the
 * IViewerSettings object, using the _canOverrideRegistry flag to tell values loaded from
 * ViewerSettings apart from values set any other way. Assigning ViewerSettings raises that flag,
 * copies every stored setting onto the control's properties through UpdateViewerSettings, then
 * lowers it. The marker methods find the page that holds the first marker, then use a 250 ms
 * DispatcherTimer that runs at ApplicationIdle priority to keep scrolling or focusing until that
 * works or a retry limit is reached. The output command methods swap the built-in print, e-mail
 * and save-as toolbar buttons and menu items for host callbacks, either as one action or as a list
 * of options.
 */
using Torderel.DocumentViewer.Controls.Utils;
using Torderel.DocumentViewer.Interface;
using Torderel.DocumentViewer.Interface.ViewerSettings;
using Torderel.DocumentViewer.Utils;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;
using Torderel.Framework.Diagnostics;
using Button = System.Windows.Controls.Button;
using Control = System.Windows.Controls.Control;
using MenuItem = System.Windows.Controls.MenuItem;
using ScrollViewer = System.Windows.Controls.ScrollViewer;
using Torderel.DocumentViewer.Contracts.Controls;
using Torderel.DocumentViewer.Contracts.Controls.Enums;
using Torderel.DocumentViewer.Contracts.Interfaces;

namespace Torderel.DocumentViewer.Controls;

public partial class DocumentViewer : Control, IDocumentViewerUC, IDisposable
{
  public Visibility DocumentNavigatorVisibility
  {
    get {
      return (Visibility)GetValue(DocumentNavigatorVisibilityProperty);
    }
    set {
      SetValue(DocumentNavigatorVisibilityProperty, value);
    }
  }

  public Visibility DocumentNavigatorDocumentNumberVisibility
  {
    get {
      return (Visibility)GetValue(DocumentNavigatorDocumentNumberVisibilityProperty);
    }
    set {
      SetValue(DocumentNavigatorDocumentNumberVisibilityProperty, value);
    }
  }

  /// <summary>
  /// Runs CanMoveToNextDocument on the viewer each time the flag changes; any other kind of object
  /// is ignored.
  /// </summary>
  private static void IsMoveToNextDocumentAlwaysEnabledPropertyChangedCallback(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs dependencyPropertyChangedEventArgs)
  {
    if (!(dependencyObject is DocumentViewer))
    {
      return;
    }
    ((DocumentViewer)dependencyObject).CanMoveToNextDocument();
  }

  public bool IsMoveToNextDocumentAlwaysEnabled
  {
    get {
      return (bool)GetValue(IsMoveToNextDocumentAlwaysEnabledProperty);
    }
    set {
      SetValue(IsMoveToNextDocumentAlwaysEnabledProperty, value);
    }
  }

  /// <summary>
  /// Same pattern as the next-document callback, for the previous-document flag.
  /// </summary>
  private static void IsMoveToPreviousDocumentAlwaysEnabledPropertyChangedCallback(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs dependencyPropertyChangedEventArgs)
  {
    if (!(dependencyObject is DocumentViewer))
    {
      return;
    }
    ((DocumentViewer)dependencyObject).CanMoveToPreviousDocument();
  }

  public bool IsMoveToPreviousDocumentAlwaysEnabled
  {
    get {
      return (bool)GetValue(IsMoveToPreviousDocumentAlwaysEnabledProperty);
    }
    set {
      SetValue(IsMoveToPreviousDocumentAlwaysEnabledProperty, value);
    }
  }

  public bool AreOptimizationOptionsAvailable
  {
    get {
      return (bool)GetValue(AreOptimizationOptionsAvailableProperty);
    }
    set {
      SetValue(AreOptimizationOptionsAvailableProperty, value);
    }
  }

  public bool IsMagnifierEnabled
  {
    get {
      return (bool)GetValue(IsMagnifierEnabledProperty);
    }
    set {
      SetValue(IsMagnifierEnabledProperty, value);
    }
  }

  public bool IsMagnifierAreaFixed
  {
    get {
      return (bool)GetValue(IsMagnifierAreaFixedProperty);
    }
    set {
      SetValue(IsMagnifierAreaFixedProperty, value);
    }
  }

  /// <summary>
  /// Writes the new open state to ViewerSettings only when _canOverrideRegistry is false, so values
  /// copied in by UpdateViewerSettings are not written back. Returns the value unchanged.
  /// </summary>
  private static object OnIsMagnifierAreaOpenedSet(DependencyObject dependencyObject, object value)
  {
    var viewer = (DocumentViewer)dependencyObject;
    if (!viewer._canOverrideRegistry)
    {
      viewer.ViewerSettings.IsMagnifierAreaOpened.Value = (bool)value;
    }
    return value;
  }

  public bool IsMagnifierAreaOpened
  {
    get {
      return (bool)GetValue(IsMagnifierAreaOpenedProperty);
    }
    set {
      SetValue(IsMagnifierAreaOpenedProperty, value);
    }
  }

  /// <summary>
  /// Outside UpdateViewerSettings (flag false), marks the stored setting with CanOverrideRegistry =
  /// false. The value itself is stored in both cases, and the new value is returned unchanged.
  /// </summary>
  private static object OnIsAutomatischeAufloesungsstufeCheckedSet(DependencyObject dependencyObject, object value)
  {
    var viewer = (DocumentViewer)dependencyObject;
    if (!viewer._canOverrideRegistry)
    {
      viewer.ViewerSettings.IsAutomatischeAufloesungEnabled.CanOverrideRegistry = false;
    }
    viewer.ViewerSettings.IsAutomatischeAufloesungEnabled.Value = (bool)value;
    return value;
  }

  public bool IsAutomatischeAufloesungsstufeChecked
  {
    get {
      return (bool)GetValue(IsAutomatischeAufloesungsstufeCheckedProperty);
    }
    set {
      SetValue(IsAutomatischeAufloesungsstufeCheckedProperty, value);
    }
  }

  /// <summary>
  /// Same pattern as the automatic resolution callback: any change from outside
  /// UpdateViewerSettings clears CanOverrideRegistry, and the value is always stored.
  /// </summary>
  private static object OnIsBildlaufEnabledSet(DependencyObject dependencyObject, object value)
  {
    var viewer = (DocumentViewer)dependencyObject;
    if (!viewer._canOverrideRegistry)
    {
      viewer.ViewerSettings.IsBildlaufEnabled.CanOverrideRegistry = false;
    }
    viewer.ViewerSettings.IsBildlaufEnabled.Value = (bool)value;
    return value;
  }

  public bool IsBildlaufEnabled
  {
    get {
      return (bool)GetValue(IsBildlaufEnabledProperty);
    }
    set {
      SetValue(IsBildlaufEnabledProperty, value);
    }
  }

  /// <summary>
  /// Same pattern for the magnifier zoom level. The boxed value must be an int, or the cast throws.
  /// </summary>
  private static object OnMagnifierZoomLevelSet(DependencyObject dependencyObject, object value)
  {
    var viewer = (DocumentViewer)dependencyObject;
    if (!viewer._canOverrideRegistry)
    {
      viewer.ViewerSettings.MagnifierZoomLevel.CanOverrideRegistry = false;
    }
    viewer.ViewerSettings.MagnifierZoomLevel.Value = (int)value;
    return value;
  }

  public int MagnifierZoomLevel
  {
    get {
      return (int)GetValue(MagnifierZoomLevelProperty);
    }
    set {
      SetValue(MagnifierZoomLevelProperty, value);
    }
  }

  /// <summary>
  /// Uses the opposite condition from the other callbacks: the height is stored, and
  /// CanOverrideRegistry is set to true, only while the control is loaded and UpdateViewerSettings
  /// is running. At any other time the value is returned without being stored.
  /// </summary>
  private static object OnMagnifierAreaHeightSet(DependencyObject dependencyObject, object value)
  {
    var documentViewer = (DocumentViewer)dependencyObject;
    if (documentViewer.IsLoaded && documentViewer._canOverrideRegistry)
    {
      documentViewer.ViewerSettings.MagnifierAreaHeight.Value = (double)value;
      documentViewer.ViewerSettings.MagnifierAreaHeight.CanOverrideRegistry = true;
    }
    return value;
  }

  public double MagnifierAreaHeight
  {
    get {
      return (double)GetValue(MagnifierAreaHeightProperty);
    }
    set {
      SetValue(MagnifierAreaHeightProperty, value);
    }
  }

  /// <summary>
  /// Same pattern as the other callbacks: clears CanOverrideRegistry for changes made outside
  /// UpdateViewerSettings and always stores the value.
  /// </summary>
  private static object OnShowPagesOfAttachmentsSet(DependencyObject dependencyObject, object value)
  {
    var viewer = (DocumentViewer)dependencyObject;
    if (!viewer._canOverrideRegistry)
    {
      viewer.ViewerSettings.IsShowPagesOfAttachmentEnabled.CanOverrideRegistry = false;
    }
    viewer.ViewerSettings.IsShowPagesOfAttachmentEnabled.Value = (bool)value;
    return value;
  }

  private static void OnShowPagesOfAttachmentsPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
  {
    ((DocumentViewer)d).OnShowPagesOfAttachmentsPropertyChanged();
  }

  /// <summary>
  /// Reloads only when the control is loaded and a document is active. A change made before
  /// loading, or with no document, is just kept in the property.
  /// </summary>
  private void OnShowPagesOfAttachmentsPropertyChanged()
  {
    if (IsLoaded && ActiveDocument != null)
    {
      ReloadActivateDocument();
    }
  }

  public bool ShowPagesOfAttachments
  {
    get {
      return (bool)GetValue(ShowPagesOfAttachmentsProperty);
    }
    set {
      SetValue(ShowPagesOfAttachmentsProperty, value);
    }
  }

  public bool IsShowPagesOfAttachmentsConfigurationEnabled
  {
    get {
      return (bool)GetValue(IsShowPagesOfAttachmentsConfigurationEnabledProperty);
    }
    set {
      SetValue(IsShowPagesOfAttachmentsConfigurationEnabledProperty, value);
    }
  }

  public bool AllowEditing
  {
    get {
      return (bool)GetValue(AllowEditingProperty);
    }
    set {
      SetValue(AllowEditingProperty, value);
    }
  }

  public Func<string, string> StempelAnnotationTokenResolver
  {
    get {
      return (Func<string, string>)GetValue(StempelAnnotationTokenResolverProperty);
    }
    set {
      SetValue(StempelAnnotationTokenResolverProperty, value);
    }
  }

  /// <summary>
  /// UpdateViewerSettings runs between raising and lowering _canOverrideRegistry, so the property
  /// callbacks it triggers can tell that these values come from the settings object.
  /// </summary>
  private static void OnViewerSettingsPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
  {
    var documentViewer = (DocumentViewer)d;
    documentViewer._canOverrideRegistry = true;
    documentViewer.UpdateViewerSettings();
    documentViewer._canOverrideRegistry = false;
  }

  /// <summary>
  /// Copies every stored setting onto the control: tab placements, expander state and sizes,
  /// annotation and view flags, magnifier values and zoom, and finally the resolution level and
  /// display optimization.
  /// </summary>
  private void UpdateViewerSettings()
  {
    OcrTabPlacement = ViewerSettings.OcrTabPlacement.Value;
    // Keeps the stored placement before the hidden-tab override below, so LastOcrTabPlacement
    // still holds a real placement when OcrTabHidden forces Hidden.
    LastOcrTabPlacement = OcrTabPlacement;
    if (OcrTabHidden)
    {
      OcrTabPlacement = TabPlacement.Hidden;
    }

    ThumbnailTabPlacement = ViewerSettings.ThumbnailTabPlacement.Value;
    AttachmentTabPlacement = ViewerSettings.AttachmentTabPlacement.Value;
    RechnungTabPlacement = ViewerSettings.InvoiceTabPlacement.Value;
    SearchTabPlacement = ViewerSettings.SearchTabPlacement.Value;

    LeftExpanderExpanded = ViewerSettings.LeftExpanderExpanded.Value;
    BottomExpanderExpanded = ViewerSettings.BottomExpanderExpanded.Value;
    RightExpanderExpanded = ViewerSettings.RightExpanderExpanded.Value;

    // The expander fields are null-checked, so their widths and heights are applied only when they
    // exist.
    _ocrRightExpander?.SetExpanderWidth(ViewerSettings.RightExpanderWidth);
    _ocrViewExpander?.SetExpanderWidth(ViewerSettings.LeftExpanderWidth);
    _lowerExpander?.SetExpanderHeight(ViewerSettings.BottomExpanderHeight);

    AdditionalInformationOfAnnotationsVisible = ViewerSettings.AdditionalInformationOfAnnotationsVisible.Value;
    AnnotationsVisible = ViewerSettings.AnnotationsVisible.Value;
    // Each of these assignments can reach a callback above while _canOverrideRegistry is true, so
    // those callbacks do not clear CanOverrideRegistry on the stored setting.
    IsBildlaufEnabled = ViewerSettings.IsBildlaufEnabled.Value;
    IsFitToPageEnabled = ViewerSettings.IsFitToPageEnabled.Value;
    IsFitToWidthEnabled = ViewerSettings.IsFitToWidthEnabled.Value;
    IsHotSpotNavigationEnabled = ViewerSettings.IsHotSpotNavigationEnabled.Value;
    IsNoteEnabled = ViewerSettings.IsNoteEnabled.Value;
    ShowPagesOfAttachments = ViewerSettings.IsShowPagesOfAttachmentEnabled.Value;
    IsAutomatischeAufloesungsstufeChecked = ViewerSettings.IsAutomatischeAufloesungEnabled.Value;
    // Magnifier zoom, height and open state are copied only when the magnifier is enabled;
    // otherwise the control keeps its current values.
    if (IsMagnifierEnabled)
    {
      MagnifierZoomLevel = ViewerSettings.MagnifierZoomLevel.Value;
      MagnifierAreaHeight = ViewerSettings.MagnifierAreaHeight.Value;
      IsMagnifierAreaOpened = ViewerSettings.IsMagnifierAreaOpened.Value;
    }
    MainZoomLevel = ViewerSettings.MainZoomLevel.Value;

    // Fein wins over Mittel and Mittel over Grob. If none of the three flags is true,
    // Aufloesungsstufe keeps its previous value.
    if (ViewerSettings.IsFeinAufloesungEnabled.Value)
    {
      Aufloesungsstufe = Aufloesungsstufe.Fein;
    }
    else if (ViewerSettings.IsMittelAufloesungEnabled.Value)
    {
      Aufloesungsstufe = Aufloesungsstufe.Mittel;
    }
    else if (ViewerSettings.IsGrobAufloesungEnabled.Value)
    {
      Aufloesungsstufe = Aufloesungsstufe.Grob;
    }

    // Same order rule: Keine wins over Leicht and Leicht over Stark. If none is set,
    // AnzeigeOptimierung stays unchanged.
    if (ViewerSettings.IsKeineAnzeigeOptimierungEnabled.Value)
    {
      AnzeigeOptimierung = AnzeigeOptimierung.Keine;
    }
    else if (ViewerSettings.IsLeichteAnzeigeOptimierungEnabled.Value)
    {
      AnzeigeOptimierung = AnzeigeOptimierung.Leicht;
    }
    else if (ViewerSettings.IsStarkeAnzeigeOptimierungEnabled.Value)
    {
      AnzeigeOptimierung = AnzeigeOptimierung.Stark;
    }
  }

  public IViewerSettings ViewerSettings
  {
    get {
      return (IViewerSettings)GetValue(ViewerSettingsProperty);
    }
    set {
      SetValue(ViewerSettingsProperty, value);
    }
  }

  /// <summary>
  /// Acts only when loading ends (new value false), so the search manager refreshes its no-data
  /// content once the markers are in.
  /// </summary>
  private static void OnIsLoadingSearchMarkersChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
  {
    var viewer = (DocumentViewer)d;

    if (!viewer.IsLoadingSearchMarkers)
    {
      viewer._searchManager?.UpdateNoDataContentVisibility();
    }
  }

  public bool IsLoadingSearchMarkers
  {
    get {
      return (bool)GetValue(IsLoadingSearchMarkersPropertyProperty);
    }
    set {
      SetValue(IsLoadingSearchMarkersPropertyProperty, value);
    }
  }

  /// <summary>
  /// Takes the active document's first marker and the page whose Markers contain it. With no
  /// document or no markers, both are null, and SetFocusToMarker then only counts retries until it
  /// stops.
  /// </summary>
  public void SetFocusToFirstMarker()
  {
    var firstMarker = ActiveDocument?.Markers?.OfType<IMarker>().ToList().FirstOrDefault();

    var page = _pageViewer?.Items.OfType<IPage>().FirstOrDefault(item => item.Markers.Contains(firstMarker));

    SetFocusToMarker(page, firstMarker);
  }

  /// <summary>
  /// The search manager selects its first marker first. Focus then goes to the first entry of the
  /// active document's SearchMarkers, on the page whose SearchMarkers contain it.
  /// </summary>
  public void SetFocusToFirstSearchMarker()
  {
    _searchManager.SelectFirstMarker();

    var firstMarker = ActiveDocument?.SearchMarkers?.OfType<IMarker>().ToList().FirstOrDefault();

    var page = _pageViewer?.Items.OfType<IPage>().FirstOrDefault(item => item.SearchMarkers.Contains(firstMarker));

    SetFocusToMarker(page, firstMarker);
  }

  /// <summary>
  /// Scrolls at once, with no timer or retries. It finds the page by checking each page's
  /// FullTextMarkers.
  /// </summary>
  public void SetFullTextMarkerToVisibleArea(IMarker marker)
  {
    var page = _pageViewer?.Items.OfType<IPage>().FirstOrDefault(item => item.FullTextMarkers.Contains(marker));
    _pageViewer?.ScrollMarkerIntoView(page, marker);
  }

  /// <summary>
  /// Each timer tick queues one attempt at ApplicationIdle priority. The attempt scrolls to the
  /// top, scrolls the marker's page into view, looks for the MarkerPresenterItem bound to the
  /// marker and gives it keyboard focus. Retries go on until focus lands there or the retry limit
  /// is reached.
  /// </summary>
  private void SetFocusToMarker(IPage page, IMarker marker)
  {
    var delayedKeyboardFocusDispatcherTimer = new DispatcherTimer
                                              {
                                                Interval = TimeSpan.FromMilliseconds(SetFocusToFirstMarkerWaitInMillisecondsBetweenRetries)
                                              };

    var counter = 0;

    // Set to null first so the lambda below can refer to itself and remove itself from Tick once
    // the work is done.
    EventHandler timerCallback = null!;
    // Every tick creates a new action from funktion, but they all share one counter variable, so
    // the retry count adds up across ticks.
    timerCallback = (sender, args) => Dispatcher.BeginInvoke(DispatcherPriority.ApplicationIdle, funktion());

    Action funktion() => () =>
                         {
                           counter++;

                           // An empty RelativeRectangle is treated like a missing marker: nothing
                           // is scrolled, and only the retry limit can stop the timer.
                           if (marker != null && !marker.RelativeRectangle.IsEmpty)
                           {
                             _pageViewer?.GetVisualDescendent<ScrollViewer>().ScrollToHome();

                             if (page != null)
                             {
                               // Das ist das Zielseite, zu der die Marker zu scrollen ist.
                               _pageViewer?.ScrollMarkerIntoView(page, marker);
                             }

                             // The presenter is found by comparing its DataContext with the
                             // marker. It exists only after the page's visuals have been built,
                             // which is why the attempt repeats.
                             var markerPresenterItem = _pageViewer?.GetVisualDescendents<MarkerPresenterItem>().FirstOrDefault(x => x.DataContext == marker);
                             
                             if (markerPresenterItem != null)
                             {
                               Keyboard.Focus(markerPresenterItem);
                             }

                             // Stops the timer once focus has landed. Example: if the presenter
                             // appears on the third tick and takes focus, the timer stops after
                             // about 750 ms. Otherwise it stops when counter reaches
                             // SetFocusToFirstMarkerMaximalRetries.
                             if (((Keyboard.FocusedElement != null) && Keyboard.FocusedElement.Equals(markerPresenterItem)) ||
                                 (counter >= SetFocusToFirstMarkerMaximalRetries))
                             {
                               delayedKeyboardFocusDispatcherTimer.Stop();

                               delayedKeyboardFocusDispatcherTimer.Tick -= timerCallback;
                             }
                           }

                           else if (counter >= SetFocusToFirstMarkerMaximalRetries)
                           {
                             // With no usable marker, the timer still runs until the retry limit,
                             // then removes its handler.
                             delayedKeyboardFocusDispatcherTimer.Stop();

                             delayedKeyboardFocusDispatcherTimer.Tick -= timerCallback;
                           }
                         };

    delayedKeyboardFocusDispatcherTimer.Tick += timerCallback;
    delayedKeyboardFocusDispatcherTimer.Start();
  }

  /// <summary>
  /// Works like SetFocusToFirstMarker but only scrolls and selects; it does not give keyboard
  /// focus.
  /// </summary>
  public void ScrollToFirstMarker()
  {
    var firstMarker = ActiveDocument?.Markers?.OfType<IMarker>().ToList().FirstOrDefault();

    var page = _pageViewer?.Items.OfType<IPage>().FirstOrDefault(item => item.Markers.Contains(firstMarker));

    ScrollToMarker(page, firstMarker);
  }

  public void ScrollToFirstSearchMarker()
  {
    _searchManager.SelectFirstMarker();

    var firstMarker = ActiveDocument?.SearchMarkers?.OfType<IMarker>().ToList().FirstOrDefault();

    var page = _pageViewer?.Items.OfType<IPage>().FirstOrDefault(item => item.SearchMarkers.Contains(firstMarker));

    ScrollToMarker(page, firstMarker);
  }

  /// <summary>
  /// Uses the same timer and retry set-up as SetFocusToMarker, but a usable marker ends the loop on
  /// its first attempt, because there is no focus to wait for.
  /// </summary>
  private void ScrollToMarker(IPage page, IMarker marker)
  {
    var delayedKeyboardFocusDispatcherTimer = new DispatcherTimer
                                              {
                                                Interval = TimeSpan.FromMilliseconds(SetFocusToFirstMarkerWaitInMillisecondsBetweenRetries)
                                              };

    var counter = 0;

    EventHandler timerCallback = null!;
    timerCallback = (sender, args) => Dispatcher.BeginInvoke(DispatcherPriority.ApplicationIdle, funktion());

    Action funktion()
    {
      return () =>
             {
               counter++;

               if (marker != null && !marker.RelativeRectangle.IsEmpty)
               {
                 // Selects the marker before scrolling, so it shows as selected when it comes into
                 // view.
                 marker.IsSelected = true;

                 _pageViewer?.GetVisualDescendent<ScrollViewer>().ScrollToHome();

                 if (page != null)
                 {
                   _pageViewer?.ScrollMarkerIntoView(page, marker);
                 }

                 // Stops right after one scroll. Whether the marker really became visible is not
                 // checked.
                 delayedKeyboardFocusDispatcherTimer.Stop();

                 delayedKeyboardFocusDispatcherTimer.Tick -= timerCallback;
               }
               else if (counter >= SetFocusToFirstMarkerMaximalRetries)
               {
                 delayedKeyboardFocusDispatcherTimer.Stop();

                 delayedKeyboardFocusDispatcherTimer.Tick -= timerCallback;
               }
             };
    }

    delayedKeyboardFocusDispatcherTimer.Tick += timerCallback;
    delayedKeyboardFocusDispatcherTimer.Start();
  }

  /// <inheritdoc />
  public OutputCommandOption CreateOutputCommandOption(string displayText, ImageSource icon, Action<UIElement> clickCallback)
  {
    // Only wraps the three arguments in an OutputCommandOption; the viewer itself is not changed.
    return new OutputCommandOption
           {
             DisplayText = displayText,
             Icon = icon,
             ClickCallback = clickCallback
           };
  }

  /// <inheritdoc cref="IDocumentViewerUC.OverrideOutputCommand(OutputCommandType, string, List{OutputCommandOption})" />
  public void OverrideOutputCommand(OutputCommandType type, string displayText, Action<UIElement> clickCallback)
  {
    // Declares a parameter as required (throws an exception in case of an null argument)
    Guard.ArgumentNotNull(clickCallback, nameof(clickCallback));

    // For each type, the plain toolbar button gets the host callback, the drop-down variant is
    // collapsed, and the menu item is pointed at the callback. Any other type changes nothing.
    // displayText becomes both the tooltip and the menu header.
    switch (type)
    {
      case OutputCommandType.Print:
      {
        OverrideToolbarOutputButton(_druckenToolbarButton, displayText, DruckenButtonClick, clickCallback);

        OverrideContextMenuButton(_druckenToolbarButtonWithContextMenu);

        OverrideOutputCommandContextMenuItem(_druckenMenuItem, displayText, clickCallback);

        break;
      }
      case OutputCommandType.EMail:
      {
        OverrideToolbarOutputButton(_emailToolbarButton, displayText, EmailButtonClick, clickCallback);

        OverrideContextMenuButton(_emailToolbarButtonWithContextMenu);

        OverrideOutputCommandContextMenuItem(_emailMenuItem, displayText, clickCallback);

        break;
      }
      case OutputCommandType.SaveAs:
      {
        OverrideToolbarOutputButton(_speichernUnterToolbarButton, displayText, SpeichernUnterButtonClick, clickCallback);

        OverrideContextMenuButton(_speichernUnterToolbarButtonWithContextMenu);

        OverrideOutputCommandContextMenuItem(_speichernUnterMenuItem, displayText, clickCallback);

        break;
      }
    }
  }

  /// <summary>
  /// Removes the built-in click handler, adds the host callback and makes the button visible. A
  /// missing button is skipped. Each call adds another anonymous handler, so after two calls both
  /// callbacks run on one click.
  /// </summary>
  private void OverrideToolbarOutputButton(System.Windows.Controls.Button toolbarButton, string text, RoutedEventHandler formerEventHandler, Action<UIElement> newEventHandler)
  {
    if (toolbarButton == null)
    {
      return;
    }

    toolbarButton.ToolTip = text;
    toolbarButton.Click -= formerEventHandler;
    // The callback gets the clicked button as its UIElement, which the host can use, for example,
    // to place a popup.
    toolbarButton.Click += (sender, args) => newEventHandler((UIElement)sender);

    toolbarButton.Visibility = Visibility.Visible;
  }

  /// <summary>
  /// Collapses the drop-down variant so that only the overridden button stays visible. A null
  /// button is skipped.
  /// </summary>
  private void OverrideContextMenuButton(System.Windows.Controls.Button contextButton)
  {
    if (contextButton == null)
    {
      return;
    }

    contextButton.Visibility = Visibility.Collapsed;
  }

  /// <summary>
  /// A null menu item is skipped. Setting Command replaces any earlier command, so unlike the
  /// toolbar button, only the latest callback runs here.
  /// </summary>
  private void OverrideOutputCommandContextMenuItem(MenuItem contextMenuItem, string toolTipText, Action<UIElement> callback)
  {
    if (contextMenuItem == null)
    {
      return;
    }

    contextMenuItem.Header = toolTipText;
    // There is no element to pass from a menu command, so the callback gets null instead of a
    // UIElement.
    contextMenuItem.Command = new SimpleRelayCommand(() => callback((UIElement)null));
    contextMenuItem.Visibility = Visibility.Visible;
  }

  /// <summary>
  /// Host-supplied option list for one output type. A null or empty list returns before any button
  /// or menu item is touched.
  /// </summary>
  public void OverrideOutputCommand(OutputCommandType type, string displayText, List<OutputCommandOption> options)
  {
    var outputCommand = new OutputCommand
                        {
                          Type = type,
                          DisplayText = displayText,
                          Options = options
                        };

    if (outputCommand.Options == null || !outputCommand.Options.Any())
    {
      return;
    }

    Button button = null;
    Button dropdownButton = null;
    MenuItem menuItem = null;

    // Picks the toolbar button, drop-down button and menu item for the type. For a type not
    // listed, all three stay null when passed on.
    switch (type)
    {
      case OutputCommandType.Print:
        button = _druckenToolbarButton;
        dropdownButton = _druckenToolbarButtonWithContextMenu;
        menuItem = _druckenMenuItem;
        break;
      case OutputCommandType.EMail:
        button = _emailToolbarButton;
        dropdownButton = _emailToolbarButtonWithContextMenu;
        menuItem = _emailMenuItem;
        break;
      case OutputCommandType.SaveAs:
        button = _speichernUnterToolbarButton;
        dropdownButton = _speichernUnterToolbarButtonWithContextMenu;
        menuItem = _speichernUnterMenuItem;
        break;
    }

    // Passes the three controls and the built OutputCommand together to SetOutputCommandOptions.
    SetOutputCommandOptions(button, dropdownButton, menuItem, outputCommand);
  }
}
