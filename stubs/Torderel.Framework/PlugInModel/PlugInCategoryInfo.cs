// Stand-in for the vendor framework: one plug-in of a category and its custom parameters.
namespace Torderel.Framework.PlugInModel
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Xml.Serialization;

    [XmlType("PlugIn")]
    public class PlugInCategoryInfo : IPlugInCategoryInfo
    {
        [XmlAttribute]
        public string Key { get; set; }

        [XmlElement("Parameter")]
        public PlugInCategoryParameter[] Parameters { get; set; }

        /// <summary>The plug-in it names, by the key the plug-in manager loads it under.</summary>
        [XmlIgnore]
        public string PlugInRef => this.Key;

        [XmlIgnore]
        public IList<KeyValuePair<string, object>> CustomParameters =>
            (this.Parameters ?? new PlugInCategoryParameter[0]).Select(p => new KeyValuePair<string, object>(p.Key, p.Value)).ToList();
    }
}
