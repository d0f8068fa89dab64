/*
 * Shows a zoomed copy of the page viewer's content in a separate panel. The panel's background
 * VisualBrush gets a square viewbox centred on the mouse, sized by the panel height divided by the
 * zoom factor. A single click toggles a frozen state: the live VisualBrush is stored in _lastBrush
 * and the panel shows a bitmap snapshot instead. Unfreezing, closing the pane or switching
 * documents brings the live brush back, and opening or closing moves the page viewer between grid
 * rows. Zoom level and height are read from the viewer settings when the page viewer loads, and
 * are written back on change only after that first load.
 */
namespace Torderel.DocumentViewer.Controls
{
  using System;
  using System.Globalization;
  using System.Windows;
  using System.Windows.Controls;
  using System.Windows.Input;
  using System.Windows.Media;
  using System.Windows.Media.Imaging;
  using Torderel.DocumentViewer.Contracts.RealTimeTracing;
  using Torderel.DocumentViewer.Controls.Utils;
  using Torderel.DocumentViewer.OpCodes;
  using Torderel.DocumentViewer.Utils;
  using Microsoft.Xaml.Behaviors;

  public class MagnifierBehavior : Behavior<PageViewer>
  {
    /// <summary>
    /// Default height of the magnifier panel, and the fallback when a stored height cannot be
    /// parsed.
    /// </summary>
    internal const double InitialMagnifierAreaHeight = 150.0;
    /// <summary>
    /// These keys are passed to SettingsManager and also pick, in SaveMagnifierSetting, which
    /// CanOverrideRegistry flag applies.
    /// </summary>
    private const string SettingsKeyMagnifierZoomLevel = "MagnifierZoomLevel";
    private const string SettingsKeyMagnifierHeight = "MagnifierAreaHeight";
    /// <summary>
    /// Set only by OnMouseMove, in parent-panel coordinates, and not updated while frozen, so later
    /// zoom and size changes recentre on the point where the pane was frozen.
    /// </summary>
    private Point _lastMousePosition;
    private SingleClickDetector _singleClickDetector;
    /// <summary>
    /// Becomes true only at the end of LoadMagnifierSettings; until then SaveMagnifierSetting
    /// writes nothing, so the property changes made while loading don't write the loaded values
    /// back.
    /// </summary>
    private bool _settingsLoadedFromRegistry;
    /// <summary>
    /// The live VisualBrush kept aside while the background shows a frozen ImageBrush, and put back
    /// when unfreezing.
    /// </summary>
    private Brush? _lastBrush;
    private DocumentViewer? _documentViewer;

    public static readonly DependencyProperty CurrentMagnifierAreaHeightProperty =
        DependencyProperty.Register(
            name: nameof(MagnifierBehavior.CurrentMagnifierAreaHeight),
            propertyType: typeof(double),
            ownerType: typeof(MagnifierBehavior),
            typeMetadata: new PropertyMetadata(defaultValue: MagnifierBehavior.InitialMagnifierAreaHeight));

    public double CurrentMagnifierAreaHeight
    {
      get => (double)this.GetValue(MagnifierBehavior.CurrentMagnifierAreaHeightProperty);
      set => this.SetValue(MagnifierBehavior.CurrentMagnifierAreaHeightProperty, value);
    }

    /// <summary>
    /// Refreshes whichever brush is currently showing for the new zoom, then saves the level.
    /// </summary>
    private void OnMagnifierZoomLevelChanged()
    {
      // Image has to be created first, because the visual will be modified with new zoom level
      if (this.IsMagnifierAreaFixed)
      {
        this.UpdateImageBrushToNewZoomLevel();
      }
      else
      {
        this.UpdateVisualBrushToNewZoomLevel();
      }

      this.SaveZoomLevelSetting();
    }

    /// <summary>
    /// Rebuilds the frozen snapshot at the new zoom around the frozen point; does nothing when the
    /// background is not an ImageBrush, as when freezing produced no snapshot.
    /// </summary>
    private void UpdateImageBrushToNewZoomLevel()
    {
      if (this.GetImageBrushFromMagnifierArea() == null)
      {
        return;
      }

      var source = this.GetBitmapSourceOfContentWithNewZoomLevel();
      if (source == null)
      {
        return;
      }

      // GetBitmapSourceOfContentWithNewZoomLevel has just put the VisualBrush back, so it is
      // stored again for the next unfreeze before the new snapshot covers it.
      this._lastBrush = this.GetVisualBrushFromMagnifierArea();
      this.MagnifierArea!.Background = new ImageBrush(source)
      {
        Stretch = Stretch.None,
      };
    }

