// Stand-in for the new DMS's automation data item: a value an automation extender suggests for an index field, its
// alternatives, whether it is filled in at once, and messages to the user about it.
namespace PeldeRel.Business.Automation
{
    using System.Collections.Generic;
    using Torderel.Framework.Messages;

    public class AutomationDataItem
    {
        public string Value { get; set; }

        public IList<string> AlternativeValues { get; set; }

        public bool Preassign { get; set; }

        public IList<IMessageObject> Messages { get; } = new List<IMessageObject>();
    }
}
