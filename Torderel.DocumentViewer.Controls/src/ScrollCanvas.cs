/*
 * Lays out the items of the owning ItemsControl as a vertical stack of equally wide pages and acts
 * as the IScrollInfo of the surrounding ScrollViewer. Vertical positions are counted in items: the
 * integer part of an offset selects an item and the fraction is how far into it the view has
 * scrolled. Horizontal positions are counted in viewport widths. Each public setter first stores a
 * logical target (_offset and the ZoomRatio attached value), then moves an Internal* dependency
 * property there through a storyboard, and only these animated values drive MeasureOverride and
 * ArrangeOverride. Measure creates containers from just above the first visible item down past the
 * bottom edge and records their heights, and an idle timer later removes containers outside that
 * range.
 */
namespace Torderel.DocumentViewer.Controls
{
  using System;
  using System.Collections.Generic;
  using System.Collections.Specialized;
  using System.ComponentModel;
  using System.Linq;
  using System.Windows;
  using System.Windows.Controls;
  using System.Windows.Controls.Primitives;
  using System.Windows.Input;
  using System.Windows.Media;
  using System.Windows.Media.Animation;
  using System.Windows.Threading;

  using Torderel.DocumentViewer.Contracts.Interfaces;
  using Torderel.DocumentViewer.Controls.Enums;
  using Torderel.DocumentViewer.Controls.Utils;

  public class ScrollCanvas : VirtualizingPanel, IScrollInfo
  {
    #region constant fields

    /// <summary>
    /// Duration, in milliseconds, of ordinary scroll and zoom animations.
    /// </summary>
    const int DefaultAnimationDuration = 600; // ms

    /// <summary>
    /// Duration, in milliseconds, of the longer animation that carries on a drag after release.
    /// </summary>
    const int DefaultReleaseAnimationDuration = 1400; // ms

    /// <summary>
    /// Easing for vertical animations that must keep a zoom anchor in place. It receives this panel
    /// and CalculateTargetVerticalOffset, and SetZoomRatio(double, bool, Point?) fills in its
    /// values.
    /// </summary>
    readonly ZoomCorrigationEasing _zoomCorrigationEasing;

    #endregion

    #region constructors and destructors

    public ScrollCanvas()
    {
      // A DispatcherTimer built with a callback starts at once, so it is stopped again here.
      // MeasureOverride starts it, and CleanUpItems stops it on its first tick.
      _idleTimer = new DispatcherTimer(TimeSpan.FromMilliseconds(5), DispatcherPriority.Normal, CleanUpItems, Dispatcher.CurrentDispatcher);
      _idleTimer.Stop();

      // Needs the panel and the offset formula used by the zoom path.
      _zoomCorrigationEasing = new ZoomCorrigationEasing(this, CalculateTargetVerticalOffset);

      // One storyboard and one animation per animated value; StoryboardCompleted relies on each
      // storyboard holding exactly this one child.
      InitializeAnimation(out _verticalStoryboard, out _verticalAnimation, InternalVerticalOffsetProperty);
      InitializeAnimation(out _horizontalStoryboard, out _horizontalAnimation, InternalHorizontalOffsetProperty);
      InitializeAnimation(out _zoomStoryboard, out _zoomAnimation, InternalZoomRatioProperty);

      MouseWheel += ScrollCanvasMouseWheel;
      MouseLeftButtonDown += ScrollCanvasMouseLeftButtonDown;
      MouseLeftButtonUp += ScrollCanvasMouseLeftButtonUp;
      MouseMove += ScrollCanvasMouseMove;
      // Starts at half zoom without animation. It runs before any owner exists, so ActualWidth is
      // 0 and no scroll info is sent.
      SetZoomRatio(0.5, false);
    }

    #endregion

    #region dependency properties

    /// <summary>
    /// Target zoom ratio, attached so that the ItemsControl and its ScrollCanvas can hold the same
    /// value; OnZoomRatioChanged copies it between the two.
    /// </summary>
    public static readonly DependencyProperty ZoomRatioProperty = DependencyProperty.RegisterAttached(
      "ZoomRatio", typeof(double), typeof(ScrollCanvas), new PropertyMetadata(OnZoomRatioChanged));

    public static readonly DependencyProperty ZoomStrategyProperty = DependencyProperty.RegisterAttached(
      "ZoomStrategy", typeof(ZoomStrategy), typeof(ScrollCanvas), new PropertyMetadata(OnZoomStrategyChanged));

    /// <summary>
    /// Animated offsets and zoom read by layout; each change invalidates measure unless a measure
    /// is already in progress.
    /// </summary>
    static readonly DependencyProperty InternalVerticalOffsetProperty = DependencyProperty.Register(
      "InternalVerticalOffset", typeof(double), typeof(ScrollCanvas), new PropertyMetadata(0.0, InvalidateMeasure));

    static readonly DependencyProperty InternalHorizontalOffsetProperty = DependencyProperty.Register(
      "InternalHorizontalOffset", typeof(double), typeof(ScrollCanvas), new PropertyMetadata(0.0, InvalidateMeasure));

    static readonly DependencyProperty InternalZoomRatioProperty = DependencyProperty.Register(
      "InternalZoomRatio", typeof(double), typeof(ScrollCanvas), new PropertyMetadata(1.0, InvalidateMeasure));

    static readonly DependencyProperty InternalZoomStrategyProperty = DependencyProperty.Register(
      "InternalZoomStrategy", typeof(ZoomStrategy), typeof(ScrollCanvas), new PropertyMetadata(ZoomStrategy.FixWidth));

    public static readonly DependencyProperty DocumentViewerProperty = DependencyProperty.Register(
      "DocumentViewer", typeof(DocumentViewer), typeof(ScrollCanvas), new PropertyMetadata(null));

    /// <summary>
    /// Width of one page in pixels at zoom 1; drawn width is BaseWidth times InternalZoomRatio.
    /// </summary>
    public static readonly DependencyProperty BaseWidthProperty = DependencyProperty.Register(
      "BaseWidth", typeof(double), typeof(ScrollCanvas), new PropertyMetadata(1000.0, InvalidateMeasure));

    public static readonly DependencyProperty AnimationDurationProperty = DependencyProperty.Register(
      "AnimationDuration", typeof(int), typeof(ScrollCanvas), new PropertyMetadata(DefaultAnimationDuration, OnAnimationDurationChanged));

    public static readonly DependencyProperty ReleasingAnimationDurationProperty = DependencyProperty.Register(
      "ReleasingAnimationDuration", typeof(int), typeof(ScrollCanvas), new PropertyMetadata(DefaultReleaseAnimationDuration, OnReleasingAnimationDurationChanged));

    /// <summary>
    /// Number of items created above the first visible item; PassedLastIndex also multiplies it by
    /// the average height to get the pixels created below the viewport.
    /// </summary>
    public static readonly DependencyProperty PreloadDistanceProperty = DependencyProperty.Register(
      "PreloadDistance", typeof(int), typeof(ScrollCanvas), new PropertyMetadata(2, InvalidateMeasure));

    #endregion

    #region getter/setter

    public static void SetZoomRatio(DependencyObject o, double value)
    {
      o.SetValue(ZoomRatioProperty, value);
    }

