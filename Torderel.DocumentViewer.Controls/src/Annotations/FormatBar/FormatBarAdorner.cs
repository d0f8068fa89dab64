/*
 * Adorner that hosts exactly one element as its only visual child and stretches it over the
 * adorned element's full arranged size. FormatBarManager uses it to place the FormatBar on the
 * document viewer's adorner layer.
 */
using System.Windows;
using System.Windows.Documents;
using System.Windows.Media;

namespace Torderel.DocumentViewer.Controls.Annotations.FormatBar;
public class FormatBarAdorner : Adorner
{
    private readonly VisualCollection _visuals;
    private UIElement _child;

    protected override int VisualChildrenCount => _visuals.Count;

    public FormatBarAdorner(UIElement adornerElement) : base(adornerElement)
    {
        SnapsToDevicePixels = true;
        // Creating the collection with this adorner as parent makes each element added to it a
        // visual child that WPF lays out and renders.
        _visuals = new VisualCollection(this);
    }

    protected override Size ArrangeOverride(Size arrangeBounds)
    {
        // The child gets the full bounds of the adorned element, so it can position itself
        // anywhere inside them.
        Child.Arrange(new Rect(arrangeBounds));
        return arrangeBounds;
    }

    protected override Visual GetVisualChild(int index)
    {
        return _visuals[index];
    }

    public UIElement Child
    {
        get { return _child; }
        set
        {
            // The old child is removed before the new one is added, so the collection never holds
            // more than one element; setting null only removes.
            _visuals.Remove(_child);
            _child = value;
            if (_child != null)
            {
                _visuals.Add(_child);
            }
        }
    }
}
