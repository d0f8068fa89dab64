// Stand-in for the vendor framework's smart parts of a UI work item: the views the smart-part manager added to the
// work item, by key.
namespace Torderel.Framework.PresentationModel.SmartParts
{
    using Torderel.Framework.WorkItemModel;

    public class SmartPartCollection
    {
        private readonly WorkItem owner;

        public SmartPartCollection(WorkItem owner)
        {
            this.owner = owner;
        }

        public object this[string key] => this.owner.Items.Get(key);
    }
}
