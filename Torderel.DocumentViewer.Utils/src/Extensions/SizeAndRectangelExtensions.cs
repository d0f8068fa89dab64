/*
 * Extension methods for WPF Size and Rect: swapping dimensions, mapping a rectangle onto a rotated
 * background, truncating to Int32Rect, finding a centre, and converting between absolute
 * coordinates and coordinates relative to a size in [0,1]. The relative and absolute conversions
 * check their input with IsRelativeRect and IsWithinSize. ToRelativeRectangleRectifyPosition falls
 * back to clamping when that check throws.
 */
using System;
using System.Windows;
using System.Windows.Media.Imaging;

namespace Torderel.DocumentViewer.Utils.Extensions
{
  public static class SizeAndRectangelExtensions
	{
		public static Size SwitchWidthAndHeight(this Size size)
		{
			return new Size(size.Height, size.Width);
		}

		/// <summary>
		/// Maps a rect placed on a backgroundSize page onto the page after rotation; for 90 and 270
		/// the rect's width and height swap. Example on a 100x50 background with rect (10,5,20,10):
		/// Rotate90 gives (50-15, 10, 10, 20) = (35,10,10,20), Rotate180 gives (100-30, 50-15, 20,
		/// 10) = (70,35,20,10), and Rotate270 gives (5, 100-30, 10, 20) = (5,70,10,20).
		/// </summary>
		public static Rect RotateWithBackground(this Rect rect, Size backgroundSize, Rotation rotation)
		{
			switch (rotation)
			{
				case Rotation.Rotate0:
					return rect.Copy();
				case Rotation.Rotate90:
					return new Rect(backgroundSize.Height - rect.BottomLeft.Y, rect.X, rect.Height, rect.Width);
				case Rotation.Rotate180:
					return new Rect(backgroundSize.Width - rect.BottomRight.X, backgroundSize.Height - rect.BottomRight.Y, rect.Width, rect.Height);
				case Rotation.Rotate270:
					return new Rect(rect.Y, backgroundSize.Width - rect.TopRight.X, rect.Height, rect.Width);
				default:
					throw new InvalidOperationException("not reachable");
			}
		}

		public static Rect Copy(this Rect rect)
		{
			return new Rect(rect.X, rect.Y, rect.Width, rect.Height);
		}

		public static Int32Rect ToInt32Rect(this Rect rect)
		{
			// The casts truncate toward zero, so (10.9, 3.2, 5.7, 1.5) becomes (10, 3, 5, 1).
			return new Int32Rect((int)rect.X, (int)rect.Y, (int)rect.Width, (int)rect.Height);
		}

	  public static Point GetCenter(this Rect rect)
	  {
	    return new Point(rect.Left + rect.Width / 2.0, rect.Top + rect.Height / 2.0);
	  }

	  /// <summary>
	  /// Each component must lie in [0,1] on its own. For example, (0.5, 0.25, 0.5, 0.5) on a
	  /// 200x100 size becomes (100, 25, 100, 50).
	  /// </summary>
	  public static Rect ToAbsoluteRectangle(this Rect relativeRect, Size size)
	  {
	    if (!relativeRect.IsRelativeRect())
	    {
	      throw new ArgumentOutOfRangeException(string.Format("The relativeRect parameter must be from the interval [0,1] but is out of range.", Array.Empty<object>()));
	    }
	    return new Rect(relativeRect.X * size.Width, relativeRect.Y * size.Height, relativeRect.Width * size.Width, relativeRect.Height * size.Height);
	  }

	  public static bool IsRelativeRect(this Rect rect)
	  {
	    return rect.X.IsBetweenZeroAndOne() && rect.Y.IsBetweenZeroAndOne() && rect.Width.IsBetweenZeroAndOne() && rect.Height.IsBetweenZeroAndOne();
	  }

	  /// <summary>
	  /// The checks run in this order: Size.Empty throws, Rect.Empty is returned as is, a rect
	  /// outside size throws, and a zero size gives a zero rect instead of dividing by zero.
	  /// Example: (50, 20, 100, 40) in 200x80 gives (0.25, 0.25, 0.5, 0.5).
	  /// </summary>
	  public static Rect ToRelativeRectangle(this Rect absoluteRect, Size size)
	  {
	    if (size == Size.Empty)
	    {
	      throw new ArgumentOutOfRangeException("size");
	    }
	    if (absoluteRect == Rect.Empty)
	    {
	      return Rect.Empty;
	    }
	    if (!absoluteRect.IsWithinSize(size))
	    {
	      throw new ArgumentOutOfRangeException(string.Format("The absoluteRect parameter must be within the specified size but is out of range.", Array.Empty<object>()));
	    }
	    if (size.Width <= 0.0 || size.Height <= 0.0)
	    {
	      return new Rect(0.0, 0.0, 0.0, 0.0);
	    }
	    return new Rect(absoluteRect.X / size.Width, absoluteRect.Y / size.Height, absoluteRect.Width / size.Width, absoluteRect.Height / size.Height);
	  }

	  public static Rect ToRelativeRectangleRectifyPosition(this Rect absoluteRect, Size size)
	  {
	    try
	    {
	      return absoluteRect.ToRelativeRectangle(size);
	    }
	    catch (ArgumentOutOfRangeException)
	    {
	      // Only a negative X or Y is clamped to 0, and only a width or height larger than size is
	      // clamped to 1; every other component is divided as usual. Example: (-10, 20, 300, 40)
	      // in 200x80 gives (0, 0.25, 1, 0.5).
	      return new Rect(absoluteRect.X < 0.0 ? 0.0 : (absoluteRect.X / size.Width), absoluteRect.Y < 0.0 ? 0.0 : (absoluteRect.Y / size.Height), (absoluteRect.Width > size.Width) ? 1.0 : (absoluteRect.Width / size.Width), (absoluteRect.Height > size.Height) ? 1.0 : (absoluteRect.Height / size.Height));
	    }
	  }

	  public static bool IsWithinSize(this Rect absoluteRect, Size size)
	  {
	    // The bounds are inclusive, so a rect whose edges touch the size exactly counts as within
	    // it.
	    return size != Size.Empty && absoluteRect.Top >= 0.0 && absoluteRect.Left >= 0.0 && absoluteRect.Right <= size.Width && absoluteRect.Bottom <= size.Height;
	  }

		private static bool IsBetweenZeroAndOne(this double value)
	  {
	    // Both ends are inclusive, and NaN fails both comparisons.
	    return value >= 0.0 && value <= 1.0;
	  }
	}


}
