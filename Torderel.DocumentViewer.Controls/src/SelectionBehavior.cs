/*
 * Lets the user drag out a rectangle with the left mouse button over a FrameworkElement and
 * reports it in that element's own coordinates. Pressing the button while IsEnabled captures the
 * mouse and records the start point. Each move while captured redraws a dashed adorner from that
 * point to the pointer, and releasing builds the final rect, ends capture and raises
 * SelectionCompleted. The drawn rectangle stays on screen after release until a handler calls
 * HideSelectionRect. IsEnabled also swaps the cursor to a cross and restores the previous cursor
 * when turned off.
 */
using Microsoft.Xaml.Behaviors;
using System;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using Torderel.DocumentViewer.Utils.Extensions;
using Cursor = System.Windows.Input.Cursor;

namespace Torderel.DocumentViewer.Controls;

/// <summary>
/// Represents SelectionRect for drag&drop selection
/// </summary>
public class SelectionCompletedEventArgs : EventArgs
{
    /// <summary>
    /// Rect which is relative to the associated element
    /// </summary>
    public Rect SelectionRect { get; private set; }

    /// <summary>
    /// This Action will Clear the displayed Selection
    /// </summary>
    public Action HideSelectionRect { get; private set; }

    /// <summary>
    /// ctor for SelectionCompletedEventArgs
    /// </summary>
    /// <param name="selectionRect">selection rect in coordinate system of target</param>
    /// <param name="hideSelectionRect">action to remove selection rect</param>
    public SelectionCompletedEventArgs(Rect selectionRect, Action hideSelectionRect)
    {
        // Handlers rely on this action to clear the drawn rectangle, so null is rejected when the
        // object is built.
        if (hideSelectionRect == null) throw new ArgumentNullException(nameof(hideSelectionRect));
        SelectionRect = selectionRect;
        HideSelectionRect = hideSelectionRect;
    }
}

internal sealed class SelectionRectangleAdorner : Adorner
{
    /// <summary>
    /// Holds the default Rect, zero-size at the origin, until Update is first called.
    /// </summary>
    private Rect Rect { get; set; }

    public SelectionRectangleAdorner(UIElement adornedElement) : base(adornedElement)
    {
    }

    /// <summary>
    /// Draws the current Rect with a lawn-green pen 1.5 wide, dashed 2 on and 5 off in units of the
    /// pen width.
    /// </summary>
    protected override void OnRender(DrawingContext drawingContext)
    {
        var pen = new Pen(new SolidColorBrush(Colors.LawnGreen).TryFreeze(), 1.5D) { DashStyle = new DashStyle(new[] { 2D, 5D }, 0).TryFreeze() }.TryFreeze();

        drawingContext.DrawRectangle(
            new SolidColorBrush().TryFreeze(), pen, Rect);
    }

    /// <summary>
    /// Storing the rect alone does not redraw it. Updating the adorner layer makes OnRender run
    /// with the new Rect, and passing Rect.Empty clears the drawing.
    /// </summary>
    public void Update(Rect rect)
    {
        Rect = rect;
        AdornerLayer.GetAdornerLayer(AdornedElement).Update();
    }
}

/// <summary>
/// This behavior enables the selection of an area via draggin with left mouse button.
/// </summary>
public sealed class SelectionBehavior : Behavior<FrameworkElement>
{
    /// <summary>
    /// IsSelecting read-only DP which is true, if a selection
    /// is in progress
    /// </summary>
    private static readonly DependencyProperty IsSelectingProperty =
        DependencyProperty.Register("IsSelecting", typeof(bool), typeof(SelectionBehavior), new PropertyMetadata());

    /// <summary>
    /// Assigning this property throws. The value changes only through SetIsSelectingProperty.
    /// </summary>
    public bool IsSelecting
    {
        get => (bool)GetValue(IsSelectingProperty);
        set => throw new Exception("An attempt ot modify Read-Only property");
    }

