// Stand-in for the vendor framework's grid event data: the row Enter chose (handled like a double click).
namespace Torderel.Framework.Windows.Controls
{
    public class KeyCodeEnterEventArgs : DoubleClickEventArgs
    {
        public KeyCodeEnterEventArgs(GridRow currentRow)
            : base(currentRow)
        {
        }
    }
}
