// Stand-in for the helper library's tile item: a clickable line of a tile (key, enabled, its texts and images).
namespace PeldeRel.HelperLibrary.Controls.Winforms.Presentation.TileControl
{
    using System.Collections.Generic;
    using System.Linq;

    public class TileItem
    {
        public TileItem(string key, bool enabled, IList<TileItemContent> contents)
        {
            this.Key = key;
            this.Enabled = enabled;
            this.Contents = contents ?? new List<TileItemContent>();
        }

        public string Key { get; }

        public bool Enabled { get; }

        public IList<TileItemContent> Contents { get; }

        public string Text => string.Join(" ", this.Contents.Where(c => c.Text != null).Select(c => c.Text));
    }
}
