// Stand-in for the vendor framework's state model: a value of a work item's State changed.
namespace Torderel.Framework.StateModel
{
    using System;

    public class StateChangedEventArgs : EventArgs
    {
        public StateChangedEventArgs(string key, object newValue, object oldValue)
        {
            this.Key = key;
            this.NewValue = newValue;
            this.OldValue = oldValue;
        }

        public string Key { get; }

        public object NewValue { get; }

        public object OldValue { get; }

        public object Value => this.NewValue;
    }
}
