// Stand-in for the vendor framework's smart-part info component: title and description of a smart part.
namespace Torderel.Framework.PresentationModel.SmartParts
{
    using System.ComponentModel;

    public class SmartPartInfo : Component, ISmartPartInfo
    {
        public string Title { get; set; }

        public string Description { get; set; }
    }
}
