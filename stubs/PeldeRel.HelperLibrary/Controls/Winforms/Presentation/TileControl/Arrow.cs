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

        /// <summary>The direction the arrow points in, in degrees clockwise from right (90: down).</summary>
        public float Angle { get; set; }

        public AutoSizeMode AutoSizeMode
        {
            get => this.GetAutoSizeMode();
            set => this.SetAutoSizeMode(value);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            e.Graphics.TranslateTransform(this.Width / 2f, this.Height / 2f);
            e.Graphics.RotateTransform(this.Angle);
            var square = this.Angle % 180 == 0;
            var w = square ? this.Width : this.Height;
            var h = square ? this.Height : this.Width;
            e.Graphics.TranslateTransform(-w / 2f, -h / 2f);
            using (var brush = new SolidBrush(this.Enabled ? TorderelColors.Petrol : TorderelColors.MediumGrayA))
            {
                e.Graphics.FillPolygon(brush, new[] { new Point(0, h / 3), new Point(w * 2 / 3, h / 3), new Point(w * 2 / 3, h / 6), new Point(w, h / 2), new Point(w * 2 / 3, h * 5 / 6), new Point(w * 2 / 3, h * 2 / 3), new Point(0, h * 2 / 3) });
            }
        }
    }
}
