/*
 * One entry under a frame's smartLinks element: a UID and its description.
 */
using System.Xml.Serialization;

namespace PeldeRel.Migration.ExportDocuments
{
    [XmlSerializerAssembly]
    public sealed class XmlLink
    {
        [XmlElement("uid")]
        public string Uid { get; set; }

        [XmlElement("description")]
        public string Description { get; set; }
    }
}
