/*
 * The wizard base's images: the fold arrows of the collapsible panel (pointing down when open,
 * right when closed), drawn as small icons.
 */
using System.Drawing;
using System.Drawing.Drawing2D;

namespace PeldeRel.Migration.Wizard.Base.Resources;

internal static class Common
{
    private static Icon _down;
    private static Icon _right;

    internal static Icon SLI_Klappsymbol_lightweight_unten_background_light_ImageIcon =>
        _down ??= CreateArrow(new[] { new Point(3, 5), new Point(13, 5), new Point(8, 11) });

    internal static Icon SLI_Klappsymbol_lightweight_rechts_background_light_ImageIcon =>
        _right ??= CreateArrow(new[] { new Point(5, 3), new Point(11, 8), new Point(5, 13) });

    private static Icon CreateArrow(Point[] triangle)
    {
        using var bitmap = new Bitmap(16, 16);
        using (var graphics = Graphics.FromImage(bitmap))
        {
            graphics.SmoothingMode = SmoothingMode.AntiAlias;
            graphics.Clear(Color.Transparent);
            using var brush = new SolidBrush(Color.FromArgb(80, 80, 80));
            graphics.FillPolygon(brush, triangle);
        }

        return Icon.FromHandle(bitmap.GetHicon());
    }
}
