// Stand-in for the helper library's tile item: where an image sits (beside the text, left, or below).
namespace PeldeRel.HelperLibrary.Controls.Winforms.Presentation.TileControl
{
    public enum TileItemContentPosition
    {
        Text,
        Left,
        Bottom,
    }
}
