/*
 * Draws a dashed green frame around the rectangle held in Rect, above the adorned element. Callers
 * move the frame through Update, which stores the new rectangle and makes the element's adorner
 * layer redraw.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Media;

using Torderel.DocumentViewer.Utils.Extensions;

#pragma warning disable 1591

namespace Torderel.DocumentViewer.Controls.Annotations.Adorners
{
    public sealed class AnnotationAddRectangleAdorner : Adorner
    {
        public Rect Rect
        {
            get;
            set;
        }

        public AnnotationAddRectangleAdorner(UIElement adornedElement)
            : base(adornedElement)
        {
        }

        protected override void OnRender(DrawingContext drawingContext)
        {
            // A new pen is built on every render. Dash lengths scale with the pen thickness of 3,
            // so the pattern 2,5 gives dashes 6 units long and gaps 15 units long.
            Pen pen = new Pen(((SolidColorBrush)new BrushConverter().ConvertFrom("#5eb226")).TryFreeze(), 3)
            {
                DashStyle = new DashStyle(new List<double> { 2, 5 }, 0).TryFreeze()
            }.TryFreeze();

            drawingContext.DrawRectangle(new SolidColorBrush().TryFreeze(), pen, Rect);
        }

        public void Update(Rect rect)
        {
            Rect = rect;
            // The element must already sit under an adorner layer, because GetAdornerLayer gives
            // null otherwise.
            AdornerLayer.GetAdornerLayer(AdornedElement).Update();
        }
    }
}
