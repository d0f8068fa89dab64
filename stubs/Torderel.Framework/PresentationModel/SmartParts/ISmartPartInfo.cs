// Stand-in for the vendor framework's smart-part info: how a workspace presents a smart part (title, description).
namespace Torderel.Framework.PresentationModel.SmartParts
{
    public interface ISmartPartInfo
    {
        string Title { get; set; }

        string Description { get; set; }
    }
}
