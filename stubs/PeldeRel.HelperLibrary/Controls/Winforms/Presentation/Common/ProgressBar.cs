// Stand-in for the helper library's progress bar: a WinForms progress bar drawn in ProgressColor.
namespace PeldeRel.HelperLibrary.Controls.Winforms.Presentation.Common
{
    using System.Drawing;

    public class ProgressBar : System.Windows.Forms.ProgressBar
    {
        public Color ProgressColor
        {
            get => this.ForeColor;
            set => this.ForeColor = value;
        }
    }
}
