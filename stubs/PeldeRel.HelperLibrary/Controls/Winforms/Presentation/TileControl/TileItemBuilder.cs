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

        public TileItemBuilder WithImage(Image image, TileItemContentPosition position)
        {
            this.contents.Add(new TileItemContent { Image = image, Position = position });
            return this;
        }

        public TileItem Build() => new TileItem(this.key, this.enabled, this.contents);
    }
}
