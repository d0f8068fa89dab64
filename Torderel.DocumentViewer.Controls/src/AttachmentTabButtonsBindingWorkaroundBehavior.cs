 /*
  * Binds two toolbar buttons to the selected row of a DataGrid once the behavior is attached, and
  * clears those bindings on detach. It looks both buttons up by name under the grid's logical
  * parent. Each button's Command comes from a command property on the grid's SelectedItem, and its
  * IsEnabled follows whether a row is selected.
  */
 using System.Windows;
using System.Windows.Data;
using Torderel.DocumentViewer.Controls.Converters;
using Microsoft.Xaml.Behaviors;

namespace Torderel.DocumentViewer.Controls
{
    public class AttachmentTabButtonsBindingWorkaroundBehavior : Behavior<System.Windows.Controls.DataGrid>
    {
        private ToolbarMenuButton _oeffnenButton;
        private ToolbarMenuButton _speichernButton;
        protected override void OnAttached()
        {
            // Both buttons must exist by these names somewhere under the grid's logical parent,
            // because the lookup results are cast and used without checks.
            var toolbar = LogicalTreeHelper.GetParent(AssociatedObject);
            _oeffnenButton = (ToolbarMenuButton)LogicalTreeHelper.FindLogicalNode(toolbar, "OeffnenButton");
            _speichernButton = (ToolbarMenuButton)LogicalTreeHelper.FindLogicalNode(toolbar, "SpeichernButton");
            // The paths run through SelectedItem, so a new selection swaps the command; with no
            // selection the path resolves to nothing.
            _oeffnenButton.SetBinding(System.Windows.Controls.Primitives.ButtonBase.CommandProperty, new Binding {Source = AssociatedObject, Path = new PropertyPath("SelectedItem.AnlageOeffnenCommand")});
            _speichernButton.SetBinding(System.Windows.Controls.Primitives.ButtonBase.CommandProperty, new Binding {Source = AssociatedObject, Path = new PropertyPath("SelectedItem.AnlageSpeichernCommand")});
            // IsEnabled is tied to SelectedItem itself rather than to the command, so an empty
            // selection disables the button.
            _oeffnenButton.SetBinding(UIElement.IsEnabledProperty, new Binding {Source = AssociatedObject, Path = new PropertyPath("SelectedItem"), TargetNullValue=false, Converter = new NonNullToTrueConverter()});
            _speichernButton.SetBinding(UIElement.IsEnabledProperty, new Binding { Source = AssociatedObject, Path = new PropertyPath("SelectedItem"), TargetNullValue = false, Converter = new NonNullToTrueConverter() });


            base.OnAttached();
        }

        protected override void OnDetaching()
        {
            // Only the four bindings set in OnAttached are cleared, which leaves the buttons no
            // longer tracking this grid's selection.
            BindingOperations.ClearBinding(_speichernButton, UIElement.IsEnabledProperty);
            BindingOperations.ClearBinding(_oeffnenButton, UIElement.IsEnabledProperty);
            BindingOperations.ClearBinding(_speichernButton, System.Windows.Controls.Primitives.ButtonBase.CommandProperty);
            BindingOperations.ClearBinding(_oeffnenButton, System.Windows.Controls.Primitives.ButtonBase.CommandProperty);
            base.OnDetaching();
        }

    }
}
