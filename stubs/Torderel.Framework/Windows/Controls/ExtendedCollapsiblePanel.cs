// Stand-in for the vendor framework's collapsible panel: a panel under a caption bar; clicking the caption (or setting
// PanelState) collapses it to the caption or expands it to the height given at construction. The look (gradients,
// curve, colours, images) is kept as set; the stand-in draws the caption in the panel's colours.
namespace Torderel.Framework.Windows.Controls
{
    using System.Drawing;
    using System.Windows.Forms;

    public class ExtendedCollapsiblePanel : Panel
    {
        private const int CaptionHeight = 22;
        private readonly int expandedHeight;
        private ExtendedCollapsiblePanelState panelState = ExtendedCollapsiblePanelState.Expanded;

        public ExtendedCollapsiblePanel()
            : this(0)
        {
        }

        public ExtendedCollapsiblePanel(int expandedHeight)
        {
            this.expandedHeight = expandedHeight;
            this.Padding = new Padding(0, CaptionHeight, 0, 0);
            this.DoubleBuffered = true;
        }

        public string Caption { get; set; }

        public Gradient CaptionGradient { get; } = new Gradient();

        public Gradient PanelGradient { get; } = new Gradient();

        public int CurveRadius { get; set; }

        public ImageItemSet ImageItems { get; } = new ImageItemSet();

        public ExtendedCollapsiblePanelStyle PanelStyle { get; set; }

        public ColorPair TextColors { get; } = new ColorPair();

        public ColorPair TextHighlightColors { get; } = new ColorPair();

        public StringAlignment VertAlignment { get; set; }

        public ExtendedCollapsiblePanelState PanelState
        {
            get => this.panelState;
            set
            {
                this.panelState = value;
                this.Height = value == ExtendedCollapsiblePanelState.Expanded ? (this.expandedHeight > 0 ? this.expandedHeight : this.Height) : CaptionHeight;
            }
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            if (e.Y < CaptionHeight)
            {
                this.PanelState = this.panelState == ExtendedCollapsiblePanelState.Expanded ? ExtendedCollapsiblePanelState.TitleCollapsed : ExtendedCollapsiblePanelState.Expanded;
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            var bar = new Rectangle(0, 0, this.Width, CaptionHeight);
            using (var brush = new SolidBrush(this.CaptionGradient.Start.IsEmpty ? SystemColors.ControlDark : this.CaptionGradient.Start))
            {
                e.Graphics.FillRectangle(brush, bar);
            }

            TextRenderer.DrawText(e.Graphics, this.Caption, this.Font, bar, this.TextColors.Foreground.IsEmpty ? this.ForeColor : this.TextColors.Foreground, TextFormatFlags.Left | TextFormatFlags.VerticalCenter);
        }

        /// <summary>Start and end colour of a gradient.</summary>
        public class Gradient
        {
            public Color Start { get; set; }

            public Color End { get; set; }
        }

        /// <summary>Foreground and background colour of a text.</summary>
        public class ColorPair
        {
            public Color Foreground { get; set; }

            public Color Background { get; set; }
        }

        /// <summary>The images of the caption's buttons.</summary>
        public class ImageItemSet
        {
            public object ExtendedImageSet { get; set; }
        }
    }
}
