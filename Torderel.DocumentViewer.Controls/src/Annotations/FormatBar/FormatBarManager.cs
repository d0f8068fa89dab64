/*
 * Attached behavior that shows the FormatBar above an annotation's rich text box when the mouse
 * selects text, and hides it again. Setting the attached property creates a manager that keeps the
 * box and the bar and listens to the box's mouse and key events. On a left-button release over a
 * non-blank selection, ShowAdorner finds the enclosing annotation and document viewer, places the
 * bar 40 units above the annotation and adds it to the viewer's adorner layer inside a
 * FormatBarAdorner. A key release, lost focus, a change in the viewer's size or any other mouse-up
 * path calls HideAdorner, which removes the adorner and frees the bar for the next show.
 */
using Torderel.DocumentViewer.Contracts.Interfaces;
using Torderel.DocumentViewer.Controls.Annotations;
using Torderel.DocumentViewer.Controls.Utils;
using System;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Windows.Input;

namespace Torderel.DocumentViewer.Controls.Annotations.FormatBar;
public class FormatBarManager : DependencyObject
{
    /// <summary>
    /// Each time this value changes, OnFormatBarPropertyChanged creates a new manager and wires the
    /// new bar to the box.
    /// </summary>
    public static readonly DependencyProperty FormatBarProperty =
        DependencyProperty.RegisterAttached("FormatBar",
                                            typeof(Torderel.DocumentViewer.Controls.Annotations.FormatBar.FormatBar),
                                            typeof(RichTextBox),
                                            new PropertyMetadata(OnFormatBarPropertyChanged));

    private static readonly ConditionalWeakTable<BindableRichTextBox, FormatBarManager> _managers = new();

    private BindableRichTextBox _richTextBox;
    private FormatBarAdorner _adorner;
    private Torderel.DocumentViewer.Controls.Annotations.FormatBar.FormatBar _formatBar;
    private DocumentViewer _documentViewer;
    private AdornerLayer _adornerLayer;

    /// <summary>
    /// Throws unless the target is a BindableRichTextBox.
    /// </summary>
    private static void OnFormatBarPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        var richTextBox = d as BindableRichTextBox;
        if (richTextBox == null)
        {
            throw new Exception("A FormatBar can only applied to a RichTextBox.");
        }

        if (_managers.TryGetValue(richTextBox, out var oldManager))
        {
            oldManager.DetachFromRichTextBox();
            _managers.Remove(richTextBox);
        }

        var formatBar = e.NewValue as Torderel.DocumentViewer.Controls.Annotations.FormatBar.FormatBar;
        if (formatBar == null)
            return;

