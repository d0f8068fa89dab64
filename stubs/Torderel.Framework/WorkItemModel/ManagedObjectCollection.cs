// Stand-in for the vendor framework's managed object collection (WorkItem.Items / WorkItem.WorkItems): objects by id,
// each built up by the owning work item (dependencies injected, events wired) as it is added, and torn down
// (events unwired, child work items terminated) as it is removed. Enumerates (id, object) pairs in adding order.
// A work item's Items also finds (by id or type) the child work items of its WorkItems, as in the framework, where
// WorkItems is the work-item part of the one collection Items.
namespace Torderel.Framework.WorkItemModel
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;
    using Torderel.Framework.ObjectBuilder;

    public class ManagedObjectCollection<TItem> : IEnumerable<KeyValuePair<string, TItem>>
        where TItem : class
    {
        private readonly object sync = new object();
        private readonly List<KeyValuePair<string, TItem>> items = new List<KeyValuePair<string, TItem>>();
        private readonly Dictionary<DependencyResolutionLocatorKey, object> dependencies = new Dictionary<DependencyResolutionLocatorKey, object>();
        private readonly WorkItem owner;

        public ManagedObjectCollection(WorkItem owner)
        {
            this.owner = owner;
        }

        public event EventHandler<Torderel.Framework.EventModel.DataEventArgs<TItem>> Added;

        public event EventHandler<Torderel.Framework.EventModel.DataEventArgs<TItem>> Removed;

        public int Count
        {
            get
            {
                lock (this.sync)
                {
                    return this.items.Count;
                }
            }
        }

        public TItem this[string id] => this.Get(id);

        public TItem Add(TItem item) => this.Add(item, null);

        public TItem Add(TItem item, string id)
        {
            if (item == null)
            {
                throw new ArgumentNullException(nameof(item));
            }

            id = id ?? Guid.NewGuid().ToString();
            lock (this.sync)
            {
                if (this.items.Any(pair => pair.Key == id))
                {
                    throw new ArgumentException("An object with the id " + id + " is already in the collection.");
                }
            }

            if (item is WorkItem child && child != this.owner && child.Parent == null)
            {
                child.SetParent(this.owner);
            }

            this.owner.BuildUp(item, id);

            lock (this.sync)
            {
                this.items.Add(new KeyValuePair<string, TItem>(id, item));
            }

            this.Added?.Invoke(this, new Torderel.Framework.EventModel.DataEventArgs<TItem>(item));
            return item;
        }

        public void AddRange(IEnumerable<TItem> items)
        {
            foreach (var item in items)
            {
                this.Add(item);
            }
        }

        public TTypeToBuild AddNew<TTypeToBuild>() where TTypeToBuild : TItem => (TTypeToBuild)this.AddNew(typeof(TTypeToBuild), null);

        public TTypeToBuild AddNew<TTypeToBuild>(string id) where TTypeToBuild : TItem => (TTypeToBuild)this.AddNew(typeof(TTypeToBuild), id);

        public TItem AddNew(Type typeToBuild) => this.AddNew(typeToBuild, null);

        public TItem AddNew(Type typeToBuild, string id)
        {
            id = id ?? Guid.NewGuid().ToString();
            return this.Add((TItem)this.owner.BuildNew(typeToBuild, id), id);
        }

        public TItem Get(string id)
        {
            lock (this.sync)
            {
                var found = this.items.FirstOrDefault(pair => pair.Key == id).Value;
                if (found != null || !this.IsItemsOfOwner)
                {
                    return found;
                }
            }

            return this.owner.WorkItems.Get(id) as TItem;
        }

        /// <summary>True for the work item's Items (which also hold its child work items).</summary>
        private bool IsItemsOfOwner => typeof(TItem) == typeof(object) && ReferenceEquals(this, this.owner.Items);

        public TTypeToGet Get<TTypeToGet>(string id) where TTypeToGet : TItem => this.Get(id) is TTypeToGet found ? found : default(TTypeToGet);

        public bool Contains(string id)
        {
            lock (this.sync)
            {
                if (this.items.Any(pair => pair.Key == id))
                {
                    return true;
                }
            }

            return this.IsItemsOfOwner && this.owner.WorkItems.Contains(id);
        }

        public bool ContainsObject(TItem item)
        {
            lock (this.sync)
            {
                return this.items.Any(pair => ReferenceEquals(pair.Value, item));
            }
        }

        /// <summary>The objects of the type in this collection (not in child work items).</summary>
        public ICollection<TSearchType> FindByType<TSearchType>() => this.FindByType(typeof(TSearchType)).Cast<TSearchType>().ToList();

        public ICollection<TItem> FindByType(Type searchType)
        {
            List<TItem> found;
            lock (this.sync)
            {
                found = this.items.Where(pair => searchType.IsInstanceOfType(pair.Value)).Select(pair => pair.Value).ToList();
            }

            if (this.IsItemsOfOwner)
            {
                found.AddRange(this.owner.WorkItems.FindByType(searchType).Cast<TItem>().Where(w => !found.Contains(w)));
            }

            return found;
        }

        public void Remove(TItem item)
        {
            bool removed;
            lock (this.sync)
            {
                removed = this.items.RemoveAll(pair => ReferenceEquals(pair.Value, item)) > 0;
            }

            if (!removed)
            {
                return;
            }

            this.owner.TearDown(item);
            this.Removed?.Invoke(this, new Torderel.Framework.EventModel.DataEventArgs<TItem>(item));
        }

        public void Clear()
        {
            foreach (var pair in this.ToList())
            {
                this.Remove(pair.Value);
            }
        }

        /// <summary>Registers an object under a name for [Dependency(Name = ...)] of objects built in this work item
        /// or its children.</summary>
        public DependencyResolutionLocatorKey RegisterDependency(Type type, string id, object value)
        {
            var key = new DependencyResolutionLocatorKey(type, id);
            lock (this.dependencies)
            {
                this.dependencies[key] = value;
            }

            return key;
        }

        public void UnregisterDependency(DependencyResolutionLocatorKey key)
        {
            lock (this.dependencies)
            {
                this.dependencies.Remove(key);
            }
        }

        internal bool TryGetDependency(Type type, string id, out object value)
        {
            lock (this.dependencies)
            {
                foreach (var pair in this.dependencies)
                {
                    if (pair.Key.ID == id && (pair.Key.Type == null || type.IsAssignableFrom(pair.Key.Type) || type.IsInstanceOfType(pair.Value)))
                    {
                        value = pair.Value;
                        return true;
                    }
                }
            }

            value = null;
            if (id != null)
            {
                var item = this.Get(id);
                if (item != null && type.IsInstanceOfType(item))
                {
                    value = item;
                    return true;
                }
            }

            return false;
        }

        public IEnumerator<KeyValuePair<string, TItem>> GetEnumerator()
        {
            lock (this.sync)
            {
                return this.items.ToList().GetEnumerator();
            }
        }

        IEnumerator IEnumerable.GetEnumerator() => this.GetEnumerator();
    }
}
