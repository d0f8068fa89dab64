// Stand-in for the vendor framework's state model: a method (object sender, StateChangedEventArgs e) called when the
// work item's State value of the key changes.
namespace Torderel.Framework.StateModel
{
    using System;
    using Torderel.Framework.EventModel;

    [AttributeUsage(AttributeTargets.Method, AllowMultiple = true)]
    public sealed class StateChangedAttribute : Attribute
    {
        public StateChangedAttribute(string key) : this(key, ThreadOption.Publisher)
        {
        }

        public StateChangedAttribute(string key, ThreadOption threadOption)
        {
            this.Key = key;
            this.ThreadOption = threadOption;
        }

        public string Key { get; }

        public ThreadOption ThreadOption { get; set; }
    }
}
