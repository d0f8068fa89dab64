/*
 * Scales WPF rectangles uniformly, either by an explicit factor or by the ratio of two
 * resolutions, which ScaleToResolution turns into a factor for ScaleTo.
 */
using System.Windows;

namespace Torderel.DocumentViewer.Contracts
{
    /// <summary>
    /// Defines some extension methods for rectangles.
    /// </summary>
    public static class RectangleExtensions
    {
        /// <summary>
        /// Resizes this rectangle to a different resolution.
        /// </summary>
        /// <param name="rect">The rect.</param>
        /// <param name="currentDpi">Current DPI.</param>
        /// <param name="requestedDpi">The requested DPI.</param>
        /// <returns></returns>
        public static Rect ScaleToResolution( this Rect rect, int currentDpi, int requestedDpi )
        {
            // The factor is requested/current in floating point, e.g. 96 → 300 dpi gives 3.125,
            // where integer division would give 3; a currentDpi of zero gives an infinite or NaN
            // factor instead of an exception.
            return rect.ScaleTo( (double)requestedDpi / (double)currentDpi );
        }

        /// <summary>
        /// Resize this rectangle to a using a scale factor
        /// </summary>
        /// <param name="rect">The rect.</param>
        /// <param name="scaleFactor">The requested scale factor.</param>
        /// <returns></returns>
        public static Rect ScaleTo( this Rect rect, double scaleFactor )
        {
            // Position and size are all multiplied, so scaling is about the origin: (10, 20, 100,
            // 50) × 2 → (20, 40, 200, 100). A negative factor makes the size negative, which the
            // Rect constructor rejects.
            return new Rect( rect.X * scaleFactor, rect.Y * scaleFactor, rect.Width * scaleFactor, rect.Height * scaleFactor );
        }
    }
}
