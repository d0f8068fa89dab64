// Stand-in for the helper library's arrow between tiles: a control that draws a right-pointing arrow (grey when
// disabled).
namespace PeldeRel.HelperLibrary.Controls.Winforms.Presentation.TileControl
{
    using System.Drawing;
    using System.Windows.Forms;
    using PeldeRel.HelperLibrary.Controls.Winforms.Presentation.Common;

    public class Arrow : Control
    {
        public Arrow()
        {
            this.SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.ResizeRedraw, true);
            this.BackColor = Color.Transparent;
        }

        public AutoSizeMode AutoSizeMode
        {
            get => this.GetAutoSizeMode();
            set => this.SetAutoSizeMode(value);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            var h = this.Height;
            var w = this.Width;
            using (var brush = new SolidBrush(this.Enabled ? TorderelColors.Petrol : TorderelColors.MediumGrayA))
            {
                e.Graphics.FillPolygon(brush, new[] { new Point(0, h / 3), new Point(w * 2 / 3, h / 3), new Point(w * 2 / 3, h / 6), new Point(w, h / 2), new Point(w * 2 / 3, h * 5 / 6), new Point(w * 2 / 3, h * 2 / 3), new Point(0, h * 2 / 3) });
            }
        }
    }
}
