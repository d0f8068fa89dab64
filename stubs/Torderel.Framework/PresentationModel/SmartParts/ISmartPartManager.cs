// Stand-in for the vendor framework's smart-part manager.
namespace Torderel.Framework.PresentationModel.SmartParts
{
    using Torderel.Framework.WorkItemModel;

    public interface ISmartPartManager
    {
        ISmartPart AddNewSmartPart(string key, string typeKey, WorkItem workItem);

        /// <summary>Builds the smart part of that type in the work item and answers the view itself.</summary>
        object AddNewSmartPart(string key, System.Type type, WorkItem workItem);

        void RemoveSmartPart(ISmartPart smartPart, WorkItem workItem);

        /// <summary>The smart part the work item holds under the key; null where it holds none.</summary>
        ISmartPart GetSmartPart(string key, WorkItem workItem);
    }
}
