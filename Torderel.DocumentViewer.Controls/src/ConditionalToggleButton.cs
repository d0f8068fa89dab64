/*
 * A toggle button whose clicks never flip IsChecked, so its state comes only from code or
 * bindings.
 */
using System.Windows.Controls.Primitives;

namespace Torderel.DocumentViewer.Controls;

public class ConditionalToggleButton : ToggleButton
{
    protected override void OnToggle()
    {
        // Default Toggle would be called here. Not useful at the moment
    }
}
