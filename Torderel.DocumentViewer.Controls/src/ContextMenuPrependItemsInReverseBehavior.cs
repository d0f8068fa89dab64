 /*
  * Shows the elements of an observable collection at the top of a context menu, in reverse order.
  * Inserting each element at index 0 pushes the earlier ones down, so the collection's last
  * element appears first. Assigning a new Items collection removes the old collection's elements
  * from the menu and unsubscribes from it, then inserts and subscribes to the new one. Later
  * collection changes remove the old items and insert the new ones at a mirrored position.
  * Attaching inserts the current Items and detaching removes them.
  */
 using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Xaml.Behaviors;

namespace Torderel.DocumentViewer.Controls
{
    public class ContextMenuPrependItemsInReverseBehavior : Behavior<ContextMenu>
    {
        /// <summary>
        /// Menu index used for every bulk insert. Repeated inserts at this index produce the
        /// reversed order.
        /// </summary>
        private const int BeforeFirstItem = 0;

        /// <summary>
        /// Elements this behavior has inserted into the menu and not yet removed.
        /// </summary>
        private readonly List<object> shownItems = new List<object>();

        public static readonly DependencyProperty ItemsProperty =
            DependencyProperty.Register("Items", typeof(ObservableCollection<UIElement>), typeof(ContextMenuPrependItemsInReverseBehavior), new PropertyMetadata(null, ItemsPropertyChangedCallback));
        public ObservableCollection<UIElement> Items
        {
            get => (ObservableCollection<UIElement>)GetValue(ItemsProperty);
            set => SetValue(ItemsProperty, value);
        }

        private static void ItemsPropertyChangedCallback(DependencyObject dependencyObject,
            DependencyPropertyChangedEventArgs dependencyPropertyChangedEventArgs)
        {
            // Before attachment AssociatedObject is null, so the insert below does nothing and
            // only the subscription takes effect; OnAttached does the insert later.
            if (!(dependencyObject is ContextMenuPrependItemsInReverseBehavior contextMenuPrependItemsInReverse))
                return;
            if (dependencyPropertyChangedEventArgs.OldValue is ObservableCollection<UIElement> oldCollection)
            {
                contextMenuPrependItemsInReverse.RemoveItems(oldCollection);
                oldCollection.CollectionChanged -= contextMenuPrependItemsInReverse.OnCollectionChanged;
            }
            if (dependencyPropertyChangedEventArgs.NewValue is ObservableCollection<UIElement> newCollection)
            {
                // Example: Items [A, B, C] inserted one by one at 0 gives the menu C, B, A, then
                // the menu's own entries.
                contextMenuPrependItemsInReverse.PrependItems(newCollection, BeforeFirstItem);
                newCollection.CollectionChanged += contextMenuPrependItemsInReverse.OnCollectionChanged;
            }
        }

        private void OnCollectionChanged(object sender, NotifyCollectionChangedEventArgs notifyCollectionChangedEventArgs)
        {
            if (notifyCollectionChangedEventArgs.Action == NotifyCollectionChangedAction.Reset)
            {
                RemoveItems(new List<object>(shownItems));
                PrependItems(Items, BeforeFirstItem);
                return;
            }
            // Items are removed from the menu by reference, which covers both Remove and Replace
            // notifications.
            RemoveItems(notifyCollectionChangedEventArgs.OldItems);
            // Items.Count is the size after the change, and Items cannot be null here because only
            // a non-null collection is ever subscribed.
            PrependItems(notifyCollectionChangedEventArgs.NewItems,
                ReverseIndex(notifyCollectionChangedEventArgs.NewStartingIndex, Items.Count));
        }

        /// <summary>
        /// Mirrors a collection index into the reversed block. Example: A, B, C are shown as C, B,
        /// A. Adding D at index 3 makes the count 4, so 4 - 1 - 3 = 0 and D goes on top. Inserting
        /// at index 0 gives 3, which puts it below A.
        /// </summary>
        private static int ReverseIndex(int index, int itemsCount)
        {
            return itemsCount - 1 - index;
        }

        private void RemoveItems(IEnumerable items)
        {
            // Also reached from the property callback before attachment, when there is no menu
            // yet.
            if (AssociatedObject == null || items == null)
                return;
            foreach (var item in items)
            {
                AssociatedObject.Items.Remove(item);
                shownItems.Remove(item);
            }
        }

        private void PrependItems(IEnumerable items, int startingIndex)
        {
            if (AssociatedObject == null || items == null)
                return;
            foreach (var item in items)
            {
                // Every element goes to the same index, so each one lands above the one inserted
                // before it.
                AssociatedObject.Items.Insert(startingIndex, item);
                shownItems.Add(item);
            }
        }

        protected override void OnAttached()
        {
            base.OnAttached();
            // Inserts whatever Items was set before the menu existed.
            PrependItems(Items, BeforeFirstItem);
        }

        protected override void OnDetaching()
        {
            base.OnDetaching();
            RemoveItems(Items);
        }


    }
}
