// Stand-in for the helper library's progress bar: a WinForms progress bar drawn in ProgressColor.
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
    }
}
