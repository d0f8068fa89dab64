// Stand-in for the helper library's progress bar: a WinForms progress bar drawn in ProgressColor; it keeps a second
// progress (value and maximum, the migration's document blocks) beside the one it draws.
namespace PeldeRel.HelperLibrary.Controls.Winforms.Presentation.Common
{
    using System.Drawing;

    public class ProgressBar : System.Windows.Forms.ProgressBar
    {
        /// <summary>The colour of the bar's outline.</summary>
        public Color ContourColor { get; set; } = TorderelColors.MediumGrayA;

        public Color ProgressColor
        {
            get => this.ForeColor;
            set => this.ForeColor = value;
        }

        /// <summary>The maximum of the second progress.</summary>
        public int MaximumSecondary { get; set; } = 100;

        /// <summary>The value of the second progress.</summary>
        public int ValueSecondary { get; set; }
    }
}
