// Stand-in for the vendor framework's command bar configuration: a control, its template key and its action key.
namespace Torderel.Framework.PresentationModel.CommandBars
{
    using System.Xml.Serialization;

    public class CommandBarControlConfiguration
    {
        [XmlAttribute("template")]
        public string Template { get; set; }

        [XmlAttribute("action")]
        public string Action { get; set; }
    }
}
