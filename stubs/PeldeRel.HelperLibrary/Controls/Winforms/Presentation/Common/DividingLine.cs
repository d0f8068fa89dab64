// Stand-in for the helper library's dividing line: a control that draws a horizontal line across its middle.
namespace PeldeRel.HelperLibrary.Controls.Winforms.Presentation.Common
{
    using System.Drawing;
    using System.Windows.Forms;

    public class DividingLine : Control
    {
        public Color LineColor { get; set; } = TorderelColors.MediumGrayA;

        /// <summary>Whether the line shades from its top edge to its bottom edge (else from the bottom up).</summary>
        public bool TopToBottom { get; set; } = true;

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            using (var pen = new Pen(this.LineColor))
            {
                var y = this.TopToBottom ? 0 : this.Height - 1;
                e.Graphics.DrawLine(pen, 0, y, this.Width, y);
            }
        }
    }
}
