/*
 * Maps an angle in degrees to WPF's Rotation enum. Only exactly 0, 90, 180 and 270 match, so -90,
 * 360 or 45 all give Rotate0.
 */
using System.Windows.Media.Imaging;

namespace Torderel.DocumentViewer.Utils.Extensions
{
    public static class RotationExtensions
    {
        public static Rotation ToRotation(this int angle)
        {
            switch (angle)
            {
                case 0:
                    return Rotation.Rotate0;
                case 90:
                    return Rotation.Rotate90;
                case 180:
                    return Rotation.Rotate180;
                case 270:
                    return Rotation.Rotate270;
            }

            return Rotation.Rotate0;
        }
    }
}