    private ImageBrush? GetImageBrushFromMagnifierArea()
    {
      if (this.MagnifierArea == null)
      {
        return null;
      }

      return this.MagnifierArea.Background as ImageBrush;
    }

    /// <summary>
    /// Temporarily restores the live brush, moves its viewbox for the new zoom, forces a layout
    /// pass so the change is rendered, then snapshots the panel; a null result leaves the live
    /// brush in place.
    /// </summary>
    private BitmapSource? GetBitmapSourceOfContentWithNewZoomLevel()
    {
      // Reset brush to apply correct ZoomLevel to brush
      this.MagnifierArea!.Background = this._lastBrush;
      this.SetViewBoxForMousePosition(this._lastMousePosition);

      // MagnifierArea needs to be updated to get correct bitmap source after modifying zoom level
      this.MagnifierArea.UpdateLayout();

      return ToBitmapSource(this.MagnifierArea);
    }

    /// <summary>
    /// While live, only the viewbox size has to change for the new zoom.
    /// </summary>
    private void UpdateVisualBrushToNewZoomLevel()
    {
      if (this.GetVisualBrushFromMagnifierArea() == null)
      {
        return;
      }

      this.SetViewBoxForMousePosition(this._lastMousePosition);
    }

    /// <summary>
    /// Zoom in percent: 200 shows content at twice its size, and every change refreshes the brush
    /// and saves the setting.
    /// </summary>
    public static readonly DependencyProperty MagnifierZoomLevelProperty =
        DependencyProperty.Register(
            name: nameof(MagnifierBehavior.MagnifierZoomLevel),
            propertyType: typeof(int),
            ownerType: typeof(MagnifierBehavior),
            typeMetadata: new PropertyMetadata(propertyChangedCallback: (o, args) => ((MagnifierBehavior)o).OnMagnifierZoomLevelChanged()));

    public int MagnifierZoomLevel
    {
      get => (int)this.GetValue(MagnifierBehavior.MagnifierZoomLevelProperty);
      set => this.SetValue(MagnifierBehavior.MagnifierZoomLevelProperty, value);
    }

    private void OnIsMagnifierAreaOpenedChanged()
    {
      if (this.AssociatedObject == null)
      {
        return;
      }

      // Closing also clears the frozen state, which restores the live brush for the next opening.
      if (this.IsMagnifierAreaOpened)
      {
        this.OpenMagnifierArea();
      }
      else
      {
        this.HideMagnifierArea();
        this.IsMagnifierAreaFixed = false;
      }
    }

    /// <summary>
    /// Spreads the page viewer over rows 1 to 3 of its grid, while OpenMagnifierArea confines it to
    /// row 3 and leaves rows 1 and 2 to the grid's other content.
    /// </summary>
    private void HideMagnifierArea()
    {
      Grid.SetRow(this.AssociatedObject!, 1);
      Grid.SetRowSpan(this.AssociatedObject, 3);
    }

    private void OpenMagnifierArea()
    {
      Grid.SetRow(this.AssociatedObject!, 3);
      Grid.SetRowSpan(this.AssociatedObject, 1);

      this.SetInitialViewBox();
    }

    public static readonly DependencyProperty IsMagnifierAreaOpenedProperty =
        DependencyProperty.Register(
            name: nameof(MagnifierBehavior.IsMagnifierAreaOpened),
            propertyType: typeof(bool),
            ownerType: typeof(MagnifierBehavior),
            typeMetadata: new PropertyMetadata(propertyChangedCallback: (o, args) => ((MagnifierBehavior)o).OnIsMagnifierAreaOpenedChanged()));

    public bool IsMagnifierAreaOpened
    {
      get => (bool)this.GetValue(MagnifierBehavior.IsMagnifierAreaOpenedProperty);
      set => this.SetValue(MagnifierBehavior.IsMagnifierAreaOpenedProperty, value);
    }

    /// <summary>
    /// Freezing snapshots the panel's current rendering into an ImageBrush with Stretch.None, so it
    /// shows at pixel size and stops following the mouse; unfreezing puts back _lastBrush. If the
    /// snapshot is null the VisualBrush stays, and OnMouseMove still ignores moves while frozen.
    /// </summary>
    private void OnIsMagnifierAreaFixedChanged()
    {
      if (this.IsMagnifierAreaFixed)
      {
        this._lastBrush = this.GetVisualBrushFromMagnifierArea();
        var source = ToBitmapSource(this.MagnifierArea);
        if (source == null)
        {
          return;
        }

        this.MagnifierArea!.Background = new ImageBrush(source)
        {
          Stretch = Stretch.None,
        };
      }
      else
      {
        this.MagnifierArea!.Background = this._lastBrush;
      }
    }

