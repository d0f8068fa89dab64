// Stand-in for the vendor framework's state model: a work item's named values; setting one raises StateChanged.
namespace Torderel.Framework.StateModel
{
    using System;
    using System.Collections.Generic;

    public class State
    {
        private readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public event EventHandler<StateChangedEventArgs> StateChanged;

        public object this[string key]
        {
            get
            {
                lock (this.values)
                {
                    return this.values.TryGetValue(key, out var value) ? value : null;
                }
            }

            set
            {
                object old;
                lock (this.values)
                {
                    this.values.TryGetValue(key, out old);
                    this.values[key] = value;
                }

                this.StateChanged?.Invoke(this, new StateChangedEventArgs(key, value, old));
            }
        }

        public ICollection<string> Keys
        {
            get
            {
                lock (this.values)
                {
                    return new List<string>(this.values.Keys);
                }
            }
        }

        public int Count
        {
            get
            {
                lock (this.values)
                {
                    return this.values.Count;
                }
            }
        }

        public bool Contains(string key)
        {
            lock (this.values)
            {
                return this.values.ContainsKey(key);
            }
        }

        public void Remove(string key)
        {
            object old;
            lock (this.values)
            {
                if (!this.values.TryGetValue(key, out old))
                {
                    return;
                }

                this.values.Remove(key);
            }

            this.StateChanged?.Invoke(this, new StateChangedEventArgs(key, null, old));
        }
    }
}
