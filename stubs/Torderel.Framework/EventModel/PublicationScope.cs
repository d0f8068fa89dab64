// Stand-in for the vendor framework's event broker: which subscribers a publication reaches.
namespace Torderel.Framework.EventModel
{
    public enum PublicationScope
    {
        /// <summary>Every subscriber in the work-item tree.</summary>
        Global,
        /// <summary>Subscribers built in the publisher's work item.</summary>
        WorkItem,
        /// <summary>Subscribers built in the publisher's work item or its descendants.</summary>
        Descendants,
        /// <summary>Subscribers of the work-item tree the publishing element (a plug-in's extension) is built in: every
        /// subscriber, as Global.</summary>
        Element,
    }
}