    public static readonly DependencyProperty IsMagnifierAreaFixedProperty =
        DependencyProperty.Register(
            name: nameof(MagnifierBehavior.IsMagnifierAreaFixed),
            propertyType: typeof(bool),
            ownerType: typeof(MagnifierBehavior),
            typeMetadata: new PropertyMetadata(propertyChangedCallback: (o, args) => ((MagnifierBehavior)o).OnIsMagnifierAreaFixedChanged()));

    public bool IsMagnifierAreaFixed
    {
      get => (bool)this.GetValue(MagnifierBehavior.IsMagnifierAreaFixedProperty);
      set => this.SetValue(MagnifierBehavior.IsMagnifierAreaFixedProperty, value);
    }

    public static readonly DependencyProperty MagnifierAreaProperty =
        DependencyProperty.Register(
            name: nameof(MagnifierBehavior.MagnifierArea),
            propertyType: typeof(Panel),
            ownerType: typeof(MagnifierBehavior));

    public Panel? MagnifierArea
    {
      get => (Panel?)this.GetValue(MagnifierBehavior.MagnifierAreaProperty);
      set => this.SetValue(MagnifierBehavior.MagnifierAreaProperty, value);
    }

    protected override void OnAttached()
    {
      // MagnifierArea has to be set before the behavior attaches, because SizeChanged is
      // subscribed only if it is non-null here.
      if (this.MagnifierArea != null)
      {
        this.MagnifierArea.SizeChanged += this.OnMagnifierAreaSizeChanged;
      }

      this.AssociatedObject.MouseMove += this.OnMouseMove;
      this.AssociatedObject.Loaded += this.OnAssociatedObjectLoaded;

      // The detector gets ToggleIsMagnifierAreaFixed as its callback, so clicks on the page viewer
      // freeze and unfreeze the pane.
      this._singleClickDetector = new SingleClickDetector(this.AssociatedObject, this.ToggleIsMagnifierAreaFixed);
      this._singleClickDetector.AttachToEvents();

      // The ancestor may not exist yet; later methods retry the lookup with ??=, and
      // ActiveDocumentChanged is subscribed here and again when the page viewer loads.
      this._documentViewer = this.AssociatedObject.GetVisualAncestor<DocumentViewer>();
      if (this._documentViewer != null)
      {
        this._documentViewer.ActiveDocumentChanged += this.OnActiveDocumentChanged;
      }
    }

    protected override void OnDetaching()
    {
      if (this.MagnifierArea != null)
      {
        this.MagnifierArea.SizeChanged -= this.OnMagnifierAreaSizeChanged;
      }

      this.AssociatedObject.MouseMove -= this.OnMouseMove;
      this.AssociatedObject.Loaded -= this.OnAssociatedObjectLoaded;

      this._singleClickDetector.DetachFromEvents();

      this._documentViewer ??= this.AssociatedObject.GetVisualAncestor<DocumentViewer>();
      if (this._documentViewer != null)
      {
        this._documentViewer.ActiveDocumentChanged -= this.OnActiveDocumentChanged;
      }
    }

    /// <summary>
    /// Height sets the viewbox size, so the view is recomputed on every height change, while width
    /// changes are ignored.
    /// </summary>
    private void OnMagnifierAreaSizeChanged(object sender, SizeChangedEventArgs e)
    {
      if (!e.HeightChanged)
      {
        return;
      }

      this.CurrentMagnifierAreaHeight = e.NewSize.Height;
      this.SetViewBoxForMousePosition(this._lastMousePosition);

      this._documentViewer ??= this.AssociatedObject?.GetVisualAncestor<DocumentViewer>();
      if (this._documentViewer == null)
      {
        return;
      }

      // Stores the height only once the page viewer is loaded and the pane is open, so layout
      // passes while closed or during startup don't overwrite the saved height.
      if (this.AssociatedObject != null && this.AssociatedObject.IsLoaded && this.IsMagnifierAreaOpened)
      {
        this._documentViewer.ViewerSettings.MagnifierAreaHeight.Value = this.CurrentMagnifierAreaHeight;
        this.SaveMagnifierSetting(SettingsKeyMagnifierHeight, this.CurrentMagnifierAreaHeight.ToString(CultureInfo.InvariantCulture));
      }
    }

