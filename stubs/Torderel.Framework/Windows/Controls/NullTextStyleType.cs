// Stand-in for the vendor framework's text-box setting: how the text of an empty box shows (as a watermark).
namespace Torderel.Framework.Windows.Controls
{
    public enum NullTextStyleType
    {
        Watermark,
        Italic,
        Italics = Italic,
    }
}