        var manager = new FormatBarManager();
        manager.AttachFormatBarToRichTextBox(richTextBox, formatBar);
        _managers.Add(richTextBox, manager);
    }

    private void DetachFromRichTextBox()
    {
        HideAdorner();
        _richTextBox.RemoveHandler(Mouse.MouseUpEvent, new MouseButtonEventHandler(RichTextBox_MouseButtonUp));
        _richTextBox.KeyUp -= _richTextBox_KeyUp;
    }

    public static void SetFormatBar(DependencyObject element, Annotations.FormatBar.FormatBar value)
    {
        element.SetValue(FormatBarProperty, value);
    }

    public static Annotations.FormatBar.FormatBar GetFormatBar(DependencyObject element)
    {
        return (Torderel.DocumentViewer.Controls.Annotations.FormatBar.FormatBar)element.GetValue(FormatBarProperty);
    }


    private void AttachFormatBarToRichTextBox(BindableRichTextBox richTextBox, Torderel.DocumentViewer.Controls.Annotations.FormatBar.FormatBar formatBar)
    {
        _richTextBox = richTextBox;
        // With handledEventsToo the handler still runs when the rich text box has already marked
        // the mouse-up as handled while it updated the selection.
        _richTextBox.AddHandler(Mouse.MouseUpEvent, new MouseButtonEventHandler(RichTextBox_MouseButtonUp), handledEventsToo: true);

        // Setting the box on the bar here is what lets the bar's commands and updates read the
        // selection.
        formatBar.RichTextBox = _richTextBox;

        _formatBar = formatBar;

        _richTextBox.KeyUp += _richTextBox_KeyUp;
    }

    /// <summary>
    /// Any key release hides the bar, so typing or moving the caret with the keyboard dismisses it.
    /// </summary>
    private void _richTextBox_KeyUp(object sender, KeyEventArgs e)
    {
        HideAdorner();
    }

    private void ShowAdorner()
    {
        // Hiding first means at most one adorner holds the bar at any time.
        HideAdorner();

        // The bar is only shown when the box sits in a ContentControl whose DataContext is an
        // IAnnotation and which lies inside a PageViewerItem and a Canvas; otherwise it returns
        // with the bar hidden.
        var contentControl = _richTextBox.GetVisualAncestor<ContentControl>();
        if (contentControl == null)
            return;

        if (contentControl.DataContext is not IAnnotation)
            return;

        if (contentControl.GetVisualAncestor<PageViewerItem>() == null)
            return;

        if (contentControl.GetVisualAncestor<Canvas>() == null)
            return;

        // The viewer is looked up once and then reused by later shows and hides.
        if (_documentViewer == null)
        {
            _documentViewer = _richTextBox.GetVisualAncestor<DocumentViewer>();

            if (_documentViewer == null)
                return;
        }

        // The position is computed only once per show, so a change in the viewer's size hides the
        // bar instead of leaving it misplaced.
        _documentViewer.SizeChanged += _documentViewer_SizeChanged;

        var adornerLayer = AdornerLayer.GetAdornerLayer(_documentViewer);

        if (adornerLayer == null)
            return;

        // Maps the annotation's local rectangle into viewer coordinates. TransformBounds returns
        // an axis-aligned box, so both Min calls give its top-left corner; a box at (120, 300)
        // gives CanvasLeft 120 and CanvasTop 260.
        Rect contentControlBounds =
            contentControl.TransformToAncestor(_documentViewer)
                          .TransformBounds(new Rect(0.0, 0.0, contentControl.ActualWidth, contentControl.ActualHeight));

        var yAxisValue = Math.Min(contentControlBounds.TopLeft.Y, contentControlBounds.TopRight.Y);
        var xAxisValue = Math.Min(contentControlBounds.TopLeft.X, contentControlBounds.TopRight.X);

        Point adornerPosition = new Point(xAxisValue, yAxisValue);

        _formatBar.CanvasTop = adornerPosition.Y - 40;
        _formatBar.CanvasLeft = adornerPosition.X;

        // A new adorner is built on each show and attached to the viewer rather than to the
        // annotation.
        _adorner = new FormatBarAdorner(_documentViewer);
        _adorner.Child = _formatBar;

        adornerLayer.Add(_adorner);

        _richTextBox.LostFocus += _richTextBox_LostFocus;
        // Syncs the buttons and combo boxes with the current selection once the bar is on screen.
        _formatBar.HandleSelectionChange();
    }

    private void _documentViewer_SizeChanged(object sender, SizeChangedEventArgs e)
    {
        HideAdorner();
    }

    private void _richTextBox_LostFocus(object sender, RoutedEventArgs e)
    {
        HideAdorner();
    }

    private void HideAdorner()
    {
        // LostFocus is unhooked before the null check, so the handler is removed even when nothing
        // is shown.
        _richTextBox.LostFocus -= _richTextBox_LostFocus;

        if (_adorner == null)
        {
            return;
        }

        if (_documentViewer == null)
        {
            _documentViewer = _richTextBox.GetVisualAncestor<DocumentViewer>();

            if (_documentViewer == null)
                return;
        }

        _documentViewer.SizeChanged -= _documentViewer_SizeChanged;

        if (_adornerLayer == null)
            _adornerLayer = AdornerLayer.GetAdornerLayer(_documentViewer);

        if (_adornerLayer == null)
            return;

        _adornerLayer.Remove(_adorner);
        // Clearing Child takes the bar out of this adorner's visual tree; WPF lets an element have
        // only one visual parent, so this is needed before the next adorner can host the same bar.
        _adorner.Child = null;
        _adorner = null;



    }

    /// <summary>
    /// Only a left-button release can show the bar, and only when the box is editable and the
    /// selection holds a non-whitespace character; a release with a blank selection hides the bar.
    /// Any other button hides the bar, and a read-only box returns without changing it.
    /// </summary>
    private void RichTextBox_MouseButtonUp(object sender, MouseButtonEventArgs e)
    {
        if (e.ChangedButton == MouseButton.Left && e.LeftButton == MouseButtonState.Released)
        {
            if (_richTextBox.IsReadOnly)
            {
                return;
            }
            var selectedTextRange = new TextRange(_richTextBox.Selection.Start, _richTextBox.Selection.End);

            if (selectedTextRange.Text.Length > 0 && !string.IsNullOrWhiteSpace(selectedTextRange.Text))
            {
                ShowAdorner();
            }
            else
            {
                HideAdorner();
            }
            // Marks a left-button release as handled after it has been processed, so that it does
            // not go on to handlers further up.
            e.Handled = true;
        }
        else
        {
            HideAdorner();
        }

    }



}