    /// <summary>
    /// An unset attached value reads as 0, and any value not above 0 is reported as 1, so callers
    /// can always divide by it.
    /// </summary>
    public static double GetZoomRatio(DependencyObject o)
    {
      var value = (double)o.GetValue(ZoomRatioProperty);
      return value > 0 ? value : 1;
    }

    public static void SetZoomStrategy(DependencyObject o, ZoomStrategy value)
    {
      o.SetValue(ZoomStrategyProperty, value);
    }

    public static ZoomStrategy GetZoomStrategy(DependencyObject o)
    {
      return (ZoomStrategy)o.GetValue(ZoomStrategyProperty);
    }

    /// <summary>
    /// True from Begin until StoryboardCompleted or an immediate set removes the storyboard from
    /// _runningAnimations.
    /// </summary>
    internal bool IsZoomAnimationRunning
    {
      get { return _runningAnimations.Contains(_zoomStoryboard); }
    }

    internal bool IsVerticalAnimationRunning
    {
      get { return _runningAnimations.Contains(_verticalStoryboard); }
    }

    internal bool IsHorizontalAnimationRunning
    {
      get { return _runningAnimations.Contains(_horizontalStoryboard); }
    }

    public double BaseWidth
    {
      get { return (double)GetValue(BaseWidthProperty); }
      set { SetValue(BaseWidthProperty, value); }
    }

    public int AnimationDuration
    {
      get { return (int)GetValue(AnimationDurationProperty); }
      set { SetValue(AnimationDurationProperty, value); }
    }

    static void OnAnimationDurationChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs eventArgs)
    {
      ((ScrollCanvas)dependencyObject).OnAnimationDurationChanged((int)eventArgs.OldValue, (int)eventArgs.NewValue);
    }

    protected virtual void OnAnimationDurationChanged(int oldValue, int newValue)
    {
      _animationDuration = new Duration(TimeSpan.FromMilliseconds(newValue));
    }

    public int ReleasingAnimationDuration
    {
      get { return (int)GetValue(ReleasingAnimationDurationProperty); }
      set { SetValue(ReleasingAnimationDurationProperty, value); }
    }

    static void OnReleasingAnimationDurationChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs eventArgs)
    {
      ((ScrollCanvas)dependencyObject).OnReleasingAnimationDurationChanged((int)eventArgs.OldValue, (int)eventArgs.NewValue);
    }

    protected virtual void OnReleasingAnimationDurationChanged(int oldValue, int newValue)
    {
      _releaseAnimationDuration = new Duration(TimeSpan.FromMilliseconds(newValue));
    }

    public int PreloadDistance
    {
      get { return (int)GetValue(PreloadDistanceProperty); }
      set { SetValue(PreloadDistanceProperty, value); }
    }

    public DocumentViewer DocumentViewer
    {
      get { return (DocumentViewer)GetValue(DocumentViewerProperty); }
      set { SetValue(DocumentViewerProperty, value); }
    }

    #endregion

    #region private methods

    /// <summary>
    /// Property callback shared by the layout-affecting properties. It is ignored while _measuring,
    /// because MeasureOverride can change zoom itself and must not queue another measure for that.
    /// </summary>
    static void InvalidateMeasure(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs eventArgs)
    {
      var scrollCanvas = (ScrollCanvas)dependencyObject;
      if (!scrollCanvas._measuring)
      {
        scrollCanvas.InvalidateMeasure();
      }
    }

    /// <summary>
    /// Common handler for mouse down, move and up. It converts pointer movement into offsets:
    /// horizontally in viewport widths and vertically in items, using the current ViewportHeight,
    /// which is in items.
    /// </summary>
    void TouchActionPerformed(TouchAction action, Point position)
    {
      if (IgnoreMouseEvents)
      {
        return;
      }

      // With a zero viewport there is nothing measured yet and the pixel-to-item conversion below
      // would be meaningless.
      if (Math.Abs(ViewportHeight - 0) < float.Epsilon)
      {
        return;
      }

      // Pressing stops running scroll animations at their present position so the drag starts from
      // what is on screen.
      if (action == TouchAction.Down)
      {
        CancelAnimations();
        _mousePosition = position;
        _previousDelta = new Point(0, 0);
      }

      // Move or Up events without a preceding Down are ignored.
      if (_mousePosition == null)
      {
        return;
      }

      // Example: ActualWidth 800 and a drag 80 px to the left gives deltaX 0.1; ActualHeight 900,
      // ViewportHeight 1.5 and a drag 300 px upward gives deltaY 0.5 items.
      var deltaX = (double)(_mousePosition.Value.X - position.X) / ActualWidth;
      var deltaY = (double)(_mousePosition.Value.Y - position.Y) / ActualHeight * ViewportHeight;

      if (action == TouchAction.Move)
      {
        double originalHorizontalOffset = HorizontalOffset;
        double originalVerticalOffset = VerticalOffset;

        SetHorizontalOffset(HorizontalOffset + deltaX);
        // Dragging follows the pointer directly, without animation.
        SetVerticalOffset(VerticalOffset + deltaY, false, false, false);

        if (Math.Abs(deltaX - 0) > float.Epsilon
            || Math.Abs(deltaY - 0) > float.Epsilon)
        {
          // Stores the change actually applied after clamping, so a drag against an edge records
          // no speed.
          _previousDelta = new Point(HorizontalOffset - originalHorizontalOffset, VerticalOffset - originalVerticalOffset);

          // Moves the anchor only by the applied amount converted back to pixels; movement lost to
          // clamping therefore stays in the anchor and must be dragged back first.
          _mousePosition = new Point(_mousePosition.Value.X - _previousDelta.X * ActualWidth, _mousePosition.Value.Y - _previousDelta.Y * ActualHeight / ViewportHeight);
        }

        // Time between this move and the previous pointer event, used as the speed base for the
        // release fling.
        _lastMoveDuration = (DateTime.Now - _lastTouchTime).TotalMilliseconds;
      }

      if (action == TouchAction.Up)
      {
        // Guards the division below when two events carry the same timestamp.
        if (_lastMoveDuration <= 0)
        {
          _lastMoveDuration = 1;
        }

        // A fling happens only if the button is released within 100 ms of the last pointer event.
        if (DateTime.Now - _lastTouchTime < TimeSpan.FromMilliseconds(100))
        {
          // Example: ReleasingAnimationDuration 1400 and a last move interval of 14 ms give a
          // multiplier of 10, so a last step of 0.05 items continues for 0.5 items with the
          // release duration.
          var multiplier = ReleasingAnimationDuration / _lastMoveDuration / 10;
          SetVerticalOffset(VerticalOffset + _previousDelta.Y * multiplier, true, true);
          SetHorizontalOffset(HorizontalOffset + _previousDelta.X * multiplier, true, true);
        }

        _mousePosition = null;
      }

      _lastTouchTime = DateTime.Now;
    }

    /// <summary>
    /// Setting the logical offsets to the current animated values without animation stops the
    /// storyboards where they are; when nothing is running the values already match and nothing
    /// changes.
    /// </summary>
    void CancelAnimations()
    {
      SetVerticalOffset(InternalVerticalOffset, false, false, false);
      SetHorizontalOffset(InternalHorizontalOffset);
    }

    void ScrollCanvasMouseMove(object sender, MouseEventArgs eventArgs)
    {
      TouchActionPerformed(TouchAction.Move, eventArgs.GetPosition(this));
    }

    void ScrollCanvasMouseLeftButtonUp(object sender, MouseButtonEventArgs eventArgs)
    {
      IsPressed = false;
      TouchActionPerformed(TouchAction.Up, eventArgs.GetPosition(this));
      ReleaseMouseCapture();
    }

    void ScrollCanvasMouseLeftButtonDown(object sender, MouseButtonEventArgs eventArgs)
    {
      IsPressed = true;
      TouchActionPerformed(TouchAction.Down, eventArgs.GetPosition(this));
      // Capturing keeps move and up events arriving while the pointer is dragged outside the
      // panel.
      CaptureMouse();
    }

    void ScrollCanvasMouseWheel(object sender, MouseWheelEventArgs eventArgs)
    {
      // Each wheel notch with Ctrl zooms one step of √2 about the pointer, whatever the size of
      // Delta; without Ctrl it scrolls two line heights.
      if ((Keyboard.Modifiers & ModifierKeys.Control) > 0)
      {
        if (eventArgs.Delta > 0)
        {
          ZoomBy(1, true, eventArgs.GetPosition(this));
        }
        else
        {
          ZoomBy(-1, true, eventArgs.GetPosition(this));
        }
      }
      else
      {
        if (eventArgs.Delta > 0)
        {
          MouseWheelUp();
        }
        else
        {
          MouseWheelDown();
        }
      }

      // Marks the event handled so the ScrollViewer does not scroll again.
      eventArgs.Handled = true;
    }

    public static ScrollCanvas GetScrollCanvas(DependencyObject parent)
    {
      // Used to find the panel inside an ItemsControl when attached properties are set there.
      return VisualTreeExtensions.GetVisualDescendent<ScrollCanvas>(parent);
    }

    /// <summary>
    /// Creates and measures containers from PreloadDistance items above the first visible item
    /// until the bottom edge plus the preload height is passed. It records each height in
    /// _childrenHeights and computes how many items fit in the viewport, which becomes
    /// ViewportHeight.
    /// </summary>
    protected override Size MeasureOverride(Size availableSize)
    {
      _measuring = true;
      // With the RelativeWidth strategy the zoom follows the panel width; example: width 800 to
      // 1000 at zoom 0.5 gives 0.625. A zoom animation in progress is continued animated.
      if (_previousSize != null && availableSize.Width > 0)
      {
        if (Math.Abs(_previousSize.Value.Width - availableSize.Width) > float.Epsilon
            && InternalZoomStrategy == ZoomStrategy.RelativeWidth)
        {
          SetZoomRatio(GetZoomRatio(this) * availableSize.Width / _previousSize.Value.Width, IsZoomAnimationRunning);
        }
      }

      if (availableSize.Width > 0)
      {
        _previousSize = availableSize;
      }

      // Example: first visible index 5 and PreloadDistance 2 start creation at item 3.
      int firstDisplayedChild = Math.Max(0, GetFirstVisibleIndex() - PreloadDistance);

      UIElementCollection children = InternalChildren;
      IItemContainerGenerator generator = ItemContainerGenerator;
      GeneratorPosition startPosition = generator.GeneratorPositionFromIndex(firstDisplayedChild);
      // An Offset of 0 means the item already has a container at child Index; otherwise it would
      // sit after that child, so new containers go in at Index + 1.
      int childIndex = startPosition.Offset == 0 ? startPosition.Index : startPosition.Index + 1;

      double currentOffset = Double.NaN;
      double availableHeight = 0;
      double visibleItems = 0;

      // Cleared each pass, so ArrangeOverride treats only containers measured in this pass as
      // present.
      _childrenHeights.Clear();

      // Held against the idle cleanup callback, which takes the same lock, while containers are
      // being added.
      lock (_idleTimer)
      {
        int itemIndex;

        using (generator.StartAt(startPosition, GeneratorDirection.Forward, true))
        {
          for (itemIndex = firstDisplayedChild; !PassedLastIndex(itemIndex, currentOffset, availableSize, true); itemIndex++, childIndex++)
          {
            bool newlyRealized;

            var child = generator.GenerateNext(out newlyRealized) as UIElement;

            if (child == null)
            {
              _measuring = false;
              // _measuring is reset first so that later property changes can still invalidate
              // measure.
              throw new InvalidOperationException("ItemContainerGenerator did not return the requested child.");
            }

            if (newlyRealized)
            {
              if (childIndex >= children.Count)
              {
                AddInternalChild(child);
              }
              else
              {
                InsertInternalChild(childIndex, child);
              }

              generator.PrepareItemContainer(child);
            }

            double childWidth = BaseWidth * InternalZoomRatio;

            // Width is fixed by zoom; height is unconstrained so the page reports its full height.
            child.Measure(new Size(childWidth, Double.MaxValue));

            double partialSize = 0;
            double childHeight = child.DesiredSize.Height;

            var item = ((ContentControl)child).DataContext as IVirtualizedItem;
            // Pages whose data item is not an IVirtualizedItem or is not loaded get an estimated
            // height: the running average, or before any average the viewport height times the
            // zoom.
            if (item == null || !item.IsLoaded)
            {
              childHeight = Math.Abs(_avarageChildSize - 0) < float.Epsilon ? availableSize.Height * InternalZoomRatio : _avarageChildSize;
            }

            _childrenHeights.Add(child, childHeight);

            // Only items at or below the scroll position count toward visible height; the
            // preloaded items above it only widen the created range.
            if (itemIndex >= Math.Floor(InternalVerticalOffset))
            {
              // The first counted item starts above the top edge by its scrolled-off fraction.
              // Example: offset 3.25 and item 3 with height 800 give partialSize 0.25 and
              // currentOffset -200.
              if (Double.IsNaN(currentOffset))
              {
                if (IgnoreActualPositionOnRealizing)
                {
                  partialSize = VerticalOffset - itemIndex;
                }
                else
                {
                  partialSize = InternalVerticalOffset - itemIndex;
                }

                currentOffset = -childHeight * partialSize;
              }

              // Adds the visible fraction of the item: the whole item less the part scrolled off
              // above and the part beyond the bottom edge. Example: top at 600 with height 800 in
              // a 900 high viewport leaves 0.625 beyond and counts 0.375.
              if (!PassedLastIndex(itemIndex, currentOffset, availableSize, false))
              {
                double partialLastItem = Math.Abs(childHeight - 0) < float.Epsilon ? 0 : Math.Max(0, (currentOffset + childHeight - availableSize.Height) / childHeight);

                visibleItems += 1.0 - partialSize - partialLastItem;
              }

              currentOffset += childHeight;
            }

            availableHeight += childHeight;

            // Average over all containers created in this pass, used for unloaded pages and for
            // the preload height.
            _avarageChildSize = availableHeight / (itemIndex - firstDisplayedChild + 1);
          }
        }

        // Containers from firstDisplayedChild to the last one created are kept; the idle timer
        // removes the rest.
        _protectedInterval = new Interval(firstDisplayedChild, itemIndex - 1);

        if (!_idleTimer.IsEnabled)
        {
          _idleTimer.Start();
        }
      }

      // When the items end above the bottom edge, the count is scaled to what would fill the
      // viewport. Example: 1.5 items filling 600 of 900 pixels count as 2.25.
      if (currentOffset < availableSize.Height && currentOffset > 0)
      {
        visibleItems = visibleItems / currentOffset * availableSize.Height;
      }

      UpdateScrollInfo(visibleItems, availableSize.Width);

      _measuring = false;

      // The designer can pass infinite sizes, which a panel must not return; a fixed size is used
      // there instead.
      if (DesignerProperties.GetIsInDesignMode(new DependencyObject()))
      {
        if (Double.IsInfinity(availableSize.Width))
        {
          availableSize.Width = DefaultSizeInDesignerView;
        }
        if (Double.IsInfinity(availableSize.Height))
        {
          availableSize.Height = DefaultSizeInDesignerView;
        }
      }

      return availableSize;
    }

    /// <summary>
    /// Places the measured children. Items from floor(InternalVerticalOffset) downward are stacked
    /// from the top edge and the preloaded items above are stacked upward from there. It also
    /// centres short lists, keeps a _centerOffset point in the middle of the viewport, and clamps
    /// the stack so no gap shows at the top or bottom.
    /// </summary>
    protected override Size ArrangeOverride(Size finalSize)
    {
      IItemContainerGenerator generator = ItemContainerGenerator;
      double currentOffset = Double.NaN;
      double verticalOffset = Double.NaN;
      double topItemHeight = 0;

      var visibleChildren = new List<UIElement>();
      var shownItems = new List<UIElement>();
      var hiddenItems = new List<UIElement>();
      double visibleOffset = double.NaN;

      for (int i = 0; i < Children.Count; i++)
      {
        UIElement child = Children[i];
        int itemIndex = generator.IndexFromGeneratorPosition(new GeneratorPosition(i, 0));
        // Items above the scroll position go into hiddenItems in reverse order, nearest first, so
        // they can be stacked upward.
        if (itemIndex < Math.Floor(InternalVerticalOffset))
        {
          hiddenItems.Insert(0, child);
        }
        else
        {
          shownItems.Add(child);

          // Only children measured in this pass add to the shown height.
          if (_childrenHeights.ContainsKey(Children[i]))
          {
            topItemHeight += _childrenHeights[Children[i]];

            if (_centerOffset != null)
            {
              // center current item in the viewport
              if (Math.Abs(itemIndex - Math.Floor(_centerOffset.Value.Y)) < float.Epsilon)
              {
                // A non-NaN visibleOffset marks that the centre item is among the shown items and
                // centring applies.
                visibleOffset = 0;
              }
            }
          }
        }
      }

      visibleChildren.AddRange(shownItems);
      visibleChildren.AddRange(hiddenItems);

      // Computes a top position that puts the centre point at mid-height. Example: centre Y 4.5,
      // items 3 and 4 each 800 high, viewport 900: item 3 subtracts 800, item 4 subtracts 400 -
      // 450, leaving -750, so item 4 spans 50 to 850 and its middle is at 450.
      if (!double.IsNaN(visibleOffset))
      {
        visibleOffset = 0;

        // center the whole list
        for (int i = 0; i < visibleChildren.Count; i++)
        {
          UIElement child = visibleChildren[i];

          int itemIndex = generator.IndexFromGeneratorPosition(
            new GeneratorPosition(Children.IndexOf(child), 0));
          if (_centerOffset != null && _childrenHeights.ContainsKey(child))
          {
            if (itemIndex < Math.Floor(_centerOffset.Value.Y))
            {
              visibleOffset -= _childrenHeights[child];
            }
            else
            {
              visibleOffset -= _childrenHeights[child] * (_centerOffset.Value.Y - Math.Floor(_centerOffset.Value.Y))
                               - finalSize.Height / 2;
              break;
            }
          }
        }
      }

      // When every item is shown and together they are shorter than the viewport, the stack is
      // centred vertically and the clamping block below is skipped.
      if (shownItems.Count == ItemCount && topItemHeight < finalSize.Height)
      {
        verticalOffset = (finalSize.Height - topItemHeight) / 2;
      }

      for (int i = 0; i < visibleChildren.Count; ++i)
      {
        UIElement child = visibleChildren[i];
        // Containers left from earlier passes that were not measured now are hidden until the idle
        // cleanup removes them.
        if (_childrenHeights.ContainsKey(child))
        {
          child.Visibility = Visibility.Visible;
        }
        else
        {
          child.Visibility = Visibility.Collapsed;
          continue;
        }

        int itemIndex = generator.IndexFromGeneratorPosition(
          new GeneratorPosition(Children.IndexOf(child), 0));

        // The top of the first placed child is found once: by default from the fractional part of
        // the scroll position.
        if (Double.IsNaN(verticalOffset))
        {
          double partialSize = InternalVerticalOffset - itemIndex;
          verticalOffset = -_childrenHeights[child] * partialSize;

          // While a vertical animation runs, the centring offset is blended in linearly by the
          // animation's progress. Example: From 2, To 4, current 3 gives a 0.5 weight on each.
          if (!double.IsNaN(visibleOffset)
              && _verticalAnimation.To != null
              && _verticalAnimation.From != null)
          {
            double animationOffset;
            if (_verticalAnimation.From == _verticalAnimation.To
                || Math.Abs(InternalVerticalOffset - _verticalAnimation.To.Value) <= float.Epsilon
                || !IsVerticalAnimationRunning)
            {
              animationOffset = visibleOffset;
            }
            else
            {
              // zoom or animation fix
              double originalOffsetDifference = (InternalVerticalOffset - _verticalAnimation.From.Value)
                / (_verticalAnimation.To.Value - _verticalAnimation.From.Value);

              animationOffset = originalOffsetDifference * visibleOffset + (1 - originalOffsetDifference) * verticalOffset;
            }

            verticalOffset = animationOffset;
          }

          // At the end of the list the last item is kept flush with the bottom edge.
          if (InternalVerticalOffset + ViewportHeight >= ExtentHeight)
          {
            // last item in list, it can be smaller then viewport size
            verticalOffset = Math.Max(verticalOffset, finalSize.Height - topItemHeight);
          }

          if (verticalOffset > 0)
          {
            verticalOffset = 0;
          }

          if (verticalOffset + topItemHeight < finalSize.Height)
          {
            verticalOffset = finalSize.Height - topItemHeight;
          }
        }

        // Once the centre item is placed and no vertical animation runs, the logical offset is set
        // so that the centre point sits in the middle. SetVerticalOffset clears _centerOffset, so
        // it is restored afterwards.
        if (_centerOffset != null)
        {
          if (Math.Abs(itemIndex - Math.Floor(_centerOffset.Value.Y)) < float.Epsilon && !IsVerticalAnimationRunning)
          {
            var centerOffsetBackup = _centerOffset;
            SetVerticalOffset(_centerOffset.Value.Y - finalSize.Height / _childrenHeights[child] / 2);
            _centerOffset = centerOffsetBackup;
          }
        }

        if (Double.IsNaN(currentOffset))
        {
          currentOffset = verticalOffset;
        }

        // Shown items are placed downward from the first top; preloaded items above are placed
        // upward, each directly above the one before.
        if (itemIndex >= Math.Floor(InternalVerticalOffset))
        {
          ArrangeChild(child, finalSize, currentOffset);
          currentOffset += _childrenHeights[child];
        }
        else
        {
          verticalOffset -= _childrenHeights[child];
          ArrangeChild(child, finalSize, verticalOffset);
        }
      }

      hiddenItems.Clear();
      shownItems.Clear();
      visibleChildren.Clear();

      return finalSize;
    }

    /// <summary>
    /// Gives every page the zoomed width and its measured height, both rounded down to whole
    /// pixels. A page narrower than the panel is centred; a wider one is shifted by the horizontal
    /// offset and clamped so neither side shows a gap. Example: panel 800, page 1000, offset 0.1
    /// gives left -80.
    /// </summary>
    void ArrangeChild(UIElement child, Size finalSize, double currentOffset)
    {
      double childWidth = BaseWidth * InternalZoomRatio;
      bool fitToScreen = childWidth < finalSize.Width;

      var size = new Size(Math.Floor(childWidth), Math.Floor(_childrenHeights[child]));
      double horizontalOffset = !fitToScreen
                     ? -InternalHorizontalOffset * finalSize.Width
                     : (finalSize.Width - childWidth) / 2;

      if (!fitToScreen && horizontalOffset > 0)
      {
        horizontalOffset = 0;
      }

      if (!fitToScreen && horizontalOffset + childWidth < finalSize.Width)
      {
        horizontalOffset = finalSize.Width - childWidth;
      }

      var point = new Point(Math.Floor(horizontalOffset), Math.Floor(currentOffset));

      child.Arrange(new Rect(point, size));
    }

    void CleanUpItems(int minDesiredGenerated, int maxDesiredGenerated)
    {
      UIElementCollection childern = InternalChildren;
      IItemContainerGenerator generator = ItemContainerGenerator;

      // Runs from the last child backward so removals do not shift the positions still to be
      // checked.
      for (int i = childern.Count - 1; i >= 0; i--)
      {
        var childGeneratorPosition = new GeneratorPosition(i, 0);
        int itemIndex = generator.IndexFromGeneratorPosition(childGeneratorPosition);
        if (itemIndex == -1)
        {
          // A position that maps to no item ends the cleanup for the remaining children.
          return;
        }

        // Removes the container from the generator and from the panel, so both stay aligned.
        if (itemIndex < minDesiredGenerated || itemIndex > maxDesiredGenerated)
        {
          generator.Remove(childGeneratorPosition, 1);
          RemoveInternalChildRange(i, 1);
        }
      }
    }

    /// <summary>
    /// Tick handler of the idle timer. Stopping first makes it run once per start; MeasureOverride
    /// starts it again after every pass.
    /// </summary>
    void CleanUpItems(object sender, EventArgs eventArgs)
    {
      _idleTimer.Stop();

      // disable timer during insertion of new subitems
      lock (_idleTimer)
      {
        CleanUpItems(_protectedInterval.First, _protectedInterval.Last);
      }
    }

    /// <summary>
    /// Removed, replaced and moved items drop their containers at the reported position; other
    /// actions leave the children as they are and the next measure handles them.
    /// </summary>
    protected override void OnItemsChanged(object sender, ItemsChangedEventArgs args)
    {
      switch (args.Action)
      {
        case NotifyCollectionChangedAction.Remove:
        case NotifyCollectionChangedAction.Replace:
        case NotifyCollectionChangedAction.Move:
        RemoveInternalChildRange(args.Position.Index, args.ItemUICount);
        break;
      }
    }

    int GetFirstVisibleIndex()
    {
      // Clamps the offset to between 0 and the last full viewport and takes the item under it;
      // when the extent is smaller than the viewport this gives 0.
      return (int)Math.Floor(Math.Max(0, Math.Min(ExtentHeight - ViewportHeight, IgnoreActualPositionOnRealizing ? VerticalOffset : InternalVerticalOffset)));
    }

    /// <summary>
    /// True once the index is past the last item or the running top position has reached the bottom
    /// edge, plus the preload height when requested. Before any average exists the preload height
    /// is 500 pixels; otherwise it is PreloadDistance times the average height.
    /// </summary>
    bool PassedLastIndex(int indexToCheck, double currentOffset, Size availableSize, bool usePreloading)
    {
      double preloadSize = Math.Abs(_avarageChildSize - 0) < float.Epsilon ?
        DefaultPreloadDistanceFallback : PreloadDistance * _avarageChildSize;

      // there's simply no item
      if (indexToCheck >= ItemCount)
      {
        return true;
      }

      // we have reached bottom (viewport height + preload length)
      if (currentOffset >= (availableSize.Height + (usePreloading ? preloadSize : 0)))
      {
        return true;
      }

      return false;
    }

    /// <summary>
    /// Moves one Internal* property to a value, either at once or through its storyboard, and keeps
    /// _runningAnimations in step. Non-animated sets and a missing DocumentViewer or disabled
    /// setting always take the immediate path.
    /// </summary>
    void SetAnimatedPropertyValue(Storyboard storyboard, DoubleAnimation animation, DependencyProperty property, double value, bool isAnimated, bool isReleaseAnimation = false, IEasingFunction easingFunction = null)
    {
      // A new animated request to the target already in use, within 0.01, is ignored so the
      // running animation is not restarted.
      if ((animation.To != null && Math.Abs(Math.Round(value, 5) - Math.Round(animation.To.Value, 5)) < 0.01)
        && isAnimated)
      {
        return;
      }

      // Non-finite targets are dropped, leaving the property unchanged.
      if (Double.IsNaN(value) || Double.IsNegativeInfinity(value) || Double.IsPositiveInfinity(value))
      {
        return;
      }

      // Animated changes start from the current animated value, so a retarget continues from where
      // the view is.
      animation.From = isAnimated ? (double)GetValue(property) : value;
      animation.To = value;

      if (!isAnimated || !IsAnimationEnabled)
      {
        // The storyboard is stopped before the local value is set, because an active animation
        // would otherwise keep overriding it.
        storyboard.SkipToFill(this);
        storyboard.Stop(this);

        SetValue(property, value);

        if (_runningAnimations.Contains(storyboard))
        {
          _runningAnimations.Remove(storyboard);
        }

        return;
      }

      // Fling releases use the longer duration. A given easing stays on the animation for later
      // calls that pass none.
      animation.Duration = isReleaseAnimation ? _releaseAnimationDuration : _animationDuration;
      if (easingFunction != null)
      {
        animation.EasingFunction = easingFunction;
      }

      // Started as controllable so that SkipToFill and Stop can later act on it with this panel as
      // the owner.
      storyboard.Begin(this, true);

      if (AnimationStarted != null)
      {
        AnimationStarted(this, new EventArgs());
      }

      if (!_runningAnimations.Contains(storyboard))
      {
        _runningAnimations.Add(storyboard);
      }
    }

    /// <summary>
    /// Builds one single-child storyboard that targets the given property on this panel, with the
    /// shared ease-out.
    /// </summary>
    void InitializeAnimation(out Storyboard storyboard, out DoubleAnimation animation, DependencyProperty animatedProperty)
    {
      storyboard = new Storyboard();
      animation = new DoubleAnimation();
      Storyboard.SetTarget(animation, this);
      Storyboard.SetTargetProperty(animation, new PropertyPath(animatedProperty));

      animation.EasingFunction = _commonEasing;
      storyboard.Children.Add(animation);
      storyboard.Completed += StoryboardCompleted;
    }

    void StoryboardCompleted(object sender, EventArgs eventArgs)
    {
      // The completion sender is the storyboard's clock group; its storyboard is matched to the
      // running list through the target property of its single child.
      var storyboardChangedWithoutCheckingTargetedProperty = (Storyboard)((ClockGroup)sender).Timeline;

      var originalStoryboard = _runningAnimations.FirstOrDefault(o =>
        Storyboard.GetTargetProperty(o.Children[0]) == Storyboard.GetTargetProperty(storyboardChangedWithoutCheckingTargetedProperty.Children[0]));

      if (originalStoryboard != null)
      {
        _runningAnimations.Remove(originalStoryboard);
      }

      // AnimationCompleted is raised only after the last running animation ends.
      if (_runningAnimations.Count == 0 && AnimationCompleted != null)
      {
        AnimationCompleted(this, new EventArgs());
      }
    }

    /// <summary>
    /// Applies a zoom within 0.25 to 4, animated or not, and refreshes the horizontal extent.
    /// Setting the attached value raises OnZoomRatioChanged, which calls this method again; the
    /// early returns here and in SetAnimatedPropertyValue end that second call once the target
    /// matches.
    /// </summary>
    internal void SetZoomRatio(double newValue, bool isAnimated)
    {
      if (!IsZoomAnimationRunning && Math.Abs(InternalZoomRatio - newValue) < float.Epsilon)
      {
        return;
      }

      newValue = Math.Max(MinRatio, Math.Min(MaxRatio, newValue));

      SetAnimatedPropertyValue(_zoomStoryboard, _zoomAnimation, InternalZoomRatioProperty, newValue, isAnimated, false);
      SetZoomRatio(this, newValue);

      if (ActualWidth > 0)
      {
        // ReinitializeUpdate (-1) updates the extent but keeps the viewport height.
        UpdateScrollInfo(-1, ActualWidth);
      }
    }

    /// <summary>
    /// Each unit of amount multiplies the zoom by √2. Example: 1.0 with amount 1 gives about 1.414;
    /// amount 2 doubles it.
    /// </summary>
    public void ZoomBy(double amount, bool isAnimated = true, Point? center = null)
    {
      SetZoomRatio(GetZoomRatio(this) * Math.Pow(Math.Sqrt(2), amount), isAnimated, center);
    }

    /// <summary>
    /// Zooms about an anchor point in panel pixels, shifting both offsets so that the content under
    /// the anchor stays under it. Without an anchor the horizontal middle of the top edge is used.
    /// </summary>
    void SetZoomRatio(double newValue, bool isAnimated, Point? center)
    {
      if (center == null)
      {
        center = new Point(ActualWidth / 2, 0);
      }

      // Multiplying by the target zoom and dividing by the animated zoom undoes the factor
      // UpdateScrollInfo applied, giving the item count visible at the zoom now drawn.
      double oldTotalHeight = ViewportHeight / InternalZoomRatio * GetZoomRatio(this);
      double originalRatio = InternalZoomRatio;
      double oldZoomRatio = GetZoomRatio(this);
      // Position of the anchor in content, in viewport widths: the page's left edge (negative when
      // a narrow page is centred) plus the anchor fraction. Example: offset 0.1 and anchor at 400
      // of 800 give 0.6.
      double fixedInternalHorizontalOffset = (BaseWidth * InternalZoomRatio < ActualWidth ? -(ActualWidth - BaseWidth * InternalZoomRatio) / 2 / ActualWidth : InternalHorizontalOffset) +
        center.Value.X / ActualWidth;

      // Items between the top edge and the anchor. Example: 1.5 items visible and the anchor at
      // one third of the height give 0.5.
      double oldRelativeOffset = center.Value.Y / ActualHeight * oldTotalHeight;

      SetZoomRatio(newValue, isAnimated);

      double horizontalZoomCorrection = GetZoomRatio(this) / originalRatio;

      double verticalZoomCorrection = oldZoomRatio / GetZoomRatio(this);

      double targetVerticalOffset = CalculateTargetVerticalOffset(center.Value.Y, InternalVerticalOffset, oldRelativeOffset, verticalZoomCorrection);

      // During an animated zoom the viewport height is forced from the old visible count so that
      // the target offset is clamped against it.
      if (isAnimated)
      {
        UpdateScrollInfo(oldTotalHeight, ActualWidth, true);
      }

      // Vertical and horizontal corrections are always requested animated, with the
      // zoom-correcting easing on the vertical one.
      SetVerticalOffset(targetVerticalOffset, true, false, true);

      // The easing receives the start and end offsets and the anchor data after the vertical
      // animation is set up.
      _zoomCorrigationEasing.From = InternalVerticalOffset;
      _zoomCorrigationEasing.To = VerticalOffset;
      _zoomCorrigationEasing.CenterY = center.Value.Y;
      _zoomCorrigationEasing.OldRelativeOffset = oldRelativeOffset;
      _zoomCorrigationEasing.OriginalZoom = GetZoomRatio(this);

      // Example: zoom 1 to 2 with anchor value 0.6 and anchor fraction 0.5 gives 0.7; the pixel
      // under the anchor moves from 480 of 1000 to 960 of 2000, the same 48%.
      SetHorizontalOffset(fixedInternalHorizontalOffset * horizontalZoomCorrection
                          - center.Value.X / ActualWidth, true);
    }

    /// <summary>
    /// Scrolls so that a point, given as item position in Y and page fraction in X, sits in the
    /// viewport middle, and records it in _centerOffset so ArrangeOverride keeps it there.
    /// </summary>
    public void ScrollToCenter(Point center)
    {
      IItemContainerGenerator generator = ItemContainerGenerator;
      double itemCentre = center.Y - ViewportHeight / 2;

      for (int i = 0; i < Children.Count; i++)
      {
        var child = Children[i];
        int itemIndex = generator.IndexFromGeneratorPosition(new GeneratorPosition(i, 0));

        if (Math.Abs(itemIndex - Math.Floor(center.Y)) < float.Epsilon
            && _childrenHeights.ContainsKey(child)
            && _childrenHeights[child] > 0)
        {
          // When the centre item is measured, half the panel height is converted using that item's
          // own height. Example: Y 5.5, ActualHeight 900 and item height 1200 give 5.125.
          itemCentre = center.Y - ActualHeight / _childrenHeights[child] / 2;
        }
      }

      SetVerticalOffset(itemCentre, true, false, false);
      SetHorizontalOffset(center.X * BaseWidth * GetZoomRatio(this) / ActualWidth - ViewportWidth / 2, true);
      // Set after the two offset calls because both clear _centerOffset.
      _centerOffset = center;
    }

    /// <summary>
    /// New offset equals old offset plus the items above the anchor before the zoom minus the items
    /// above it after. Example: offset 2, 0.5 items above before and zoom doubled (correction 0.5,
    /// giving 0.25 after) result in 2.25.
    /// </summary>
    double CalculateTargetVerticalOffset(double centerY, double originalOffset, double oldRelativeOffset, double zoomCorrection)
    {
      double newOffsetFromTop = centerY / ActualHeight * ViewportHeight * zoomCorrection;
      return originalOffset + oldRelativeOffset - newOffsetFromTop;
    }

    /// <summary>
    /// Publishes extent and viewport to the ScrollViewer: the extent is (page width in viewport
    /// widths, item count) and the viewport is 1 wide and visibleItems high, scaled by the
    /// animated-to-target zoom ratio. It then re-clamps the horizontal offset against the new
    /// extent.
    /// </summary>
    void UpdateScrollInfo(double visibleItems, double width, bool isForced = false)
    {
      int itemCount = ItemCount;

      double availableWidth = BaseWidth * GetZoomRatio(this);
      var newExtent = new Size(itemCount == 0 ? 0 : availableWidth / width,
                                               itemCount);

      if (newExtent != _extent)
      {
        _extent = newExtent;

        if (_owner != null)
        {
          _owner.InvalidateScrollInfo();
        }
      }

      // -1 leaves the viewport height unchanged; otherwise it is updated on change, or always when
      // forced.
      if (Math.Abs(visibleItems - ReinitializeUpdate) > float.Epsilon
          && (Math.Abs(visibleItems - _viewport.Height) > float.Epsilon
          || isForced))
      {
        _viewport = new Size(1, Math.Max(0, visibleItems * (InternalZoomRatio / GetZoomRatio(this))));
        if (_owner != null)
        {
          _owner.InvalidateScrollInfo();
        }
      }

      // Re-applying the offset clamps it, but it also clears _centerOffset, so that is restored.
      var backup = _centerOffset;
      SetHorizontalOffset(HorizontalOffset, IsHorizontalAnimationRunning, false);
      _centerOffset = backup;
    }

    double GetLineHeight()
    {
      // 50 pixels converted to items. Example: ActualHeight 900 and ViewportHeight 1.5 give about
      // 0.083 items.
      return DefaultLineHeight / ActualHeight * ViewportHeight;
    }

    #endregion

    #region implementation of others

    /// <summary>
    /// A zoom set on the ItemsControl is forwarded to its panel, animated about the default anchor;
    /// the comparison stops the echo when the panel's own change comes back here. A zoom set on the
    /// panel is copied to the owner and applied.
    /// </summary>
    static void OnZoomRatioChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs eventArgs)
    {
      if (dependencyObject is ItemsControl)
      {
        var scrollCanvas = GetScrollCanvas(dependencyObject);

        if (scrollCanvas != null
            && Math.Abs(GetZoomRatio(scrollCanvas) - (double)eventArgs.NewValue) > float.Epsilon
            && eventArgs.NewValue != null)
        {
          scrollCanvas.SetZoomRatio((double)eventArgs.NewValue, true, null);
        }
      }
      else if (dependencyObject is ScrollCanvas)
      {
        var owner = ItemsControl.GetItemsOwner(dependencyObject);
        if (owner != null && eventArgs.NewValue != null)
        {
          SetZoomRatio(owner, (double)eventArgs.NewValue);
        }

        if (eventArgs.NewValue != null)
        {
          ((ScrollCanvas)dependencyObject).SetZoomRatio((double)eventArgs.NewValue, true);
        }
      }
      else
      {
        throw new InvalidOperationException(
          "ZoomRatio attached property can only be set for ItemsControl and ScrollCanvas.");
      }
    }

    /// <summary>
    /// Keeps the strategy on the ItemsControl and on the panel in step and stores it in
    /// InternalZoomStrategy, which MeasureOverride reads.
    /// </summary>
    static void OnZoomStrategyChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs eventArgs)
    {
      if (dependencyObject is ItemsControl)
      {
        var scrollCanvas = GetScrollCanvas(dependencyObject);
        if (scrollCanvas != null)
        {
          SetZoomStrategy(scrollCanvas, (ZoomStrategy)eventArgs.NewValue);
        }
      }
      else if (dependencyObject is ScrollCanvas)
      {
        var owner = ItemsControl.GetItemsOwner(dependencyObject);
        if (owner != null)
        {
          SetZoomStrategy(owner, (ZoomStrategy)eventArgs.NewValue);
        }

        ((ScrollCanvas)dependencyObject).InternalZoomStrategy = (ZoomStrategy)eventArgs.NewValue;
      }
      else
      {
        throw new InvalidOperationException(
          "ZoomStrategy attached property can only be set for ItemsControl and ScrollCanvas.");
      }
    }

    /// <summary>
    /// Always false, so realization and partial offsets follow the animated InternalVerticalOffset
    /// rather than the logical target.
    /// </summary>
    static bool IgnoreActualPositionOnRealizing
    {
      get { return false; }
    }

    public event EventHandler AnimationCompleted;

    public event EventHandler AnimationStarted;

    public bool IsAnimationEnabled
    {
      // Without a DocumentViewer every scroll and zoom is applied immediately.
      get { return DocumentViewer != null && DocumentViewer.ViewerSettings.IsBildlaufEnabled.Value; }
    }

    internal double InternalVerticalOffset
    {
      get { return (double)GetValue(InternalVerticalOffsetProperty); }
    }

    internal double InternalHorizontalOffset
    {
      get { return (double)GetValue(InternalHorizontalOffsetProperty); }
    }

    internal double InternalZoomRatio
    {
      get { return (double)GetValue(InternalZoomRatioProperty); }
    }

    ZoomStrategy InternalZoomStrategy
    {
      get { return (ZoomStrategy)GetValue(InternalZoomStrategyProperty); }
      set { SetValue(InternalZoomStrategyProperty, value); }
    }

    internal bool IsPressed { get; private set; }

    internal bool IgnoreMouseEvents { get; set; }

    /// <summary>
    /// Number of items in the owning ItemsControl; 0 when its Items is null.
    /// </summary>
    int ItemCount
    {
      get
      {
        ItemsControl owner = ItemsControl.GetItemsOwner(this);

        if (owner.Items == null)
        {
          return 0;
        }

        return owner.Items.Count;
      }
    }

    public bool CanHorizontallyScroll { get; set; }

    public bool CanVerticallyScroll { get; set; }

    /// <summary>
    /// Logical target offsets as reported to the ScrollViewer; during an animation the drawn
    /// position is the Internal* value.
    /// </summary>
    public double HorizontalOffset
    {
      get { return _offset.X; }
    }

    public double VerticalOffset
    {
      get { return _offset.Y; }
    }

    public ScrollViewer ScrollOwner
    {
      get { return _owner; }

      set { _owner = value; }
    }

    /// <summary>
    /// One unit per item, so extent height equals the item count.
    /// </summary>
    public double ExtentHeight
    {
      get { return _extent.Height; }
    }

    public double ExtentWidth
    {
      get { return _extent.Width; }
    }

    public double ViewportHeight
    {
      get { return _viewport.Height; }
    }

    public double ViewportWidth
    {
      get { return _viewport.Width; }
    }

    public void LineUp()
    {
      SetVerticalOffset(VerticalOffset - GetLineHeight(), true);
    }

    public void LineDown()
    {
      SetVerticalOffset(VerticalOffset + GetLineHeight(), true);
    }

    /// <summary>
    /// Pages by the number of items visible in the viewport.
    /// </summary>
    public void PageUp()
    {
      SetVerticalOffset(VerticalOffset - _viewport.Height, true);
    }

    public void PageDown()
    {
      SetVerticalOffset(VerticalOffset + _viewport.Height, true);
    }

    public void MouseWheelUp()
    {
      SetVerticalOffset(VerticalOffset - GetLineHeight() * 2, true);
    }

    public void MouseWheelDown()
    {
      SetVerticalOffset(VerticalOffset + GetLineHeight() * 2, true);
    }

    /// <summary>
    /// The viewport width is always 1, so a line step is a tenth of the viewport and a page step is
    /// one viewport width.
    /// </summary>
    public void LineLeft()
    {
      SetHorizontalOffset(HorizontalOffset - _viewport.Width / 10, true);
    }

    public void LineRight()
    {
      SetHorizontalOffset(HorizontalOffset + _viewport.Width / 10, true);
    }

    public Rect MakeVisible(Visual visual, Rect rectangle)
    {
      return new Rect();
    }

    public void MouseWheelLeft()
    {
      SetHorizontalOffset(HorizontalOffset - _viewport.Width / 10, true);
    }

    public void MouseWheelRight()
    {
      SetHorizontalOffset(HorizontalOffset + _viewport.Width / 10, true);
    }

    public void PageLeft()
    {
      SetHorizontalOffset(HorizontalOffset - _viewport.Width, true);
    }

    public void PageRight()
    {
      SetHorizontalOffset(HorizontalOffset + _viewport.Width, true);
    }

    /// <summary>
    /// Clamps to between 0 and extent minus viewport, stores the logical value and animates the
    /// drawn offset. When the page is narrower than the panel, ArrangeChild centres it and ignores
    /// this offset. Any explicit scroll ends centring.
    /// </summary>
    public void SetHorizontalOffset(double offset, bool isAnimated, bool isReleaseAnimation = false)
    {
      _centerOffset = null;
      double originalOffset = HorizontalOffset;
      if (offset <= 0)
      {
        offset = 0;
      }
      else if (offset + _viewport.Width >= _extent.Width)
      {
        offset = (_extent.Width - _viewport.Width);
      }

      _offset.X = offset;

      // Unchanged offsets start no animation and send no notification.
      if (Math.Abs(offset - originalOffset) < float.Epsilon)
      {
        return;
      }

      if (_owner != null)
      {
        _owner.InvalidateScrollInfo();
      }

      SetAnimatedPropertyValue(_horizontalStoryboard, _horizontalAnimation, InternalHorizontalOffsetProperty, offset, isAnimated, isReleaseAnimation);
    }

    public void SetHorizontalOffset(double offset)
    {
      SetHorizontalOffset(offset, false, false);
    }

    /// <summary>
    /// Clamps to between 0 and extent minus viewport unless forced, stores the logical value and
    /// animates the drawn offset. The lower clamp runs second, so content shorter than the viewport
    /// always ends at 0 unless forced. Example: extent 10, viewport 2.5, request 9 gives 7.5.
    /// </summary>
    public void SetVerticalOffset(double offset, bool isAnimated, bool isReleaseAnimation = false, bool needZoomCorrigation = false, bool forced = false)
    {
      double originalOffset = VerticalOffset;

      _centerOffset = null;

      // double check for last item (when zoomin and zoomout 2, last item can be smaller then viewport)
      if (offset + _viewport.Height >= _extent.Height && !forced)
      {
        offset = _extent.Height - _viewport.Height;
      }

      if (offset < 0 || _viewport.Height >= _extent.Height)
      {
        if (!forced)
        {
          offset = 0;
        }
      }

      _offset.Y = offset;

      if (Math.Abs(originalOffset - offset) < float.Epsilon)
      {
        return;
      }

      if (_owner != null)
      {
        _owner.InvalidateScrollInfo();
      }

      SetAnimatedPropertyValue(_verticalStoryboard, _verticalAnimation, InternalVerticalOffsetProperty, offset, isAnimated, isReleaseAnimation, needZoomCorrigation ? _zoomCorrigationEasing : _commonEasing);
    }

    public void SetVerticalOffset(double offset)
    {
      SetVerticalOffset(offset, false, false, false);
    }

    #endregion

    #region static and constant fields

    const double MinRatio = 0.25;

    const int DefaultLineHeight = 50;

    const int DefaultPreloadDistanceFallback = 500;

    /// <summary>
    /// Sentinel for UpdateScrollInfo meaning that the viewport height is kept.
    /// </summary>
    const int ReinitializeUpdate = -1;

    const double DefaultSizeInDesignerView = 100;

    const double MaxRatio = 4;

    /// <summary>
    /// Heights from the latest measure, keyed by container; presence also marks the containers
    /// ArrangeOverride places.
    /// </summary>
    readonly Dictionary<DependencyObject, double> _childrenHeights = new Dictionary<DependencyObject, double>();

    readonly IEasingFunction _commonEasing = new ExponentialEase { EasingMode = EasingMode.EaseOut, Exponent = 2 };

    /// <summary>
    /// Storyboards started and not yet completed or stopped; the Is*AnimationRunning properties
    /// read it.
    /// </summary>
    readonly List<Storyboard> _runningAnimations = new List<Storyboard>();

    readonly DispatcherTimer _idleTimer;

    Duration _animationDuration = new Duration(TimeSpan.FromMilliseconds(DefaultAnimationDuration));

    Duration _releaseAnimationDuration = new Duration(TimeSpan.FromMilliseconds(DefaultReleaseAnimationDuration));

    /// <summary>
    /// Item range created by the latest measure, which the idle cleanup keeps.
    /// </summary>
    Interval _protectedInterval;

    bool _measuring;

    /// <summary>
    /// Last non-zero measure size, used to scale zoom for RelativeWidth.
    /// </summary>
    Size? _previousSize;

    double _avarageChildSize;

    /// <summary>
    /// Point kept in the viewport middle, with Y as an item position; cleared by every offset
    /// change except where it is restored.
    /// </summary>
    Point? _centerOffset;

    ScrollViewer _owner;

    Point _offset;

    Size _extent = new Size(0, 0);

    Size _viewport = new Size(0, 0);

    /// <summary>
    /// Drag anchor in panel pixels; null when no drag is in progress.
    /// </summary>
    Point? _mousePosition;

    DateTime _lastTouchTime;

    double _lastMoveDuration;

    /// <summary>
    /// Last applied drag step in offset units, used for the release fling.
    /// </summary>
    Point _previousDelta;

    readonly Storyboard _verticalStoryboard;

    readonly DoubleAnimation _verticalAnimation;

    readonly Storyboard _horizontalStoryboard;

    readonly DoubleAnimation _horizontalAnimation;

    readonly Storyboard _zoomStoryboard;

    readonly DoubleAnimation _zoomAnimation;

    #endregion
  }
}