    /// <summary>
    /// Backs the IsSelecting property as only static properties for behaviors are supported.
    /// </summary>
    /// <param name="value">True, if a selection is in progress</param>
    private void SetIsSelectingProperty(bool value)
    {
        SetValue(IsSelectingProperty, value);
    }

    /// <summary>
    /// IsEnabledProperty DP declaration
    /// </summary>
    public static readonly DependencyProperty IsEnabledProperty =
        DependencyProperty.Register("IsEnabled", typeof(bool), typeof(SelectionBehavior),
            new PropertyMetadata(false, OnIsEnabledChanged));

    /// <summary>
    /// Turning the behavior off ends any running selection, which releases capture, and restores
    /// the cursor. Turning it on shows the cross cursor. The cursor steps are skipped before
    /// attachment, and OnAttached applies the cross cursor then if IsEnabled is already true.
    /// </summary>
    private static void OnIsEnabledChanged(DependencyObject dependencyObject,
        DependencyPropertyChangedEventArgs dependencyPropertyChangedEventArgs)
    {
        var behavior = (SelectionBehavior)dependencyObject;
        if (!(bool)dependencyPropertyChangedEventArgs.NewValue)
        {
            behavior.EndSelectionMode();
            if (behavior.AssociatedObject != null)
            {
                behavior.ChangeCursorBack();
            }
        }
        else
        {
            if (behavior.AssociatedObject != null)
            {
                behavior.ChangeCursor();
            }
        }
    }

    /// <summary>
    /// True, if Mouse can be captured with left mouse button pressed
    /// </summary>
    public bool IsEnabled
    {
        get => (bool)GetValue(IsEnabledProperty);
        set => SetValue(IsEnabledProperty, value);
    }

    /// <summary>
    /// The drag origin in AssociatedObject coordinates. It is reset to (0,0) when a selection ends.
    /// </summary>
    private Point _startDrag;
    private SelectionRectangleAdorner _selectionRectangleAdorner;

    /// <summary>
    /// Called when the Behavior is attached
    /// </summary>
    protected override void OnAttached()
    {
        // An adorner layer must already exist above AssociatedObject here, because GetAdornerLayer
        // returns null when there is none. Clipping keeps the dashed rectangle inside the
        // element's bounds.
        _selectionRectangleAdorner = new SelectionRectangleAdorner(AssociatedObject);
        _selectionRectangleAdorner.IsClipEnabled = true;
        AdornerLayer.GetAdornerLayer(AssociatedObject).Add(_selectionRectangleAdorner);
        // Preview (tunnelling) events let this behavior see mouse input before child elements and
        // mark it handled.
        AssociatedObject.PreviewMouseLeftButtonUp += My_OnLeftMouseButtonUp;
        AssociatedObject.PreviewMouseLeftButtonDown += My_OnLeftMouseButtonDown;
        AssociatedObject.PreviewMouseMove += My_OnMouseMove;
        if (IsEnabled)
        {
            ChangeCursor();
        }

        base.OnAttached();
    }

    /// <summary>
    /// raised when the behavior is detached
    /// </summary>
    protected override void OnDetaching()
    {
        AssociatedObject.PreviewMouseLeftButtonUp -= My_OnLeftMouseButtonUp;
        AssociatedObject.PreviewMouseLeftButtonDown -= My_OnLeftMouseButtonDown;
        AssociatedObject.PreviewMouseMove -= My_OnMouseMove;
        AdornerLayer.GetAdornerLayer(AssociatedObject)?.Remove(_selectionRectangleAdorner);
        if (IsEnabled)
        {
            ChangeCursorBack();
        }
        base.OnDetaching();
    }

    /// <summary>
    /// Capturing the mouse keeps move and up events coming to AssociatedObject even when the
    /// pointer leaves it. The adorner is reset to a zero-size rect at the start point, so the
    /// previous selection disappears.
    /// </summary>
    private void StartSelectionMode()
    {
        SetIsSelectingProperty(true);
        if (!AssociatedObject.IsMouseCaptured)
        {
            AssociatedObject.CaptureMouse();
        }

        _startDrag = Mouse.GetPosition(AssociatedObject);

        //We start over
        _selectionRectangleAdorner.Update(BuildRect(_startDrag));
    }

