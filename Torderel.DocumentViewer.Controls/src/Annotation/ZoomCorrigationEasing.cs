/*
 * Easing function for a zoom animation that reports progress as the position of a computed offset
 * between From and To.
 */
using System;
using System.Windows;
using System.Windows.Media.Animation;

namespace Torderel.DocumentViewer.Controls.Utils
{
    internal class ZoomCorrigationEasing : IEasingFunction
    {
        private Func<double, double, double, double, double> OffsetCalculationFunction { get; set; }
        internal DependencyProperty ZoomValueProperty { get; set; }
        internal double From { get; set; }
        internal double To { get; set; }

        public ZoomCorrigationEasing(ScrollCanvas container,
            Func<double, double, double, double, double> offsetCalculationFunction)
        {
            OffsetCalculationFunction = offsetCalculationFunction;
            Container = container;
        }

        protected ScrollCanvas Container { get; set; }
        internal double CenterY { get; set; }
        internal double OriginalZoom { get; set; }
        internal double OldRelativeOffset { get; set; }

        public double Ease(double normalizedTime)
        {
            // The offset comes from the supplied function, given CenterY, From, OldRelativeOffset
            // and the ratio of OriginalZoom to the container's current InternalZoomRatio.
            var oldOffset = OffsetCalculationFunction(CenterY, From, OldRelativeOffset,
                OriginalZoom / Container.InternalZoomRatio);
            // Equal bounds return 0 and avoid a division by zero.
            if (To == From)
            {
                return 0;
            }

            // The result is clamped to 0..1. With From 100, To 300 and an offset of 150 the result
            // is 0.25; an offset of 350 gives 1.
            return Math.Min(Math.Max((oldOffset - From) / (To - From), 0), 1);
        }
    }
}
