/*
 * MenuItem subclass that takes its default style from its own type key.
 */
using System.Windows.Controls;

namespace Torderel.DocumentViewer.Controls
{
    public class ContextMenuItem: MenuItem
    {
        public ContextMenuItem()
        {
            DefaultStyleKey = typeof(ContextMenuItem);
        }
    }
}
