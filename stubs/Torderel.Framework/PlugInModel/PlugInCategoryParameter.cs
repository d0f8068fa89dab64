// Stand-in for the vendor framework: a custom parameter of a plug-in in a category section.
namespace Torderel.Framework.PlugInModel
{
    using System.Xml.Serialization;

    public class PlugInCategoryParameter
    {
        [XmlAttribute]
        public string Key { get; set; }

        [XmlAttribute]
        public string Value { get; set; }
    }
}
