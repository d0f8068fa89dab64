// Stand-in for the vendor framework's smart-part info provider component: holds info objects and answers the first of
// the asked type.
namespace Torderel.Framework.PresentationModel.SmartParts
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;

    public class SmartPartInfoProvider : Component, ISmartPartInfoProvider
    {
        public SmartPartInfoProvider()
        {
        }

        public SmartPartInfoProvider(IContainer container)
        {
            container?.Add(this);
        }

        public List<ISmartPartInfo> Items { get; } = new List<ISmartPartInfo>();

        public ISmartPartInfo GetSmartPartInfo(Type smartPartInfoType)
            => this.Items.FirstOrDefault(i => smartPartInfoType == null || smartPartInfoType.IsInstanceOfType(i));
    }
}
