// Stand-in for the vendor framework's transparent label: a WinForms Label on a transparent background that draws its
// text with the given rendering hint.
namespace Torderel.Framework.Windows.Forms.Visualizers
{
    using System.Drawing;
    using System.Drawing.Text;
    using System.Windows.Forms;

    public class TransparentLabel : Label
    {
        public TransparentLabel()
        {
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            this.BackColor = Color.Transparent;
        }

        public TextRenderingHint RenderingHint { get; set; } = TextRenderingHint.SystemDefault;

        protected override void OnPaint(PaintEventArgs e)
        {
            e.Graphics.TextRenderingHint = this.RenderingHint;
            base.OnPaint(e);
        }
    }
}
