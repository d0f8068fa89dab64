// Stand-in for the framework's extended link label: a link label showing TextContent with ImageContent before it;
// TextContentForeColor and TextContentActiveLinkColor colour the link.
namespace Torderel.Framework.Windows.Controls
{
    using System.Drawing;
    using System.Windows.Forms;

    public class ExtendedLinkLabel : LinkLabel
    {
        public ExtendedLinkLabel()
        {
            this.AutoSize = true;
            this.ImageAlign = ContentAlignment.MiddleLeft;
            this.TextAlign = ContentAlignment.MiddleRight;
        }

        public string TextContent
        {
            get => this.Text;
            set => this.Text = value;
        }

        public Image ImageContent
        {
            get => this.Image;
            set
            {
                this.Image = value;
                this.Padding = new Padding(value == null ? 0 : value.Width + 2, 0, 0, 0);
            }
        }

        public Font TextContentFont
        {
            get => this.Font;
            set => this.Font = value;
        }

        /// <summary>Raised when the link is clicked.</summary>
        public new event System.EventHandler LinkClicked;

        protected override void OnLinkClicked(LinkLabelLinkClickedEventArgs e)
        {
            base.OnLinkClicked(e);
            this.LinkClicked?.Invoke(this, e);
        }

        public AutoSizeMode AutoSizeMode { get; set; }

        /// <summary>The font and colours of an activated (hovered) link; the stand-in label shows its normal look.</summary>
        public Font TextContentActivatedFont { get; set; }

        public Color TextContentActivatedForeColor { get; set; }

        public Font TextContentActivatedHoverFont { get; set; }

        public Color TextContentActivatedHoverForeColor { get; set; }

        public Color TextContentHoverForeColor { get; set; }

        public Color TextContentVisitedForeColor
        {
            get => this.VisitedLinkColor;
            set => this.VisitedLinkColor = value;
        }

        public Color TextContentVisitedHoverForeColor { get; set; }

        /// <summary>A hint shown as the link's tool tip.</summary>
        public string HintContent { get; set; }

        public Color TextContentForeColor
        {
            get => this.LinkColor;
            set => this.LinkColor = value;
        }

        public Color TextContentActiveLinkColor
        {
            get => this.ActiveLinkColor;
            set => this.ActiveLinkColor = value;
        }
    }
}
