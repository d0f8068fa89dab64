// Stand-in for the vendor framework's extended label: a WinForms Label.
namespace Torderel.Framework.Windows.Controls
{
    using System.Windows.Forms;

    public class ExtendedLabel : Label
    {
        private VerticalAlignment verticalAlign = VerticalAlignment.Center;
        private Alignment textAlign = Alignment.Left;

        /// <summary>Where the text sits vertically.</summary>
        public VerticalAlignment VerticalAlign
        {
            get => this.verticalAlign;
            set
            {
                this.verticalAlign = value;
                this.Place();
            }
        }

        /// <summary>Where the text sits horizontally.</summary>
        public new Alignment TextAlign
        {
            get => this.textAlign;
            set
            {
                this.textAlign = value;
                this.Place();
            }
        }

        private void Place()
        {
            var column = this.textAlign == Alignment.Right ? 4 : this.textAlign == Alignment.Middle ? 2 : 1;
            base.TextAlign = (System.Drawing.ContentAlignment)(column << (this.verticalAlign == VerticalAlignment.Top ? 0 : this.verticalAlign == VerticalAlignment.Center ? 4 : 8));
        }

        /// <summary>The horizontal space before the text.</summary>
        public int CaptionPaddingX
        {
            get => this.Padding.Left;
            set => this.Padding = new Padding(value, this.Padding.Top, this.Padding.Right, this.Padding.Bottom);
        }
    }
}
