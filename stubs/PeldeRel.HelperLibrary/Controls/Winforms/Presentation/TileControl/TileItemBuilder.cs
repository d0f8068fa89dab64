// Stand-in for the helper library's tile item builder: collects the texts and images of an item line in order.
namespace PeldeRel.HelperLibrary.Controls.Winforms.Presentation.TileControl
{
    using System.Collections.Generic;
    using System.Drawing;

    public class TileItemBuilder
    {
        private readonly string key;
        private readonly bool enabled;
        private readonly List<TileItemContent> contents = new List<TileItemContent>();

        public TileItemBuilder(string key, bool enabled = true)
        {
            this.key = key;
            this.enabled = enabled;
        }

        public TileItemBuilder WithText(string text)
        {
            this.contents.Add(new TileItemContent { Text = text, Position = TileItemContentPosition.Text });
            return this;
        }

        /// <summary>A text in a colour, small or not, kept on the line before it (noBreak) or not, at a position.</summary>
        public TileItemBuilder WithText(string text, Color color, bool small, bool noBreak, TileItemContentPosition position)
        {
            this.contents.Add(new TileItemContent { Text = text, Color = color, Small = small, NoBreak = noBreak, Position = position });
            return this;
        }

        /// <summary>An image at the start of the line.</summary>
        public TileItemBuilder WithImage(Image image) => this.WithImage(image, TileItemContentPosition.Left);

        public TileItemBuilder WithImage(Image image, TileItemContentPosition position)
        {
            this.contents.Add(new TileItemContent { Image = image, Position = position });
            return this;
        }

        public TileItem Build() => new TileItem(this.key, this.enabled, this.contents);
    }
}
