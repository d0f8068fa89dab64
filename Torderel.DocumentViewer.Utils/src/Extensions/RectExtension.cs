/*
 * Rotates points and vectors in the plane, and computes the axis-aligned bounds of a rectangle
 * rotated around a point given relative to its size. Point.Rotate moves the point so that the
 * center becomes the origin. It then rotates that offset with Vector.Rotate, which converts
 * degrees to radians for RotateRadiant, and moves the point back. TransformRectWithRotation
 * rotates all four corners this way.
 */
using System;
using System.Windows;

namespace Torderel.DocumentViewer.Utils.Extensions
{
    public static class RectExtension
    {
        public static Point Rotate(this Point point, double angle, Point center)
        {
            var v = new Vector(point.X - center.X, point.Y - center.Y);
            var vr = v.Rotate(angle); 
            return new Point(vr.X + center.X, vr.Y + center.Y);
        }

        public static Vector Rotate(this Vector vector, double degrees)
        {
            return RotateRadiant(vector, degrees * Math.PI / 180.0);
        }

        public static Vector RotateRadiant(this Vector vector, double radiant)
        {
            double cos = Math.Cos(radiant);
            double sin = Math.Sin(radiant);
            // This is the standard rotation matrix, e.g. (1, 0) turned by 90 degrees gives (0, 1).
            // With y pointing down, as in WPF, a positive angle turns clockwise on screen.
            return new Vector(cos*vector.X - sin*vector.Y, sin*vector.X + cos*vector.Y);
        }

        public static Rect TransformRectWithRotation(this Rect originalRect, Point transformOrigin,
            double rotationAngle)
        {
            // transformOrigin is a fraction of the size, as with RenderTransformOrigin: (0.5, 0.5)
            // is the center and (0, 0) the top-left corner.
            var origin = new Point(originalRect.Width*transformOrigin.X + originalRect.X,
                originalRect.Height*transformOrigin.Y + originalRect.Y);

            var topLeft = originalRect.TopLeft.Rotate(rotationAngle, origin);
            var topRight = originalRect.TopRight.Rotate(rotationAngle, origin);
            var bottomLeft = originalRect.BottomLeft.Rotate(rotationAngle, origin);
            var bottomRight = originalRect.BottomRight.Rotate(rotationAngle, origin);

            // Example: rect (0, 0, 100, 50) with origin (0.5, 0.5) and 90 degrees rotates around
            // (50, 25). The corners span from (25, -25) to (75, 75), so the result is 50 wide and
            // 100 high.
            var topLeftResult =
                new Point(
                    Math.Min(Math.Min(topLeft.X, topRight.X),
                        Math.Min(bottomLeft.X, bottomRight.X)), 
                    Math.Min(Math.Min(topLeft.Y, topRight.Y),
                        Math.Min(bottomLeft.Y, bottomRight.Y)));

            var bottomRightResult =
                new Point(
                    Math.Max(Math.Max(topLeft.X, topRight.X),
                        Math.Max(bottomLeft.X, bottomRight.X)),
                    Math.Max(Math.Max(topLeft.Y, topRight.Y),
                        Math.Max(bottomLeft.Y, bottomRight.Y)));

            return new Rect(topLeftResult, bottomRightResult);
        }
    }
}
