/*
 * Keeps a context menu's tick on the entry for the current magnifier zoom. Each MenuItem's
 * CommandParameter is read as an integer level, and on attach and on every zoom change all items
 * are unticked before the match is ticked.
 */
namespace Torderel.DocumentViewer.Controls
{
  using System;
  using System.Linq;
  using System.Windows;
  using System.Windows.Controls;
  using Microsoft.Xaml.Behaviors;

  public class MagnifierZoomLevelContextMenuBehavior : Behavior<ContextMenu>
  {
    public static readonly DependencyProperty CurrentMagnifierZoomLevelProperty =
        DependencyProperty.Register(
            name: nameof(MagnifierZoomLevelContextMenuBehavior.CurrentMagnifierZoomLevel),
            propertyType: typeof(int),
            ownerType: typeof(MagnifierZoomLevelContextMenuBehavior),
            typeMetadata: new PropertyMetadata(propertyChangedCallback: (o, args) => ((MagnifierZoomLevelContextMenuBehavior)o).CheckItemForCurrentZoomLevel()));

    public int CurrentMagnifierZoomLevel
    {
      get => (int)this.GetValue(MagnifierZoomLevelContextMenuBehavior.CurrentMagnifierZoomLevelProperty);
      set => this.SetValue(MagnifierZoomLevelContextMenuBehavior.CurrentMagnifierZoomLevelProperty, value);
    }

    protected override void OnAttached()
    {
      this.CheckItemForCurrentZoomLevel();
    }

    private void CheckItemForCurrentZoomLevel()
    {
      if (this.AssociatedObject == null)
      {
        return;
      }

      var menuItems = this.AssociatedObject.Items.OfType<MenuItem>();
      // Convert.ToInt32 accepts strings such as "200", counts a null parameter as 0 and throws on
      // non-numeric text; only the first match gets ticked, and with none all stay unticked.
      var selectedItem = menuItems.FirstOrDefault(d => Convert.ToInt32(d.CommandParameter) == this.CurrentMagnifierZoomLevel);

      foreach (var item in menuItems)
      {
        item.IsChecked = false;
      }

      if (selectedItem != null)
      {
        selectedItem.IsChecked = true;
      }
    }
  }
}
