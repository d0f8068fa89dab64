/*
 * Checks that MenuItemButtonGroupBehavior, once attached to a parent MenuItem, makes its child
 * items act as a single-choice group. When one item is checked, every other item is unchecked. The
 * checked item also becomes uncheckable, which means it cannot be unchecked by clicking it again,
 * while all other items become checkable.
 */
using Torderel.DocumentViewer.Controls;

using Microsoft.VisualStudio.TestTools.UnitTesting;

using System.Windows.Controls;

namespace Torderel.DocumentViewer.Integration.Test.Controls
{
  [TestClass]
  public class MenuItemButtonGroupBehaviorTest
  {
    [TestMethod]
    public void CheckingItem_UnchecksOtherItems()
    {
      MenuItem menuItem = new MenuItem();
      menuItem.Items.Add(new MenuItem());
      menuItem.Items.Add(new MenuItem() { IsChecked = true});
      menuItem.Items.Add(new MenuItem());

      // Attach comes before the IsChecked change, so the behavior sees the change; item 1 was
      // already checked before the attach and is expected to be cleared.
      new MenuItemButtonGroupBehavior().Attach(menuItem);
      ((MenuItem)menuItem.Items[2]).IsChecked = true;

      Assert.IsFalse(((MenuItem)menuItem.Items[0]).IsChecked);
      Assert.IsFalse(((MenuItem)menuItem.Items[1]).IsChecked);
      Assert.IsTrue(((MenuItem)menuItem.Items[2]).IsChecked);
    }

    [TestMethod]
    public void CheckingItem_MakesItemUncheckable_AndOtherItemsCheckable()
    {
      MenuItem menuItem = new MenuItem();
      menuItem.Items.Add(new MenuItem());
      menuItem.Items.Add(new MenuItem());
      // Item 2 starts checked and not checkable; after item 0 is checked it must become checkable
      // again.
      menuItem.Items.Add(new MenuItem() { IsChecked = true, IsCheckable = false });

      new MenuItemButtonGroupBehavior().Attach(menuItem);
      ((MenuItem)menuItem.Items[0]).IsChecked = true;


      Assert.IsFalse(((MenuItem)menuItem.Items[0]).IsCheckable);
      Assert.IsTrue(((MenuItem)menuItem.Items[1]).IsCheckable);
      Assert.IsTrue(((MenuItem)menuItem.Items[2]).IsCheckable);
    }
  }
}
