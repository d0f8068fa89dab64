// Stand-in for the vendor framework: one plug-in of a category and its custom parameters.
namespace Torderel.Framework.PlugInModel
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Xml.Serialization;

    [XmlType("PlugIn")]
    public class PlugInCategoryInfo
    {
        [XmlAttribute]
        public string Key { get; set; }

        [XmlElement("Parameter")]
        public PlugInCategoryParameter[] Parameters { get; set; }

        [XmlIgnore]
        public IList<KeyValuePair<string, object>> CustomParameters =>
            (this.Parameters ?? new PlugInCategoryParameter[0]).Select(p => new KeyValuePair<string, object>(p.Key, p.Value)).ToList();
    }
}
