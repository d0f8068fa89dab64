// Stand-in for the vendor framework's splash-screen visualizer: a borderless window in the middle of the screen showing
// the program's splash image while the shell application loads (see ShellApplication.VisualizerType).
namespace Torderel.Framework.Windows.Forms.Visualizers
{
    using System.Drawing;
    using System.Windows.Forms;

    public class SplashScreenVisualizer : Form
    {
        public SplashScreenVisualizer(Image image)
        {
            this.FormBorderStyle = FormBorderStyle.None;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.ShowInTaskbar = false;
            if (image != null)
            {
                this.BackgroundImage = image;
                this.ClientSize = image.Size;
            }
        }
    }
}
