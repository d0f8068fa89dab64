/*
 * Adorner that stores a marked rectangle in two forms: in the adorned element's coordinates and as
 * fractions of the element's current size. It asks the adorner layer to redraw whenever the
 * rectangle changes.
 */
using System.Windows;
using System.Windows.Documents;

namespace Torderel.DocumentViewer.Controls.Annotations.Adorners;

public class FullTextMarkerSelectionAdorner : Adorner
{
    private readonly FrameworkElement _adornerElement;

    public Rect Rect { get; private set; }
    public Rect RelativeRect { get; private set; }
    public FullTextMarkerSelectionAdorner(UIElement adornedElement) : base(adornedElement)
    {
        _adornerElement = (FrameworkElement)adornedElement;
    }

    public void Update(Rect rect)
    {
        Rect = rect;
        // The relative copy depends on the element's size at the moment Update runs.
        RelativeRect = GetRelativeRect(rect);

        AdornerLayer.GetAdornerLayer(AdornedElement)?.Update();
    }

    public Rect GetRelativeRect(Point point) =>
        GetRelativeRect(new Rect(point.X, point.Y, 1, 1));

    /// <summary>
    /// Divides each coordinate by the element's actual size: a rect of (50, 25, 20, 10) on a 200 by
    /// 100 element gives (0.25, 0.25, 0.1, 0.1). While the element has zero size, the doubles come
    /// out as infinity or NaN.
    /// </summary>
    public Rect GetRelativeRect(Rect rect) => new(
        new Point(rect.X / _adornerElement.ActualWidth, rect.Y / _adornerElement.ActualHeight),
        new Size(rect.Width / _adornerElement.ActualWidth, rect.Height / _adornerElement.ActualHeight));
}
