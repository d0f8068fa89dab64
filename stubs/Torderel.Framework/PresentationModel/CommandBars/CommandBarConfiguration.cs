// Stand-in for the vendor framework's command bar configuration: one bar and its controls.
namespace Torderel.Framework.PresentationModel.CommandBars
{
    using System.Collections.Generic;
    using System.Xml.Serialization;

    public class CommandBarConfiguration
    {
        [XmlAttribute("key")]
        public string Key { get; set; }

        [XmlElement("control")]
        public List<CommandBarControlConfiguration> Controls { get; set; } = new List<CommandBarControlConfiguration>();
    }
}
