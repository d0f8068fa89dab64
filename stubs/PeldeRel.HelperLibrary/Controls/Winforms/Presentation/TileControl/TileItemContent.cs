// Stand-in for the helper library's tile item content: one text or image part of an item line.
namespace PeldeRel.HelperLibrary.Controls.Winforms.Presentation.TileControl
{
    using System.Drawing;

    public class TileItemContent
    {
        public string Text { get; set; }

        public Image Image { get; set; }

        public TileItemContentPosition Position { get; set; }

        public Color? Color { get; set; }

        public bool Small { get; set; }

        public bool NoBreak { get; set; }
    }
}
