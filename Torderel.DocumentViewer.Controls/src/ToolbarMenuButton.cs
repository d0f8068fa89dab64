/*
 * A button that only sets its default style key to its own type.
 */
using Torderel.DocumentViewer.Model.Constants;
using System.Windows.Controls;

namespace Torderel.DocumentViewer.Controls
{
    public class ToolbarMenuButton : Button
    {
        public ToolbarMenuButton()
        {
            DefaultStyleKey = typeof(ToolbarMenuButton);
        }
    }
}