    /// <summary>
    /// Capture is released only if held, so this can run when no selection is active, as it does
    /// from OnIsEnabledChanged.
    /// </summary>
    private void EndSelectionMode()
    {
        if (AssociatedObject != null && AssociatedObject.IsMouseCaptured)
        {
            AssociatedObject.ReleaseMouseCapture();
        }
        _startDrag = default(Point);
        SetIsSelectingProperty(false);
    }


    /// <summary>
    /// Checks if Selection should be performed
    /// </summary>
    /// <param name="sender">Sender of the event (AssociatedObject)</param>
    /// <param name="mouseEventArgs">MouseEvent</param>
    private void My_OnLeftMouseButtonDown(object sender, MouseEventArgs mouseEventArgs)
    {
        // Marking the event handled stops child elements from acting on the press. Focusing the
        // element sends keyboard input to it. A second press during a running selection is ignored
        // instead of restarting the drag.
        if (IsEnabled)
        {
            mouseEventArgs.Handled = true;
            AssociatedObject.Focus();
            if (IsSelecting)
            {
                return;
            }

            StartSelectionMode();
        }
    }

    public event EventHandler<SelectionCompletedEventArgs> SelectionCompleted;

    /// <summary>
    /// Releases are ignored while the behavior is disabled. When enabled they are always handled,
    /// even if no selection was running.
    /// </summary>
    private void My_OnLeftMouseButtonUp(object sender, MouseButtonEventArgs mouseEventArgs)
    {
        if (!IsEnabled)
        {
            return;
        }
        mouseEventArgs.Handled = true;
        AssociatedObject.Focus();
        if (!IsSelecting)
        {
            return;
        }
        //We build the rectangle relative to the actual content
        var rect = BuildRect(mouseEventArgs.GetPosition(AssociatedObject));
        // The rect must be built before EndSelectionMode, because that call resets _startDrag.
        EndSelectionMode();
        if (SelectionCompleted != null)
        {
            // The hide action closes over the adorner, so a handler can clear the rectangle later,
            // for example after it has processed the area.
            SelectionCompleted(this,
                               new SelectionCompletedEventArgs(rect, () => { _selectionRectangleAdorner.Update(Rect.Empty); }));
        }
    }

    /// <summary>
    /// Update Selection Rect
    /// </summary>
    /// <param name="sender">Sender of the event (AssociatedObject)</param>
    /// <param name="mouseEventArgs">MouseEvent</param>
    private void My_OnMouseMove(object sender, MouseEventArgs mouseEventArgs)
    {
        // The adorner is updated only during a captured, enabled selection. Moves with no
        // selection running leave it alone.
        if (AssociatedObject.IsMouseCaptured)
        {
            if (IsEnabled)
            {
                if (IsSelecting)
                {
                    _selectionRectangleAdorner.Update(BuildRect(mouseEventArgs.GetPosition(AssociatedObject)));
                    return;
                }
            }
        }
    }

    private Cursor _originalCursor;

    private void ChangeCursor()
    {
        // Saves the element's own cursor so ChangeCursorBack can put it back.
        _originalCursor = AssociatedObject.Cursor;
        AssociatedObject.Cursor = Cursors.Cross;
    }

    private void ChangeCursorBack()
    {
        AssociatedObject.Cursor = _originalCursor;
    }

    /// <summary>
    /// Builds a rectangle relative to actual content
    /// </summary>
    /// <param name="currentMouseLocation">Mouseposition</param>
    /// <returns>a rectangle relative to actual content</returns>
    private Rect BuildRect(Point currentMouseLocation)
    {
        // Rect(Point, Point) sorts the corners. Dragging from (100,80) back to (40,20) gives X=40,
        // Y=20, width 60, height 60.
        return new Rect(_startDrag, currentMouseLocation);
    }
}
