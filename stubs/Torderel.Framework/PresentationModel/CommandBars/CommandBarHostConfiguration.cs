// Stand-in for the vendor framework's command bar configuration: the bars of one host and the controls on each.
namespace Torderel.Framework.PresentationModel.CommandBars
{
    using System.Collections.Generic;
    using System.Xml.Serialization;

    [XmlRoot("commandBarHost")]
    public class CommandBarHostConfiguration
    {
        [XmlElement("commandBar")]
        public List<CommandBarConfiguration> CommandBars { get; set; } = new List<CommandBarConfiguration>();
    }
}
