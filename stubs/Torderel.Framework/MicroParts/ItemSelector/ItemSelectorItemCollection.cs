// Stand-in for the vendor framework's item selector list: a binding list of collection items with its columns (the
// entity type, the property path shown, its header), adding items in a range, and an update bracket that holds back
// the reset until the update ends; ItemRemove is raised before an item is removed, and a handler may cancel the removal.
namespace Torderel.Framework.MicroParts.ItemSelector
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using Torderel.Framework.Collections;

    public class ItemSelectorItemCollection : BindingList<HierarchicalCollectionItem>
    {
        private int updates;

        public IList<Tuple<Type, string, string>> Columns { get; } = new List<Tuple<Type, string, string>>();

        public event EventHandler<CollectionItemChangeCancelEventArgs> ItemRemove;

        public void AddColumn(Type entityType, string propertyPath, string headerText, bool readOnly = false)
        {
            this.Columns.Add(Tuple.Create(entityType, propertyPath, headerText));
        }

        public void AddItemRange(IEnumerable<HierarchicalCollectionItem> items)
        {
            foreach (var item in items)
            {
                this.Add(item);
            }
        }

        protected override void RemoveItem(int index)
        {
            var args = new CollectionItemChangeCancelEventArgs(this[index]);
            this.ItemRemove?.Invoke(this, args);
            if (!args.Cancel)
            {
                base.RemoveItem(index);
            }
        }

        public void BeginUpdate()
        {
            this.updates++;
        }

        public void EndUpdate()
        {
            if (this.updates > 0 && --this.updates == 0 && this.RaiseListChangedEvents)
            {
                this.ResetBindings();
            }
        }
    }
}
