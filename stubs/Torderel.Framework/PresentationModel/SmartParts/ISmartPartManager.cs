// Stand-in for the vendor framework's smart-part manager.
namespace Torderel.Framework.PresentationModel.SmartParts
{
    using Torderel.Framework.WorkItemModel;

    public interface ISmartPartManager
    {
        ISmartPart AddNewSmartPart(string key, string typeKey, WorkItem workItem);

        /// <summary>Builds the smart part of that type in the work item and answers the view itself.</summary>
        object AddNewSmartPart(string key, System.Type type, WorkItem workItem);

        /// <summary>The smart part kept in the work item under the key, or null.</summary>
        ISmartPart GetSmartPart(string key, WorkItem workItem);

        void RemoveSmartPart(ISmartPart smartPart, WorkItem workItem);
    }
}
