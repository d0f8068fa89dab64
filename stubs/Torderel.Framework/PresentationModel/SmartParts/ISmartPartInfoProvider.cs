// Stand-in for the vendor framework's smart-part info provider: a smart part that says how it wants to be shown.
namespace Torderel.Framework.PresentationModel.SmartParts
{
    using System;

    public interface ISmartPartInfoProvider
    {
        ISmartPartInfo GetSmartPartInfo(Type smartPartInfoType);
    }
}
