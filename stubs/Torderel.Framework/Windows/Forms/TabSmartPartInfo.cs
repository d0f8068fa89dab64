// Stand-in for the vendor framework's tab smart-part info: the tab's caption (Title) when a tab workspace shows a part.
namespace Torderel.Framework.Windows.Forms
{
    using System.ComponentModel;
    using Torderel.Framework.PresentationModel.SmartParts;

    public class TabSmartPartInfo : Component, ISmartPartInfo
    {
        public string Title { get; set; }

        public string Description { get; set; }
    }
}
