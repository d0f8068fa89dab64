// Stand-in for the helper library's colour palette.
namespace PeldeRel.HelperLibrary.Controls.Winforms.Presentation.Common
{
    using System.Drawing;

    public static class TorderelColors
    {
        public static Color Petrol { get; } = Color.FromArgb(0, 102, 122);
        public static Color TextColor { get; } = Color.FromArgb(51, 51, 51);
        public static Color Red { get; } = Color.FromArgb(204, 0, 0);
        public static Color LightGray { get; } = Color.FromArgb(245, 245, 245);
        public static Color MediumGreen { get; } = Color.FromArgb(0, 150, 80);
        public static Color MediumGrayA { get; } = Color.FromArgb(190, 190, 190);
        public static Color White { get; } = Color.White;
        public static Color Blue { get; } = Color.FromArgb(0, 84, 159);
        public static Color BackgroundGrayC { get; } = Color.FromArgb(236, 236, 234);
        public static Color BackgroundBlueC { get; } = Color.FromArgb(225, 236, 246);
        public static Color WhiteA { get; } = Color.FromArgb(251, 251, 250);
        public static Color YellowHints { get; } = Color.FromArgb(255, 248, 220);
        public static Color PastelGreen { get; } = Color.FromArgb(220, 240, 225);
    }
}