    private void OnMouseMove(object sender, MouseEventArgs e)
    {
      // Returning here while frozen keeps _lastMousePosition at the frozen point.
      if (!this.IsMagnifierAreaOpened || this.IsMagnifierAreaFixed)
      {
        return;
      }

      // Measured against the page viewer's nearest Panel ancestor; the viewbox uses these
      // coordinates unchanged.
      var hoveredPosition = e.GetPosition(this.GetParentPanel());
      this._lastMousePosition = hoveredPosition;
      this.SetViewBoxForMousePosition(hoveredPosition);
    }

    private Panel? GetParentPanel()
    {
      return this.AssociatedObject.GetVisualAncestor<Panel>();
    }

    private void ToggleIsMagnifierAreaFixed()
    {
      if (this.IsMagnifierAreaOpened)
      {
        this.IsMagnifierAreaFixed = !this.IsMagnifierAreaFixed;
      }
    }

    /// <summary>
    /// Loading sets zoom level, height and open state, whose change callbacks then run in that
    /// order.
    /// </summary>
    private void OnAssociatedObjectLoaded(object sender, RoutedEventArgs e)
    {
      this._documentViewer ??= this.AssociatedObject?.GetVisualAncestor<DocumentViewer>();
      if (this._documentViewer != null)
      {
        this._documentViewer.ActiveDocumentChanged -= this.OnActiveDocumentChanged;
        this._documentViewer.ActiveDocumentChanged += this.OnActiveDocumentChanged;
      }

      this.LoadMagnifierSettings();
    }

    /// <summary>
    /// A new document invalidates both the snapshot and the stored mouse point, so the pane
    /// unfreezes and recentres.
    /// </summary>
    private void OnActiveDocumentChanged(object sender, DependencyPropertyChangedEventArgs e)
    {
      if (this.IsMagnifierAreaOpened)
      {
        this.IsMagnifierAreaFixed = false;
        this.SetInitialViewBox();
      }
    }

    /// <summary>
    /// Uses a fixed point, horizontally centred and 1.5 panel heights down: width 800 and height
    /// 150 give (400, 225).
    /// </summary>
    private void SetInitialViewBox()
    {
      if (this.MagnifierArea == null)
      {
        return;
      }

      var mousePositionX = this.AssociatedObject!.ActualWidth / 2;
      var mousePositionY = this.CurrentMagnifierAreaHeight + (this.CurrentMagnifierAreaHeight / 2);
      this.SetViewBoxForMousePosition(new Point(mousePositionX, mousePositionY));
    }

    private VisualBrush? GetVisualBrushFromMagnifierArea()
    {
      if (this.MagnifierArea == null)
      {
        return null;
      }

      return this.MagnifierArea.Background as VisualBrush;
    }

    /// <summary>
    /// Does nothing while the background is an ImageBrush, and skips rectangles starting left of or
    /// above 0, so near those edges the view stays at its last valid place. Example: zoom 200 and
    /// height 150 give side 75, so mouse X 20 yields X −17.5 and nothing changes.
    /// </summary>
    private void SetViewBoxForMousePosition(Point mousePosition)
    {
      var brush = this.GetVisualBrushFromMagnifierArea();
      if (brush == null)
      {
        return;
      }

      var viewBoxRectangle = this.ComputeRectangleForViewBox(mousePosition);
      if (viewBoxRectangle.X < 0 || viewBoxRectangle.Y < 0)
      {
        return;
      }

      brush.Viewbox = viewBoxRectangle;
    }

    /// <summary>
    /// Builds a square of side height × 100 / zoom centred on the point; zoom 200, height 150 and
    /// point (300, 200) give (262.5, 162.5, 75, 75). A null point falls back to _lastMousePosition.
    /// </summary>
    private Rect ComputeRectangleForViewBox(Point? currentPosition)
    {
      currentPosition ??= this._lastMousePosition;

      var zoomLevelForThisContent = this.MagnifierZoomLevel / 100.0;
      var unscaledHeight = (1 / zoomLevelForThisContent) * this.CurrentMagnifierAreaHeight;
      return new Rect(
          currentPosition.Value.X - (unscaledHeight / 2),
          currentPosition.Value.Y - (unscaledHeight / 2),
          unscaledHeight,
          unscaledHeight);
    }

    private void LoadMagnifierSettings()
    {
      this._documentViewer ??= this.AssociatedObject?.GetVisualAncestor<DocumentViewer>();
      if (this._documentViewer == null)
      {
        return;
      }

      this.MagnifierZoomLevel = this._documentViewer.ViewerSettings.MagnifierZoomLevel.Value;
      this.CurrentMagnifierAreaHeight = this._documentViewer.ViewerSettings.MagnifierAreaHeight.Value;
      // Applied last, so opening the pane computes its initial viewbox from the loaded height.
      this.IsMagnifierAreaOpened = this._documentViewer.ViewerSettings.IsMagnifierAreaOpened.Value;

      // Assigning the zoom level above already ran SaveZoomLevelSetting, which updated
      // ViewerSettings but not the registry because this flag was still false.
      this._settingsLoadedFromRegistry = true;
    }

    internal static double ConvertHeightToDoubleWithBackwardCompatibility(object settingValueForHeight)
    {
      if (settingValueForHeight is string settingValueForHeightString)
      {
        settingValueForHeight = settingValueForHeightString.Replace(",", CultureInfo.InvariantCulture.NumberFormat.NumberDecimalSeparator);
      }

      try
      {
        return Convert.ToDouble(settingValueForHeight, CultureInfo.InvariantCulture);
      }
      catch (Exception exception)
      {
        if (exception is FormatException || exception is InvalidCastException || exception is OverflowException)
        {
          return MagnifierBehavior.InitialMagnifierAreaHeight;
        }

        throw;
      }
    }

    /// <summary>
    /// Mirrors the level into ViewerSettings on every change; whether it reaches the registry is
    /// decided in SaveMagnifierSetting.
    /// </summary>
    private void SaveZoomLevelSetting()
    {
      this._documentViewer ??= this.AssociatedObject?.GetVisualAncestor<DocumentViewer>();
      if (this._documentViewer == null)
      {
        return;
      }

      this._documentViewer.ViewerSettings.MagnifierZoomLevel.Value = this.MagnifierZoomLevel;
      this.SaveMagnifierSetting(SettingsKeyMagnifierZoomLevel, this.MagnifierZoomLevel);
    }

    private void SaveMagnifierSetting<T>(string key, T value)
    {
      // The call is traced even when nothing ends up saved.
      using (var scope = new DispatchedTraceScope(MagnifierBehaviorModule.SaveMagnifierSetting, $"key: {key} value: {value}"))
      {
        scope.TraceInfo($"SaveMagnifierSetting was called with key {key} and value {value}");
      }

      if (!this._settingsLoadedFromRegistry)
      {
        return;
      }

      // Unknown keys leave this false, so only the two known settings are written, each only when
      // its setting allows overriding the registry.
      var canOverrideRegistry = false;
      switch (key)
      {
        case MagnifierBehavior.SettingsKeyMagnifierZoomLevel:
          canOverrideRegistry = this._documentViewer!.ViewerSettings.MagnifierZoomLevel.CanOverrideRegistry;
          break;
        case MagnifierBehavior.SettingsKeyMagnifierHeight:
          canOverrideRegistry = this._documentViewer!.ViewerSettings.MagnifierAreaHeight.CanOverrideRegistry;
          break;
      }

      if (canOverrideRegistry)
      {
        // value.ToString() follows the current culture, which is why the height arrives already
        // formatted with the invariant culture.
        SettingsManager.SaveSetting(key, value.ToString());
      }
    }

    /// <summary>
    /// Snapshots at 96 dpi, one pixel per device-independent unit, with sizes truncated: bounds
    /// 150.7 wide give 150 pixels. Bounds under 1 in either dimension return null.
    /// </summary>
    private static BitmapSource? ToBitmapSource(Visual? visual)
    {
      var boundsRect = VisualTreeHelper.GetDescendantBounds(visual);

      if (boundsRect.Width < 1 || boundsRect.Height < 1)
      {
        return null;
      }

      var dpi = 96d;
      var renderTargetBitmap = new RenderTargetBitmap(
          (int)boundsRect.Width,
          (int)boundsRect.Height,
          dpi,
          dpi,
          PixelFormats.Pbgra32);

      // Drawing through a VisualBrush into a rectangle at the origin puts the content at (0,0) in
      // the bitmap even when its bounds start elsewhere.
      var drawingVisual = new DrawingVisual();

      using (var drawingContext = drawingVisual.RenderOpen())
      {
        var visualBrush = new VisualBrush(visual);
        drawingContext.DrawRectangle(visualBrush, null, new Rect(new Point(), boundsRect.Size));
      }

      renderTargetBitmap.Render(drawingVisual);
      return renderTargetBitmap;
    }
  }
}
